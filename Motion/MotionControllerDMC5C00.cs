/*
 * Defines a DMC5C00 controller as a DMC5800 whose identity and axis counts are overridden and
 * whose settings object is of the DMC5C00 type.
 */
namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMC5C00运动控制器(12轴), 其余同DMC5800
    /// </summary>
    public class MotionControllerDMC5C00 : MotionControllerDMC5800
    {
        public MotionControllerDMC5C00(int id)
            : base(id)
        {
            ControllerFeature.ModelGuid = "";
            ControllerFeature.ModelName = "DMC5C00";
            ControllerFeature.ModelId = (int)MotionControllerBoardId.DMC5C00;
            // Total, local and soft latch axis counts are all set to 12 after the DMC5800
            // constructor runs.
            AxisFeature.AxisNum = 12;
            AxisFeature.LocalAxisNum = 12;
            SoftLTCFeature.LTCAxisNum = 12;
            MotionControllerSet = new MotionControllerSetDMC5C00(this);
        }
    }
}
