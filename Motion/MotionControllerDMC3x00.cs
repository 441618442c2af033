/*
 * Holds the shared base classes for DMC3x00 controller models and their settings objects.
 * MotionControllerDMC3x00's protected constructor fills in series-wide defaults, and each model
 * constructor then partly overwrites them. Its handwheel overrides reach the handwheel encoder
 * through the general encoder position calls at an offset index. MotionControllerSetDMC3x00.Init
 * layers series-specific enable flags and display text on top of the LTDMC defaults.
 * MotionControllerSetDMC3400 inherits that Init as is and only narrows the controller property
 * type.
 */
using Evmenex.DMC.IDE.Util;
using System;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// DMC3000系列运动控制器设置选项。
    /// </summary>
    [Serializable]
    public class MotionControllerSetDMC3x00 : MotionControllerSetLTDMC
    {
	    #region 构造函数

        /// <summary>
        /// 获取DMC3000系列运动控制器。
        /// </summary>
        public MotionControllerDMC3x00 MotionController
        {
            // Hides the base property with a narrower type. The as-cast returns null if the stored
            // controller is not a MotionControllerDMC3x00, and code holding a base-typed reference
            // still gets the base property.
            get { return base.MotionController as MotionControllerDMC3x00; }
        }

        /// <summary>
        /// 创建DMC3000系列运动控制器设置选项。
        /// </summary>
        /// <param name="motion">运动控制器。</param>
        protected MotionControllerSetDMC3x00(MotionControllerDMC3x00 motion)
	        : base(motion) { }

	    #endregion
 
        /// <summary>
        /// 设置默认参数。
        /// </summary>
        public override void Init()
        {
            // Base defaults run first, so each line below overwrites whatever the base set for the
            // same option.
            base.Init();
            SetEquiv.Enabled = false;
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
            // Only display text changes for these velocity options. Their enable state is whatever
            // base.Init left.
            SetVStartSpeed.DisplayName = "起始速度";
            SetVEndSpeed.DisplayName = "终止速度";
            SetVSpeed.DisplayUnit = "unit/s";
            // Attaches an explanatory remark to the S-curve option; its enable state is not
            // changed here.
            SetVSCurve.DisplayRemark = "3000系列不支持插补S型规划";
            SetVDecStopTime.Enabled = false;
            SetHomePos.Enabled = false;
            SetEncoderDir.Enabled = true;
        }
    }

    /// <summary>
    /// DMC3400运动控制器设置选项。
    /// </summary>
    [Serializable]
    public class MotionControllerSetDMC3400 : MotionControllerSetDMC3x00
    {
        /// <summary>
        /// 获取DMC3400运动控制器。
        /// </summary>
        public MotionControllerDMC3400 MotionController
        {
            // Same narrowing as the series property. It returns null when the stored controller is
            // of another type.
            get { return base.MotionController as MotionControllerDMC3400; }
        }

        /// <summary>
        /// 创建DMC3000系列运动控制器设置选项。
        /// </summary>
        /// <param name="motion">运动控制器。</param>
        public MotionControllerSetDMC3400(MotionControllerDMC3400 motion)
	        : base(motion)
        { }
    }

    /// <summary>
    /// DMC3x00系列运动控制器开放类型
    /// </summary>
    public class MotionControllerDMC3x00 : MotionControllerLTDMC
    {
	    #region 构造函数

        /// <summary>
        /// 创建DMC3x00系列运动控制器。
        /// </summary>
        /// <param name="id">序列号。</param>
        protected MotionControllerDMC3x00(int id)
            : base(id) 
        {
            // Runs after MotionControllerLTDMC's constructor and before any model constructor, so
            // these values are the series defaults that each model may overwrite.
            this.ControllerFeature.Appearance = global::Evmenex.DMC.IDE.Motion.Properties.Resources.DMC3800;
            this.HomeFeature.HomeModes = (HomeModes.Hard | HomeModes.HomeLatch | HomeModes.EncoderZ | HomeModes.Limit0 | HomeModes.Limit1);
            this.AxisFeature.SupportPositionMode = MotionControllerPositionModes.Pulse;
            this.AxisFeature.AxisIOInStatusType = (MotionControllerAxisIOInStatusTypes)2047;
            this.LinerFeature.LinerModes = LinerModes.Single;
            this.LinerFeature.CoordinateNum = 2;
            this.LinerFeature.LinerSingleTypes = LinerTypes.ArcSE | LinerTypes.Helical;
            this.PWMFeature.Enabled = true;
            this.PWMFeature.Num = 2;
            this.IOFeature.InNum = 16;
            this.IOFeature.OutNum = 16;
            this.IOFeature.LocalIOInNum = 16;
            this.IOFeature.LocalIOOutNum = 16;
            // AD and DA start disabled but already carry channel counts and a -10 to 10 range. A
            // model only needs to flip Enabled, or also change Num as DMC3400 does with 8 AD
            // channels.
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
            this.SoftLTCFeature.Enabled = true;
            this.SoftLTCFeature.LTCNum = 16;
            // Soft latch axis count defaults to 16. DMC3400, DMC3600 and DMC8801 reset it to their
            // own axis count.
            this.SoftLTCFeature.LTCAxisNum = 16;
            this.HomeLatchFeature.Enabled = true;
            this.EZLatchFeature.Enabled = false;
            this.CompareFeature.Enabled = true;
            this.Compare2DFeature.Enabled = true;
            this.CompareHFeature.Enabled = true;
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
            // Handwheel channel ch maps onto encoder index 8 + ch, so channel 0 uses encoder 8 and
            // channel 1 uses encoder 9. ch is passed through with no range check.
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
            double p = 0.0;
            // Reads the position as a double and narrows it with a cast that truncates toward
            // zero, e.g. 12.7 becomes 12 and -3.9 becomes -3. pos is assigned from p even when r
            // reports failure, and p stays 0.0 unless the call wrote to it.
            MotionControllerResult r= GetEncoderPosition(8 + ch, ref p);
            pos = (int)p;
            return r;
        }
	    #endregion
    }
}
