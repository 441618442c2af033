/*
 * Settings class for the DMC5600 controller. It passes the controller to the DMC5x00 base and
 * re-exposes it typed through an as cast, which yields null for any other type.
 */
using System;
using Evmenex.DMC.IDE.Motion.Properties;
using DY.Core;

namespace Evmenex.DMC.IDE.Motion
{
    [Serializable()]
    public class MotionControllerSetDMC5600 : MotionControllerSetDMC5x00
    {
        public MotionControllerDMC5600 MotionController
        {
            get
            {
                return base.MotionController as MotionControllerDMC5600;
            }
        }

        public MotionControllerSetDMC5600(MotionControllerDMC5600 motion)
            : base(motion)
        {
        }
    }
}
