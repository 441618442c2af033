/*
 * Provides model-specific settings classes built on the LTDMC and DMC3x00 settings bases. Each one
 * hides the base MotionController property with a version typed to its own controller class,
 * obtained through an as-cast. The E5064 and Default sets override Init to run the base
 * initialisation first, then put one shared remark on the six speed settings and switch off every
 * axis setting they list except home-mode input. The DMC3800 set adds only the typed property.
 */
using System;
using System.Windows.Forms;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.Motion
{
	[Serializable]
	public class MotionControllerSetDMCE5064 : Evmenex.DMC.IDE.Motion.MotionControllerSetLTDMC
	{
		/// <summary>
		/// Hides the base property with new, so callers holding this type get a
		/// MotionControllerDMCE5064 directly; the as-cast yields null instead of throwing if the
		/// stored controller is of another type.
		/// </summary>
		public new MotionControllerDMCE5064 MotionController
		{
			get
			{
				return base.MotionController as MotionControllerDMCE5064;
			}
		}
		public MotionControllerSetDMCE5064(MotionControllerDMCE5064 motion) : base(motion)
		{
		}
		/// <summary>
		/// base.Init runs first, so the remarks and Enabled values below are assigned after it and
		/// are the ones left in place.
		/// </summary>
		public override void Init()
		{
			base.Init();
			// The same remark text goes on all six speed settings: start, run and end speed and
			// their V-prefixed counterparts.
			this.SetStartSpeed.DisplayRemark = "最大值根据驱动器决定";
			this.SetSpeed.DisplayRemark = "最大值根据驱动器决定";
			this.SetEndSpeed.DisplayRemark = "最大值根据驱动器决定";
			this.SetVSpeed.DisplayRemark = "最大值根据驱动器决定";
			this.SetVStartSpeed.DisplayRemark = "最大值根据驱动器决定";
			this.SetVEndSpeed.DisplayRemark = "最大值根据驱动器决定";
			this.SetPulseMode.Enabled = false;
			this.SetBacklash.Enabled = false;
			this.SetHomeLatchSource.Enabled = false;
			this.SetHomeDir.Enabled = false;
			this.SetHomeInvert.Enabled = false;
			this.SetHomeMode.Enabled = false;
			// SetHomeModeInput is the only setting in this list switched on; every other axis
			// setting here is disabled.
			this.SetHomeModeInput.Enabled = true;
			this.SetAxisORGIOMap.Enabled = false;
			this.SetEncodeMode.Enabled = false;
			this.SetEncodeReverse.Enabled = false;
			this.SetEncodeZInvert.Enabled = false;
			this.SetINP.Enabled = false;
			this.SetINPInvert.Enabled = false;
			this.SetAxisINPIOMap.Enabled = false;
			this.SetELEnabled.Enabled = false;
			this.SetELStop.Enabled = false;
			this.SetELLogic.Enabled = false;
			this.SetAxisELNIOMap.Enabled = false;
			this.SetAxisELPIOMap.Enabled = false;
			this.SetALM.Enabled = false;
			this.SetALMInvert.Enabled = false;
			this.SetAxisALMIOMap.Enabled = false;
			this.SetHomeElReturn.Enabled = false;
		}
	}

	[Serializable]
	public class MotionControllerSetDMCDefault : Evmenex.DMC.IDE.Motion.MotionControllerSetLTDMC
	{
		public new MotionControllerDMCDefault MotionController
		{
			get
			{
				return base.MotionController as MotionControllerDMCDefault;
			}
		}
		public MotionControllerSetDMCDefault(MotionControllerDMCDefault motion) : base(motion)
		{
		}
		/// <summary>
		/// Repeats the E5064 initialisation step for step: base first, then the same remarks and
		/// the same enabled pattern.
		/// </summary>
		public override void Init()
		{
			base.Init();
			this.SetStartSpeed.DisplayRemark = "最大值根据驱动器决定";
			this.SetSpeed.DisplayRemark = "最大值根据驱动器决定";
			this.SetEndSpeed.DisplayRemark = "最大值根据驱动器决定";
			this.SetVSpeed.DisplayRemark = "最大值根据驱动器决定";
			this.SetVStartSpeed.DisplayRemark = "最大值根据驱动器决定";
			this.SetVEndSpeed.DisplayRemark = "最大值根据驱动器决定";
			this.SetPulseMode.Enabled = false;
			this.SetBacklash.Enabled = false;
			this.SetHomeLatchSource.Enabled = false;
			this.SetHomeDir.Enabled = false;
			this.SetHomeInvert.Enabled = false;
			this.SetHomeMode.Enabled = false;
			this.SetHomeModeInput.Enabled = true;
			this.SetAxisORGIOMap.Enabled = false;
			this.SetEncodeMode.Enabled = false;
			this.SetEncodeReverse.Enabled = false;
			this.SetEncodeZInvert.Enabled = false;
			this.SetINP.Enabled = false;
			this.SetINPInvert.Enabled = false;
			this.SetAxisINPIOMap.Enabled = false;
			this.SetELEnabled.Enabled = false;
			this.SetELStop.Enabled = false;
			this.SetELLogic.Enabled = false;
			this.SetAxisELNIOMap.Enabled = false;
			this.SetAxisELPIOMap.Enabled = false;
			this.SetALM.Enabled = false;
			this.SetALMInvert.Enabled = false;
			this.SetAxisALMIOMap.Enabled = false;
			this.SetHomeElReturn.Enabled = false;
		}
	}

	[Serializable]
	public class MotionControllerSetDMC3800 : Evmenex.DMC.IDE.Motion.MotionControllerSetDMC3x00
	{
		/// <summary>
		/// There is no Init override, so initialisation is whatever MotionControllerSetDMC3x00
		/// provides.
		/// </summary>
		public new MotionControllerDMC3800 MotionController
		{
			get
			{
				return base.MotionController as MotionControllerDMC3800;
			}
		}
		public MotionControllerSetDMC3800(MotionControllerDMC3800 motion) : base(motion)
		{
		}
	}

}
