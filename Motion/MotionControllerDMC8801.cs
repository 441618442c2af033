/*
 * Configures an 8-axis model built on the DMC3x00 series base. It inherits that series' Pulse
 * position mode, handwheel encoder mapping and soft latch default, then overwrites identity,
 * counts and compare settings and attaches a MotionControllerSetDMC8801. Its two latch overrides
 * use a fixed split of axes 0–3 on latch 0 and axes 4–7 on latch 1.
 */
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMC8801运动控制器自定义类型
    /// </summary>
    public class MotionControllerDMC8801 : MotionControllerDMC3x00
    {
	    #region 构造函数

        /// <summary>
        /// 创建DMC3000系列运动控制器
        /// </summary>
        /// <param name="id">序列号。</param>
        public MotionControllerDMC8801(int id)
            : base(id) 
        {
            this.ControllerFeature.ModelGuid = "FBB8C62F54064E9890331FA86A95ACF0"; 
            this.ControllerFeature.ModelName = "DMC8801";
            // 0x8000 + 0x0800 + 0x0001 evaluates to 0x8801.
            this.ControllerFeature.ModelId = (0x8000 + 0x0800 + 0x0001);
            this.ControllerFeature.Appearance = global::Evmenex.DMC.IDE.Motion.Properties.Resources.DMC3800;
            this.ControllerFeature.PlatformId = 0;

            this.AxisFeature.Enabled = true;
            this.AxisFeature.AxisNum = 8;
            this.AxisFeature.LocalAxisNum = 8;
            // Replaces the DMC3x00 soft latch axis default of 16 with the 8 axes.
            this.SoftLTCFeature.LTCAxisNum = 8;

            this.IOFeature.Enabled = true;
            this.IOFeature.InNum = 16;
            this.IOFeature.OutNum = 16;
            this.IOFeature.LocalIOInNum = 16;
            this.IOFeature.LocalIOOutNum = 16;

            this.LTCFeature.Enabled = true;
            this.LTCFeature.LTCNum = 2;


            this.CompareHFeature.Enabled = true;
            this.CompareHFeature.CompareHNum = 4;


            // Assigned at the end, so the settings object is built against the finished feature
            // values.
            this.MotionControllerSet = new MotionControllerSetDMC8801(this);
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
            // Axes below 4, negatives included, give latch 0; all others give latch 1.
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
            // Latch 0 lists {0,1,2,3} and latch 1 lists {4,5,6,7}. For any other ltc, axises keeps
            // the caller's value and Success is returned.
            if (ltc == 0)
            {
                axises = new int[] { 0, 1, 2, 3};
            }
            else if (ltc == 1)
            {
                axises = new int[] { 4, 5, 6, 7 };
            }
            return MotionControllerResult.Success;
        }
    }
}
