/*
 * Parameter set for the DMC-E3064. Init runs the LTDMC base setup and then decides which setting
 * items are offered. The public constructor takes the E3064 controller; the protected one takes
 * any MotionControllerLTDMC, so subclasses for other models can reuse this Init. The
 * MotionController property hides the base one with an 'as' cast, so it returns null when the held
 * controller is of another type.
 */
using System;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// Instances can be serialized only if the base MotionControllerSetLTDMC is serializable as
    /// well.
    /// </summary>
    [Serializable]
    public class MotionControllerSetDMCE3064 : MotionControllerSetLTDMC
    {
        /// <summary>
        /// 控制器
        /// </summary>
        public new MotionControllerDMCE3064 MotionController { get { return base.MotionController as MotionControllerDMCE3064; } }

        /// <summary>
        /// DMCE3064
        /// </summary>
        /// <param name="motion">运动控制器</param>
        public MotionControllerSetDMCE3064(MotionControllerDMCE3064 motion)
            : base(motion)
        {

        }

        /// <summary>
        /// 同系列(DMCE1164/DMCE3032/DMCE3164)设置共用此类的参数初始化
        /// </summary>
        protected MotionControllerSetDMCE3064(MotionControllerLTDMC motion)
            : base(motion)
        {
        }

        #region Init 初始化
        /// <summary>
        /// 参数初始化
        /// </summary>
        public override void Init()
        {
            // Runs first so that the assignments below override whatever the base Init sets.
            base.Init();

            // All six speed items get the same remark text.
            SetStartSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetEndSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetVSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetVStartSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetVEndSpeed.DisplayRemark = "最大值根据驱动器决定";

            // Pulse mode, backlash, homing details, encoder, INP, EL and ALM items and their IO
            // maps are all switched off.
            SetPulseMode.Enabled = false;

            SetBacklash.Enabled = false;

            SetHomeLatchSource.Enabled = false;
            SetHomeDir.Enabled = false;
            SetHomeInvert.Enabled = false;
            SetHomeMode.Enabled = false;
            // The only item this Init enables, matching HomeFeature.HomeModeInput = true in the
            // DMC-E3064 controller.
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

            // Hidden even though the controller lists HomeElReturn in its axis property mask.
            SetHomeElReturn.Enabled = false;
        }
        #endregion

    }
}
