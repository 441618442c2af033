namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Master
{
    partial class MasterDCTabControl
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
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkBox_SystemTime64BitActive = new System.Windows.Forms.CheckBox();
            this.checkBox_SyncWindowMonitoringActive = new System.Windows.Forms.CheckBox();
            this.checkBox_ContinuousRunTimeMeasuring = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButton_BusShift = new System.Windows.Forms.RadioButton();
            this.radioButton_MasterShift = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.checkBox_SystemTime64BitActive);
            this.panel2.Controls.Add(this.checkBox_SyncWindowMonitoringActive);
            this.panel2.Controls.Add(this.checkBox_ContinuousRunTimeMeasuring);
            this.panel2.Location = new System.Drawing.Point(25, 89);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(443, 70);
            this.panel2.TabIndex = 4;
            // 
            // checkBox_SystemTime64BitActive
            // 
            this.checkBox_SystemTime64BitActive.AutoSize = true;
            this.checkBox_SystemTime64BitActive.Location = new System.Drawing.Point(3, 47);
            this.checkBox_SystemTime64BitActive.Name = "checkBox_SystemTime64BitActive";
            this.checkBox_SystemTime64BitActive.Size = new System.Drawing.Size(156, 16);
            this.checkBox_SystemTime64BitActive.TabIndex = 0;
            this.checkBox_SystemTime64BitActive.Text = "Show 64Bit System Time";
            this.checkBox_SystemTime64BitActive.UseVisualStyleBackColor = true;
            this.checkBox_SystemTime64BitActive.CheckedChanged += new System.EventHandler(this.checkBox_SystemTime64BitActive_CheckedChanged);
            // 
            // checkBox_SyncWindowMonitoringActive
            // 
            this.checkBox_SyncWindowMonitoringActive.AutoSize = true;
            this.checkBox_SyncWindowMonitoringActive.Location = new System.Drawing.Point(3, 25);
            this.checkBox_SyncWindowMonitoringActive.Name = "checkBox_SyncWindowMonitoringActive";
            this.checkBox_SyncWindowMonitoringActive.Size = new System.Drawing.Size(156, 16);
            this.checkBox_SyncWindowMonitoringActive.TabIndex = 0;
            this.checkBox_SyncWindowMonitoringActive.Text = "Sync Window Monitoring";
            this.checkBox_SyncWindowMonitoringActive.UseVisualStyleBackColor = true;
            this.checkBox_SyncWindowMonitoringActive.CheckedChanged += new System.EventHandler(this.checkBox_SyncWindowMonitoringActive_CheckedChanged);
            // 
            // checkBox_ContinuousRunTimeMeasuring
            // 
            this.checkBox_ContinuousRunTimeMeasuring.AutoSize = true;
            this.checkBox_ContinuousRunTimeMeasuring.Location = new System.Drawing.Point(3, 3);
            this.checkBox_ContinuousRunTimeMeasuring.Name = "checkBox_ContinuousRunTimeMeasuring";
            this.checkBox_ContinuousRunTimeMeasuring.Size = new System.Drawing.Size(234, 16);
            this.checkBox_ContinuousRunTimeMeasuring.TabIndex = 0;
            this.checkBox_ContinuousRunTimeMeasuring.Text = "Continuous Propagation Compensation";
            this.checkBox_ContinuousRunTimeMeasuring.UseVisualStyleBackColor = true;
            this.checkBox_ContinuousRunTimeMeasuring.CheckedChanged += new System.EventHandler(this.checkBox_ContinuousRunTimeMeasuring_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButton_BusShift);
            this.panel1.Controls.Add(this.radioButton_MasterShift);
            this.panel1.Location = new System.Drawing.Point(25, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(443, 51);
            this.panel1.TabIndex = 5;
            // 
            // radioButton_BusShift
            // 
            this.radioButton_BusShift.AutoSize = true;
            this.radioButton_BusShift.Location = new System.Drawing.Point(3, 25);
            this.radioButton_BusShift.Name = "radioButton_BusShift";
            this.radioButton_BusShift.Size = new System.Drawing.Size(389, 16);
            this.radioButton_BusShift.TabIndex = 0;
            this.radioButton_BusShift.TabStop = true;
            this.radioButton_BusShift.Text = "Bus Shift(Reference Clock controlled by EtherCAT Master Time)";
            this.radioButton_BusShift.UseVisualStyleBackColor = true;
            this.radioButton_BusShift.CheckedChanged += new System.EventHandler(this.radioButton_BusShift_CheckedChanged);
            // 
            // radioButton_MasterShift
            // 
            this.radioButton_MasterShift.AutoSize = true;
            this.radioButton_MasterShift.Location = new System.Drawing.Point(3, 3);
            this.radioButton_MasterShift.Name = "radioButton_MasterShift";
            this.radioButton_MasterShift.Size = new System.Drawing.Size(407, 16);
            this.radioButton_MasterShift.TabIndex = 0;
            this.radioButton_MasterShift.TabStop = true;
            this.radioButton_MasterShift.Text = "Master Shift(EtherCAT Master Time controlled by Reference Clock)";
            this.radioButton_MasterShift.UseVisualStyleBackColor = true;
            this.radioButton_MasterShift.CheckedChanged += new System.EventHandler(this.radioButton_MasterShift_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "Options";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "Clock Adjustment";
            // 
            // MasterDCTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "MasterDCTabControl";
            this.Size = new System.Drawing.Size(588, 433);
            this.Load += new System.EventHandler(this.MasterDCTabControl_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox checkBox_SystemTime64BitActive;
        private System.Windows.Forms.CheckBox checkBox_SyncWindowMonitoringActive;
        private System.Windows.Forms.CheckBox checkBox_ContinuousRunTimeMeasuring;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radioButton_BusShift;
        private System.Windows.Forms.RadioButton radioButton_MasterShift;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
    }
}
