#region using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Evmenex.DMC.IDE.EtherCAT
{
    partial class EtherCATTreeView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EtherCATTreeView));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_scan = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_slaveappend = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_slaveinsert = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_slaveremove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_slaveremoveall = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_rename = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_edit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_eni_exp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_eni_imp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_eni_download = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_eni_upload = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_esimanage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_esiedit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_debug = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_slotinsert = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_scan_old = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_scan,
            this.toolStripSeparator1,
            this.toolStripMenuItem_slaveappend,
            this.toolStripMenuItem_slaveinsert,
            this.toolStripMenuItem_slaveremove,
            this.toolStripMenuItem_slaveremoveall,
            this.toolStripSeparator2,
            this.toolStripMenuItem_rename,
            this.toolStripMenuItem_edit,
            this.toolStripSeparator3,
            this.toolStripMenuItem_eni_exp,
            this.toolStripMenuItem_eni_imp,
            this.toolStripSeparator4,
            this.toolStripMenuItem_eni_download,
            this.toolStripMenuItem_eni_upload,
            this.toolStripSeparator5,
            this.toolStripMenuItem_esimanage,
            this.toolStripMenuItem_esiedit,
            this.toolStripSeparator6,
            this.toolStripMenuItem_debug,
            this.toolStripMenuItem_scan_old});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            this.contextMenuStrip1.Opened += new System.EventHandler(this.contextMenuStrip1_Opened);
            // 
            // toolStripMenuItem_scan
            // 
            this.toolStripMenuItem_scan.Name = "toolStripMenuItem_scan";
            resources.ApplyResources(this.toolStripMenuItem_scan, "toolStripMenuItem_scan");
            this.toolStripMenuItem_scan.Click += new System.EventHandler(this.toolStripMenuItem_scan_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripMenuItem_slaveappend
            // 
            this.toolStripMenuItem_slaveappend.Image = global::Evmenex.DMC.IDE.EtherCAT.Properties.Resources.append;
            this.toolStripMenuItem_slaveappend.Name = "toolStripMenuItem_slaveappend";
            resources.ApplyResources(this.toolStripMenuItem_slaveappend, "toolStripMenuItem_slaveappend");
            this.toolStripMenuItem_slaveappend.Click += new System.EventHandler(this.toolStripMenuItem_slaveappend_Click);
            // 
            // toolStripMenuItem_slaveinsert
            // 
            this.toolStripMenuItem_slaveinsert.Image = global::Evmenex.DMC.IDE.EtherCAT.Properties.Resources.insert;
            this.toolStripMenuItem_slaveinsert.Name = "toolStripMenuItem_slaveinsert";
            resources.ApplyResources(this.toolStripMenuItem_slaveinsert, "toolStripMenuItem_slaveinsert");
            this.toolStripMenuItem_slaveinsert.Click += new System.EventHandler(this.toolStripMenuItem_slaveinsert_Click);
            // 
            // toolStripMenuItem_slaveremove
            // 
            this.toolStripMenuItem_slaveremove.Image = global::Evmenex.DMC.IDE.EtherCAT.Properties.Resources.remove;
            this.toolStripMenuItem_slaveremove.Name = "toolStripMenuItem_slaveremove";
            resources.ApplyResources(this.toolStripMenuItem_slaveremove, "toolStripMenuItem_slaveremove");
            this.toolStripMenuItem_slaveremove.Click += new System.EventHandler(this.toolStripMenuItem_slaveremove_Click);
            // 
            // toolStripMenuItem_slaveremoveall
            // 
            this.toolStripMenuItem_slaveremoveall.Image = global::Evmenex.DMC.IDE.EtherCAT.Properties.Resources.remove;
            this.toolStripMenuItem_slaveremoveall.Name = "toolStripMenuItem_slaveremoveall";
            resources.ApplyResources(this.toolStripMenuItem_slaveremoveall, "toolStripMenuItem_slaveremoveall");
            this.toolStripMenuItem_slaveremoveall.Click += new System.EventHandler(this.toolStripMenuItem_slaveremoveall_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripMenuItem_rename
            // 
            this.toolStripMenuItem_rename.Name = "toolStripMenuItem_rename";
            resources.ApplyResources(this.toolStripMenuItem_rename, "toolStripMenuItem_rename");
            this.toolStripMenuItem_rename.Click += new System.EventHandler(this.toolStripMenuItem_rename_Click);
            // 
            // toolStripMenuItem_edit
            // 
            this.toolStripMenuItem_edit.Name = "toolStripMenuItem_edit";
            resources.ApplyResources(this.toolStripMenuItem_edit, "toolStripMenuItem_edit");
            this.toolStripMenuItem_edit.Click += new System.EventHandler(this.toolStripMenuItem_edit_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripMenuItem_eni_exp
            // 
            this.toolStripMenuItem_eni_exp.Image = global::Evmenex.DMC.IDE.EtherCAT.Properties.Resources.export;
            this.toolStripMenuItem_eni_exp.Name = "toolStripMenuItem_eni_exp";
            resources.ApplyResources(this.toolStripMenuItem_eni_exp, "toolStripMenuItem_eni_exp");
            this.toolStripMenuItem_eni_exp.Click += new System.EventHandler(this.toolStripMenuItem_eni_exp_Click);
            // 
            // toolStripMenuItem_eni_imp
            // 
            this.toolStripMenuItem_eni_imp.Image = global::Evmenex.DMC.IDE.EtherCAT.Properties.Resources.open;
            this.toolStripMenuItem_eni_imp.Name = "toolStripMenuItem_eni_imp";
            resources.ApplyResources(this.toolStripMenuItem_eni_imp, "toolStripMenuItem_eni_imp");
            this.toolStripMenuItem_eni_imp.Click += new System.EventHandler(this.toolStripMenuItem_eni_imp_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripMenuItem_eni_download
            // 
            this.toolStripMenuItem_eni_download.Name = "toolStripMenuItem_eni_download";
            resources.ApplyResources(this.toolStripMenuItem_eni_download, "toolStripMenuItem_eni_download");
            // 
            // toolStripMenuItem_eni_upload
            // 
            this.toolStripMenuItem_eni_upload.Name = "toolStripMenuItem_eni_upload";
            resources.ApplyResources(this.toolStripMenuItem_eni_upload, "toolStripMenuItem_eni_upload");
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // toolStripMenuItem_esimanage
            // 
            this.toolStripMenuItem_esimanage.Name = "toolStripMenuItem_esimanage";
            resources.ApplyResources(this.toolStripMenuItem_esimanage, "toolStripMenuItem_esimanage");
            this.toolStripMenuItem_esimanage.Click += new System.EventHandler(this.toolStripMenuItem_esimanage_Click);
            // 
            // toolStripMenuItem_esiedit
            // 
            this.toolStripMenuItem_esiedit.Name = "toolStripMenuItem_esiedit";
            resources.ApplyResources(this.toolStripMenuItem_esiedit, "toolStripMenuItem_esiedit");
            this.toolStripMenuItem_esiedit.Click += new System.EventHandler(this.toolStripMenuItem_esiedit_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // toolStripMenuItem_debug
            // 
            this.toolStripMenuItem_debug.Name = "toolStripMenuItem_debug";
            resources.ApplyResources(this.toolStripMenuItem_debug, "toolStripMenuItem_debug");
            this.toolStripMenuItem_debug.Click += new System.EventHandler(this.toolStripMenuItem_debug_Click);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_slotinsert});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            resources.ApplyResources(this.contextMenuStrip2, "contextMenuStrip2");
            // 
            // toolStripMenuItem_slotinsert
            // 
            this.toolStripMenuItem_slotinsert.Image = global::Evmenex.DMC.IDE.EtherCAT.Properties.Resources.insert;
            this.toolStripMenuItem_slotinsert.Name = "toolStripMenuItem_slotinsert";
            resources.ApplyResources(this.toolStripMenuItem_slotinsert, "toolStripMenuItem_slotinsert");
            this.toolStripMenuItem_slotinsert.Click += new System.EventHandler(this.toolStripMenuItem_slotinsert_Click);
            // 
            // toolStripMenuItem_scan_old
            // 
            this.toolStripMenuItem_scan_old.Name = "toolStripMenuItem_scan_old";
            resources.ApplyResources(this.toolStripMenuItem_scan_old, "toolStripMenuItem_scan_old");
            this.toolStripMenuItem_scan_old.Click += new System.EventHandler(this.toolStripMenuItem_scan_old_Click);
            // 
            // EtherCATTreeView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EtherCATTreeView";
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_scan;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_slaveappend;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_slaveinsert;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_slaveremove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_rename;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_edit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_eni_exp;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_eni_imp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_eni_download;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_eni_upload;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_slaveremoveall;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_esimanage;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_esiedit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_debug;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_slotinsert;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_scan_old;
    }
}
