using Evmenex.DMC.IDE.Util;
using System;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// 运动控制器设置
    /// </summary>
    [Serializable]
    public class MotionControllerSetDMC5C00 : MotionControllerSetDMC5x00
    {
        /// <summary>
        /// 运动控制器
        /// </summary>
        public MotionControllerDMC5C00 MotionController { get { return base.MotionController as MotionControllerDMC5C00; } }


        /// <summary>
        /// 实例化一个运动控制器设置
        /// </summary> 
        public MotionControllerSetDMC5C00(MotionControllerDMC5C00 motion)
            : base(motion)
        {
        }

    }
}
