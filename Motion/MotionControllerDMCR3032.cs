/*
 * Defines a DMC-R3032 controller from the DMC-E3032 one, renaming it and moving its bus feature
 * from EtherCAT to RTEX.
 */
namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMC-R3032运动控制器(RTEX总线), 其余同DMC-E3032
    /// </summary>
    public class MotionControllerDMCR3032 : MotionControllerDMCE3032
    {
        public MotionControllerDMCR3032(int id)
            : base(id)
        {
            ControllerFeature.ModelName = "DMC-R3032";
            ControllerFeature.ModelId = 0x23032;
            // Both flags are set, so the inherited EtherCAT feature is turned off and RTEX is
            // turned on.
            EtherCATFeature.Enabled = false;
            RTEXFeature.Enabled = true;
            MotionControllerSet = new MotionControllerSetDMCR3032(this);
        }
    }
}
