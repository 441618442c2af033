/*
 * Describes the DMC-E1164 model by filling the feature tables inherited from MotionControllerLTDMC
 * in its constructor. After every value is assigned, it attaches a MotionControllerSetDMCE1164
 * built for this instance. It also overrides the two handwheel-mode conversions, which map
 * PulseDir to 0 and AB to 1 and fall back to AB (or 1) for anything else. Features switched off
 * here still receive counts and ranges.
 */
using System;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMCE1164
    /// </summary>
    public class MotionControllerDMCE1164 : MotionControllerLTDMC
    {

        /// <summary>
        /// DMCE1164
        /// </summary>
        /// <param name="id">id</param>
        public MotionControllerDMCE1164(int id)
            : base(id)
        {
            ControllerFeature.ModelGuid = "61BB801CAECF4D4D9ABEF5C10132BC22";
            ControllerFeature.ModelName = "DMC-E1164";
            ControllerFeature.ModelId = 0x11164;
            // The appearance image is the DMCE3016 resource, as in the other E-series controller
            // classes in this library.
            ControllerFeature.Appearance = Evmenex.DMC.IDE.Motion.Properties.Resources.DMCE3016;
            // 20480 equals 0x5000, the platform value the DMC-E3064 and DMC-E5264 classes write in
            // hex.
            ControllerFeature.PlatformId = 20480;
            ControllerFeature.CardVersionDisplay = 16;
            //系统方面
            SystemFeature.ProgressEnabled = true;
            
            //轴方面
            AxisFeature.LocalAxisNum = 0;
            AxisFeature.SupportPositionMode = MotionControllerPositionModes.Unit;
            // Eleven capability flags are OR-ed into one mask; the per-axis IO status mask below
            // is built the same way.
            AxisFeature.AxisProperty = MotionControllerAxisProperty.PTP | MotionControllerAxisProperty.JOG | MotionControllerAxisProperty.Home | MotionControllerAxisProperty.SoftLimit | MotionControllerAxisProperty.INP | MotionControllerAxisProperty.EL | MotionControllerAxisProperty.ALM | MotionControllerAxisProperty.ESTOP | MotionControllerAxisProperty.HomeError | MotionControllerAxisProperty.HomeElReturn | MotionControllerAxisProperty.AxisIOMap;
            //指令位置、编码器位置、编码器Z相锁存、LTC(1~4)、指令位置softltc（1~4）、编码器   正负限、伺服报警、原点开关、准停、点平扫描、通用输入、到位信号
            AxisFeature.AxisIOInStatusType = MotionControllerAxisIOInStatusTypes.ELNPIO | MotionControllerAxisIOInStatusTypes.ALM | MotionControllerAxisIOInStatusTypes.HomeSwitch | MotionControllerAxisIOInStatusTypes.CircardRapidStop | MotionControllerAxisIOInStatusTypes.AxisIO | MotionControllerAxisIOInStatusTypes.IOInPut;
            
            //直线插补面
            LinerFeature.LinerSingleTypes = LinerTypes.Line;

            //回零方面
            HomeFeature.HomeModeInput = true;

            //编码器方面
            EncoderFeature.AxisEncNum = -1;
            // Two extended encoders, while the per-axis encoder count above is -1.
            EncoderFeature.EncExNum = 2;
            
            //两轴直线插补方面
            LinerFeature.LinerModes = LinerModes.Single;
            // Four coordinate systems, the fewest among these classes; linear interpolation is
            // Single mode only, with only the Line type.
            LinerFeature.CoordinateNum = 4;

            //PVT方面
            PVTFeature.Enabled = false;

            //PWM方面
            PWMFeature.Enabled = false;

            //IO方面
            IOFeature.InNum = 8;
            // Four general outputs, but eight local inputs and eight local outputs.
            IOFeature.OutNum = 4;
            IOFeature.LocalIOInNum = 8;
            IOFeature.LocalIOOutNum = 8;

            //AD方面
            ADFeature.Enabled = false;
            // The channel count and the -10.0 to 10.0 range are assigned although AD is disabled
            // above; nothing here ties them to Enabled.
            ADFeature.Num = 2;
            ADFeature.Max = 10.0;
            ADFeature.Min = -10.0;

            //DA方面
            DAFeature.Enabled = false;
            // The same holds for DA: two channels at ±10.0 while the feature is disabled.
            DAFeature.Num = 2;
            DAFeature.Max = 10.0;
            DAFeature.Min = -10.0;
            //LTC方面
            LTCFeature.Enabled = false;

            // Software latch is off and, unlike in the other controller classes here, it gets no
            // latch count.
            SoftLTCFeature.Enabled = false;
            //原点锁存方面
            HomeLatchFeature.Enabled = false;
            //编码器Z相锁存方面
            EZLatchFeature.Enabled = false;
            //1D比较方面
            CompareFeature.Enabled = false;
            //2D比较方面
            Compare2DFeature.Enabled = false;
            //位置比较方面
            CompareHFeature.Enabled = false;
            // Six channels and extended compare are recorded while CompareH itself is disabled.
            CompareHFeature.CompareHNum = 6;
            CompareHFeature.CompareExEnabled = true;
            //二维点平扫描方面
            CompareH2DFeature.Enabled = false;
            // One 2D scan channel is kept while that feature is off.
            CompareH2DFeature.CompareHNum = 1;
            //手轮方面
            HandwheelFeature.Enabled = true;
            // Handwheel is on, and its encoder is shown.
            HandwheelFeature.HandwheelEncoderVisible = true;

            //CAN扩展方面
            CANFeature.Enabled = false;

            //轨迹记录
            TraceFeature.Enabled = true;
            // Trace files carry feedback data, use the AxisNumDynamic file type and record
            // position compare, but not the trace source.
            TraceFeature.TraceFileFeedbackDataEnabled = true;
            TraceFeature.TraceFileType = MotionControllerBase.FeatureTrace.TraceFileTypes.AxisNumDynamic;
            TraceFeature.TracePositionCompareEnabled = true;
            TraceFeature.TraceSourceEnabled = false;

            //EtherCAT
            EtherCATFeature.Enabled = true;
            #region 支持的功能参数

            //支持的功能在这里设置
            MotionControllerSet = new MotionControllerSetDMCE1164(this);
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
            // Only PulseDir gives 0; AB and any other value, even one outside the enum, give 1.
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
            // Inverse of HandwheelModeToInt: 0 is PulseDir, and 1 or any other integer reads back
            // as AB.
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
