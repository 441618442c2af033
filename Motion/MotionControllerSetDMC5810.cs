/*
 * Settings class for the DMC5810 controller built on the DMC5x00 base. Its Init runs base.Init
 * first and only then enables SetEncoderDir, so this switch ends up on whatever the base
 * initialization set. The typed MotionController property uses as, giving null for another type.
 */
using System;
using Evmenex.DMC.IDE.Motion.Properties;
using DY.Core;

namespace Evmenex.DMC.IDE.Motion
{
    [Serializable()]
    public class MotionControllerSetDMC5810 : MotionControllerSetDMC5x00
    {
        public MotionControllerDMC5810 MotionController
        {
            get
            {
                return base.MotionController as MotionControllerDMC5810;
            }
        }

        public MotionControllerSetDMC5810(MotionControllerDMC5810 motion)
            : base(motion)
        {
        }

        public override void Init()
        {
            base.Init();

            SetEncoderDir.Enabled = true;
        }
    }
}
