/*
 * Configures the DMC3800 model by filling the inherited feature objects with fixed counts, then
 * creates its settings object last with a reference to itself. It also fixes the latch layout in
 * both directions: axes 0 to 3 belong to latch 0 and axes 4 to 7 to latch 1.
 */
using System;
using Evmenex.DMC.IDE.Motion.Properties;

namespace Evmenex.DMC.IDE.Motion
{
    public class MotionControllerDMC3800 : MotionControllerDMC3x00
    {
        public MotionControllerDMC3800(int id)
            : base(id)
        {
            ControllerFeature.ModelGuid = "0EFB666604914B3BB53B7FB60A260841";
            ControllerFeature.ModelName = "DMC3800";
            // 14336 is 0x3800, the MotionControllerBoardId.DMC3800 value.
            ControllerFeature.ModelId = 14336;
            ControllerFeature.Appearance = Resources.DMC3800;
            ControllerFeature.PlatformId = 0x0;

            AxisFeature.Enabled = true;
            AxisFeature.AxisNum = 8;
            AxisFeature.LocalAxisNum = 8;

            SoftLTCFeature.LTCAxisNum = 8;

            IOFeature.Enabled = true;
            IOFeature.InNum = 16;
            IOFeature.OutNum = 16;
            IOFeature.LocalIOInNum = 16;
            IOFeature.LocalIOOutNum = 16;

            LTCFeature.Enabled = true;
            LTCFeature.LTCNum = 2;

            CompareHFeature.Enabled = true;
            CompareHFeature.CompareHNum = 4;

            LinerFeature.LinerModes = LinerModes.Single;

            MotionControllerSet = new MotionControllerSetDMC3800(this);
        }

        public override MotionControllerResult LatchGetLTC(int axis, ref int ltc) 
        {
            // Any axis below 4, negatives included, maps to latch 0, and every other number maps
            // to latch 1. The axis is not range-checked, and Success is always returned.
            if (axis < 4) ltc = 0;
            else ltc = 1;
            return MotionControllerResult.Success;
        }

        public override MotionControllerResult LatchGetAxis(int ltc, ref int[] axises) 
        {
            // Only ltc 0 and 1 replace the caller's array. For any other ltc the array is left as
            // passed, and Success is still returned.
            if (ltc == 0) 
            {
                axises = new int[4] { 0, 1, 2, 3 };
            }
            else if (ltc == 1) 
            {
                axises = new int[4] { 4, 5, 6, 7 };
            }
            return MotionControllerResult.Success;
        }       
    }
}
