/*
 * Settings class for the DMC3600 controller. The constructor hands the controller to the DMC3x00
 * base, and MotionController reads it back through as, which gives null if the stored object is
 * another type.
 */
using System;
using Evmenex.DMC.IDE.Motion.Properties;
using DY.Core;

namespace Evmenex.DMC.IDE.Motion
{
    [Serializable()]
    public class MotionControllerSetDMC3600 : MotionControllerSetDMC3x00
    {
        public MotionControllerDMC3600 MotionController
        {
            get
            {
                return base.MotionController as MotionControllerDMC3600;
            }
        }

        public MotionControllerSetDMC3600(MotionControllerDMC3600 motion)
            : base(motion)
        {
        }
    }
}
