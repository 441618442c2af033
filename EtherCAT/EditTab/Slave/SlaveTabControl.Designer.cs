namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Slave
{
    partial class SlaveTabControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlaveTabControl));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.slavePropertiesTabControl1 = new Evmenex.DMC.IDE.EtherCAT.EditTab.Slave.SlavePropertiesTabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.slavePDOTabControl1 = new Evmenex.DMC.IDE.EtherCAT.EditTab.Slave.SlavePDOTabControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.slaveVariablesTabControl1 = new Evmenex.DMC.IDE.EtherCAT.EditTab.Slave.SlaveVariablesTabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.slaveInitCommandsTabControl1 = new Evmenex.DMC.IDE.EtherCAT.EditTab.Slave.SlaveInitCommandsTabControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.slaveInfoTabControl1 = new Evmenex.DMC.IDE.EtherCAT.EditTab.Slave.SlaveInfoTabControl();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.slaveDCTabControl1 = new Evmenex.DMC.IDE.EtherCAT.EditTab.Slave.SlaveDCTabControl();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.slaveModuleTabControl1 = new Evmenex.DMC.IDE.EtherCAT.EditTab.Slave.SlaveModuleTabControl();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.slaveCoETabControl1 = new Evmenex.DMC.IDE.EtherCAT.EditTab.Slave.SlaveCoETabControl();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.slaveEoETabControl1 = new Evmenex.DMC.IDE.EtherCAT.EditTab.Slave.SlaveEoETabControl();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.slaveParamSetTabControl1 = new Evmenex.DMC.IDE.EtherCAT.EditTab.Slave.SlaveParamSetTabControl();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage10.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage10);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Controls.Add(this.tabPage9);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.slavePropertiesTabControl1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // slavePropertiesTabControl1
            // 
            resources.ApplyResources(this.slavePropertiesTabControl1, "slavePropertiesTabControl1");
            this.slavePropertiesTabControl1.Name = "slavePropertiesTabControl1";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.slavePDOTabControl1);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // slavePDOTabControl1
            // 
            resources.ApplyResources(this.slavePDOTabControl1, "slavePDOTabControl1");
            this.slavePDOTabControl1.Name = "slavePDOTabControl1";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.slaveVariablesTabControl1);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // slaveVariablesTabControl1
            // 
            resources.ApplyResources(this.slaveVariablesTabControl1, "slaveVariablesTabControl1");
            this.slaveVariablesTabControl1.Name = "slaveVariablesTabControl1";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.slaveInitCommandsTabControl1);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // slaveInitCommandsTabControl1
            // 
            resources.ApplyResources(this.slaveInitCommandsTabControl1, "slaveInitCommandsTabControl1");
            this.slaveInitCommandsTabControl1.Name = "slaveInitCommandsTabControl1";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.slaveInfoTabControl1);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // slaveInfoTabControl1
            // 
            resources.ApplyResources(this.slaveInfoTabControl1, "slaveInfoTabControl1");
            this.slaveInfoTabControl1.Name = "slaveInfoTabControl1";
            // 
            // tabPage10
            // 
            this.tabPage10.Controls.Add(this.slaveDCTabControl1);
            resources.ApplyResources(this.tabPage10, "tabPage10");
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.UseVisualStyleBackColor = true;
            // 
            // slaveDCTabControl1
            // 
            resources.ApplyResources(this.slaveDCTabControl1, "slaveDCTabControl1");
            this.slaveDCTabControl1.Name = "slaveDCTabControl1";
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.slaveModuleTabControl1);
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // slaveModuleTabControl1
            // 
            resources.ApplyResources(this.slaveModuleTabControl1, "slaveModuleTabControl1");
            this.slaveModuleTabControl1.Context = null;
            this.slaveModuleTabControl1.Name = "slaveModuleTabControl1";
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.slaveCoETabControl1);
            resources.ApplyResources(this.tabPage8, "tabPage8");
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // slaveCoETabControl1
            // 
            resources.ApplyResources(this.slaveCoETabControl1, "slaveCoETabControl1");
            this.slaveCoETabControl1.Context = null;
            this.slaveCoETabControl1.Name = "slaveCoETabControl1";
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.slaveEoETabControl1);
            resources.ApplyResources(this.tabPage9, "tabPage9");
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // slaveEoETabControl1
            // 
            resources.ApplyResources(this.slaveEoETabControl1, "slaveEoETabControl1");
            this.slaveEoETabControl1.Context = null;
            this.slaveEoETabControl1.Name = "slaveEoETabControl1";
            // 
            // tabPage6
            // 
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Controls.Add(this.slaveParamSetTabControl1);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // slaveParamSetTabControl1
            // 
            resources.ApplyResources(this.slaveParamSetTabControl1, "slaveParamSetTabControl1");
            this.slaveParamSetTabControl1.Context = null;
            this.slaveParamSetTabControl1.Name = "slaveParamSetTabControl1";
            // 
            // SlaveTabControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "SlaveTabControl";
            this.Load += new System.EventHandler(this.SlaveTabControl_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage10.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage8.ResumeLayout(false);
            this.tabPage9.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private SlavePropertiesTabControl slavePropertiesTabControl1;
        private System.Windows.Forms.TabPage tabPage3;
        private SlaveInitCommandsTabControl slaveInitCommandsTabControl1;
        private System.Windows.Forms.TabPage tabPage4;
        private SlaveInfoTabControl slaveInfoTabControl1;
        private SlavePDOTabControl slavePDOTabControl1;
        private System.Windows.Forms.TabPage tabPage5;
        private SlaveVariablesTabControl slaveVariablesTabControl1;
        private System.Windows.Forms.TabPage tabPage6;
        private SlaveParamSetTabControl slaveParamSetTabControl1;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.TabPage tabPage7;
        private SlaveModuleTabControl slaveModuleTabControl1;
        private SlaveCoETabControl slaveCoETabControl1;
        private System.Windows.Forms.TabPage tabPage9;
        private SlaveEoETabControl slaveEoETabControl1;
        private System.Windows.Forms.TabPage tabPage10;
        private SlaveDCTabControl slaveDCTabControl1;
    }
}
