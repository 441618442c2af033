/*
 * Defines a 6-axis model of the DMC3x00 series. Its constructor replaces the series feature counts
 * and attaches a MotionControllerSetDMC3600. Its two latch overrides are inverse lookups of one
 * fixed split: axes 0–3 belong to latch 0 and axes 4–5 to latch 1.
 */
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMC3600运动控制器自定义类型
    /// </summary>
    public class MotionControllerDMC3600 : MotionControllerDMC3x00
    {
        /// <summary>
        /// 创建DMC3600运动控制器
        /// </summary>
        /// <param name="id">序列号。</param>
        public MotionControllerDMC3600(int id)
            : base(id) 
        {
            // AD and DA are not set in this constructor, so they stay disabled as the series
            // constructor left them.
            this.ControllerFeature.ModelGuid = "3BC58A35BF234959B818E26305DD6AAE"; 
            this.ControllerFeature.ModelName = "DMC3600";
            this.ControllerFeature.ModelId = (0x3000 + 0x0600);
            this.ControllerFeature.Appearance = global::Evmenex.DMC.IDE.Motion.Properties.Resources.DMC3800;
            this.ControllerFeature.PlatformId = 0;

            this.AxisFeature.AxisNum = 6;
            this.AxisFeature.LocalAxisNum = 6;
            this.SoftLTCFeature.LTCAxisNum = 6;

            this.IOFeature.Enabled = true;
            this.IOFeature.InNum = 16;
            this.IOFeature.OutNum = 16;
            this.IOFeature.LocalIOInNum = 16;
            this.IOFeature.LocalIOOutNum = 16;

            this.LTCFeature.Enabled = true;
            this.LTCFeature.LTCNum = 2;

            this.CompareHFeature.Enabled = true;
            this.CompareHFeature.CompareHNum = 4;

            // Attached after every feature value is set, with this instance as its controller.
            this.MotionControllerSet = new MotionControllerSetDMC3600(this);
        }

        /// <summary>
        /// 获取轴对应的锁存器号（-1为无效）。
        /// </summary>
        /// <param name="axis">轴。</param>
        /// <param name="ltc">锁存器号。</param>
        /// <returns>执行结果。</returns>
        public override MotionControllerResult LatchGetLTC(int axis, ref int ltc)
        {
            // Axis 3 gives latch 0 and axis 4 gives latch 1. Any axis of 4 or more, including
            // values past the last axis 5, yields 1, and negative axes yield 0.
            if (axis < 4)
            {
                ltc = 0;
            }
            else
            {
                ltc = 1;
            }
            return MotionControllerResult.Success;
        }
        /// <summary>
        /// 获取锁存器对应的轴（-1为无效）。
        /// </summary>
        /// <param name="ltc">锁存器号。</param>
        /// <param name="axises">轴。</param>
        /// <returns>执行结果。</returns>
        public override MotionControllerResult LatchGetAxis(int ltc, ref int[] axises)
        {
            // Latch 0 yields {0,1,2,3} and latch 1 yields {4,5}. Any other ltc leaves the caller's
            // array unchanged and still returns Success.
            if (ltc == 0)
            {
                axises = new int[] { 0, 1, 2, 3 };
            }
            else if (ltc == 1)
            {
                axises = new int[] { 4, 5 };
            }
            return MotionControllerResult.Success;
        }
     }
}
