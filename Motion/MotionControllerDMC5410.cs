/*
 * Defines a DMC5410 controller as a DMC5400 with its own name, model id, platform id and settings
 * object.
 */
namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMC5410运动控制器, 同DMC5400, 平台同DMC5610
    /// </summary>
    public class MotionControllerDMC5410 : MotionControllerDMC5400
    {
        public MotionControllerDMC5410(int id)
            : base(id)
        {
            ControllerFeature.ModelGuid = "";
            ControllerFeature.ModelName = "DMC5410";
            ControllerFeature.ModelId = (int)MotionControllerBoardId.DMC5410;
            // Only the platform id changes to 0x5000; all other DMC5400 features stay as the base
            // constructor left them.
            ControllerFeature.PlatformId = 0x5000;
            MotionControllerSet = new MotionControllerSetDMC5410(this);
        }
    }
}
