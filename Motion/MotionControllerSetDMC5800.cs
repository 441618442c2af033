/*
 * Settings class for the DMC5800 controller. It passes the controller to the DMC5x00 base, and
 * MotionController casts it back with as, returning null when the stored object is another type.
 */
using System;
using Evmenex.DMC.IDE.Motion.Properties;
using DY.Core;

namespace Evmenex.DMC.IDE.Motion
{
    [Serializable()]
    public class MotionControllerSetDMC5800 : MotionControllerSetDMC5x00
    {
        public MotionControllerDMC5800 MotionController
        {
            get
            {
                return base.MotionController as MotionControllerDMC5800;
            }
        }

        public MotionControllerSetDMC5800(MotionControllerDMC5800 motion)
            : base(motion)
        {
        }
    }
}
