/*
 * Pairs the DMC5400 controller with the DMC5x00 series settings without an Init override, so its
 * options are exactly those MotionControllerSetDMC5x00.Init produces. The MotionController
 * property just casts the stored controller and returns null for another type.
 */
using Evmenex.DMC.IDE.Util;
using System;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMC5400运动控制器设置选项。
    /// </summary>
    [Serializable]
    public class MotionControllerSetDMC5400 : MotionControllerSetDMC5x00
    {
        /// <summary>
        /// 获取DMC5400运动控制器。
        /// </summary>
        public MotionControllerDMC5400 MotionController
        {
            get { return base.MotionController as MotionControllerDMC5400; }
        }

        /// <summary>
        /// 创建DMC5400运动控制器设置选项。
        /// </summary>
        /// <param name="motion">运动控制器。</param>
        public MotionControllerSetDMC5400(MotionControllerDMC5400 motion)
	        : base(motion)
        { }
    }
}
