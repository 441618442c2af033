/*
 * Parameter set for the DMC-E5264. The constructor accepts that controller, and the
 * MotionController property hides the base one with an 'as' cast, yielding null for any other
 * controller type. Init runs the LTDMC base setup and then marks the speed remarks and disables
 * most axis IO items.
 */
using System;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// Binary serialization works only if the base MotionControllerSetLTDMC is also serializable.
    /// </summary>
    [Serializable]
    public class MotionControllerSetDMCE5264 : MotionControllerSetLTDMC
    {
        /// <summary>
        /// 控制器
        /// </summary>
        public new MotionControllerDMCE5264 MotionController { get { return base.MotionController as MotionControllerDMCE5264; } }

        /// <summary>
        /// DMCE5264
        /// </summary>
        /// <param name="motion">运动控制器</param>
        public MotionControllerSetDMCE5264(MotionControllerDMCE5264 motion)
            : base(motion)
        {

        }

        #region Init 初始化
        /// <summary>
        /// 参数初始化
        /// </summary>
        public override void Init()
        {
            // Base setup goes first so the overrides below are the final values.
            base.Init();

            // Identical remark text on all six speed items.
            SetStartSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetEndSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetVSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetVStartSpeed.DisplayRemark = "最大值根据驱动器决定";
            SetVEndSpeed.DisplayRemark = "最大值根据驱动器决定";
            
            // Pulse mode and everything after it are disabled, apart from home mode input.
            SetPulseMode.Enabled = false;
            
            SetBacklash.Enabled = false;
            
            SetHomeLatchSource.Enabled = false;
            SetHomeDir.Enabled = false;
            SetHomeInvert.Enabled = false;
            SetHomeMode.Enabled = false;
            // Enabled to match HomeFeature.HomeModeInput = true in the DMC-E5264 controller.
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

            // Home EL return is hidden, although that controller includes HomeElReturn in its axis
            // property mask.
            SetHomeElReturn.Enabled = false;
        }
        #endregion


    }
}
