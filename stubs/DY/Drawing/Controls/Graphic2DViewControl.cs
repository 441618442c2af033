// Stands in for the DY framework's 2D view: a double-buffered control that paints through a pluggable drawer.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DY.Drawing.Controls
{
    /// <summary>
    /// 绘制器基类; 数据变化时调用 OnChanged 让视图重绘
    /// </summary>
    public abstract class Graphic2DDrawerBase
    {
        public event EventHandler Changed;

        /// <summary>
        /// 在 bounds 内绘制
        /// </summary>
        public abstract void Draw(Graphics g, Rectangle bounds);

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// 二维视图控件
    /// </summary>
    public class Graphic2DViewControl : Control
    {
        private Graphic2DDrawerBase _Drawer = null;

        public Graphic2DViewControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        /// <summary>
        /// 绘制器; 其 Changed 事件 (可来自任意线程) 使视图重绘
        /// </summary>
        public Graphic2DDrawerBase Drawer
        {
            get { return _Drawer; }
            set
            {
                if (_Drawer != null)
                {
                    _Drawer.Changed -= Drawer_Changed;
                }
                _Drawer = value;
                if (_Drawer != null)
                {
                    _Drawer.Changed += Drawer_Changed;
                }
                Invalidate();
            }
        }

        private void Drawer_Changed(object sender, EventArgs e)
        {
            if (!InvokeRequired)
            {
                Invalidate();
            }
            else if (IsHandleCreated && !IsDisposed)
            {
                try
                {
                    BeginInvoke((MethodInvoker)Invalidate);
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_Drawer != null)
            {
                _Drawer.Draw(e.Graphics, ClientRectangle);
            }
        }
    }
}
