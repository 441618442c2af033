/*
 * Holds the DMC5x00 series base controller and settings classes. MotionControllerDMC5x00's
 * protected constructor sets series defaults that model constructors partly overwrite. Its
 * handwheel methods read and write the handwheel encoder through the generic encoder position
 * calls at index 8 plus the channel. MotionControllerSetDMC5x00.Init adjusts the LTDMC defaults
 * for this series. MotionControllerSetDMC5610 calls that Init first and then enables one more
 * option, so its settings are built in three layers, from LTDMC down to the model.
 */
using Evmenex.DMC.IDE.Util;
using System;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMC5x00系列运动控制器设置选项。
    /// </summary>
    [Serializable]
    public class MotionControllerSetDMC5x00 : MotionControllerSetLTDMC
    {
	    #region 构造函数

        /// <summary>
        /// 获取DMC5x00系列运动控制器。
        /// </summary>
        public MotionControllerDMC5x00 MotionController
        {
            // Hides the base property. The as-cast yields null when the stored controller is not a
            // MotionControllerDMC5x00.
            get { return base.MotionController as MotionControllerDMC5x00; }
        }

        /// <summary>
        /// 创建DMC5x00系列运动控制器设置选项。
        /// </summary>
        /// <param name="motion">运动控制器。</param>
        protected MotionControllerSetDMC5x00(MotionControllerDMC5x00 motion)
	        : base(motion) { }

	    #endregion
 

	    #region 公共接口

        /// <summary>
        /// 设置默认参数。
        /// </summary>
        public override void Init()
        {
            // Base defaults are applied first, and each assignment below then overrides the
            // matching option.
            base.Init();
            // Unlike the DMC3x00 settings, the equiv option is enabled for this series.
            SetEquiv.Enabled = true;
            SetBacklash.Enabled = false;
            SetHomeSpeedMode.Enabled = true;
            SetHomeSpeed.Enabled = false;
            SetHomeLowSpeed.Enabled = false;
            SetHomeHighSpeed.Enabled = false;
            SetHomeAcc.Enabled = false;
            SetHomeDec.Enabled = false;
            SetHomeLatchSource.Enabled = false;
            SetSoftELEncode.Enabled = false;
            SetEncodeReverse.Enabled = false;
            // Compared with the DMC3x00 Init, this one changes no display names or units and does
            // not touch the encoder direction option.
            SetVDecStopTime.Enabled = false;
            SetHomePos.Enabled = false;
        }

	    #endregion
    }

    /// <summary>
    /// DMC5610运动控制器设置选项。
    /// </summary>
    [Serializable]
    public class MotionControllerSetDMC5610 : MotionControllerSetDMC5x00
    {
        /// <summary>
        /// 获取DMC5610运动控制器。
        /// </summary>
        public MotionControllerDMC5610 MotionController
        {
            // Narrows to MotionControllerDMC5610; null if the stored controller is of another
            // type.
            get { return base.MotionController as MotionControllerDMC5610; }
        }

        /// <summary>
        /// 创建DMC5x00系列运动控制器设置选项。
        /// </summary>
        /// <param name="motion">运动控制器。</param>
        public MotionControllerSetDMC5610(MotionControllerDMC5610 motion)
	        : base(motion)
        { }

        /// <summary>
        /// 设置默认参数。
        /// </summary>
        public override void Init()
        {
            // The series Init must run first; the encoder direction option is then enabled for
            // this model only.
            base.Init();
            SetEncoderDir.Enabled = true;
        }
    }

    /// <summary>
    /// DMC5x00系列运动控制器开放类型
    /// </summary>
    public class MotionControllerDMC5x00 : MotionControllerLTDMC
    {
	    #region 构造函数

        /// <summary>
        /// 创建DMC5x00系列运动控制器。
        /// </summary>
        /// <param name="id">序列号。</param>
        protected MotionControllerDMC5x00(int id)
            : base(id) 
        {
            // Executed before any model constructor, so these are defaults that a model such as
            // DMC5810 may replace.
            this.ControllerFeature.Appearance = global::Evmenex.DMC.IDE.Motion.Properties.Resources.DMC3800;
            this.HomeFeature.HomeModes = (HomeModes.Hard | HomeModes.HomeLatch | HomeModes.EncoderZ | HomeModes.Limit0 | HomeModes.Limit1);
            // Position mode is Unit here, whereas the DMC3x00 base uses Pulse.
            this.AxisFeature.SupportPositionMode = MotionControllerPositionModes.Unit;
            this.AxisFeature.AxisIOInStatusType = (MotionControllerAxisIOInStatusTypes)2047;
            this.LinerFeature.LinerModes = (LinerModes)3;
            this.LinerFeature.LinerBufferActions = (LinerActions)3071;
            this.LinerFeature.CoordinateNum = 3;
            this.PWMFeature.Enabled = true;
            this.PWMFeature.Num = 2;
            this.IOFeature.InNum = 16;
            this.IOFeature.OutNum = 16;
            this.IOFeature.LocalIOInNum = 16;
            this.IOFeature.LocalIOOutNum = 16;
            this.ADFeature.Enabled = false;
            this.ADFeature.Num = 2;
            this.ADFeature.Max = 10.0;
            this.ADFeature.Min = -10.0;
            this.DAFeature.Enabled = false;
            this.DAFeature.Num = 2;
            this.DAFeature.Max = 10.0;
            this.DAFeature.Min = -10.0;
            this.LTCFeature.Enabled = true;
            this.LTCFeature.LTCNum = 2;
            this.HomeLatchFeature.Enabled = true;
            this.EZLatchFeature.Enabled = false;
            // Soft latch is disabled for the series. Unlike the DMC3x00 base, no LTCAxisNum is set
            // here, so it keeps whatever MotionControllerLTDMC set until a model sets it.
            this.SoftLTCFeature.Enabled = false;
            this.SoftLTCFeature.LTCNum = 16;
            this.CompareFeature.Enabled = true;
            this.Compare2DFeature.Enabled = true;
            this.CompareHFeature.Enabled = true;
            // Two-dimensional high-speed compare is enabled with 2 channels, a feature the DMC3x00
            // base does not set.
            this.CompareH2DFeature.Enabled = true;
            this.CompareH2DFeature.CompareHNum = 2;
            this.HandwheelFeature.Enabled = true;
            this.HandwheelFeature.HandwheelEncoderVisible = true;
            this.TraceFeature.Enabled = true;
            this.TraceFeature.TraceFileFeedbackDataEnabled = true;
            this.TraceFeature.TraceFileType = MotionControllerBase.FeatureTrace.TraceFileTypes.AxisNumDynamic;
            this.TraceFeature.TracePositionCompareEnabled = true;
            this.TraceFeature.TraceSourceEnabled = false;
        }
	    #endregion

	    #region 公共接口

        /// <summary>
        /// 手轮设置编码器当前位置（仅单个编码器）。
        /// </summary>
        /// <param name="ch">通道。</param>
        /// <param name="pos">位置。</param>
        /// <returns>执行结果。</returns>
        public override MotionControllerResult HandwheelSetEncoder(int ch, int pos)
        {
            // Channel ch maps to encoder 8 + ch, so channel 0 reaches encoder 8. No bound check is
            // done on ch.
            return SetEncoderPosition(8 + ch, pos);
        }

        /// <summary>
        /// 手轮获取编码器当前位置（仅单个编码器）。
        /// </summary>
        /// <param name="ch">通道。</param>
        /// <param name="pos">位置。</param>
        /// <returns>执行结果。</returns>
        public override MotionControllerResult HandwheelGetEncoder(int ch, ref int pos)
        {
            double encoderPos = 0.0;
            // The position comes back as a double and is truncated toward zero by the cast, e.g.
            // 100.9 becomes 100 and -0.5 becomes 0. The call's result is returned even on failure,
            // and pos is still assigned from encoderPos.
            MotionControllerResult result = GetEncoderPosition(8 + ch, ref encoderPos);
            pos = (int)encoderPos;
            return result;
        }
	    #endregion
    }
}
