/*
 * Declares the DMC-E5264 model by filling the inherited feature tables in the constructor and then
 * attaching a MotionControllerSetDMCE5264 built for this instance. It is the only controller class
 * here that enables multi-mode linear interpolation with buffer actions, and the only one with 2D
 * compare on. It has one extended encoder and two hardware latch channels, with AD, DA and 2D scan
 * off. Handwheel modes convert PulseDir↔0 and AB↔1, with AB as the fallback.
 */
using System;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMCE5264
    /// </summary>
    public class MotionControllerDMCE5264 : MotionControllerLTDMC
    {

        /// <summary>
        /// DMCE5264
        /// </summary>
        /// <param name="id">id</param>
        public MotionControllerDMCE5264(int id)
            : base(id)
        {
            ControllerFeature.ModelGuid = "";
            ControllerFeature.ModelName = "DMC-E5264";
            ControllerFeature.ModelId = 86628;
            ControllerFeature.Appearance = Evmenex.DMC.IDE.Motion.Properties.Resources.DMCE3016;
            // The same platform value as the DMC-E3064 class.
            ControllerFeature.PlatformId = 0x5000;
            ControllerFeature.CardVersionDisplay = 16;
            //系统方面
            SystemFeature.ProgressEnabled = true;
            
            //轴方面
            AxisFeature.LocalAxisNum = 0;
            AxisFeature.SupportPositionMode = MotionControllerPositionModes.Unit;
            // Eleven axis capability flags, the same mask as the sibling classes.
            AxisFeature.AxisProperty = MotionControllerAxisProperty.PTP | MotionControllerAxisProperty.JOG | MotionControllerAxisProperty.Home | MotionControllerAxisProperty.SoftLimit | MotionControllerAxisProperty.INP | MotionControllerAxisProperty.EL | MotionControllerAxisProperty.ALM | MotionControllerAxisProperty.ESTOP | MotionControllerAxisProperty.HomeError | MotionControllerAxisProperty.HomeElReturn | MotionControllerAxisProperty.AxisIOMap;

            //指令位置、编码器位置、编码器Z相锁存、LTC(1~4)、指令位置softltc（1~4）、编码器   正负限、伺服报警、原点开关、准停、点平扫描、通用输入、到位信号
            AxisFeature.AxisIOInStatusType = MotionControllerAxisIOInStatusTypes.ELNPIO | MotionControllerAxisIOInStatusTypes.ALM | MotionControllerAxisIOInStatusTypes.HomeSwitch | MotionControllerAxisIOInStatusTypes.CircardRapidStop | MotionControllerAxisIOInStatusTypes.AxisIO | MotionControllerAxisIOInStatusTypes.IOInPut;

            //回零方面
            HomeFeature.HomeModeInput = true;

            //编码器方面
            EncoderFeature.AxisEncNum = -1;
            // One extended encoder, where the other E-series classes here set two.
            EncoderFeature.EncExNum = 1;
            
            //两轴直线插补方面
            LinerFeature.CoordinateNum = 8;
            // Three interpolation modes OR-ed together, where the other classes set Single alone.
            LinerFeature.LinerModes = LinerModes.Single | LinerModes.MultiDynamics | LinerModes.MultiStatic;
            // Local, dual and multi buffer actions are set only in this controller class.
            LinerFeature.LinerBufferActions = LinerActions.LinerBufferLocal | LinerActions.LinerBufferDual | LinerActions.LinerBufferMulti;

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
            // Two AD channels at ±10.0 are assigned even though AD is disabled.
            ADFeature.Num = 2;
            ADFeature.Max = 10.0;
            ADFeature.Min = -10.0;

            //DA方面
            DAFeature.Enabled = false;
            DAFeature.Num = 2;
            DAFeature.Max = 10.0;
            DAFeature.Min = -10.0;
            //LTC方面
            LTCFeature.Enabled = true;
            // Two hardware latch channels with extended latch, while the software latch below has
            // four.
            LTCFeature.LTCNum = 2;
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
            Compare2DFeature.Enabled = true;
            //位置比较方面
            CompareHFeature.Enabled = true;
            // Six compare channels with extended compare.
            CompareHFeature.CompareHNum = 6;
            CompareHFeature.CompareExEnabled = true;
            //二维点平扫描方面
            CompareH2DFeature.Enabled = false;
            // One 2D scan channel is recorded while that feature is off.
            CompareH2DFeature.CompareHNum = 1;
            //手轮方面
            HandwheelFeature.Enabled = true;
            HandwheelFeature.HandwheelEncoderVisible = true;

            //CAN扩展方面
            CANFeature.Enabled = false;

            //轨迹记录
            TraceFeature.Enabled = true;
            // Trace saves feedback data and position compare in AxisNumDynamic files, without the
            // trace source.
            TraceFeature.TraceFileFeedbackDataEnabled = true;
            TraceFeature.TraceFileType = MotionControllerBase.FeatureTrace.TraceFileTypes.AxisNumDynamic;
            TraceFeature.TracePositionCompareEnabled = true;
            TraceFeature.TraceSourceEnabled = false;

            //EtherCAT
            EtherCATFeature.Enabled = true;
            #region 支持的功能参数

            //支持的功能在这里设置
            MotionControllerSet = new MotionControllerSetDMCE5264(this);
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
            // PulseDir is 0, and AB and any other value are 1.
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
            // 0 is PulseDir; 1 and any other integer are AB.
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
