// Stands in for the DY framework's 2D point.
using System;

namespace DY.Drawing.Graphic2DEntities
{
    /// <summary>
    /// 二维点
    /// </summary>
    [Serializable]
    public class Point2D : Graphic2DEntityBase
    {
        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double DistanceTo(Point2D p)
        {
            return Math.Sqrt((p.X - X) * (p.X - X) + (p.Y - Y) * (p.Y - Y));
        }

        public override object Clone()
        {
            return new Point2D(X, Y);
        }

        public override string ToString()
        {
            return string.Format("({0},{1})", X, Y);
        }
    }
}
