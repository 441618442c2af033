/*
 * Configures the DMC-E5064 model on top of the LTDMC controller class. The constructor sets
 * platform and display values, builds capability masks by OR-ing enum bits, and fills I/O, AD, DA,
 * latch, compare, trace and EtherCAT settings. It then creates its settings object with a
 * reference to itself. Two overrides translate handwheel modes to and from the integer codes 0 and
 * 1, recognizing only PulseDir and AB.
 */
using System;
using Evmenex.DMC.IDE.Motion.Properties;

namespace Evmenex.DMC.IDE.Motion
{
    public class MotionControllerDMCE5064 : MotionControllerLTDMC
    {
        public MotionControllerDMCE5064(int id)
            : base(id)
        {
            ControllerFeature.ModelGuid = "";
            ControllerFeature.ModelName = "DMC-E5064";
            ControllerFeature.ModelId = 86116;
            ControllerFeature.Appearance = Resources.DMCE3016;
            ControllerFeature.PlatformId = 0x5000;
            ControllerFeature.CardVersionDisplay = 0x10;

            SystemFeature.ProgressEnabled = true;

            //轴属性选项
            AxisFeature.LocalAxisNum = 0;
            AxisFeature.SupportPositionMode = MotionControllerPositionModes.Unit;
            // None is 0, so OR-ing it changes nothing. The twelve bits from Position 0x1 to
            // HomeResult 0x800 are all set, so the mask equals 0xFFF = 4095 and holds none of the
            // bits above 32.
            AxisFeature.AxisProperty = MotionControllerAxisProperty.None | MotionControllerAxisProperty.Position
                | MotionControllerAxisProperty.Encoder
                | MotionControllerAxisProperty.ChangeSpeed
                | MotionControllerAxisProperty.ChangePosition
                | MotionControllerAxisProperty.CheckDone
                | MotionControllerAxisProperty.Speed
                | MotionControllerAxisProperty.RunMode
                | MotionControllerAxisProperty.UpdatePosition
                | MotionControllerAxisProperty.AxisType
                | MotionControllerAxisProperty.StateMachine
                | MotionControllerAxisProperty.AxisErrorCode
                | MotionControllerAxisProperty.HomeResult;
            // Eight signals are set: ALM, ELP, ELN, ORG, SLP, SLN, DSTP and EMG, giving 0x63F =
            // 1599. INP, EZ, RDY, SON, ERC and every bit from Adl upward stay clear.
            AxisFeature.AxisIOInStatusType = MotionControllerAxisIOInStatusTypes.None
                | MotionControllerAxisIOInStatusTypes.ALM
                | MotionControllerAxisIOInStatusTypes.ELP
                | MotionControllerAxisIOInStatusTypes.ELN
                | MotionControllerAxisIOInStatusTypes.ORG
                | MotionControllerAxisIOInStatusTypes.SLN
                | MotionControllerAxisIOInStatusTypes.SLP
                | MotionControllerAxisIOInStatusTypes.DSTP
                | MotionControllerAxisIOInStatusTypes.EMG;

            HomeFeature.HomeModeInput = true;

            EncoderFeature.AxisEncNum = -1;
            EncoderFeature.EncExNum = 2;

            LinerFeature.CoordinateNum = 8;
            // None | Single | Buffer = 0 | 1 | 2 = 3, the same value as LinerModes.LTDMC.
            LinerFeature.LinerModes = LinerModes.None | LinerModes.Single | LinerModes.Buffer;
            // Eleven bits sum to 3071 (0xBFF): every bit from Delay 1 through PWM 512, plus
            // ChangeSpeed 2048. DA 1024 and everything from AD upward are left out.
            LinerFeature.LinerBufferActions =
                LinerActions.None
                | LinerActions.Delay
                | LinerActions.WaitInput
                | LinerActions.StartDelayOutput
                | LinerActions.EndDelayOutput
                | LinerActions.EndAheadOutput
                | LinerActions.Output
                | LinerActions.ClearIOAction
                | LinerActions.StartDelayPWM
                | LinerActions.EndAheadPWM
                | LinerActions.PWM
                | LinerActions.ChangeSpeed;

            PWMFeature.Enabled = true;
            PWMFeature.Num = 4;
            IOFeature.InNum = 8;
            IOFeature.OutNum = 4;
            IOFeature.LocalIOInNum = 8;
            IOFeature.LocalIOOutNum = 8;
            ADFeature.Enabled = true;
            ADFeature.Num = 2;
            ADFeature.Max = 10;
            ADFeature.Min = -10;
            DAFeature.Enabled = true;
            DAFeature.Num = 2;
            DAFeature.Max = 10;
            DAFeature.Min = -10;
            LTCFeature.Enabled = true;
            LTCFeature.LTCNum = 4;
            LTCFeature.LTCExEnabled = true;
            SoftLTCFeature.Enabled = true;
            SoftLTCFeature.LTCNum = 4;

            HomeLatchFeature.Enabled = false;
            EZLatchFeature.Enabled = false;
            CompareFeature.Enabled = true;
            Compare2DFeature.Enabled = true;
            CompareHFeature.Enabled = true;
            CompareHFeature.CompareHNum = 6;
            CompareHFeature.CompareExEnabled = true;
            CompareH2DFeature.Enabled = true;        
            CompareH2DFeature.CompareHNum = 1;
            HandwheelFeature.Enabled = true;
            HandwheelFeature.HandwheelEncoderVisible = true;           
            CANFeature.Enabled = false;
            TraceFeature.Enabled = true;
            TraceFeature.TraceFileFeedbackDataEnabled = true;
            // The trace file type is read from a nested enum on FeatureTrace rather than from the
            // enums in DMCType.
            TraceFeature.TraceFileType = 
                FeatureTrace.TraceFileTypes.AxisNumDynamic;
            TraceFeature.TracePositionCompareEnabled = true;
            TraceFeature.TraceSourceEnabled = false;

            EtherCATFeature.Enabled = true;
            MotionControllerSet = new MotionControllerSetDMCE5064(this);

        }

        /// <summary>
        /// PulseDir maps to 0. Every other mode, including None and DoublePulse, falls through to
        /// 1, the same code as AB.
        /// </summary>
        public override int HandwheelModeToInt(HandwheelModes mode)
        {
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
        /// Reverses HandwheelModeToInt for 0 and 1, and any other integer yields AB. DoublePulse
        /// therefore goes out as 1 and comes back as AB.
        /// </summary>
        public override HandwheelModes HandwheelModeFromInt(int n)
        {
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

    }
}
