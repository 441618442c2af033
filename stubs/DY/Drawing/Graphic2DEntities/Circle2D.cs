// Stands in for the DY framework's 2D full circle.
using System;

namespace DY.Drawing.Graphic2DEntities
{
    /// <summary>
    /// 整圆
    /// </summary>
    [Serializable]
    public class Circle2D : Graphic2DEntityBase
    {
        public Circle2D(Point2D center, double radius)
        {
            Center = center;
            Radius = radius;
        }

        public Point2D Center { get; set; }

        public double Radius { get; set; }

        public override object Clone()
        {
            return new Circle2D((Point2D)Center.Clone(), Radius);
        }
    }
}
