namespace Evmenex.DMC.IDE.EtherCAT
{
    partial class EtherCATConfigForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EtherCATConfigForm));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton__originalreset = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_reset = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_download = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_export = new System.Windows.Forms.ToolStripButton();
            this.deviceEditor1 = new DeviceEditor();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "(12,09).ico");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.deviceEditor1);
            this.panel1.Name = "panel1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton__originalreset,
            this.toolStripButton_reset,
            this.toolStripButton_download,
            this.toolStripButton_export});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolStripButton__originalreset
            // 
            this.toolStripButton__originalreset.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton__originalreset.Image = global::Evmenex.DMC.IDE.EtherCAT.Properties.Resources._08_41_;
            resources.ApplyResources(this.toolStripButton__originalreset, "toolStripButton__originalreset");
            this.toolStripButton__originalreset.Name = "toolStripButton__originalreset";
            this.toolStripButton__originalreset.Click += new System.EventHandler(this.toolStripButton__originalreset_Click);
            // 
            // toolStripButton_reset
            // 
            this.toolStripButton_reset.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton_reset.Image = global::Evmenex.DMC.IDE.EtherCAT.Properties.Resources._08_41_;
            resources.ApplyResources(this.toolStripButton_reset, "toolStripButton_reset");
            this.toolStripButton_reset.Name = "toolStripButton_reset";
            this.toolStripButton_reset.Click += new System.EventHandler(this.toolStripButton_reset_Click);
            // 
            // toolStripButton_download
            // 
            this.toolStripButton_download.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton_download.Image = global::Evmenex.DMC.IDE.EtherCAT.Properties.Resources._08_41_;
            resources.ApplyResources(this.toolStripButton_download, "toolStripButton_download");
            this.toolStripButton_download.Name = "toolStripButton_download";
            this.toolStripButton_download.Click += new System.EventHandler(this.toolStripButton_download_Click);
            // 
            // toolStripButton_export
            // 
            this.toolStripButton_export.Image = global::Evmenex.DMC.IDE.EtherCAT.Properties.Resources._08_41_;
            resources.ApplyResources(this.toolStripButton_export, "toolStripButton_export");
            this.toolStripButton_export.Name = "toolStripButton_export";
            this.toolStripButton_export.Click += new System.EventHandler(this.toolStripButton_export_Click);
            // 
            // deviceEditor1
            // 
            resources.ApplyResources(this.deviceEditor1, "deviceEditor1");
            this.deviceEditor1.Context = null;
            this.deviceEditor1.Name = "deviceEditor1";
            this.deviceEditor1.DeviceSelected += new System.EventHandler(this.deviceEditor1_DeviceSelected);
            // 
            // EtherCATConfigForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panel1);
            this.Name = "EtherCATConfigForm";
            this.ShowIcon = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EtherCATConfigForm_FormClosed);
            this.Load += new System.EventHandler(this.EtherCATConfigForm_Load);
            this.panel1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ImageList imageList1;
        private DeviceEditor deviceEditor1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton_download;
        private System.Windows.Forms.ToolStripButton toolStripButton_reset;
        private System.Windows.Forms.ToolStripButton toolStripButton__originalreset;
        private System.Windows.Forms.ToolStripButton toolStripButton_export;
    }
}
