/*
 * Settings for a DMCE3032 controller that reuse all DMCE3064 initialization and only narrow the
 * MotionController property to the DMCE3032 type.
 */
using System;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMCE3032 设置, 参数初始化同DMCE3064
    /// </summary>
    [Serializable]
    public class MotionControllerSetDMCE3032 : MotionControllerSetDMCE3064
    {
        /// <summary>
        /// 控制器
        /// </summary>
        public new MotionControllerDMCE3032 MotionController { get { return ((MotionControllerSetBase)this).MotionController as MotionControllerDMCE3032; } }

        /// <summary>
        /// Accepts only a DMCE3032 and hands it unchanged to the DMCE3064 base, which does all
        /// parameter setup.
        /// </summary>
        public MotionControllerSetDMCE3032(MotionControllerDMCE3032 motion)
            : base(motion)
        {
        }
    }
}
