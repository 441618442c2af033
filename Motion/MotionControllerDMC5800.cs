/*
 * Configures the DMC5800 model with the same axis, I/O, latch and compare counts as the DMC3800.
 * It reuses that model's appearance resource, leaves LinerFeature untouched and creates its
 * settings object last. Axes 0 to 3 map to latch 0 and axes 4 to 7 to latch 1.
 */
using Evmenex.DMC.IDE.Motion.Properties;

namespace Evmenex.DMC.IDE.Motion
{
    public class MotionControllerDMC5800 : MotionControllerDMC5x00
    {
        public MotionControllerDMC5800(int id)
            : base(id)
        {
            ControllerFeature.ModelGuid = "6815D63D845F49C49FB5A11ECE703998";
            ControllerFeature.ModelName = "DMC5800";
            // 22528 is 0x5800, the MotionControllerBoardId.DMC5800 value.
            ControllerFeature.ModelId = 22528;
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

            MotionControllerSet = new MotionControllerSetDMC5800(this);
        }

        public override MotionControllerResult LatchGetLTC(int axis, ref int ltc) 
        {
            // An axis below 4, negatives included, gives latch 0, and anything else gives latch 1.
            // Success is returned without any range check.
            if (axis < 4) ltc = 0;
            else ltc = 1;
            return MotionControllerResult.Success;
        }

        public override MotionControllerResult LatchGetAxis(int ltc, ref int[] axises) 
        {
            // Any ltc other than 0 or 1 leaves the caller's array unchanged but still returns
            // Success.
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
