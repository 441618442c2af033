using Evmenex.DMC.IDE.EtherCAT.Controls;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Slave
{
    partial class SlaveParamSetTabControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlaveParamSetTabControl));
            this.toolTip_button = new System.Windows.Forms.ToolTip(this.components);
            this.button_Confirm = new System.Windows.Forms.Button();
            this.button_Save = new System.Windows.Forms.Button();
            this.button_Upload = new System.Windows.Forms.Button();
            this.button_Download = new System.Windows.Forms.Button();
            this.button_Read = new System.Windows.Forms.Button();
            this.treeView_group = new System.Windows.Forms.TreeView();
            this.DataGridView_Param = new Evmenex.DMC.IDE.EtherCAT.Controls.CollapsibleDataGridView();
            this.SuspendLayout();
            // 
            // button_Confirm
            // 
            this.button_Confirm.FlatAppearance.BorderSize = 0;
            this.button_Confirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Confirm.Image = global::Evmenex.DMC.IDE.EtherCAT.Properties.Resources.SaveNormal;
            this.button_Confirm.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_Confirm.Location = new System.Drawing.Point(230, 2);
            this.button_Confirm.Name = "button_Confirm";
            this.button_Confirm.Size = new System.Drawing.Size(28, 28);
            this.button_Confirm.TabIndex = 12;
            this.toolTip_button.SetToolTip(this.button_Confirm, "保存驱动器参数");
            this.button_Confirm.UseVisualStyleBackColor = true;
            this.button_Confirm.Click += new System.EventHandler(this.button_Confirm_Click);
            // 
            // button_Save
            // 
            this.button_Save.FlatAppearance.BorderSize = 0;
            this.button_Save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Save.Image = global::Evmenex.DMC.IDE.EtherCAT.Properties.Resources.SaveAsNormal;
            this.button_Save.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_Save.Location = new System.Drawing.Point(47, 2);
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new System.Drawing.Size(28, 28);
            this.button_Save.TabIndex = 8;
            this.toolTip_button.SetToolTip(this.button_Save, "另存参数");
            this.button_Save.UseVisualStyleBackColor = true;
            this.button_Save.Visible = false;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // button_Upload
            // 
            this.button_Upload.FlatAppearance.BorderSize = 0;
            this.button_Upload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Upload.Image = global::Evmenex.DMC.IDE.EtherCAT.Properties.Resources.UploadNormal;
            this.button_Upload.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_Upload.Location = new System.Drawing.Point(84, 2);
            this.button_Upload.Name = "button_Upload";
            this.button_Upload.Size = new System.Drawing.Size(28, 28);
            this.button_Upload.TabIndex = 7;
            this.toolTip_button.SetToolTip(this.button_Upload, "从驱动器上传参数");
            this.button_Upload.UseVisualStyleBackColor = true;
            this.button_Upload.Click += new System.EventHandler(this.button_Upload_Click);
            // 
            // button_Download
            // 
            this.button_Download.FlatAppearance.BorderSize = 0;
            this.button_Download.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Download.Image = global::Evmenex.DMC.IDE.EtherCAT.Properties.Resources.DownloadNormal;
            this.button_Download.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_Download.Location = new System.Drawing.Point(119, 2);
            this.button_Download.Name = "button_Download";
            this.button_Download.Size = new System.Drawing.Size(28, 28);
            this.button_Download.TabIndex = 6;
            this.toolTip_button.SetToolTip(this.button_Download, "下发参数到驱动器");
            this.button_Download.UseVisualStyleBackColor = true;
            this.button_Download.Click += new System.EventHandler(this.button_Download_Click);
            // 
            // button_Read
            // 
            this.button_Read.FlatAppearance.BorderSize = 0;
            this.button_Read.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Read.Image = global::Evmenex.DMC.IDE.EtherCAT.Properties.Resources.ReadFileNormal;
            this.button_Read.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_Read.Location = new System.Drawing.Point(10, 2);
            this.button_Read.Name = "button_Read";
            this.button_Read.Size = new System.Drawing.Size(28, 28);
            this.button_Read.TabIndex = 5;
            this.toolTip_button.SetToolTip(this.button_Read, "读取参数文件");
            this.button_Read.UseVisualStyleBackColor = true;
            this.button_Read.Visible = false;
            this.button_Read.Click += new System.EventHandler(this.button_Read_Click);
            // 
            // treeView_group
            // 
            this.treeView_group.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treeView_group.Location = new System.Drawing.Point(10, 37);
            this.treeView_group.Name = "treeView_group";
            this.treeView_group.Size = new System.Drawing.Size(169, 392);
            this.treeView_group.TabIndex = 10;
            this.treeView_group.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeView_group_MouseClick);
            // 
            // DataGridView_Param
            // 
            this.DataGridView_Param.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataGridView_Param.AutoScroll = true;
            this.DataGridView_Param.Location = new System.Drawing.Point(210, 37);
            this.DataGridView_Param.Name = "DataGridView_Param";
            this.DataGridView_Param.Size = new System.Drawing.Size(488, 392);
            this.DataGridView_Param.TabIndex = 11;
            // 
            // SlaveParamSetTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.button_Confirm);
            this.Controls.Add(this.DataGridView_Param);
            this.Controls.Add(this.treeView_group);
            this.Controls.Add(this.button_Save);
            this.Controls.Add(this.button_Upload);
            this.Controls.Add(this.button_Download);
            this.Controls.Add(this.button_Read);
            this.Name = "SlaveParamSetTabControl";
            this.Size = new System.Drawing.Size(701, 450);
            this.Load += new System.EventHandler(this.SlaveParamSetTabControl_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
