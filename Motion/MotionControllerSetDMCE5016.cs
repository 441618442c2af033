/*
 * Tailors the generic LTDMC settings for the DMC-E5016. After the base initialisation, it adds a
 * note to the six speed settings that their maximum depends on the drive. It then hides the pulse,
 * backlash, homing, encoder, in-position, limit and alarm settings and enables the home-mode
 * input.
 */
using Evmenex.DMC.IDE.Util;
using System;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// 运动控制器设置
    /// </summary>
    [Serializable]
    public class MotionControllerSetDMCE5016 : MotionControllerSetLTDMC
    {
        /// <summary>
        /// 运动控制器
        /// </summary>
        public MotionControllerDMCE5016 MotionController { get { return base.MotionController as MotionControllerDMCE5016; } }


        /// <summary>
        /// 实例化一个运动控制器设置
        /// </summary> 
        public MotionControllerSetDMCE5016(MotionControllerDMCE5016 motion)
            : base(motion)
        {
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            // Base.Init runs first so the assignments below override its defaults; settings not
            // named here keep whatever the base chose.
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
            SetHomeInvert.Enabled = false;
            SetHomeMode.Enabled = false;
            // Switched on explicitly, so this setting is available whatever the base set.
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
