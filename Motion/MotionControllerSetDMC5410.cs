/*
 * Settings for the DMC5410 controller that reuse the DMC5x00 series defaults and add one
 * model-specific change, enabling the encoder direction option. The MotionController property
 * narrows the stored controller and gives null for another type.
 */
using Evmenex.DMC.IDE.Util;
using System;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMC5410运动控制器设置选项。
    /// </summary>
    [Serializable]
    public class MotionControllerSetDMC5410 : MotionControllerSetDMC5x00
    {
        /// <summary>
        /// 获取DMC5410运动控制器。
        /// </summary>
        public MotionControllerDMC5410 MotionController
        {
            get { return base.MotionController as MotionControllerDMC5410; }
        }

        /// <summary>
        /// 创建DMC5410运动控制器设置选项。
        /// </summary>
        /// <param name="motion">运动控制器。</param>
        public MotionControllerSetDMC5410(MotionControllerDMC5410 motion)
	        : base(motion)
        { }

        /// <summary>
        /// 设置默认参数。
        /// </summary>
        public override void Init()
        {
            // The series Init runs first, so it cannot overwrite the enable below.
            base.Init();
            SetEncoderDir.Enabled = true;
        }
    }
}
