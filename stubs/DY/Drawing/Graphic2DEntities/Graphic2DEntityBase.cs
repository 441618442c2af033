// Stands in for the DY framework's 2D entity base: serializable, cloneable.
using System;

namespace DY.Drawing.Graphic2DEntities
{
    /// <summary>
    /// 二维图元基类
    /// </summary>
    [Serializable]
    public abstract class Graphic2DEntityBase : ICloneable
    {
        /// <summary>
        /// 深拷贝
        /// </summary>
        public abstract object Clone();
    }
}
