/*
 * Binds the DMC3410 controller to the DMC3x00 series settings. With no Init override, its defaults
 * come unchanged from MotionControllerSetDMC3x00.Init. The MotionController property only narrows
 * the stored controller and yields null for another type.
 */
using System;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMC3410运动控制器设置选项。
    /// </summary>
    [Serializable]
    public class MotionControllerSetDMC3410 : MotionControllerSetDMC3x00
    {
        /// <summary>
        /// 获取DMC3410运动控制器。
        /// </summary>
        public MotionControllerDMC3410 MotionController
        {
            get { return base.MotionController as MotionControllerDMC3410; }
        }

        /// <summary>
        /// 创建DMC3410运动控制器设置选项。
        /// </summary>
        /// <param name="motion">运动控制器。</param>
        public MotionControllerSetDMC3410(MotionControllerDMC3410 motion)
	        : base(motion)
        { }
    }
}
