/*
 * Parameter set for the DMC-E5032. The constructor binds it to that controller, and the
 * MotionController property hides the base one with an 'as' cast, returning null for any other
 * controller type. Init runs the LTDMC base setup and then edits the speed remarks and which
 * setting items are enabled.
 */
using System;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// Instances can be serialized only if the base MotionControllerSetLTDMC is serializable as
    /// well.
    /// </summary>
    [Serializable]
    public class MotionControllerSetDMCE5032 : MotionControllerSetLTDMC
    {
        /// <summary>
        /// 控制器
        /// </summary>
        public new MotionControllerDMCE5032 MotionController { get { return base.MotionController as MotionControllerDMCE5032; } }

        /// <summary>
        /// DMCE5032
        /// </summary>
        /// <param name="motion">运动控制器</param>
        public MotionControllerSetDMCE5032(MotionControllerDMCE5032 motion)
            : base(motion)
        {

        }

        #region Init 初始化
        /// <summary>
        /// 参数初始化
        /// </summary>
        public override void Init()
        {
            // Runs first so that the assignments below take precedence over the base values.
            base.Init();

            // The same remark goes on all six speed items.
            SetStartSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetEndSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetVSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetVStartSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetVEndSpeed.DisplayRemark = "最大值根据驱动器决定";

            // From here on, every item is disabled except SetHomeModeInput.
            SetPulseMode.Enabled = false;

            SetBacklash.Enabled = false;

            SetHomeLatchSource.Enabled = false;
            SetHomeDir.Enabled = false;
            SetHomeInvert.Enabled = false;
            SetHomeMode.Enabled = false;
            // The only item turned on in this Init.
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

            // Like the IO map items above, the home EL return item is hidden.
            SetHomeElReturn.Enabled = false;
        }
        #endregion

    }
}
