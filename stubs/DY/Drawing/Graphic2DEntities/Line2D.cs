// Stands in for the DY framework's 2D line segment.
using System;

namespace DY.Drawing.Graphic2DEntities
{
    /// <summary>
    /// 直线段
    /// </summary>
    [Serializable]
    public class Line2D : Graphic2DEntityBase
    {
        public Line2D(Point2D start, Point2D end)
        {
            Start = start;
            End = end;
        }

        public Point2D Start { get; set; }

        public Point2D End { get; set; }

        public override object Clone()
        {
            return new Line2D((Point2D)Start.Clone(), (Point2D)End.Clone());
        }
    }
}
