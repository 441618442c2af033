// Stands in for the DY framework's 2D circular arc (angles in radians, counter-clockwise positive, Y up).
using System;

namespace DY.Drawing.Graphic2DEntities
{
    /// <summary>
    /// 圆弧
    /// </summary>
    [Serializable]
    public class Arc2D : Graphic2DEntityBase
    {
        private const double Eps = 1e-9;

        /// <summary>
        /// 由圆心、起点、终点和走向构造; 半径取圆心到起点的距离, 终点只定终止角
        /// </summary>
        public Arc2D(Point2D center, Point2D start, Point2D end, bool clockwise)
        {
            Center = center;
            Radius = center.DistanceTo(start);
            StartAngle = Math.Atan2(start.Y - center.Y, start.X - center.X);
            EndAngle = Math.Atan2(end.Y - center.Y, end.X - center.X);
            Clockwise = clockwise;
        }

        public Point2D Center { get; set; }

        public double Radius { get; set; }

        public double StartAngle { get; set; }

        public double EndAngle { get; set; }

        /// <summary>
        /// true=顺时针
        /// </summary>
        public bool Clockwise { get; set; }

        public override object Clone()
        {
            Arc2D a = (Arc2D)MemberwiseClone();
            a.Center = (Point2D)Center.Clone();
            return a;
        }

        /// <summary>
        /// 由起点、终点、半径和走向构造劣弧; 半径小于弦长一半时返回 null
        /// </summary>
        public static Arc2D CreateArc(Point2D start, Point2D end, double radius, bool clockwise)
        {
            double d = start.DistanceTo(end);
            if (d <= Eps || radius <= 0 || radius * 2 < d * (1 - 1e-9))
            {
                return null;
            }
            double h = Math.Sqrt(Math.Max(0, radius * radius - d * d / 4));
            // 弦的左法线; 逆时针劣弧的圆心在弦左侧, 顺时针在右侧
            double nx = -(end.Y - start.Y) / d, ny = (end.X - start.X) / d;
            if (clockwise)
            {
                h = -h;
            }
            Point2D c = new Point2D((start.X + end.X) / 2 + h * nx, (start.Y + end.Y) / 2 + h * ny);
            return new Arc2D(c, start, end, clockwise);
        }

        /// <summary>
        /// 由起点、中间点、终点三点构造; 三点共线时返回 null
        /// </summary>
        public static Arc2D CreateArc(Point2D start, Point2D mid, Point2D end)
        {
            double ax = mid.X - start.X, ay = mid.Y - start.Y;
            double bx = end.X - start.X, by = end.Y - start.Y;
            double cross = ax * by - ay * bx;
            if (Math.Abs(cross) <= Eps * Math.Max(1, ax * ax + ay * ay + bx * bx + by * by))
            {
                return null;
            }
            double a2 = ax * ax + ay * ay, b2 = bx * bx + by * by;
            Point2D c = new Point2D(start.X + (by * a2 - ay * b2) / (2 * cross), start.Y + (ax * b2 - bx * a2) / (2 * cross));
            // 起点->中间点->终点为逆时针排列时, 圆弧逆时针经过中间点
            return new Arc2D(c, start, end, cross < 0);
        }
    }
}
