using Evmenex.DMC.IDE.Util;
using System;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// 运动控制器设置
    /// </summary>
    [Serializable]
    public class MotionControllerSetDMC3C00 : MotionControllerSetDMC3x00
    {
        /// <summary>
        /// 运动控制器
        /// </summary>
        public MotionControllerDMC3C00 MotionController { get { return base.MotionController as MotionControllerDMC3C00; } }


        /// <summary>
        /// 实例化一个运动控制器设置
        /// </summary> 
        public MotionControllerSetDMC3C00(MotionControllerDMC3C00 motion)
            : base(motion)
        {
        }

    }
}
