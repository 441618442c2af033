/*
 * Adjusts the LTDMC settings for the DMC-R3032. Base defaults are loaded first, and the speed
 * settings get a note that their maximum depends on the drive. Pulse, encoder, in-position, limit,
 * alarm and most homing options are then hidden, while home inversion and home mode stay editable.
 */
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// 运动控制器设置
    /// </summary>
    public class MotionControllerSetDMCR3032 : MotionControllerSetLTDMC
    {
        /// <summary>
        /// 运动控制器
        /// </summary>
        public MotionControllerDMCR3032 MotionController { get { return base.MotionController as MotionControllerDMCR3032; } }

        /// <summary>
        /// 实例化一个运动控制器设置
        /// </summary>
        public MotionControllerSetDMCR3032(MotionControllerDMCR3032 motion)
            : base(motion)
        {
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            // Must stay first: every assignment below overrides what the base set up, and settings
            // not assigned here keep their base values.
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
            // Home inversion and home mode are turned on here; home latch source, direction, mode
            // input, position and limit return are all off.
            SetHomeInvert.Enabled = true;
            SetHomeMode.Enabled = true;
            SetHomeModeInput.Enabled = false;//DMC-R3032-200不存在
            SetAxisORGIOMap.Enabled = false;
            SetEncodeMode.Enabled = false;
            SetEncodeReverse.Enabled = false;
            SetEncodeZInvert.Enabled = false;
            SetINP.Enabled = false;
            SetINPInvert.Enabled = false;
            SetAxisINPIOMap.Enabled = false;
            SetELEnabled.Enabled = false;
            SetELStop.Enabled = false; 
            SetELLogic.Enabled = false;//DMC-R3032-200不存在
            SetAxisELNIOMap.Enabled = false;
            SetAxisELPIOMap.Enabled = false;
            SetALM.Enabled = false;
            SetALMInvert.Enabled = false;
            SetAxisALMIOMap.Enabled = false;
            // Home position is disabled here as well, which the DMC-E5016 settings leave to the
            // base.
            SetHomePos.Enabled = false;
            SetHomeElReturn.Enabled = false;
            
        } 
    }
}
