/*
 * Declares the DMC-E3032 model by filling the inherited feature tables in its constructor. Once
 * all values are in place, it attaches a MotionControllerSetDMCE3032 built for this instance. It
 * enables AD, DA, PWM, hardware and software latch and both CompareH features, with six coordinate
 * systems. The handwheel overrides map PulseDir to 0 and AB to 1, with AB as the fallback in both
 * directions.
 */
using System;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMCE3032
    /// </summary>
    public class MotionControllerDMCE3032 : MotionControllerLTDMC
    {

        /// <summary>
        /// DMCE3032
        /// </summary>
        /// <param name="id">id</param>
        public MotionControllerDMCE3032(int id)
            : base(id)
        {
            ControllerFeature.ModelGuid = "";
            ControllerFeature.ModelName = "DMC-E3032";
            ControllerFeature.ModelId = 12338;
            ControllerFeature.Appearance = Evmenex.DMC.IDE.Motion.Properties.Resources.DMCE3016;
            // The platform id is zero here, whereas the DMC-E1164, E3064, E3164 and E5264 classes
            // use 0x5000.
            ControllerFeature.PlatformId = 0x0000;
            ControllerFeature.CardVersionDisplay = 16;
            //系统方面
            SystemFeature.ProgressEnabled = true;
            
            //轴方面
            AxisFeature.LocalAxisNum = 0;
            AxisFeature.SupportPositionMode = MotionControllerPositionModes.Unit;
            // Eleven axis capability flags, the same set the other E-series classes here use.
            AxisFeature.AxisProperty = MotionControllerAxisProperty.PTP | MotionControllerAxisProperty.JOG | MotionControllerAxisProperty.Home | MotionControllerAxisProperty.SoftLimit | MotionControllerAxisProperty.INP | MotionControllerAxisProperty.EL | MotionControllerAxisProperty.ALM | MotionControllerAxisProperty.ESTOP | MotionControllerAxisProperty.HomeError | MotionControllerAxisProperty.HomeElReturn | MotionControllerAxisProperty.AxisIOMap;
            //指令位置、编码器位置、编码器Z相锁存、LTC(1~4)、指令位置softltc（1~4）、编码器   正负限、伺服报警、原点开关、准停、点平扫描、通用输入、到位信号
            AxisFeature.AxisIOInStatusType = MotionControllerAxisIOInStatusTypes.ELNPIO | MotionControllerAxisIOInStatusTypes.ALM | MotionControllerAxisIOInStatusTypes.HomeSwitch | MotionControllerAxisIOInStatusTypes.CircardRapidStop | MotionControllerAxisIOInStatusTypes.AxisIO | MotionControllerAxisIOInStatusTypes.IOInPut;
            
            //回零方面
            HomeFeature.HomeModeInput = true;

            //编码器方面
            EncoderFeature.AxisEncNum = -1;
            // Two extended encoders alongside a per-axis encoder count of -1.
            EncoderFeature.EncExNum = 2;
            
            //两轴直线插补方面
            LinerFeature.LinerModes = LinerModes.Single;
            // Six coordinate systems in Single mode; LinerSingleTypes and PVT are not assigned
            // here, so they keep whatever the base constructor left.
            LinerFeature.CoordinateNum = 6;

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
            ADFeature.Enabled = true;
            // Two AD channels spanning -10.0 to 10.0, and the feature is enabled.
            ADFeature.Num = 2;
            ADFeature.Max = 10.0;
            ADFeature.Min = -10.0;

            //DA方面
            DAFeature.Enabled = true;
            // DA mirrors AD, with two channels and the same range.
            DAFeature.Num = 2;
            DAFeature.Max = 10.0;
            DAFeature.Min = -10.0;
            //LTC方面
            LTCFeature.Enabled = true;
            // Four hardware latch channels plus extended latch; the software latch below also has
            // four.
            LTCFeature.LTCNum = 4;
            LTCFeature.LTCExEnabled = true;

            SoftLTCFeature.Enabled = true;
            SoftLTCFeature.LTCNum = 4;
            //原点锁存方面
            HomeLatchFeature.Enabled = false;
            //编码器Z相锁存方面
            EZLatchFeature.Enabled = false;
            //1D比较方面
            CompareFeature.Enabled = true;
            //2D比较方面
            Compare2DFeature.Enabled = false;
            //位置比较方面
            CompareHFeature.Enabled = true;
            // Six position compare channels with extended compare enabled.
            CompareHFeature.CompareHNum = 6;
            CompareHFeature.CompareExEnabled = true;
            //二维点平扫描方面
            CompareH2DFeature.Enabled = true;
            // One 2D scan channel.
            CompareH2DFeature.CompareHNum = 1;
            //手轮方面
            HandwheelFeature.Enabled = true;
            HandwheelFeature.HandwheelEncoderVisible = true;

            //CAN扩展方面
            CANFeature.Enabled = false;

            //轨迹记录
            TraceFeature.Enabled = true;
            // Trace keeps feedback data and position compare, uses the AxisNumDynamic file type
            // and leaves the source off.
            TraceFeature.TraceFileFeedbackDataEnabled = true;
            TraceFeature.TraceFileType = MotionControllerBase.FeatureTrace.TraceFileTypes.AxisNumDynamic;
            TraceFeature.TracePositionCompareEnabled = true;
            TraceFeature.TraceSourceEnabled = false;

            //EtherCAT
            EtherCATFeature.Enabled = true;
            #region 支持的功能参数

            //支持的功能在这里设置
            MotionControllerSet = new MotionControllerSetDMCE3032(this);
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
            // PulseDir maps to 0; AB and anything unexpected map to 1.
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
            // 0 reads as PulseDir; every other integer, including 1, reads as AB.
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
