/*
 * Settings for the DMCE1016 controller that derive directly from the LTDMC settings rather than a
 * series class, so Init starts from the LTDMC defaults alone. It adds one shared remark to the six
 * speed options and turns off most pulse, homing, encoder, in-position, limit and alarm options.
 * Of the options it touches, only home mode input is enabled.
 */
using Evmenex.DMC.IDE.Util;
using System;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMCE1000运动控制器设置选项。
    /// </summary>
    [Serializable]
    public class MotionControllerSetDMCE1016 : MotionControllerSetLTDMC
    {
        /// <summary>
        /// 获取DMCE1000运动控制器。
        /// </summary>
        public MotionControllerDMCE1016 MotionController
        {
            get { return base.MotionController as MotionControllerDMCE1016; }
        }

        /// <summary>
        /// 创建DMCE1000系列运动控制器设置选项。
        /// </summary>
        /// <param name="motion">运动控制器。</param>
        public MotionControllerSetDMCE1016(MotionControllerDMCE1016 motion)
	        : base(motion)
        { }

        /// <summary>
        /// 设置默认参数。
        /// </summary>
        public override void Init()
        {
            // LTDMC defaults must be applied first so the changes below take effect over them.
            base.Init();
            // The assignment chain is right-associative, so all six speed options receive the same
            // remark text.
            SetStartSpeed.DisplayRemark =
            SetSpeed.DisplayRemark =
            SetEndSpeed.DisplayRemark =
            SetVSpeed.DisplayRemark =
            SetVStartSpeed.DisplayRemark =
            SetVEndSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetPulseMode.Enabled = false;
            SetBacklash.Enabled = false;
            SetHomeLatchSource.Enabled = false;
            SetHomeDir.Enabled = false;
            SetHomeInvert.Enabled = false;
            SetHomeMode.Enabled = false;
            // Home mode input is the one homing option switched on here, while the plain home mode
            // option above is switched off.
            SetHomeModeInput.Enabled = true;
            SetAxisORGIOMap.Enabled = false;
            SetEncodeMode.Enabled = false;
            SetEncodeReverse.Enabled = false;
            SetEncodeZInvert.Enabled = false;
            SetINP.Enabled = false;
            SetINPInvert.Enabled = false;
            SetAxisINPIOMap.Enabled = false;
            SetELEnabled.Enabled = false;
            SetELStop.Enabled = false;
            SetELLogic.Enabled = false;
            SetAxisELNIOMap.Enabled = false;
            SetAxisELPIOMap.Enabled = false;
            SetALM.Enabled = false;
            SetALMInvert.Enabled = false;
            SetAxisALMIOMap.Enabled = false;
            SetHomeElReturn.Enabled = false;
        }
    }
}
