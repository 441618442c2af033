/*
 * Defines a DMC3C00 controller as a DMC3800 whose identity and axis counts are overridden and
 * whose settings object is of the DMC3C00 type.
 */
namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMC3C00运动控制器(12轴), 其余同DMC3800
    /// </summary>
    public class MotionControllerDMC3C00 : MotionControllerDMC3800
    {
        public MotionControllerDMC3C00(int id)
            : base(id)
        {
            ControllerFeature.ModelGuid = "";
            ControllerFeature.ModelName = "DMC3C00";
            ControllerFeature.ModelId = (int)MotionControllerBoardId.DMC3C00;
            // Total, local and soft latch axis counts are all set to 12, replacing whatever the
            // DMC3800 constructor set.
            AxisFeature.AxisNum = 12;
            AxisFeature.LocalAxisNum = 12;
            SoftLTCFeature.LTCAxisNum = 12;
            MotionControllerSet = new MotionControllerSetDMC3C00(this);
        }
    }
}
