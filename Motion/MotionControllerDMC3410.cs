/*
 * Describes the four-axis DMC3410 board by filling in the feature tables inherited from
 * MotionControllerDMC3x00, and fixes a one-to-one mapping between its axes and its latches.
 */
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMC3410运动控制器
    /// </summary> 
    public class MotionControllerDMC3410 : MotionControllerDMC3x00
    {
        /// <summary>
        /// 实例化一个DMC3410运动控制器
        /// </summary>
        public MotionControllerDMC3410(int id)
            : base(id)
        {
            // These are starting values: MotionControllerManager.Init may still overwrite the IO
            // counts with values read from the card.
            ControllerFeature.ModelGuid = "4204D2E133B94B109EC2FBD7C099102F";
            ControllerFeature.ModelName = "DMC3410";
            ControllerFeature.ModelId = (int)MotionControllerBoardId.DMC3410;
            ControllerFeature.Appearance = Evmenex.DMC.IDE.Motion.Properties.Resources.DMC3800;

            ControllerFeature.PlatformId = 0;

            AxisFeature.AxisNum = 4;
            AxisFeature.LocalAxisNum = 4;

            IOFeature.Enabled = true;
            IOFeature.InNum = 24;
            IOFeature.OutNum = 20;
            IOFeature.LocalIOInNum = 24;
            IOFeature.LocalIOOutNum = 20;

            LTCFeature.Enabled = true;
            LTCFeature.LTCNum = 4;


            CompareHFeature.Enabled = true;
            CompareHFeature.CompareHNum = 4;

            SoftLTCFeature.LTCAxisNum = 4;

            // Created after every feature above is assigned, so anything it reads from this
            // controller during construction already has these values.
            MotionControllerSet = new MotionControllerSetDMC3410(this);
        }


        /// <summary>
        /// 获取轴对应锁存器号
        /// </summary> 
        public override MotionControllerResult LatchGetLTC(int axis, ref int ltc)
        {
            // Axes 0, 1 and 2 map to the latch with the same number. Every other value, including
            // negative or out-of-range axes, falls through to latch 3, and the call always reports
            // success.
            if (axis == 0)
            {
                ltc = 0;
            }
            else if (axis == 1)
            {
                ltc = 1;
            }
            else if (axis == 2)
            {
                ltc = 2;
            }
            else
            {
                ltc = 3;
            }
            return MotionControllerResult.Success;
        }

        /// <summary>
        /// 获取锁存器对应轴
        /// </summary> 
        public override MotionControllerResult LatchGetAxis(int ltc, ref int[] axises)
        {
            // Inverse of LatchGetLTC: each latch owns exactly one axis. Any latch other than 0 to
            // 2 yields axis 3, so a new single-element array is always assigned.
            if (ltc == 0)
            {
                axises = new int[] { 0 };
            }
            else if (ltc == 1)
            {
                axises = new int[] { 1 };
            }
            else if (ltc == 2)
            {
                axises = new int[] { 2 };
            }
            else
            {
                axises = new int[] { 3 };
            }
            return MotionControllerResult.Success;
        }
    }
}
