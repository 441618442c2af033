/*
 * Parameter set for the DMC-E5164. A public constructor ties it to that controller, and the
 * MotionController property hides the base one through an 'as' cast to MotionControllerDMCE5164.
 * Init calls the LTDMC base setup first, then sets speed remarks and hides most axis IO items.
 */
using System;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// Serialization also requires the base MotionControllerSetLTDMC to be marked serializable.
    /// </summary>
    [Serializable]
    public class MotionControllerSetDMCE5164 : MotionControllerSetLTDMC
    {
        /// <summary>
        /// 控制器
        /// </summary>
        public new MotionControllerDMCE5164 MotionController { get { return base.MotionController as MotionControllerDMCE5164; } }

        /// <summary>
        /// DMCE5164
        /// </summary>
        /// <param name="motion">运动控制器</param>
        public MotionControllerSetDMCE5164(MotionControllerDMCE5164 motion)
            : base(motion)
        {

        }

        #region Init 初始化
        /// <summary>
        /// 参数初始化
        /// </summary>
        public override void Init()
        {
            // Must come first; otherwise the base Init could re-enable the items this method turns
            // off.
            base.Init();

            // One remark text is shared by all six speed items.
            SetStartSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetEndSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetVSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetVStartSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetVEndSpeed.DisplayRemark = "最大值根据驱动器决定";

            // Pulse mode, backlash, homing details, encoder, INP, EL and ALM items and their IO
            // maps are disabled.
            SetPulseMode.Enabled = false;

            SetBacklash.Enabled = false;

            SetHomeLatchSource.Enabled = false;
            SetHomeDir.Enabled = false;
            SetHomeInvert.Enabled = false;
            SetHomeMode.Enabled = false;
            // Home mode input is the single setting this method enables.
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

            // The home EL return item is hidden as well.
            SetHomeElReturn.Enabled = false;
        }
        #endregion

    }
}
