/*
 * Defines a DMC-R5032 controller from the DMC-E5032 one, renaming it and moving its bus feature
 * from EtherCAT to RTEX.
 */
namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMC-R5032运动控制器(RTEX总线), 其余同DMC-E5032
    /// </summary>
    public class MotionControllerDMCR5032 : MotionControllerDMCE5032
    {
        public MotionControllerDMCR5032(int id)
            : base(id)
        {
            ControllerFeature.ModelName = "DMC-R5032";
            ControllerFeature.ModelId = 0x25032;
            // Both flags are set, so the inherited EtherCAT feature is turned off and RTEX is
            // turned on.
            EtherCATFeature.Enabled = false;
            RTEXFeature.Enabled = true;
            MotionControllerSet = new MotionControllerSetDMCR5032(this);
        }
    }
}
