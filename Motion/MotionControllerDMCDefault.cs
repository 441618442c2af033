/*
 * Describes one controller model to the rest of the IDE by filling in the feature objects
 * inherited from MotionControllerLTDMC: axis, encoder, interpolation, PWM, IO, analog, latch,
 * compare, handwheel, trace and bus settings. It also supplies the integer encoding this model
 * uses for handwheel modes. Every feature value is a constant set once in the constructor. A
 * MotionControllerSetDMCDefault is created last, with this controller passed in.
 */
namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// C#运动控制器 DMC-EC
    /// </summary>
    public class MotionControllerDMCDefault : MotionControllerLTDMC
    {
        /// <summary>
        /// The id goes straight to the base constructor and nothing below depends on it, so every
        /// instance of this model reports the same features.
        /// </summary>
        public MotionControllerDMCDefault(int id)
            : base(id)
        {
            ControllerFeature.ModelGuid = "";
            ControllerFeature.ModelName = "DMC-Disconnect";
            ControllerFeature.ModelId = 0x15032;
            ControllerFeature.Appearance = Properties.Resources.DMCE3016;
            ControllerFeature.PlatformId = 0x5000;
            ControllerFeature.CardVersionDisplay = 0x10;

            SystemFeature.ProgressEnabled = true;
            AxisFeature.Enabled = true;
            AxisFeature.AxisNum = 8;
            AxisFeature.LocalAxisNum = 8;
            AxisFeature.SupportPositionMode = MotionControllerPositionModes.Unit;
            AxisFeature.AxisProperty = MotionControllerAxisProperty.ServoMotor;
            AxisFeature.AxisIOInStatusType = MotionControllerAxisIOInStatusTypes.LibrarySparingLTC;

            HomeFeature.HomeModeInput = true;

            // AxisEncNum and EncExNum are kept as given; their meaning is defined by the code that
            // reads EncoderFeature.
            EncoderFeature.AxisEncNum = -1;
            EncoderFeature.EncExNum = 2;

            LinerFeature.CoordinateNum = 6;
            LinerFeature.LinerModes = LinerModes.LTDMC;
            LinerFeature.LinerBufferActions = LinerActions.DO | LinerActions.DelayDO | LinerActions.PWM;
 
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

            Compare2DFeature.Enabled = false;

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
            // Trace files use the AxisNumDynamic layout, with feedback data and position compare
            // included, while trace source selection is switched off below.
            TraceFeature.TraceFileType = FeatureTrace.TraceFileTypes.AxisNumDynamic;
            TraceFeature.TracePositionCompareEnabled = true;

            TraceFeature.TraceSourceEnabled = false;

            EtherCATFeature.Enabled = false;

            // Created only after all feature assignments above, so it receives this controller
            // with its features already in place.
            MotionControllerSet = new MotionControllerSetDMCDefault(this);
        }

        /// <summary>
        /// PulseDir maps to 0 and AB maps to 1. Any other mode falls through to 1 as well, so an
        /// unsupported mode is stored as if it were AB.
        /// </summary>
        public override int HandwheelModeToInt(HandwheelModes mode)
        {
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
        /// This reverses HandwheelModeToInt: 0 gives PulseDir and 1 gives AB. Any other integer,
        /// such as 2 or -1, falls back to AB, so an unsupported mode sent through both methods
        /// comes back as AB.
        /// </summary>
        public override HandwheelModes HandwheelModeFromInt(int n)
        {
            switch (n)
            {
                case 0:
                    return HandwheelModes.PulseDir;
                case 1:
                    return HandwheelModes.AB;
            }
            return HandwheelModes.AB;
        }
    }

}
