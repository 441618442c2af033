/*
 * Defines a DMC5C10 controller as a DMC5C00 with its own name, model id and platform id 0x5000,
 * keeping the DMC5C00 settings object.
 */
namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMC5C10运动控制器, 同DMC5C00, 平台同DMC5810
    /// </summary>
    public class MotionControllerDMC5C10 : MotionControllerDMC5C00
    {
        public MotionControllerDMC5C10(int id)
            : base(id)
        {
            ControllerFeature.ModelName = "DMC5C10";
            ControllerFeature.ModelId = (int)MotionControllerBoardId.DMC5C10;
            ControllerFeature.PlatformId = 0x5000;
        }
    }
}
