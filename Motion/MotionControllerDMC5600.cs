/*
 * Defines a 6-axis model of the DMC5x00 series. The constructor overwrites the series defaults
 * with this model's identity, counts and enabled features, then attaches a
 * MotionControllerSetDMC5600. The two latch overrides encode one fixed split, axes 0–3 on latch 0
 * and axes 4–5 on latch 1, and each is the inverse of the other.
 */
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMC5x00系列运动控制器自定义类型
    /// </summary>
    public class MotionControllerDMC5600 : MotionControllerDMC5x00
    {
	    #region 构造函数

        /// <summary>
        /// 创建DMC5x00系列运动控制器。
        /// </summary>
        /// <param name="id">序列号。</param>
        public MotionControllerDMC5600(int id)
            : base(id) 
        {
            this.ControllerFeature.ModelGuid = "61BB801CA4CF4B4D9ABEF5C10132BC21"; 
            this.ControllerFeature.ModelName = "DMC5600";
            // 0x5000 + 0x0600 evaluates to 0x5600. PlatformId stays 0 here, unlike DMC5610, which
            // sets 0x5000.
            this.ControllerFeature.ModelId = (0x5000 + 0x0600);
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

            // Two hardware latches, matching the two latch numbers the overrides below hand out.
            this.LTCFeature.Enabled = true;
            this.LTCFeature.LTCNum = 2;


            this.CompareHFeature.Enabled = true;
            this.CompareHFeature.CompareHNum = 4;

            // Attached after the feature values are final; the settings object receives this
            // controller.
            this.MotionControllerSet = new MotionControllerSetDMC5600(this);
        }
	    #endregion

        /// <summary>
        /// 获取轴对应的锁存器号（-1为无效）。
        /// </summary>
        /// <param name="axis">轴。</param>
        /// <param name="ltc">锁存器号。</param>
        /// <returns>执行结果。</returns>
        public override MotionControllerResult LatchGetLTC(int axis, ref int ltc)
        {
            // Axis values below 4, including negatives, go to latch 0. Values of 4 and above, even
            // beyond axis 5, go to latch 1.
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
            // Unknown latch numbers leave axises as passed in, possibly null, yet Success is
            // returned. The result code alone therefore does not show whether the latch was
            // mapped.
            if (ltc == 0)
            {
                axises = new int[] { 0, 1, 2, 3};
            }
            else if (ltc == 1)
            {
                axises = new int[] { 4, 5 };
            }
            return MotionControllerResult.Success;
        }
    }
}
