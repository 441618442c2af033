/*
 * Settings for a DMCE1164 controller that reuse all DMCE3064 initialization and only narrow the
 * MotionController property to the DMCE1164 type.
 */
using System;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMCE1164 设置, 参数初始化同DMCE3064
    /// </summary>
    [Serializable]
    public class MotionControllerSetDMCE1164 : MotionControllerSetDMCE3064
    {
        /// <summary>
        /// 控制器
        /// </summary>
        public new MotionControllerDMCE1164 MotionController { get { return ((MotionControllerSetBase)this).MotionController as MotionControllerDMCE1164; } }

        /// <summary>
        /// Accepts only a DMCE1164 and hands it unchanged to the DMCE3064 base, which does all
        /// parameter setup.
        /// </summary>
        public MotionControllerSetDMCE1164(MotionControllerDMCE1164 motion)
            : base(motion)
        {
        }
    }
}
