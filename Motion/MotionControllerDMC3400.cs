/*
 * Describes a 4-axis model of the DMC3x00 series. The constructor runs after the series base
 * constructor and overwrites its defaults with this model's identity, axis, IO, AD, DA, latch and
 * compare counts, then attaches a MotionControllerSetDMC3400. The three overrides answer
 * compare-channel and latch queries from fixed values rather than any device call, and each always
 * returns Success.
 */
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMC3x00系列运动控制器自定义类型
    /// </summary>
    public class MotionControllerDMC3400 : MotionControllerDMC3x00
    {
	    #region 构造函数

        /// <summary>
        /// 创建DMC3000系列运动控制器
        /// </summary>
        /// <param name="id">序列号。</param>
        public MotionControllerDMC3400(int id)
            : base(id) 
        {
            // Runs after the series constructor, so each assignment here replaces a series
            // default. For example, AD is re-enabled here with 8 channels, where the base left it
            // disabled with 2.
            this.ControllerFeature.ModelGuid = "E4D0412E86F34A6E85408E7B5CB8A786"; 
            this.ControllerFeature.ModelName = "DMC3400";
            // 0x3000 + 0x0400 evaluates to 0x3400.
            this.ControllerFeature.ModelId = (0x3000 + 0x0400);
            this.ControllerFeature.Appearance = global::Evmenex.DMC.IDE.Motion.Properties.Resources.DMC3800;
            this.ControllerFeature.PlatformId = 0;

            this.AxisFeature.AxisNum = 4;
            this.AxisFeature.LocalAxisNum = 4;
            // Narrows the soft latch axis count from the series default of 16 to this model's 4
            // axes.
            this.SoftLTCFeature.LTCAxisNum = 4;

            this.IOFeature.Enabled = true;
            this.IOFeature.InNum = 16;
            this.IOFeature.OutNum = 16;
            this.IOFeature.LocalIOInNum = 16;
            this.IOFeature.LocalIOOutNum = 16;

            this.ADFeature.Enabled = true;
            this.ADFeature.Num = 8;
            this.ADFeature.Max = 10;
            this.ADFeature.Min = -10;

            this.DAFeature.Enabled = true;
            this.DAFeature.Num = 2;
            this.DAFeature.Max = 10;
            this.DAFeature.Min = -10;

            this.LTCFeature.Enabled = true;
            this.LTCFeature.LTCNum = 1;

            this.CompareHFeature.Enabled = true;
            this.CompareHFeature.CompareHNum = 4;

            // Created last and given this instance, so the settings object refers to a controller
            // whose feature values are already final.
            this.MotionControllerSet = new MotionControllerSetDMC3400(this);
        }
	    #endregion

        /// <summary>
        /// 判断高速位置比较器是否可用。
        /// </summary>
        /// <param name="cmp">通道</param>
        /// <param name="enable">第true时为可用反之为不可用.</param>
        /// <returns>执行结果。</returns>
        public override MotionControllerResult CompareHIsEnable(int cmp, ref bool enable)
        {
            // Only channels 2 and 3 report as usable, even though CompareHNum is 4. cmp 0 or 1
            // gives false, 2 or 3 gives true, and any negative value or value of 4 and up gives
            // false.
            if (cmp >= 2 && cmp < 4)
            {
                enable = true;
            }
            else
            {
                enable = false;
            }
            return MotionControllerResult.Success;
        }

        /// <summary>
        /// 获取轴对应的锁存器号（-1为无效）。
        /// </summary>
        /// <param name="axis">轴。</param>
        /// <param name="ltc">锁存器号。</param>
        /// <returns>执行结果。</returns>
        public override MotionControllerResult LatchGetLTC(int axis, ref int ltc)
        {
            // Every axis maps to latch 0, in line with LTCNum of 1. The axis argument is not
            // checked, so an out-of-range axis also yields 0.
            ltc = 0;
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
            // The ltc argument is ignored, so any latch number returns the same four-axis array.
            axises = new int[] { 0, 1, 2, 3};
            return MotionControllerResult.Success;
        }
    }
}
