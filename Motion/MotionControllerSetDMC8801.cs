/*
 * Settings class for the DMC8801 controller built on the DMC3x00 base. It has no Serializable
 * attribute, and MotionController casts the base controller with as, yielding null for other
 * types.
 */
using Evmenex.DMC.IDE.Motion.Properties;
using DY.Core;

namespace Evmenex.DMC.IDE.Motion
{
    public class MotionControllerSetDMC8801 : MotionControllerSetDMC3x00
    {
        public MotionControllerDMC8801 MotionController
        {
            get
            {
                return base.MotionController as MotionControllerDMC8801;
            }
        }

        public MotionControllerSetDMC8801(MotionControllerDMC8801 motion)
            : base(motion)
        {
        }
    }
}
