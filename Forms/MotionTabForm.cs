/*
 * Base tab form for one card item: on load a one-shot 500 ms timer calls DelayLoad once, and a
 * thread-pool loop keeps calling AutoRefreshHandler with AutoRefreshInterval sleeps between calls.
 * The owner calls InvokeMotionConnectAfter and InvokeMotionDisconnectBefore around controller
 * connect and disconnect, and these start or stop the loop around the subclass hooks. The loop
 * state sits in flags shared by the UI thread and the worker. A generation counter makes a
 * replaced loop exit, and closing the form also asks the loop to stop.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;


using Evmenex.DMC.IDE.Util;
using Evmenex.DMC.IDE.Motion;

namespace Evmenex.DMC.IDE.Forms
{
    public partial class MotionTabForm : TabForm
    {
        public CardItem Card
        {
            get { return _Card; }
            set { _Card = value; }
        }
        private CardItem _Card = null;
        /// <summary>
        /// Reads through _Card, so it needs a card; the parameterless constructor leaves _Card
        /// null.
        /// </summary>
        public MotionControllerBase Motion { get { return _Card.Motion; } }

        private System.Windows.Forms.Timer _Timer = null;
        protected MotionTabForm(CardItem card)
        {
            _Card = card;
        }

        /// <summary>
        /// 构造函数是用来给 继承的设计器界面用的
        /// </summary>
        protected MotionTabForm()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _Timer = new System.Windows.Forms.Timer();
            _Timer.Interval = 500;
            _Timer.Tick += new EventHandler(_Timer_Tick);
            _Timer.Start();
            // The _IsAutoRefresh check stops a second loop from starting if a connect call has
            // already started one.
            if (AutoRefreshEnabled && !_IsAutoRefresh)
            {
                RunAutoRefresh();
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            // The refresh is stopped only when no close handler cancelled the close.
            if (!e.Cancel)
            {
                if (AutoRefreshEnabled)
                {
                    StopAutoRefresh();
                }
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        private void _Timer_Tick(object sender, EventArgs e)
        {
            // Stopping the timer before the call makes DelayLoad run once, on the UI thread, about
            // 500 ms after load.
            _Timer.Stop();
            DelayLoad();
        }

        public void InvokeMotionConnectAfter()
        {
            OnMotionConnectAfter();
            // Restarts when no loop is running, or when one was told to stop but may still be
            // winding down; RunAutoRefresh then starts a new generation.
            if (AutoRefreshEnabled && (!_IsAutoRefresh || _IsAutoRefreshStop))
            {
                RunAutoRefresh();
            }
        }

        public void InvokeMotionDisconnectBefore()
        {
            // This only sets a flag, so the worker may still be inside AutoRefreshHandler while
            // OnMotionDisconnectBefore runs.
            if (AutoRefreshEnabled)
            {
                StopAutoRefresh();
            }
            OnMotionDisconnectBefore();
        }

        protected virtual void OnMotionConnectAfter()
        {

        }

        protected virtual void OnMotionDisconnectBefore()
        {

        }

        #region 自动刷新

        private bool _IsAutoRefresh = false;
        private bool _IsAutoRefreshPause = false;
        private bool _IsAutoRefreshPausing = false;
        private bool _IsAutoRefreshStop = false;
        /// <summary>
        /// Each loop keeps the value it was started with and exits once the counter moves past it.
        /// </summary>
        private int _AutoRefreshGeneration = 0;

        private void RunAutoRefresh()
        {
            // Returns only if a loop is live and not stopping; a loop flagged to stop is replaced
            // rather than reused.
            if (_IsAutoRefresh && !_IsAutoRefreshStop) return;
            // The first run takes generation 1; a stop and restart takes 2, so the old loop sees 1
            // != 2 and exits.
            int generation = ++_AutoRefreshGeneration;
            _IsAutoRefresh = true;
            _IsAutoRefreshPause = false;
            _IsAutoRefreshPausing = false;
            _IsAutoRefreshStop = false;

            System.Threading.ThreadPool.QueueUserWorkItem(b =>
            {
                AutoRefreshInit();
                while (_IsAutoRefresh && generation == _AutoRefreshGeneration)
                {
                    if (_IsAutoRefreshStop)
                    {
                        break;
                    }

                    // While paused, the loop sleeps one interval per check and sets
                    // _IsAutoRefreshPausing so that PauseAutoRefresh can see the worker is
                    // waiting.
                    while (_IsAutoRefreshPause)
                    {
                        _IsAutoRefreshPausing = true;
                        Thread.Sleep(AutoRefreshInterval);
                    }
                    _IsAutoRefreshPausing = false;
                    // A false result ends the loop; the base handler returns false, so a form that
                    // does not override it refreshes once.
                    if (!AutoRefreshHandler())
                    {
                        break;
                    }
                    if (AutoRefreshInterval > 0)
                    {
                        Thread.Sleep(AutoRefreshInterval);
                    }
                    if (IsDisposed)
                    {
                        break;
                    }
                }
                // Only the newest generation clears _IsAutoRefresh, so an old loop that ends late
                // does not mark the new loop as stopped.
                if (generation == _AutoRefreshGeneration)
                {
                    _IsAutoRefresh = false;
                }
            });
        }

        private void StopAutoRefresh()
        {
            _IsAutoRefreshStop = true;
        }

        protected virtual bool AutoRefreshInit()
        {
            return true;
        }

        protected virtual bool AutoRefreshHandler()
        {
            return false;
        }
        /// <summary>
        /// With true, the caller is blocked, polling every 100 ms, until the worker reaches its
        /// pause wait or the loop ends; with false it returns at once.
        /// </summary>
        protected void PauseAutoRefresh(bool pause)
        {
            _IsAutoRefreshPause = pause;
            if (pause && _IsAutoRefresh)
            {
                while (!_IsAutoRefreshPausing && _IsAutoRefresh)
                {
                    Thread.Sleep(100);
                }
            }
        }
        protected virtual void DelayLoad()
        {
        }

        protected virtual int AutoRefreshInterval
        {
            get { return 100; }
        }

        /// <summary>
        /// Returning false stops load, connect, disconnect and close from starting or stopping the
        /// loop.
        /// </summary>
        protected virtual bool AutoRefreshEnabled
        {
            get { return true; }
        }
        #endregion

        #region 曲线
        /// <summary>
        /// The 100 ms sleep blocks the calling thread after the three curves start; StopCurve
        /// sleeps the same time before stopping them.
        /// </summary>
        protected void StartCurve()
        {
            FormContext.MainForm.StartCurvePosition(Card);
            FormContext.MainForm.StartCurveSpeed(Card);
            FormContext.MainForm.StartCurvePath(Card);
            Thread.Sleep(100);
        }

        protected void StopCurve()
        {
            Thread.Sleep(100);
            FormContext.MainForm.StopCurvePosition(Card);
            FormContext.MainForm.StopCurveSpeed(Card);
            FormContext.MainForm.StopCurvePath(Card);
        }
        #endregion
        #region TAB上的右键菜单操作

        public override void toolStripMenuItem_close_Click(object sender, EventArgs e)
        {
            // Close goes through OnClosing, which stops the auto refresh.
            Close();
        }

        public override void 关闭所有ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormContext.MainForm.CloseAllForms();
        }
        #endregion
    }
}
