/*
 * Adjusts the LTDMC settings for the DMC-R5032 and is marked serializable. After the base
 * initialisation, it adds the note that the maximum depends on the drive to the speed settings. It
 * hides pulse, encoder, in-position, limit, alarm and most homing options, and keeps home
 * inversion and home mode editable.
 */
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// 运动控制器设置
    /// </summary>
    [System.Serializable]
    public class MotionControllerSetDMCR5032 : MotionControllerSetLTDMC
    {
        /// <summary>
        /// 运动控制器
        /// </summary>
        public MotionControllerDMCR5032 MotionController { get { return base.MotionController as MotionControllerDMCR5032; } }

        /// <summary>
        /// 实例化一个运动控制器设置
        /// </summary> 
        public MotionControllerSetDMCR5032(MotionControllerDMCR5032 motion)
            : base(motion)
        {
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            // Runs first so the overrides below take effect; any setting not assigned here keeps
            // its base value.
            base.Init();

            SetStartSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetEndSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetVSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetVStartSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetVEndSpeed.DisplayRemark = "最大值根据驱动器决定";


            SetPulseMode.Enabled = false;
            SetBacklash.Enabled = false;
            SetHomeLatchSource.Enabled = false;
            SetHomeDir.Enabled = false;
            // Same enabled and disabled choices as the DMC-R3032 settings: among the settings
            // assigned here, only home inversion and home mode are turned on.
            SetHomeInvert.Enabled = true;
            SetHomeMode.Enabled = true;
            SetHomeModeInput.Enabled = false;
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
            SetHomePos.Enabled = false;
            SetHomeElReturn.Enabled = false; 
        }

    }
}
