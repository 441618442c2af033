using System;
using System.Drawing;
using System.Windows.Forms;
using Evmenex.DMC.IDE.Motion;
using Evmenex.DMC.IDE.Util;
using WeifenLuo.WinFormsUI.Docking;

namespace Evmenex.DMC.IDE.Forms
{
    /// <summary>
    /// IDE 主窗体
    /// </summary>
    public class MainForm : Form, IMainForm
    {
        /// <summary>
        /// 控制卡的工具窗口类型
        /// </summary>
        public enum FormTypes { IOLocal, IOIn, IOOut, CAN, Handwheel, PVT, Comp, Comp2D, CompH, CompH2D, HomeLatch, LTC, SoftLTC, PWM, AD, DA, EncoderEx, EzLatch }

        private DockPanel dockPanel;
        private StatusStrip statusStrip;
        private ToolStripProgressBar progressBar;
        private DockContent explorerForm;
        private TreeView treeView_Cards;
        private DockContent outputForm;
        private TextBox textBox_Output;

        public MainForm()
        {
            FormContext.MainForm = this;
            InitializeComponent();
            MotionControllerContext.MessageOutput += MotionControllerContext_MessageOutput;
            RefreshCards();
        }

        private void MotionControllerContext_MessageOutput(object sender, MessageOutputEventArgs e)
        {
            AppendOutput((e.IsError ? "错误: " : "") + e.Message);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            MotionControllerContext.MessageOutput -= MotionControllerContext_MessageOutput;
            MotionControllerContext.Manager.Close();
            base.OnFormClosed(e);
        }

        private void InitializeComponent()
        {
            this.dockPanel = new DockPanel();
            this.statusStrip = new StatusStrip();
            this.progressBar = new ToolStripProgressBar();
            this.treeView_Cards = new TreeView();
            this.textBox_Output = new TextBox();
            this.explorerForm = new DockContent();
            this.outputForm = new DockContent();

            this.progressBar.Visible = false;
            this.statusStrip.Items.Add(this.progressBar);

            this.dockPanel.Dock = DockStyle.Fill;
            this.dockPanel.DocumentStyle = DocumentStyle.DockingWindow;
            this.dockPanel.Theme = new PlainTheme();

            this.treeView_Cards.Dock = DockStyle.Fill;
            this.explorerForm.Text = "控制卡";
            this.explorerForm.CloseButtonVisible = false;
            this.explorerForm.Controls.Add(this.treeView_Cards);

            this.textBox_Output.Dock = DockStyle.Fill;
            this.textBox_Output.Multiline = true;
            this.textBox_Output.ReadOnly = true;
            this.textBox_Output.ScrollBars = ScrollBars.Both;
            this.outputForm.Text = "输出";
            this.outputForm.CloseButtonVisible = false;
            this.outputForm.Controls.Add(this.textBox_Output);

            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.statusStrip);
            this.ClientSize = new Size(1024, 700);
            this.Text = "Evmenex DMC IDE";
            this.StartPosition = FormStartPosition.CenterScreen;

            this.explorerForm.Show(this.dockPanel, DockState.DockLeft);
            this.outputForm.Show(this.dockPanel, DockState.DockBottom);
        }

        /// <summary>
        /// 控制卡资源树
        /// </summary>
        public TreeView CardTree { get { return treeView_Cards; } }

        /// <summary>
        /// 在输出窗口追加一行消息
        /// </summary>
        public void AppendOutput(string msg)
        {
            if (textBox_Output.InvokeRequired)
            {
                textBox_Output.BeginInvoke(new Action<string>(AppendOutput), msg);
                return;
            }
            textBox_Output.AppendText(msg + Environment.NewLine);
        }

        public void ShowDocumentForm(DockContent form)
        {
            form.Show(dockPanel, DockState.Document);
        }

        public void ShowBottomForm(DockContent form)
        {
            form.Show(dockPanel, DockState.DockBottom);
        }

        public DockPanel GetDockPanel()
        {
            return dockPanel;
        }

        public void ProgressBegin()
        {
            OnUI(() => { progressBar.Value = 0; progressBar.Visible = true; });
        }

        public void ProgressEnd()
        {
            OnUI(() => progressBar.Visible = false);
        }

        public void ProgressSet(double progress)
        {
            OnUI(() => progressBar.Value = (int)Math.Max(0, Math.Min(100, progress)));
        }

        private void OnUI(Action action)
        {
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        public void WarmReset(IMotion motion)
        {
            ((MotionControllerBase)motion).WarmReset();
        }

        public void ColdReset(IMotion motion)
        {
            ((MotionControllerBase)motion).ColdReset();
        }

        public void OriginalReset(IMotion motion)
        {
            ((MotionControllerBase)motion).OriginalReset();
        }

        /// <summary>
        /// 扫描控制卡, 每张卡一个资源树节点
        /// </summary>
        public void RefreshCards()
        {
            MotionControllerContext.Manager.Init();
            treeView_Cards.Nodes.Clear();
            foreach (MotionControllerBase motion in MotionControllerContext.Manager.Items)
            {
                TreeNode node = treeView_Cards.Nodes.Add(string.Format("{0} ({1}, {2})", motion.Name,
                    motion.ControllerFeature.ModelName, motion.IsConnected ? "已连接" : "未连接"));
                node.Tag = motion;
            }
        }
    }

    /// <summary>
    /// 窗体全局上下文
    /// </summary>
    public static class FormContext
    {
        /// <summary>
        /// IDE 主窗体, 在其它对象创建前设置
        /// </summary>
        public static MainForm MainForm { get; set; }
    }
}
