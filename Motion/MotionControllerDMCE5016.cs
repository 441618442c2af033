/*
 * Defines a DMC-E5016 controller as a DMC-E5032 with its own name, model id and settings object.
 */
namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMC-E5016运动控制器, 同DMC-E5032
    /// </summary>
    public class MotionControllerDMCE5016 : MotionControllerDMCE5032
    {
        public MotionControllerDMCE5016(int id)
            : base(id)
        {
            ControllerFeature.ModelName = "DMC-E5016";
            // The model id here is a numeric literal, not a MotionControllerBoardId value.
            ControllerFeature.ModelId = 0x5016;
            MotionControllerSet = new MotionControllerSetDMCE5016(this);
        }
    }
}
