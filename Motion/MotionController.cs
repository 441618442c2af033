/*
 * Defines controller classes for individual models, each deriving from MotionControllerLTDMC and
 * filling in the inherited feature descriptors in its constructor: identity, axis properties, I/O
 * counts, latch, compare, trace, EtherCAT and others. MotionControllerDMCUnkown only marks itself
 * unknown and sets its identity and appearance, so every other feature keeps whatever the base
 * gives it. The two E-series classes assign nearly identical values and differ only in coordinate
 * count, AD/DA enablement and 2D compare. Each then creates its model-specific settings object
 * last, passing itself in, and overrides the conversion between HandwheelModes and integer codes.
 */
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.Motion
{
	public class MotionControllerDMCUnkown : MotionControllerLTDMC
	{
		public MotionControllerDMCUnkown(int id) : base(id)
		{
			// IsUnkown is set here only; the E-series constructors below never assign it.
			this.IsUnkown = true;
			this.ControllerFeature.ModelGuid = "A9E6C35F16134A44A72052D3D0174658";
			this.ControllerFeature.ModelName = "Unkown";
			this.ControllerFeature.ModelId = 0;
			// The unknown model borrows the DMC3800 image as its appearance.
			this.ControllerFeature.Appearance = Evmenex.DMC.IDE.Motion.Properties.Resources.DMC3800;
		}
	}

	public class MotionControllerDMCE5164 : MotionControllerLTDMC
	{
		public MotionControllerDMCE5164(int id) : base(id)
		{
			this.ControllerFeature.ModelGuid = "";
			this.ControllerFeature.ModelName = "DMC-E5164";
			this.ControllerFeature.ModelId = 0x00015164;
			// DMC-E5164 and DMC-E5032 use the same DMCE3016 appearance image.
			this.ControllerFeature.Appearance = Evmenex.DMC.IDE.Motion.Properties.Resources.DMCE3016;
			this.ControllerFeature.PlatformId = 20480;
			this.ControllerFeature.CardVersionDisplay = 16;

			this.SystemFeature.ProgressEnabled = true;

			this.AxisFeature.LocalAxisNum = 0;
			this.AxisFeature.SupportPositionMode = MotionControllerPositionModes.Unit;
			// The properties are OR-ed into one flags value, so each listed property is present at
			// once, and any property left out of this list is absent for this model.
			this.AxisFeature.AxisProperty = MotionControllerAxisProperty.PulseMode | MotionControllerAxisProperty.Backlash | MotionControllerAxisProperty.HomeLatchSourceEnabled | MotionControllerAxisProperty.HomeDirEnabled
				| MotionControllerAxisProperty.HomeModeInput | MotionControllerAxisProperty.AxisORGIOMap
				| MotionControllerAxisProperty.EncodeMode | MotionControllerAxisProperty.EncodeReverse | MotionControllerAxisProperty.EncodeZInvert
				| MotionControllerAxisProperty.INP | MotionControllerAxisProperty.INPInvert | MotionControllerAxisProperty.AxisINPIOMap
				| MotionControllerAxisProperty.ELEnabled | MotionControllerAxisProperty.ELStop | MotionControllerAxisProperty.ELLogic | MotionControllerAxisProperty.AxisELNIOMap | MotionControllerAxisProperty.AxisELPIOMap
				| MotionControllerAxisProperty.ALM | MotionControllerAxisProperty.ALMInvert | MotionControllerAxisProperty.AxisALMIOMap
				| MotionControllerAxisProperty.HomeElReturn
				;
			// The axis input status kinds reported are INP, ALM, ELP, ELN and ORG, combined as
			// flags in the same way.
			this.AxisFeature.AxisIOInStatusType = MotionControllerAxisIOInStatusTypes.INP | MotionControllerAxisIOInStatusTypes.ALM | MotionControllerAxisIOInStatusTypes.ELP | MotionControllerAxisIOInStatusTypes.ELN | MotionControllerAxisIOInStatusTypes.ORG;

			this.HomeFeature.HomeModeInput = true;

			this.EncoderFeature.AxisEncNum = -1;
			this.EncoderFeature.EncExNum = 2;

			// Eight coordinate systems here, against six on DMC-E5032.
			this.LinerFeature.CoordinateNum = 8;
			this.LinerFeature.LinerModes = LinerModes.Standard | LinerModes.Cycle;
			this.LinerFeature.LinerBufferActions = LinerActions.DIO | LinerActions.PWM | LinerActions.AD;

			this.PWMFeature.Enabled = true;
			this.PWMFeature.Num = 4;

			this.IOFeature.InNum = 8;
			this.IOFeature.OutNum = 4;
			this.IOFeature.LocalIOInNum = 8;
			this.IOFeature.LocalIOOutNum = 8;

			// AD is described with two channels in a -10 to 10 range but left disabled; DMC-E5032
			// uses the same numbers with AD enabled.
			this.ADFeature.Enabled = false;
			this.ADFeature.Num = 2;
			this.ADFeature.Max = 10;
			this.ADFeature.Min = -10;

			// DA mirrors AD: two channels, -10 to 10, disabled on this model only.
			this.DAFeature.Enabled = false;
			this.DAFeature.Num = 2;
			this.DAFeature.Max = 10;
			this.DAFeature.Min = -10;

			this.LTCFeature.Enabled = true;
			this.LTCFeature.LTCNum = 4;
			this.LTCFeature.LTCExEnabled = true;

			this.SoftLTCFeature.Enabled = true;
			this.SoftLTCFeature.LTCNum = 4;

			this.HomeLatchFeature.Enabled = false;
			this.EZLatchFeature.Enabled = false;

			this.CompareFeature.Enabled = true;
			// 2D compare is enabled here, while DMC-E5032 turns it off; both keep six high-speed
			// compare channels and one high-speed 2D channel.
			this.Compare2DFeature.Enabled = true;
			this.CompareHFeature.Enabled = true;
			this.CompareHFeature.CompareHNum = 6;
			this.CompareHFeature.CompareExEnabled = true;
			this.CompareH2DFeature.Enabled = true;
			this.CompareH2DFeature.CompareHNum = 1;

			this.HandwheelFeature.Enabled = true;
			this.HandwheelFeature.HandwheelEncoderVisible = true;

			this.CANFeature.Enabled = false;

			this.TraceFeature.Enabled = true;
			this.TraceFeature.TraceFileFeedbackDataEnabled = true;
			this.TraceFeature.TraceFileType = MotionControllerBase.FeatureTrace.TraceFileTypes.AxisNumDynamic;
			this.TraceFeature.TracePositionCompareEnabled = true;
			this.TraceFeature.TraceSourceEnabled = false;

			this.EtherCATFeature.Enabled = true;

			// The settings object receives this controller and is built after every feature field
			// above has been given its value.
			this.MotionControllerSet = new MotionControllerSetDMCE5164(this);
		}

		/// <summary>
		/// Maps a handwheel mode to its integer code: PulseDir gives 0 and AB gives 1. Any other
		/// enum value falls out of the switch and also gives 1.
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
		/// Inverse of HandwheelModeToInt: 0 gives PulseDir, 1 gives AB, and any other number, such
		/// as 5 or -1, gives AB. A mode that is neither PulseDir nor AB therefore round-trips as
		/// mode, then 1, then AB.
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

	/// <summary>
	/// Same description as DMC-E5164 except six coordinate systems, AD and DA enabled, and 2D
	/// compare disabled.
	/// </summary>
	public class MotionControllerDMCE5032 : MotionControllerLTDMC
	{
		public MotionControllerDMCE5032(int id) : base(id)
		{
			this.ControllerFeature.ModelGuid = "";
			this.ControllerFeature.ModelName = "DMC-E5032";
			this.ControllerFeature.ModelId = 0x00015032;
			this.ControllerFeature.Appearance = Evmenex.DMC.IDE.Motion.Properties.Resources.DMCE3016;
			this.ControllerFeature.PlatformId = 20480;
			this.ControllerFeature.CardVersionDisplay = 16;

			this.SystemFeature.ProgressEnabled = true;

			this.AxisFeature.LocalAxisNum = 0;
			this.AxisFeature.SupportPositionMode = MotionControllerPositionModes.Unit;
			this.AxisFeature.AxisProperty = MotionControllerAxisProperty.PulseMode | MotionControllerAxisProperty.Backlash | MotionControllerAxisProperty.HomeLatchSourceEnabled | MotionControllerAxisProperty.HomeDirEnabled
				| MotionControllerAxisProperty.HomeModeInput | MotionControllerAxisProperty.AxisORGIOMap
				| MotionControllerAxisProperty.EncodeMode | MotionControllerAxisProperty.EncodeReverse | MotionControllerAxisProperty.EncodeZInvert
				| MotionControllerAxisProperty.INP | MotionControllerAxisProperty.INPInvert | MotionControllerAxisProperty.AxisINPIOMap
				| MotionControllerAxisProperty.ELEnabled | MotionControllerAxisProperty.ELStop | MotionControllerAxisProperty.ELLogic | MotionControllerAxisProperty.AxisELNIOMap | MotionControllerAxisProperty.AxisELPIOMap
				| MotionControllerAxisProperty.ALM | MotionControllerAxisProperty.ALMInvert | MotionControllerAxisProperty.AxisALMIOMap
				| MotionControllerAxisProperty.HomeElReturn
				;
			this.AxisFeature.AxisIOInStatusType = MotionControllerAxisIOInStatusTypes.INP | MotionControllerAxisIOInStatusTypes.ALM | MotionControllerAxisIOInStatusTypes.ELP | MotionControllerAxisIOInStatusTypes.ELN | MotionControllerAxisIOInStatusTypes.ORG;

			this.HomeFeature.HomeModeInput = true;

			this.EncoderFeature.AxisEncNum = -1;
			this.EncoderFeature.EncExNum = 2;

			this.LinerFeature.CoordinateNum = 6;
			this.LinerFeature.LinerModes = LinerModes.Standard | LinerModes.Cycle;
			this.LinerFeature.LinerBufferActions = LinerActions.DIO | LinerActions.PWM | LinerActions.AD;

			this.PWMFeature.Enabled = true;
			this.PWMFeature.Num = 4;

			this.IOFeature.InNum = 8;
			this.IOFeature.OutNum = 4;
			this.IOFeature.LocalIOInNum = 8;
			this.IOFeature.LocalIOOutNum = 8;

			// AD and DA are both enabled here, each with two channels from -10 to 10.
			this.ADFeature.Enabled = true;
			this.ADFeature.Num = 2;
			this.ADFeature.Max = 10;
			this.ADFeature.Min = -10;

			this.DAFeature.Enabled = true;
			this.DAFeature.Num = 2;
			this.DAFeature.Max = 10;
			this.DAFeature.Min = -10;

			this.LTCFeature.Enabled = true;
			this.LTCFeature.LTCNum = 4;
			this.LTCFeature.LTCExEnabled = true;

			this.SoftLTCFeature.Enabled = true;
			this.SoftLTCFeature.LTCNum = 4;

			this.HomeLatchFeature.Enabled = false;
			this.EZLatchFeature.Enabled = false;

			this.CompareFeature.Enabled = true;
			// 2D compare is off on this model, although high-speed 2D compare below stays on.
			this.Compare2DFeature.Enabled = false;
			this.CompareHFeature.Enabled = true;
			this.CompareHFeature.CompareHNum = 6;
			this.CompareHFeature.CompareExEnabled = true;
			this.CompareH2DFeature.Enabled = true;
			this.CompareH2DFeature.CompareHNum = 1;

			this.HandwheelFeature.Enabled = true;
			this.HandwheelFeature.HandwheelEncoderVisible = true;

			this.CANFeature.Enabled = false;

			this.TraceFeature.Enabled = true;
			this.TraceFeature.TraceFileFeedbackDataEnabled = true;
			this.TraceFeature.TraceFileType = MotionControllerBase.FeatureTrace.TraceFileTypes.AxisNumDynamic;
			this.TraceFeature.TracePositionCompareEnabled = true;
			this.TraceFeature.TraceSourceEnabled = false;

			this.EtherCATFeature.Enabled = true;

			// As with DMC-E5164, the settings object is created last with this controller passed
			// in.
			this.MotionControllerSet = new MotionControllerSetDMCE5032(this);
		}

		/// <summary>
		/// Same mapping as DMC-E5164: PulseDir gives 0, AB gives 1, and any other value gives 1.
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
		/// 0 gives PulseDir and every other number, including 1, gives AB.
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
