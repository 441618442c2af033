using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evmenex.DMC.IDE.EtherCAT;
using Evmenex.DMC.IDE.Forms.Controls;
using Evmenex.DMC.IDE.Motion;
using Evmenex.DMC.IDE.RTEX;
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
        private ContextMenuStrip contextMenu_Card;
        private List<CardItem> _Cards = new List<CardItem>();
        private Dictionary<string, CurveForm> _Curves = new Dictionary<string, CurveForm>();

        public MainForm()
        {
            // This is set before InitializeComponent so anything built from here on can reach the
            // main form through FormContext.
            FormContext.MainForm = this;
            InitializeComponent();
            MotionControllerContext.MessageOutput += MotionControllerContext_MessageOutput;
            // The event is static, so without unsubscribing it would keep calling AppendOutput on
            // this form after it is disposed.
            Disposed += (sender, e) => MotionControllerContext.MessageOutput -= MotionControllerContext_MessageOutput;
            RefreshCards();
        }

        private void MotionControllerContext_MessageOutput(object sender, MessageOutputEventArgs e)
        {
            AppendOutput((e.IsError ? "错误: " : "") + e.Message);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            foreach (CardItem card in _Cards)
            {
                // Cards are saved before the manager is closed.
                card.Save();
            }
            MotionControllerContext.Manager.Close();
            base.OnFormClosed(e);
        }

        /// <summary>
        /// The card menu's item order matters, because the Opening handler hides items 0, 1 and 3
        /// to 6 by index. Every item also reads the card from SelectedNode, which MouseDown sets
        /// before the menu opens.
        /// </summary>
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

            this.contextMenu_Card = new ContextMenuStrip();
            this.contextMenu_Card.Items.Add("跟踪配置...", null, (sender, e) => EditTraceConfiguration((CardItem)treeView_Cards.SelectedNode.Tag));
            this.contextMenu_Card.Items.Add("下载RTEX配置", null, (sender, e) => DownloadRTEX((CardItem)treeView_Cards.SelectedNode.Tag));
            this.contextMenu_Card.Items.Add("运动曲线", null, (sender, e) => { CardItem card = (CardItem)treeView_Cards.SelectedNode.Tag; StartCurvePosition(card); StartCurveSpeed(card); StartCurvePath(card); });
            Func<EtherCATTreeView> ecat = () => ((CardItem)treeView_Cards.SelectedNode.Tag).EtherCATContext.TreeView;
            this.contextMenu_Card.Items.Add("打开EtherCAT工程...", null, (sender, e) => ecat().OpenProject());
            this.contextMenu_Card.Items.Add("保存EtherCAT工程", null, (sender, e) => ecat().SaveProject());
            this.contextMenu_Card.Items.Add("EtherCAT工程另存为...", null, (sender, e) => ecat().SaveAsProject());
            this.contextMenu_Card.Items.Add("关闭EtherCAT工程", null, (sender, e) => ecat().CloseProject());
            this.contextMenu_Card.Opening += (sender, e) =>
            {
                CardItem card = (CardItem)treeView_Cards.SelectedNode.Tag;
                this.contextMenu_Card.Items[0].Visible = card.TraceConfiguration != null;
                this.contextMenu_Card.Items[1].Visible = card.RTEXContext != null;
                for (int i = 3; i < 7; i++) this.contextMenu_Card.Items[i].Visible = card.EtherCATContext != null;
            };
            this.treeView_Cards.Dock = DockStyle.Fill;
            this.treeView_Cards.ImageList = new ImageList();
            this.treeView_Cards.MouseDown += treeView_Cards_MouseDown;
            this.treeView_Cards.NodeMouseDoubleClick += treeView_Cards_NodeMouseDoubleClick;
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

        private static CardItem CardOf(TreeNode node)
        {
            // Only root nodes carry the CardItem in Tag, so child nodes such as the EtherCAT
            // branch are resolved through their root.
            while (node.Parent != null)
                node = node.Parent;
            return (CardItem)node.Tag;
        }

        /// <summary>
        /// 右键: 控制卡节点用控制卡菜单, EtherCAT 节点交给 EtherCAT 树
        /// </summary>
        private void treeView_Cards_MouseDown(object sender, MouseEventArgs e)
        {
            TreeNode node = treeView_Cards.GetNodeAt(e.Location);
            // This is cleared on every press so the card menu shows only for a right click on a
            // root node.
            treeView_Cards.ContextMenuStrip = null;
            if (node == null || e.Button != MouseButtons.Right)
                return;
            treeView_Cards.SelectedNode = node;
            treeView_Cards.ContextMenuStrip = node.Parent == null ? contextMenu_Card : null;
            EtherCATContext context = CardOf(node).EtherCATContext;
            if (context != null && context.TreeView != null)
                context.TreeView.OnMouseRightDown(node);
        }

        private void treeView_Cards_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            EtherCATContext context = CardOf(e.Node).EtherCATContext;
            if (context != null && context.TreeView != null)
                context.TreeView.OnMouseDoubleClick(e.Node);
        }

        /// <summary>
        /// 把控制卡的 RTEX 配置下载到卡
        /// </summary>
        public MotionControllerResult DownloadRTEX(CardItem card)
        {
            MotionControllerResult res = card.Motion.RTEXDownloadSettings(new RTEXConfigPackge().PackIni(card.RTEXContext));
            AppendOutput(string.Format("RTEX配置下载: {0}", res));
            return res;
        }

        /// <summary>
        /// 编辑控制卡的跟踪配置, 确定时保留修改
        /// </summary>
        public void EditTraceConfiguration(CardItem card)
        {
            using (MotionTraceConfigForm form = new MotionTraceConfigForm(card.Motion, card.TraceConfiguration))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    card.TraceConfiguration = form.TraceConfiguration;
                }
            }
        }

        /// <summary>
        /// 在输出窗口追加一行消息
        /// </summary>
        public void AppendOutput(string msg)
        {
            if (textBox_Output.InvokeRequired)
            {
                // BeginInvoke does not wait, so worker threads can log without blocking on the UI
                // thread.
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
            // The value is clamped to 0..100 and truncated: 37.9 shows 37, 120 shows 100 and -5
            // shows 0.
            OnUI(() => progressBar.Value = (int)Math.Max(0, Math.Min(100, progress)));
        }

        private void OnUI(Action action)
        {
            // Invoke blocks the caller until the UI thread has run the action.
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
            _Cards.Clear();
            foreach (MotionControllerBase motion in MotionControllerContext.Manager.Items)
            {
                CardItem card = new CardItem(motion);
                _Cards.Add(card);
                TreeNode node = treeView_Cards.Nodes.Add(string.Format("{0} ({1}, {2})", motion.Name,
                    motion.ControllerFeature.ModelName, motion.IsConnected ? "已连接" : "未连接"));
                node.Tag = card;
                EtherCATContext context = card.EtherCATContext;
                if (context != null)
                {
                    context.MessageOutput += (sender, e) => AppendOutput(((EtherCATContext.OutputEventArgs)e).Message);
                    context.ErrorOutput += (sender, e) => AppendOutput("错误: " + ((EtherCATContext.OutputEventArgs)e).Message);
                    context.TreeView = new EtherCATTreeView(context, node.Nodes.Add("EtherCAT"));
                    context.TreeView.UpdateTreeView();
                }
            }
        }

        #region 曲线

        /// <summary>
        /// 曲线文档: 定时采样控制卡的数据
        /// </summary>
        private class CurveForm : TabForm
        {
            public MotionCurvePanel Panel = new MotionCurvePanel();
            public Timer Timer = new Timer();
            public DateTime Start;

            public CurveForm()
            {
                Panel.Dock = DockStyle.Fill;
                Controls.Add(Panel);
                // 50 ms gives 20 samples a second, so the default 10000 points hold about 500 s
                // per curve.
                Timer.Interval = 50;
                FormClosed += (sender, e) => Timer.Stop();
            }
        }

        private void StartCurve(CardItem card, string kind, Action<MotionControllerBase, MotionCurveDrawer, double> sample)
        {
            OnUI(() =>
            {
                CurveForm form;
                string key = card.Motion.Name + "." + kind;
                // There is one form per card name and kind, and a disposed form is rebuilt with a
                // fresh timer handler.
                if (!_Curves.TryGetValue(key, out form) || form.IsDisposed)
                {
                    form = new CurveForm();
                    form.Text = card.Motion.Name + " " + kind;
                    // Equal X/Y scale keeps the path shape undistorted.
                    form.Panel.Drawer.EqualScale = kind == "路径";
                    form.Timer.Tick += (sender, e) => sample(card.Motion, form.Panel.Drawer, (DateTime.Now - form.Start).TotalSeconds);
                    _Curves[key] = form;
                }
                // Restarting an open form drops its old points and resets the time origin to zero.
                form.Panel.Drawer.Clear();
                form.Start = DateTime.Now;
                ShowDocumentForm(form);
                form.Timer.Start();
            });
        }

        private void StopCurve(CardItem card, string kind)
        {
            OnUI(() =>
            {
                CurveForm form;
                if (_Curves.TryGetValue(card.Motion.Name + "." + kind, out form))
                {
                    // Only sampling stops, and the form and its points stay.
                    form.Timer.Stop();
                }
            });
        }

        /// <summary>
        /// ref matches the controller's GetPosition and GetSpeed signatures.
        /// </summary>
        private delegate MotionControllerResult AxisValueReader(MotionControllerBase motion, int axis, ref double value);

        private void StartAxesCurve(CardItem card, string kind, AxisValueReader read)
        {
            StartCurve(card, kind, (motion, drawer, t) =>
            {
                for (int axis = 0; axis < motion.AxisFeature.AxisNum; axis++)
                {
                    double value = 0;
                    // Failed reads are skipped, so the line joins the neighbouring samples across
                    // the gap. The curve index is the axis number.
                    if (read(motion, axis, ref value) == MotionControllerResult.Success)
                        drawer.AddPoint(axis, t, value);
                }
            });
        }

        /// <summary>
        /// 开始采样各轴位置曲线
        /// </summary>
        public void StartCurvePosition(CardItem card)
        {
            StartAxesCurve(card, "位置", (MotionControllerBase motion, int axis, ref double value) => motion.GetPosition(axis, ref value));
        }

        /// <summary>
        /// 开始采样各轴速度曲线
        /// </summary>
        public void StartCurveSpeed(CardItem card)
        {
            StartAxesCurve(card, "速度", (MotionControllerBase motion, int axis, ref double value) => motion.GetSpeed(axis, ref value));
        }

        /// <summary>
        /// 开始采样前两轴的路径
        /// </summary>
        public void StartCurvePath(CardItem card)
        {
            StartCurve(card, "路径", (motion, drawer, t) =>
            {
                double x = 0, y = 0;
                // Both axes must read successfully. The point goes on curve 0 with axis 0 as X and
                // axis 1 as Y.
                if (motion.GetPosition(0, ref x) == MotionControllerResult.Success && motion.GetPosition(1, ref y) == MotionControllerResult.Success)
                    drawer.AddPoint(0, x, y);
            });
        }

        public void StopCurvePosition(CardItem card)
        {
            StopCurve(card, "位置");
        }

        public void StopCurveSpeed(CardItem card)
        {
            StopCurve(card, "速度");
        }

        public void StopCurvePath(CardItem card)
        {
            StopCurve(card, "路径");
        }

        /// <summary>
        /// 关闭所有文档窗口
        /// </summary>
        public void CloseAllForms()
        {
            OnUI(() =>
            {
                // The documents are copied first because closing one removes it from Documents
                // during the loop.
                foreach (IDockContent content in dockPanel.Documents.ToArray())
                {
                    content.DockHandler.Close();
                }
            });
        }
        #endregion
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
