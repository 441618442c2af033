// Draws sampled motion curves (position/speed over time, or an X-Y path) as auto-scaled polylines.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using DY.Drawing.Controls;

namespace Evmenex.DMC.IDE.Forms.Controls
{
    /// <summary>
    /// 运动曲线绘制器
    /// </summary>
    public class MotionCurveDrawer : Graphic2DDrawerBase
    {
        private static readonly Color[] Palette = { Color.Blue, Color.Red, Color.Green, Color.DarkOrange, Color.Purple, Color.Teal, Color.Brown, Color.Magenta };

        /// <summary>
        /// Guards _Curves between AddPoint or Clear and Draw; Draw copies the points under the lock
        /// and draws from the copies.
        /// </summary>
        private readonly object _Lock = new object();
        /// <summary>
        /// Holds one point list per curve index, and the index also picks the palette colour.
        /// </summary>
        private readonly List<List<PointF>> _Curves = new List<List<PointF>>();

        /// <summary>
        /// 每条曲线保留的最多点数, 超出时丢弃最早的点
        /// </summary>
        public int MaxPoints { get; set; } = 10000;

        /// <summary>
        /// X/Y 等比例 (路径图用)
        /// </summary>
        public bool EqualScale { get; set; }

        /// <summary>
        /// 给第 curve 条曲线 (如轴号) 加一个采样点; 曲线按需创建, 颜色按序号取
        /// </summary>
        public void AddPoint(int curve, double x, double y)
        {
            lock (_Lock)
            {
                // Creates missing curves up to the index; for example, AddPoint(3, ...) on an
                // empty drawer creates four lists and leaves curves 0 to 2 empty.
                while (_Curves.Count <= curve)
                {
                    _Curves.Add(new List<PointF>());
                }
                List<PointF> pts = _Curves[curve];
                pts.Add(new PointF((float)x, (float)y));
                if (pts.Count > MaxPoints)
                {
                    // Removes the oldest points beyond MaxPoints. A 10001st point with the default
                    // limit drops one point, and lowering MaxPoints trims the whole excess on that
                    // curve's next point.
                    pts.RemoveRange(0, pts.Count - MaxPoints);
                }
            }
            // OnChanged is called after the lock is released.
            OnChanged();
        }

        /// <summary>
        /// 清除所有曲线
        /// </summary>
        public void Clear()
        {
            lock (_Lock)
            {
                _Curves.Clear();
            }
            OnChanged();
        }

        public override void Draw(Graphics g, Rectangle bounds)
        {
            List<PointF[]> curves = new List<PointF[]>();
            lock (_Lock)
            {
                foreach (List<PointF> c in _Curves)
                {
                    curves.Add(c.ToArray());
                }
            }

            // 数据范围
            float x0 = float.MaxValue, y0 = float.MaxValue, x1 = float.MinValue, y1 = float.MinValue;
            foreach (PointF[] c in curves)
            {
                foreach (PointF p in c)
                {
                    x0 = Math.Min(x0, p.X); x1 = Math.Max(x1, p.X);
                    y0 = Math.Min(y0, p.Y); y1 = Math.Max(y1, p.Y);
                }
            }
            Rectangle area = Rectangle.Inflate(bounds, -40, -20);
            // x0 > x1 holds only when there are no points at all. The plot area leaves 40 px on
            // the left and right and 20 px at the top and bottom.
            if (x0 > x1 || area.Width <= 0 || area.Height <= 0)
            {
                return;
            }
            // A flat range is widened by 1 on each side so the scale below does not divide by
            // zero; for example, all y = 5 gives a range of 4 to 6.
            if (x1 - x0 < 1e-6f) { x0 -= 1; x1 += 1; }
            if (y1 - y0 < 1e-6f) { y0 -= 1; y1 += 1; }
            float sx = area.Width / (x1 - x0), sy = area.Height / (y1 - y0);
            if (EqualScale)
            {
                // Both axes use the smaller scale so the path keeps its shape, and the other axis
                // gets spare room that the offsets centre.
                sx = sy = Math.Min(sx, sy);
            }
            // 居中, Y 轴向上
            float ox = area.Left + (area.Width - (x1 - x0) * sx) / 2 - x0 * sx;
            // oy is measured up from the bottom, and y is subtracted in map because screen Y grows
            // downward.
            float oy = area.Bottom - (area.Height - (y1 - y0) * sy) / 2 + y0 * sy;
            Func<PointF[], PointF[]> map = pts => Array.ConvertAll(pts, p => new PointF(ox + p.X * sx, oy - p.Y * sy));

            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.DrawRectangle(Pens.Gray, area);
            using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
            {
                // The labels show the data range after any widening, not the raw minimum and
                // maximum when they were equal.
                g.DrawString(y1.ToString("G5"), font, Brushes.Gray, bounds.Left + 2, area.Top - 6);
                g.DrawString(y0.ToString("G5"), font, Brushes.Gray, bounds.Left + 2, area.Bottom - 6);
                g.DrawString(x0.ToString("G5"), font, Brushes.Gray, area.Left, area.Bottom + 2);
                g.DrawString(x1.ToString("G5"), font, Brushes.Gray, area.Right - 40, area.Bottom + 2);
            }
            for (int i = 0; i < curves.Count; i++)
            {
                PointF[] pts = map(curves[i]);
                // The colours repeat after eight curves, so curve 8 is blue again.
                Color color = Palette[i % Palette.Length];
                // DrawLines needs at least two points, so a single point is drawn as a 4 px dot
                // instead.
                if (pts.Length > 1)
                {
                    using (Pen pen = new Pen(color))
                    {
                        g.DrawLines(pen, pts);
                    }
                }
                else if (pts.Length == 1)
                {
                    using (Brush br = new SolidBrush(color))
                    {
                        g.FillEllipse(br, pts[0].X - 2, pts[0].Y - 2, 4, 4);
                    }
                }
            }
        }
    }
}
