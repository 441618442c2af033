/*
 * Describes the DMC5400 board by filling the inherited DMC5x00 feature tables, including analog,
 * PWM and encoder counts. It answers compare and latch queries from fixed tables: one latch is
 * shared by all four axes, and only compare units 2 and 3 are usable.
 */
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMC5400运动控制器
    /// </summary> 
    public class MotionControllerDMC5400 : MotionControllerDMC5x00
    {
        /// <summary>
        /// 实例化一个DMC5400运动控制器
        /// </summary>
        public MotionControllerDMC5400(int id)
            : base(id)
        {

            ControllerFeature.ModelGuid = "9140FBC55E1248D8B20CE2474BD9A163";
            ControllerFeature.ModelName = "DMC5400";
            ControllerFeature.ModelId = (int)MotionControllerBoardId.DMC5400;
            ControllerFeature.Appearance = Evmenex.DMC.IDE.Motion.Properties.Resources.DMC3800;

            ControllerFeature.PlatformId = 0;

            AxisFeature.AxisNum = 4;
            AxisFeature.LocalAxisNum = 4;

            SoftLTCFeature.LTCAxisNum = 4;

            IOFeature.Enabled = true;
            IOFeature.InNum = 16;
            IOFeature.OutNum = 16;
            IOFeature.LocalIOInNum = 16;
            IOFeature.LocalIOOutNum = 16;

            // The buffered linear actions are given as one combined flag value.
            // MotionControllerManager.Init later overwrites CoordinateNum for this model with the
            // count that GetLinerNum returns.
            LinerFeature.LinerBufferActions = (LinerActions)3071;

            ADFeature.Enabled = true;
            ADFeature.Num = 8;
            ADFeature.Max = 10;
            ADFeature.Min = -10;

            DAFeature.Enabled = true;
            DAFeature.Num = 2;
            DAFeature.Max = 10;
            DAFeature.Min = -10;

            LTCFeature.Enabled = true;
            LTCFeature.LTCNum = 2;

            CompareHFeature.Enabled = true;
            CompareHFeature.CompareHNum = 4;

            EncoderFeature.AxisEncNum = 4;
            EncoderFeature.EncExNum = 0;

            PWMFeature.Num = 2;

            MotionControllerSet = new MotionControllerSetDMC5400(this);
        }


        /// <summary>
        /// 比较寄存器是否可用
        /// </summary> 
        public override MotionControllerResult CompareHIsEnable(int cmp  , ref bool enable)
        {
            // Although CompareHNum is 4, only units 2 and 3 report enabled. Units 0 and 1 and any
            // out-of-range number give false, and the call succeeds either way.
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
        /// 获取轴对应锁存器号
        /// </summary> 
        public override MotionControllerResult LatchGetLTC(int axis, ref int ltc)
        {
            // Every axis maps to latch 0, matching LatchGetAxis, which lists all four axes for any
            // latch number.
            ltc = 0;
            return MotionControllerResult.Success;
        }

        /// <summary>
        /// 获取锁存器对应轴
        /// </summary> 
        public override MotionControllerResult LatchGetAxis(int ltc, ref int[] axises)
        {
            axises = new int[] { 0, 1, 2, 3 }; 
            return MotionControllerResult.Success;
        }
    }
}
