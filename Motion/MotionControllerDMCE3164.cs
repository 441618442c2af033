/*
 * Declares the DMC-E3164 model: the constructor fills the inherited feature tables and finally
 * attaches a MotionControllerSetDMCE3164 built for this instance. It matches the DMC-E3064 class
 * except for its GUID and ModelId, AD and DA being disabled, and encoder Z-phase latch being
 * enabled. Its platform 20480 equals that class's 0x5000. The handwheel overrides convert PulseDir
 * to 0 and AB to 1, treating any other value as AB.
 */
using System;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMCE3164
    /// </summary>
    public class MotionControllerDMCE3164 : MotionControllerLTDMC
    {

        /// <summary>
        /// DMCE3164
        /// </summary>
        /// <param name="id">id</param>
        public MotionControllerDMCE3164(int id)
            : base(id)
        {
            ControllerFeature.ModelGuid = "61BB801CA4CF4B4D9ABEF3164132BC22";
            ControllerFeature.ModelName = "DMC-E3164";
            ControllerFeature.ModelId = 0x13164;
            ControllerFeature.Appearance = Evmenex.DMC.IDE.Motion.Properties.Resources.DMCE3016;
            // The same decimal platform value as the DMC-E1164 class.
            ControllerFeature.PlatformId = 20480;
            ControllerFeature.CardVersionDisplay = 16;
            //系统方面
            SystemFeature.ProgressEnabled = true;
            
            //轴方面
            AxisFeature.LocalAxisNum = 0;
            AxisFeature.SupportPositionMode = MotionControllerPositionModes.Unit;
            // Eleven axis capability flags OR-ed into one mask, unchanged from the sibling
            // classes.
            AxisFeature.AxisProperty = MotionControllerAxisProperty.PTP | MotionControllerAxisProperty.JOG | MotionControllerAxisProperty.Home | MotionControllerAxisProperty.SoftLimit | MotionControllerAxisProperty.INP | MotionControllerAxisProperty.EL | MotionControllerAxisProperty.ALM | MotionControllerAxisProperty.ESTOP | MotionControllerAxisProperty.HomeError | MotionControllerAxisProperty.HomeElReturn | MotionControllerAxisProperty.AxisIOMap;
            //指令位置、编码器位置、编码器Z相锁存、LTC(1~4)、指令位置softltc（1~4）、编码器   正负限、伺服报警、原点开关、准停、点平扫描、通用输入、到位信号
            AxisFeature.AxisIOInStatusType = MotionControllerAxisIOInStatusTypes.ELNPIO | MotionControllerAxisIOInStatusTypes.ALM | MotionControllerAxisIOInStatusTypes.HomeSwitch | MotionControllerAxisIOInStatusTypes.CircardRapidStop | MotionControllerAxisIOInStatusTypes.AxisIO | MotionControllerAxisIOInStatusTypes.IOInPut;
            
            //回零方面
            HomeFeature.HomeModeInput = true;

            //编码器方面
            EncoderFeature.AxisEncNum = -1;
            // Two extended encoders next to a per-axis encoder count of -1.
            EncoderFeature.EncExNum = 2;
            
            //两轴直线插补方面
            LinerFeature.LinerModes = LinerModes.Single;
            // Eight coordinate systems for Single-mode linear interpolation.
            LinerFeature.CoordinateNum = 8;

            //PWM方面
            PWMFeature.Enabled = true;
            // Four PWM channels.
            PWMFeature.Num = 4;

            //IO方面
            IOFeature.InNum = 8;
            IOFeature.OutNum = 4;
            IOFeature.LocalIOInNum = 8;
            IOFeature.LocalIOOutNum = 8;

            //AD方面
            ADFeature.Enabled = false;
            // The AD count and range are filled in although AD is disabled above; nothing here
            // reads them.
            ADFeature.Num = 2;
            ADFeature.Max = 10.0;
            ADFeature.Min = -10.0;

            //DA方面
            DAFeature.Enabled = false;
            // DA is likewise disabled yet given two channels at ±10.0.
            DAFeature.Num = 2;
            DAFeature.Max = 10.0;
            DAFeature.Min = -10.0;
            //LTC方面
            LTCFeature.Enabled = true;
            // Four hardware latch channels with extended latch, plus four software latch channels.
            LTCFeature.LTCNum = 4;
            LTCFeature.LTCExEnabled = true;

            SoftLTCFeature.Enabled = true;
            SoftLTCFeature.LTCNum = 4;
            //原点锁存方面
            HomeLatchFeature.Enabled = false;
            //编码器Z相锁存方面
            EZLatchFeature.Enabled = true;
            //1D比较方面
            CompareFeature.Enabled = true;
            //2D比较方面
            Compare2DFeature.Enabled = false;
            //位置比较方面
            CompareHFeature.Enabled = true;
            // Six compare channels with extended compare enabled.
            CompareHFeature.CompareHNum = 6;
            CompareHFeature.CompareExEnabled = true;
            //二维点平扫描方面
            CompareH2DFeature.Enabled = true;
            // One 2D scan channel.
            CompareH2DFeature.CompareHNum = 1;
            //手轮方面
            HandwheelFeature.Enabled = true;
            // The handwheel encoder is visible.
            HandwheelFeature.HandwheelEncoderVisible = true;

            //CAN扩展方面
            CANFeature.Enabled = false;

            //轨迹记录
            TraceFeature.Enabled = true;
            // Trace records feedback data and position compare in AxisNumDynamic files; the trace
            // source is off.
            TraceFeature.TraceFileFeedbackDataEnabled = true;
            TraceFeature.TraceFileType = MotionControllerBase.FeatureTrace.TraceFileTypes.AxisNumDynamic;
            TraceFeature.TracePositionCompareEnabled = true;
            TraceFeature.TraceSourceEnabled = false;

            //EtherCAT
            EtherCATFeature.Enabled = true;
            #region 支持的功能参数

            //支持的功能在这里设置
            MotionControllerSet = new MotionControllerSetDMCE3164(this);
            #endregion
        }


        #region 控制卡操作
        /// <summary>
        /// 手轮模式转换 HandwheelModes-->int
        /// </summary>
        /// <param name="mode">手轮模式</param>
        /// <returns>整型表示</returns>
        public override int HandwheelModeToInt(HandwheelModes mode)
        {
            // PulseDir becomes 0; AB or any unlisted value becomes 1.
            switch (mode)
            {
                case HandwheelModes.PulseDir:
                    return 0;
                case HandwheelModes.AB:
                    return 1;
            }
            return 1;
        }

        /// <summary>
        /// 手轮模式转换 int-->HandwheelModes
        /// </summary>
        /// <param name="n">整型表示</param>
        /// <returns>手轮模式</returns>
        public override HandwheelModes HandwheelModeFromInt(int n)
        {
            // 0 gives PulseDir, and everything else gives AB.
            switch (n)
            {
                case 0:
                    return HandwheelModes.PulseDir;
                case 1:
                    return HandwheelModes.AB;
                default:
                    break;
            }
            return HandwheelModes.AB;
        }
        #endregion
        
    }
}
