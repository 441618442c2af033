/*
 * Settings for a DMCE3164 controller that reuse all DMCE3064 initialization and only narrow the
 * MotionController property to the DMCE3164 type.
 */
using System;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMCE3164 设置, 参数初始化同DMCE3064
    /// </summary>
    [Serializable]
    public class MotionControllerSetDMCE3164 : MotionControllerSetDMCE3064
    {
        /// <summary>
        /// 控制器
        /// </summary>
        public new MotionControllerDMCE3164 MotionController { get { return ((MotionControllerSetBase)this).MotionController as MotionControllerDMCE3164; } }

        /// <summary>
        /// Accepts only a DMCE3164 and hands it unchanged to the DMCE3064 base, which does all
        /// parameter setup.
        /// </summary>
        public MotionControllerSetDMCE3164(MotionControllerDMCE3164 motion)
            : base(motion)
        {
        }
    }
}
