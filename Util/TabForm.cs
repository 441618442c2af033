/*
 * Base docking tab form whose constructor builds a context menu with close and close-all items,
 * sets the icon from the embedded bitmap, paints the background white and attaches the menu to the
 * tab. The two click handlers are empty virtual methods that derived forms override to carry out
 * the closing.
 */
using System;
using Evmenex.DMC.IDE.Util.Properties;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Evmenex.DMC.IDE.Util
{

    /// <summary>
    /// Base TabForm,对DockContent常用更改
    /// </summary>
    public class TabForm : DockContent
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public TabForm()
        {
            this.InitializeComponent();
            this.Icon =Icon.FromHandle(Resources._13_13_.GetHicon());
            this.BackColor = Color.White;

            // This must follow InitializeComponent, which creates contextMenuStrip1; before that
            // call the field is null.
            this.TabPageContextMenuStrip = this.contextMenuStrip1;    
        }

        #region Windows 窗体设计器生成的代码

        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem_close;
        private IContainer components;
        public ToolStripMenuItem 关闭所有ToolStripMenuItem;

        /// <summary>
        /// 设计器方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_close = new System.Windows.Forms.ToolStripMenuItem();
            this.关闭所有ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_close,
            this.关闭所有ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 48);
            // 
            // toolStripMenuItem_close
            // 
            this.toolStripMenuItem_close.Name = "toolStripMenuItem_close";
            this.toolStripMenuItem_close.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItem_close.Text = "关闭";
            this.toolStripMenuItem_close.Click += new System.EventHandler(this.toolStripMenuItem_close_Click);
            // 
            // 关闭所有ToolStripMenuItem
            // 
            this.关闭所有ToolStripMenuItem.Name = "关闭所有ToolStripMenuItem";
            this.关闭所有ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.关闭所有ToolStripMenuItem.Text = "关闭所有";
            this.关闭所有ToolStripMenuItem.Click += new System.EventHandler(this.关闭所有ToolStripMenuItem_Click);
            // 
            // TabForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "TabForm";
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void toolStripMenuItem_close_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 关闭所有
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void 关闭所有ToolStripMenuItem_Click(object sender, EventArgs e)
        {
         
        }
    }
}
