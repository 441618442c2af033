/*
 * Describes the DMC-E1016 controller on top of MotionControllerLTDMC. It fills the feature tables,
 * switching off hardware latch, compare, AD/DA, PWM, PVT and CAN support while enabling handwheel,
 * trace and EtherCAT. It also converts handwheel modes to and from integers.
 */
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMC-E1016运动控制器
    /// </summary> 
    public class MotionControllerDMCE1016 : MotionControllerLTDMC
    {
        /// <summary>
        /// 实例化一个DMC-E1016运动控制器
        /// </summary>
        public MotionControllerDMCE1016(int id)
            : base(id)
        {

            ControllerFeature.ModelGuid = "";
            ControllerFeature.ModelName = "DMC-E1016";
            // MotionControllerManager.Init switches on this same value to build this class, and it
            // also builds this class for 0x11032.
            ControllerFeature.ModelId = 0x11016;
            ControllerFeature.Appearance = Evmenex.DMC.IDE.Motion.Properties.Resources.DMCE3016;

            ControllerFeature.PlatformId = 20480;
            ControllerFeature.CardVersionDisplay = 16;

            SystemFeature.ProgressEnabled = true;
            // No local axes are declared. AxisNum is not set here, so it keeps the value from the
            // base constructor.
            AxisFeature.LocalAxisNum = 0;
            //轴支持的位置模式
            AxisFeature.SupportPositionMode = MotionControllerPositionModes.Unit;
            //轴的可读可写属性
            AxisFeature.AxisProperty = (MotionControllerAxisProperty)4095;
            //读轴的I/O状态
            AxisFeature.AxisIOInStatusType = (MotionControllerAxisIOInStatusTypes)1599;

            LinerFeature.LinerSingleTypes =  LinerTypes.Line;
   


            HomeFeature.HomeModeInput = true;

            EncoderFeature.AxisEncNum = -1;
            EncoderFeature.EncExNum = 2;

            LinerFeature.LinerModes = LinerModes.Single;
            LinerFeature.CoordinateNum = 4;



            PVTFeature.Enabled = false;

            PWMFeature.Enabled = false;

            IOFeature.InNum = 8;
            IOFeature.OutNum = 4;
            IOFeature.LocalIOInNum = 8;
            IOFeature.LocalIOOutNum = 8;


            // Counts and ranges are still filled in for disabled features, so any code that reads
            // them without checking Enabled sees these numbers.
            ADFeature.Enabled = false;
            ADFeature.Num = 2;
            ADFeature.Max = 10;
            ADFeature.Min = -10;

            DAFeature.Enabled = false;
            DAFeature.Num = 2;
            DAFeature.Max = 10;
            DAFeature.Min = -10;

            LTCFeature.Enabled = false;
            SoftLTCFeature.Enabled = false;
            HomeLatchFeature.Enabled = false;
            EZLatchFeature.Enabled = false;

            CompareFeature.Enabled = false;

            Compare2DFeature.Enabled = false;

            CompareHFeature.Enabled = false;
            // Six compare units and the extended compare flag are recorded even though
            // CompareHFeature itself is disabled.
            CompareHFeature.CompareHNum = 6;
            CompareHFeature.CompareExEnabled = true;

            CompareH2DFeature.Enabled = false;
            CompareH2DFeature.CompareHNum = 1;

            HandwheelFeature.Enabled = true;
            HandwheelFeature.HandwheelEncoderVisible = true;

            CANFeature.Enabled = false;

            //TraceSwitch开关
            TraceFeature.Enabled = true;
            TraceFeature.TraceFileFeedbackDataEnabled = true;
            TraceFeature.TraceFileType = MotionControllerBase.FeatureTrace.TraceFileTypes.AxisNumDynamic;
            TraceFeature.TracePositionCompareEnabled = true;
            TraceFeature.TraceSourceEnabled = false;

            EtherCATFeature.Enabled = true;

            // Created only after the feature tables are complete.
            MotionControllerSet = new MotionControllerSetDMCE1016(this);
        }

        /// <summary>
        /// 手轮模式转整数
        /// </summary>
        public override int HandwheelModeToInt(HandwheelModes mode)
        {
            // PulseDir maps to 0 and AB maps to 1; any other mode also yields 1, so unknown modes
            // are stored as AB.
            switch (mode)
            {
                case HandwheelModes.PulseDir:
                    return 0;
                case HandwheelModes.AB:
                    return 1;
                default:
                    break;
            }
            return 1;
        }

        /// <summary>
        /// 手轮模式从整数
        /// </summary>
        public override HandwheelModes HandwheelModeFromInt(int n)
        {
            // Reverse of HandwheelModeToInt. 0 gives PulseDir and every other integer, negative
            // ones included, gives AB, so a round trip through both methods always ends in
            // PulseDir or AB.
            switch (n)
            {
                case 0:
                    return HandwheelModes.PulseDir;
                case 1:
                    return HandwheelModes.AB;
                default:
                    return HandwheelModes.AB;
            }
        }
    }
}
