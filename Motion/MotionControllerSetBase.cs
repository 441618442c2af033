/*
 * Keeps a motion controller's editable settings as SetItem objects, sizes their per-axis and
 * per-coordinate value arrays from the attached controller, and reads and writes them as INI text.
 * Init must run before LoadIni, because loading fills only items whose Value is already set, and
 * it writes into the existing arrays in place. LoadIni and SaveIni find the public SetItem
 * properties by reflection, including ones a derived class adds. They hand each enabled, named
 * item to FromIni or ToIni, which pick the section and key count from the item's Type and convert
 * each element through ToValue or ToText by its EditType. Mode values are translated through the
 * attached controller's FromInt and ToInt methods, so the controller field, which is excluded from
 * serialization, must be set for those edit types.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using DY.Core.Configs;
using System.Reflection;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
	/// 运动控制器设置基类
	/// </summary>
    [Serializable]
    public class MotionControllerSetBase
    {
        /// <summary>
		/// 获取运动控制器
		/// </summary>
        public MotionControllerBase MotionController
        {
            // Returns the controller given to the constructor; because the backing field is marked
            // NonSerialized, an instance restored by serialization returns null here until a new
            // controller is attached.
            get { return _MotionController; }
        }

        /// <summary>
		/// 获取轴个数
		/// </summary>
        public int AxisNum
        {
            get
            {
                // With no controller the count is 0, so Init allocates zero-length arrays and
                // FromIni and ToIni read and write no keys for axis items.
                if (_MotionController == null) return 0;
                // This count sizes every per-axis array in Init and sets how many keys FromIni and
                // ToIni use for Axis items.
                return _MotionController.AxisFeature.AxisNum;
            }
        }

        /// <summary>
		/// 获取插补个数
		/// </summary>
        public int CoordinateNum
        {
            get
            {
                // Same fallback as AxisNum: no controller means 0 coordinates, so the Liner items
                // get empty arrays and no keys are read or written for them.
                if (_MotionController == null) return 0;
                // This count sizes the interpolation arrays (_SetVSpeed and the rest) and sets the
                // number of keys in the LinerSet section.
                return _MotionController.LinerFeature.CoordinateNum;
            }
        }

        /// <summary>
        /// 运动控制器
        /// </summary>
        [NonSerialized]
        private MotionControllerBase _MotionController = null;

        /// <summary>
        /// 导出基本设置开关
        /// </summary>
        private SetItem _ExPortBasicEnabled = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.1", "基本设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.1", "基本设置", 1024, "basic_export", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Bool, 0, 1);

        /// <summary>
        /// 导出回零设置开关
        /// </summary>
        private SetItem _ExPortHomeEnabled = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.10", "回零设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.10", "回零设置", 1024, "home_export", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Bool, 0, 1);

        /// <summary>
        /// 导出编码器设置开关
        /// </summary>
        private SetItem _ExPortEncoderEnabled = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.15", "编码器设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.15", "编码器设置", 1024, "encoder_export", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Bool, 0, 1);

        /// <summary>
        /// 硬限位开关
        /// </summary>
        private SetItem _ExPortELEnabled = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.25", "硬限位设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.25", "硬限位设置", 1024, "el_export", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Bool, 0, 1);

        /// <summary>
        /// 导出软限位开关
        /// </summary>
        private SetItem _ExPortSLEnabled = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.19", "软限位设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.19", "软限位设置", 1024, "sl_export", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Bool, 0, 1);

        /// <summary>
        /// 导出伺服到位设置开关
        /// </summary>
        private SetItem _ExPortINPEnabled = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.29", "伺服到位设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.29", "伺服到位设置", 1024, "inp_export", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Bool, 0, 1);

        /// <summary>
        /// 伺服报警设置开关
        /// </summary>
        private SetItem _ExPortALMEnabled = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.31", "伺服报警设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.31", "伺服报警设置", 1024, "alm_export", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Bool, 0, 1);

        /// <summary>
        /// 减速设置开关
        /// </summary>
        private SetItem _ExPortSlowEnabled = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.33", "减速设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.33", "减速设置", 1024, "slow_export", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Bool, 0, 1);

        /// <summary>
        /// 急停
        /// </summary>
        private SetItem _ExPortEMGEnabled = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.45", "急停设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.45", "急停设置", 1024, "emg_export", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Bool, 0, 1);

        /// <summary>
        /// 脉冲模式
        /// </summary>
        private SetItem _SetPulseMode = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.1",  "基本设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.5",  "脉冲模式", 0, "PULSET","PulseSet", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.PulseMode, 0, 1000000000);
        /// <summary>
        /// 加速度
        /// </summary>
        private SetItem _SetAcc = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.1",  "基本设置", -1000,  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.2",  "加速度", 3,  "ACC","ACC", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Double, 0, 100000000);
        /// <summary>
        /// 减速度
        /// </summary>
        private SetItem _SetDec = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.1",  "基本设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.3",  "减速度", 4,  "DEC","DeACC", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Double, 0, 1000000000);
        /// <summary>
        /// 初始速度
        /// </summary>
        private SetItem _SetStartSpeed = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.1",  "基本设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.4",  "初始速度", 1,  "STARTSPEED", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Double, 0, 1000000000);

        /// <summary>
        /// 定位速度
        /// </summary>
        private SetItem _SetSpeed = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.1",  "基本设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.6", "定位速度",  2, "SPEED","LocateSpeed",  MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Double, 0, 1000000000);

        /// <summary>
        /// S 速度启用
        /// </summary>
        private SetItem _SetSCurveEnabled = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.1", "基本设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.7",  "S速度启用",  5, "SCURVEENABLED","IfSCurve", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Bool, 0,0);

        /// <summary>
        /// S 速度
        /// </summary>
        private SetItem _SetSCurve = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.1", "基本设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.8",  "S速度",  6, "SCURVE","SCurveSet", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Double, 0, 1);

        /// <summary>
        /// 补偿
        /// </summary>
        private SetItem _SetCompensation = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.1",  "基本设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.9",  "补偿设置",  7, "COMPENSATION","Compensate", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Double, -1000000000, 1000000000);

        /// <summary>
        /// 回零方向
        /// </summary>
        private SetItem _SetHomeDir = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.10",  "回零设置", -999, "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.11",  "回零方向", 1, "HOMEDIR","IfZeroPlus", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Direction, 0,0);

        /// <summary>
        /// 回零模式
        /// </summary>
        private SetItem _SetHomeMode = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.10",  "回零设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.12",  "回零模式",  0, "HOMEMODE","ZeroMode", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.HomeMode, 0, 0);

        /// <summary>
        /// 回零速度
        /// </summary>
        private SetItem _SetHomeSpeed = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.10",  "回零设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.13",  "回零速度",  2, "HOMESPEED","ZeroSpeed", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Double, 0, 1000000000);

        /// <summary>
        /// 有效电平
        /// </summary>
        private SetItem _SetHomeInvert = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.10",  "回零设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.14",  "有效电平",  3,  "HOMEINVERT","IfHomeHighValid", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.IOLogic, 0, 0);

        /// <summary>
        /// 编码器模式
        /// </summary>
        private SetItem _SetEncodeMode = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.15",  "编码器设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.16", "编码器模式", 0, "ENCODEMODE", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.EncodeMode, 0, 0);

        /// <summary>
        /// 手轮模式
        /// </summary>
        private SetItem _SetHandMode = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.17", "手轮设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.18",  "手轮模式", 0, "HANDMODE", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.HandMode, 0, 0);

        /// <summary>
        /// 软限位启用
        /// </summary>
        private SetItem _SetSoftEL = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.19", "软限位设置", -997, "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.20", "限位启用", 0, "SOFTEL","IfSoftLimit", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Bool, 0, 0);

        /// <summary>
        /// 编码器
        /// </summary>
        private SetItem _SetSoftELEncode = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.19", "软限位设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.21", "编码器启用", 5, "SOFTELENCODE", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Bool, 0, 0);

        /// <summary>
        /// 软限位正
        /// </summary>
        private SetItem _SetSoftELFWD = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.19",  "软限位设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.22",  "软限位正", 2, "SOFTELFWD","SoftLimitPlus", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Double, -1000000000, 1000000000);

        /// <summary>
        /// 软限位负
        /// </summary>
        private SetItem _SetSoftELREV = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.19",  "软限位设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.23", "软限位负",  3, "SOFTELREV","SoftLimitDec",  MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Double, -1000000000, 1000000000);

        /// <summary>
        /// 停止模式
        /// </summary>
        private SetItem _SetSoftELDec = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.19",  "软限位设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.24",  "停止模式",  4, "SOFTELDEC","IfDecWhenSoftLimit", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.StopMode, 0, 0);

        /// <summary>
        /// 硬限位启用
        /// </summary>
        private SetItem _SetEL = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.25",  "硬限位设置", -998,  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.26",  "硬限位启用", 0, "EL", null, MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Bool, 0, 0);

        /// <summary>
        /// 有效电平
        /// </summary>
        private SetItem _SetELInvert = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.25",  "硬限位设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.27",  "有效电平",  2,  "ELINVERT","IfELHighValid", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.IOLogic, 0, 0);

        /// <summary>
        /// 停止模式
        /// </summary>
        private SetItem _SetELDec = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.25",  "硬限位设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.28",  "停止模式",  1, "ELDEC", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.StopMode, 0, 0);

        /// <summary>
        /// 到位启用
        /// </summary>
        private SetItem _SetINP = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.29",  "伺服到位设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.30",  "到位启用", 0, "INP","IfINPValid", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Bool, 0, 0);

        /// <summary>
        /// 到位有效电平
        /// </summary>
        private SetItem _SetINPInvert = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.29",  "伺服到位设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.14",  "有效电平",  1,  "INPINVERT","IfINPHighValid", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.IOLogic, 0, 0);

        /// <summary>
        /// 报警启用
        /// </summary>
        private SetItem _SetALM = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.31",  "伺服报警设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.32",  "报警启用", 0, "ALM","IfAlarmValid", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Bool, 0, 0);

        /// <summary>
        /// 报警有效电平
        /// </summary>
        private SetItem _SetALMInvert = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.31",  "伺服报警设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.14",  "有效电平",  1,  "ALMINVERT","IfAlarmHighValid", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.IOLogic, 0, 0);

        /// <summary>
        /// 减速启用
        /// </summary>
        private SetItem _SetSD = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.33",  "减速设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.34",  "减速启用", 0, "SD","IfSDValid", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Bool, 0, 0);

        /// <summary>
        /// 减速有效电平
        /// </summary>
        private SetItem _SetSDInvert = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.33",  "减速设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.14",  "有效电平",  1,  "SDINVERT","IfSDHighValid", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.IOLogic, 0, 0);

        /// <summary>
        /// 误差清除启用
        /// </summary>
        private SetItem _SetERC = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.35",   "误差清除设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.36",  "误差清除启用", 0, "ERC","IfERCOut", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Bool, 0, 0);

        /// <summary>
        /// 误差清除有效电平
        /// </summary>
        private SetItem _SetERCInvert = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.35",  "误差清除设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.14", "有效电平",  1, "ERCINVERT","IfERCHighValid", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.IOLogic, 0, 0);

        /// <summary>
        /// 插补速度
        /// </summary>
        private SetItem _SetVSpeed = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.37",  "插补设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.38",  "插补速度", 0, "VSPEED","VectSpeed", MotionControllerSetTypes.Liner, MotionControllerSetEditTypes.Double, 0, 1000000000);

        /// <summary>
        /// 插补加速度
        /// </summary>
        private SetItem _SetVAcc = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.37",  "插补设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.39",  "加速度", 1, "VACC","VectACC", MotionControllerSetTypes.Liner, MotionControllerSetEditTypes.Double, 0, 1000000000);

        /// <summary>
        /// 插补减速度
        /// </summary>
        private SetItem _SetVDec = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.37",  "插补设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.40",  "减速度", 2, "VDEC","VectDeACC", MotionControllerSetTypes.Liner, MotionControllerSetEditTypes.Double, 0, 1000000000);

        /// <summary>
        /// 插补S速度启用
        /// </summary>
        private SetItem _SetVSCurveEnabled = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.37",  "插补设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.41",  "S速度启用", 3, "VSCURVEENALBED","IfVectSCurve", MotionControllerSetTypes.Liner, MotionControllerSetEditTypes.Bool, 0, 1);

        /// <summary>
        /// 插补S速度
        /// </summary>
        private SetItem _SetVSCurve = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.37",  "插补设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.42",  "S速度", 4, "VSCURVE","VectSCurveSet", MotionControllerSetTypes.Liner, MotionControllerSetEditTypes.Double, 0, 1);

        /// <summary>
        /// 输入滤波次数
        /// </summary>
        private SetItem _SetInFilter = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.43",  "输入设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.44",  "滤波次数", 0, "INFILTER","InFilterSet", MotionControllerSetTypes.Other, MotionControllerSetEditTypes.Int, 0, 255);

        /// <summary>
        /// 急停启用
        /// </summary>
        private SetItem _SetEMGEnabled = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.45", "急停设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.46", "急停启用", 0, "EMG", MotionControllerSetTypes.Other, MotionControllerSetEditTypes.Bool, 0, 0);

        /// <summary>
        /// 急停有效电平
        /// </summary>
        private SetItem _SetEMGInvert = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.45",  "急停设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.14",  "有效电平",  1,  "EMGInvert","IfEMGHighValid",MotionControllerSetTypes.Other, MotionControllerSetEditTypes.IOLogic, 0, 0);

        #region 高级
        /// <summary>
        /// 导出高级设置开关
        /// </summary>
        private SetItem _ExPortAdvEnabled = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.15",  "高级设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.15", "高级设置", 1024, "adv_export", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Bool, 0, 1);

        /// <summary>
        /// Built with the eleven-argument constructor, so its category order is 0 and it is saved
        /// per axis under keys EncoderDir1, EncoderDir2 and so on. Among the items above, only
        /// _SetAcc, _SetHomeDir, _SetEL and _SetSoftEL pass a category order (-1000, -999, -998 and
        /// -997). Every other item keeps 0.
        /// </summary>
        private SetItem _SetEncoderDir = new SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.10",  "高级设置",  "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.11",  "编码器计数翻转", 0, "EncoderDir", "IfEncoderPlus", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Bool, 0, 0);
        #endregion 高级

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="motion">运动控制器</param>
        protected MotionControllerSetBase(MotionControllerBase motion)
        {
            // The constructor stores only the controller; every SetItem Value stays null until
            // Init runs. Until then LoadIni skips every item because of its null-value check.
            _MotionController = motion;
        }

        /// <summary>
		/// 初始化数据
		/// </summary>
        public virtual void Init()
        {
            // Both counts are read once at the start. If the controller is replaced later, the
            // arrays keep the old length until Init runs again, and a second Init call discards
            // any values already loaded.
            int num = this.AxisNum;
            int linenum = this.CoordinateNum;

            // Each array's element type must accept what ToValue returns for the item's EditType,
            // because FromIni stores results with Array.SetValue. Double items get double[], Bool,
            // IOLogic, Direction and StopMode items get bool[], and mode items get arrays of their
            // mode enums.
            _SetAcc.Value = new double[num];      //加速度
            // DisplayRemark is set here, not in the field initializer, so the remark is present
            // only after Init has run.
            _SetAcc.DisplayRemark = "最小值为 0.001s";
            _SetDec.Value = new double[num];      //减速度
            _SetDec.DisplayRemark = "最小值为 0.001s";
            _SetStartSpeed.Value = new double[num];    //启始
            _SetStartSpeed.DisplayRemark = "最大值为 2M";
            _SetSpeed.Value = new double[num];    //定位速度
            _SetSpeed.DisplayRemark = "最大值为 2M";
            // A new bool[] is all false, so S-curve is off on every axis until a loaded value says
            // otherwise.
            _SetSCurveEnabled.Value = new bool[num];   //S速度开关
            _SetSCurve.Value = new double[num];    //S曲线系数
            // Every element starts at the enum's zero value. ToText later casts each element to
            // PulseModes before asking the controller for its number.
            _SetPulseMode.Value = new PulseModes[num]; //脉冲模式
            // The remark lists the numbers 0 to 6 as they appear in the saved file for this item.
            _SetPulseMode.DisplayRemark = "脉冲模式:0-脉冲高+方向高;1-脉冲低+方向高;2-脉冲高+方向低;3-脉冲低+方向低;4-双脉冲高;5-双脉冲低;6-AB相";
         
            _SetCompensation.Value = new double[num];  //补偿

            // The homing direction uses the Direction edit type, which ToValue and ToText handle
            // as a bool saved as 1 or 0.
            _SetHomeDir.Value = new bool[num];      //回零方向
            _SetHomeMode.Value = new HomeModes[num];     //回零模式
            _SetHomeSpeed.Value = new double[num];    //回零速度
            _SetHomeInvert.Value = new bool[num];    //回零电平

            _SetEncodeMode.Value = new EncodeModes[num]; //编码器模式

            _SetHandMode.Value = new HandwheelModes[num];//手轮模式

            _SetSoftEL.Value = new bool[num];       //软限位开关
            _SetSoftELEncode.Value = new bool[num];  //软限位编码器启用
            _SetSoftELFWD.Value = new double[num];    //正限位
            _SetSoftELREV.Value = new double[num];    //负限位
            // The soft-limit stop mode uses the StopMode edit type, which is also a bool, so a
            // bool[] is needed here rather than an enum array.
            _SetSoftELDec.Value = new bool[num];    //减速模式

            _SetEL.Value = new bool[num];          //硬限位开关
            _SetELInvert.Value = new bool[num];//硬限位电平
            _SetELDec.Value = new bool[num];        //硬限位减速

            _SetINP.Value = new bool[num];         //到位
            _SetINPInvert.Value = new bool[num];   //到位电平

            _SetALM.Value = new bool[num];         //报警
            _SetALMInvert.Value = new bool[num];   //报警电平

            _SetSD.Value = new bool[num];        //减速
            _SetSDInvert.Value = new bool[num];  //减速电平

            _SetERC.Value = new bool[num];         //清除
            _SetERCInvert.Value = new bool[num];   //清除电平

            // The interpolation items are of Liner type, so their length comes from the coordinate
            // count, not the axis count, and they are saved in the LinerSet section.
            _SetVSpeed.Value = new double[linenum];   //插补速度
            _SetVAcc.Value = new double[linenum];     //插补加速度
            _SetVDec.Value = new double[linenum];     //插补减速度
            _SetVSCurveEnabled.Value = new bool[linenum]; //插补S速度启用
            _SetVSCurve.Value = new double[linenum];  //插补S曲线系数

            // Other items keep a single boxed value rather than an array. FromIni therefore
            // replaces Value with the converted object instead of writing into an array. The int 0
            // here matches the int that ToValue returns for the Int edit type.
            _SetInFilter.Value = 0;                //输入滤波次数
            // Emergency stop starts enabled, and ToText would save it as "1" under EMG in the
            // OtherSet section.
            _SetEMGEnabled.Value = true;          //急停启用
            _SetEMGInvert.Value = false;             //急停电平

            // Each export switch gets its own freshly filled array. Sharing one array between
            // items would make a change to one item's per-axis flag show up in every other item
            // holding the same array.
            bool[] exEnabled = new bool[num];
            for (int i = 0; i < num; i++)
            {
                exEnabled[i] = true;
            }
            this.ExPortBasicEnabled.Value = exEnabled;

            exEnabled = new bool[num];
            for (int i = 0; i < num; i++)
            {
                exEnabled[i] = true;
            }
            this.ExPortBasicEnabled.Value = exEnabled;
            exEnabled = new bool[num];
            for (int i = 0; i < num; i++)
            {
                exEnabled[i] = true;
            }
            this.ExPortHomeEnabled.Value = exEnabled;
            exEnabled = new bool[num];
            for (int i = 0; i < num; i++)
            {
                exEnabled[i] = true;
            }
            this.ExPortEncoderEnabled.Value = exEnabled;
            exEnabled = new bool[num];
            for (int i = 0; i < num; i++)
            {
                exEnabled[i] = true;
            }
            this.ExPortSLEnabled.Value = exEnabled;
            exEnabled = new bool[num];
            for (int i = 0; i < num; i++)
            {
                exEnabled[i] = true;
            }
            this.ExPortELEnabled.Value = exEnabled;
            exEnabled = new bool[num];
            for (int i = 0; i < num; i++)
            {
                exEnabled[i] = true;
            }
            this.ExPortALMEnabled.Value = exEnabled;
            exEnabled = new bool[num];
            for (int i = 0; i < num; i++)
            {
                exEnabled[i] = true;
            }
            this.ExPortINPEnabled.Value = exEnabled;
            exEnabled = new bool[num];
            for (int i = 0; i < num; i++)
            {
                exEnabled[i] = true;
            }
            this.ExPortSlowEnabled.Value = exEnabled;
            exEnabled = new bool[num];
            for (int i = 0; i < num; i++)
            {
                exEnabled[i] = true;
            }
            this.ExPortEMGEnabled.Value = exEnabled;
            exEnabled = new bool[num];
            for (int i = 0; i < num; i++)
            {
                exEnabled[i] = true;
            }
            this.ExPortAdvEnabled.Value = exEnabled;
            exEnabled = new bool[num];
            for (int i = 0; i < num; i++)
            {
                exEnabled[i] = true;
            }
            // The encoder count-flip item takes the last all-true array, so every axis starts with
            // this flag true and ToText would save it as "1".
            _SetEncoderDir.Value = exEnabled;
        }

        /// <summary>
        /// 导出基本设置开关
        /// </summary>
        public SetItem ExPortBasicEnabled
        {
            get { return _ExPortBasicEnabled; }
        }

        /// <summary>
        /// 导出回零设置开关
        /// </summary>
        public SetItem ExPortHomeEnabled
        {
            get { return _ExPortHomeEnabled; }
        }

        /// <summary>
        /// 导出编码器设置开关
        /// </summary>
        public SetItem ExPortEncoderEnabled
        {
            get { return _ExPortEncoderEnabled; }
        }

        /// <summary>
        /// 硬限位开关
        /// </summary>
        public SetItem ExPortELEnabled
        {
            get { return _ExPortELEnabled; }
        }

        /// <summary>
        /// 导出软限位开关
        /// </summary>
        public SetItem ExPortSLEnabled
        {
            get { return _ExPortSLEnabled; }
        }

        /// <summary>
        /// 导出伺服到位设置开关
        /// </summary>
        public SetItem ExPortINPEnabled
        {
            get { return _ExPortINPEnabled; }
        }

        /// <summary>
        /// 伺服报警设置开关
        /// </summary>
        public SetItem ExPortALMEnabled
        {
            get { return _ExPortALMEnabled; }
        }

        /// <summary>
        /// 减速设置开关
        /// </summary>
        public SetItem ExPortSlowEnabled
        {
            get { return _ExPortSlowEnabled; }
        }

        /// <summary>
        /// 急停
        /// </summary>
        public SetItem ExPortEMGEnabled
        {
            get { return _ExPortEMGEnabled; }
        }

        /// <summary>
        /// 脉冲模式
        /// </summary>
        public SetItem SetPulseMode
        {
            get { return _SetPulseMode; }
        }

        /// <summary>
        /// 加速度
        /// </summary>
        public SetItem SetAcc
        {
            get { return _SetAcc; }
        }

        /// <summary>
        /// 减速度
        /// </summary>
        public SetItem SetDec
        {
            get { return _SetDec; }
        }

        /// <summary>
        /// 初始速度
        /// </summary>
        public SetItem SetStartSpeed
        {
            get { return _SetStartSpeed; }
        }

        /// <summary>
        /// 定位速度
        /// </summary>
        public SetItem SetSpeed
        {
            get { return _SetSpeed; }
        }

        /// <summary>
        /// S 速度启用
        /// </summary>
        public SetItem SetSCurveEnabled
        {
            get { return _SetSCurveEnabled; }
        }

        /// <summary>
        /// S 速度
        /// </summary>
        public SetItem SetSCurve
        {
            get { return _SetSCurve; }
        }

        /// <summary>
        /// 补偿
        /// </summary>
        public SetItem SetCompensation
        {
            get { return _SetCompensation; }
        }

        /// <summary>
        /// 回零方向
        /// </summary>
        public SetItem SetHomeDir
        {
            get { return _SetHomeDir; }
        }

        /// <summary>
        /// 回零模式
        /// </summary>
        public SetItem SetHomeMode
        {
            get { return _SetHomeMode; }
        }

        /// <summary>
        /// 回零速度
        /// </summary>
        public SetItem SetHomeSpeed
        {
            get { return _SetHomeSpeed; }
        }

        /// <summary>
        /// 有效电平
        /// </summary>
        public SetItem SetHomeInvert
        {
            get { return _SetHomeInvert; }
        }
        /// <summary>
        /// 编码器模式
        /// </summary>
        public SetItem SetEncodeMode
        {
            get { return _SetEncodeMode; }
        }

        /// <summary>
        /// 手轮模式
        /// </summary>
        public SetItem SetHandMode
        {
            get { return _SetHandMode; }
        }

        /// <summary>
        /// 软限位启用
        /// </summary>
        public SetItem SetSoftEL
        {
            get { return _SetSoftEL; }
        }

        /// <summary>
        /// 编码器
        /// </summary>
        public SetItem SetSoftELEncode
        {
            get { return _SetSoftELEncode; }
        }

        /// <summary>
        /// 软限位正
        /// </summary>
        public SetItem SetSoftELFWD
        {
            get { return _SetSoftELFWD; }
        }

        /// <summary>
        /// 软限位负
        /// </summary>
        public SetItem SetSoftELREV
        {
            get { return _SetSoftELREV; }
        }

        /// <summary>
        /// 软限位停止模式
        /// </summary>
        public SetItem SetSoftELDec
        {
            get { return _SetSoftELDec; }
        }

        /// <summary>
        /// 硬限位启用
        /// </summary>
        public SetItem SetEL
        {
            get { return _SetEL; }
        }

        /// <summary>
        /// 有效电平
        /// </summary>
        public SetItem SetELInvert
        {
            get { return _SetELInvert; }
        }

        /// <summary>
        /// 停止模式
        /// </summary>
        public SetItem SetELDec
        {
            get { return _SetELDec; }
        }

        /// <summary>
        /// 到位启用
        /// </summary>
        public SetItem SetINP
        {
            get { return _SetINP; }
        }

        /// <summary>
        /// 到位有效电平
        /// </summary>
        public SetItem SetINPInvert
        {
            get { return _SetINPInvert; }
        }

        /// <summary>
        /// 报警启用
        /// </summary>
        public SetItem SetALM
        {
            get { return _SetALM; }
        }

        /// <summary>
        /// 报警有效电平
        /// </summary>
        public SetItem SetALMInvert
        {
            get { return _SetALMInvert; }
        }

        /// <summary>
        /// 减速启用
        /// </summary>
        public SetItem SetSD
        {
            get { return _SetSD; }
        }

        /// <summary>
        /// 减速有效电平
        /// </summary>
        public SetItem SetSDInvert
        {
            get { return _SetSDInvert; }
        }

        /// <summary>
        /// 误差清除启用
        /// </summary>
        public SetItem SetERC
        {
            get { return _SetERC; }
        }

        /// <summary>
        /// 误差清除有效电平
        /// </summary>
        public SetItem SetERCInvert
        {
            get { return _SetERCInvert; }
        }

        /// <summary>
        /// 插补速度
        /// </summary>
        public SetItem SetVSpeed
        {
            get { return _SetVSpeed; }
        }

        /// <summary>
        /// 插补加速度
        /// </summary>
        public SetItem SetVAcc
        {
            get { return _SetVAcc; }
        }

        /// <summary>
        /// 插补减速度
        /// </summary>
        public SetItem SetVDec
        {
            get { return _SetVDec; }
        }

        /// <summary>
        /// 插补S速度启用
        /// </summary>
        public SetItem SetVSCurveEnabled
        {
            get { return _SetVSCurveEnabled; }
        }

        /// <summary>
        /// 插补S速度
        /// </summary>
        public SetItem SetVSCurve
        {
            get { return _SetVSCurve; }
        }

        /// <summary>
        /// 输入滤波次数
        /// </summary>
        public SetItem SetInFilter
        {
            get { return _SetInFilter; }
        }

        /// <summary>
        /// 急停启用
        /// </summary>
        public SetItem SetEMGEnabled
        {
            get { return _SetEMGEnabled; }
        }

        /// <summary>
        /// 急停有效电平
        /// </summary>
        public SetItem SetEMGInvert
        {
            get { return _SetEMGInvert; }
        }

        /// <summary>
        /// 导出高级设置开关
        /// </summary>
        public SetItem ExPortAdvEnabled
        {
            get { return _ExPortAdvEnabled; }
        }

        /// <summary>
        /// 编码器计数翻转
        /// </summary>
        public SetItem SetEncoderDir
        {
            get { return _SetEncoderDir; }
        }

        /// <summary>
		/// 设置值转换为实际值
		/// </summary>
		/// <param name="edittype">编辑类型，参考MotionControllerSetEditTypes</param>
		/// <param name="txt">设置值</param>
		/// <returns>实际值</returns>
        protected virtual object ToValue(MotionControllerSetEditTypes edittype, string txt)
        {
            // Edit types not listed below, such as the default None, leave val as null. FromIni
            // treats null as "keep the current value".
            object val = null;
            switch (edittype)
            {
                #region Bool
                case MotionControllerSetEditTypes.Bool:
                    // Any non-zero number counts as true: "0" gives false, and "1" or "2" give
                    // true. Text that is not an integer makes Convert.ToInt32 throw, and nothing
                    // here catches it, so LoadIni stops and the remaining items are not loaded.
                    val = Convert.ToInt32(txt) == 0 ? false : true;
                    break;
                #endregion Bool

                #region Int
                case MotionControllerSetEditTypes.Int:
                // HomeModeEx is read back as a plain int. This pairs with ToText, which writes the
                // stored value's own text.
                case MotionControllerSetEditTypes.HomeModeEx:
                    val = Convert.ToInt32(txt);
                    break;
                #endregion Int

                #region Double
                case MotionControllerSetEditTypes.Double:
                    val = Convert.ToDouble(txt);
                    break;
                #endregion Double

                #region String
                case MotionControllerSetEditTypes.String:
                    val = txt;
                    break;
                #endregion String

                #region Direction
                case MotionControllerSetEditTypes.Direction:
                    val = Convert.ToInt32(txt) == 0 ? false : true;
                    break;
                #endregion Direction

                #region HomeMode-回零模式
                case MotionControllerSetEditTypes.HomeMode:
                    // The number-to-mode mapping belongs to the attached controller. With no
                    // controller attached, this line throws a NullReferenceException, and the same
                    // is true of the other delegated cases below.
                    val = _MotionController.HomeModeFromInt(Convert.ToInt32(txt));
                    break;
                #endregion HomeMode-回零模式

                #region PulseMode-脉冲输出模式
                case MotionControllerSetEditTypes.PulseMode:
                    val = _MotionController.PulseModeFromInt(Convert.ToInt32(txt));
                    break;
                #endregion PulseMode-脉冲输出模式

                #region EncodeMode-编码器模式
                case MotionControllerSetEditTypes.EncodeMode:
                    val = _MotionController.EncodeModeFromInt(Convert.ToInt32(txt));
                    break;
                #endregion EncodeMode-编码器模式

                #region HandMode-手轮模式
                case MotionControllerSetEditTypes.HandMode:
                    val = _MotionController.HandwheelModeFromInt(Convert.ToInt32(txt));
                    break;
                #endregion HandMode-手轮模式

                #region HomeSpeedMode-回零速度模式
                case MotionControllerSetEditTypes.HomeSpeedMode:
                    val = _MotionController.HomeSpeedModeFromInt(Convert.ToInt32(txt));
                    break;
                #endregion HomeSpeedMode-回零速度模式

                #region IOInSeting-IN映射
                // Input port mappings are stored as raw port numbers, with no translation through
                // the controller.
                case MotionControllerSetEditTypes.IOIn:
                    val = Convert.ToInt32(txt);
                    break;
                #endregion IOInSeting-IN映射

                #region IOOutSeting-OUT映射
                case MotionControllerSetEditTypes.IOOut:
                    val = Convert.ToInt32(txt);
                    break;
                #endregion IOOutSeting-OUT映射

                #region AxisIOInMap-特殊输入端口映射
                case MotionControllerSetEditTypes.AxisIOInMap:
                    // The text has the form "type|index|filtertime". For example, "1|4|0.005"
                    // gives ELN, port 4 and a filter time of 0.005 s. Text with fewer than three
                    // fields makes the array indexing throw IndexOutOfRangeException.
                    string[] txts = txt.Split(new char[] { '|' });
                    AxisIOInMapItem config = new AxisIOInMapItem();
                    // The cast does not check the range, so "9|0|0" produces a value outside the
                    // seven named members. AxisIOInMapTypeToString shows such a value with its
                    // default label.
                    config.IOMapType = (AxisIOInMapTypes)Convert.ToInt32(txts[0]);
                    config.IOMapIndex = Convert.ToInt32(txts[1]);
                    config.IOFilterTime = Convert.ToDouble(txts[2]);
                    val = config;
                    break;
                #endregion AxisIOInMap-特殊输入端口映射

                #region IOLogic-电平
                case MotionControllerSetEditTypes.IOLogic:
                    // Active level is kept as a bool: any non-zero number means true, and 0 means
                    // false.
                    val = Convert.ToInt32(txt) == 0 ? false : true;
                    break;
                #endregion IOLogic-电平

                #region StopMode-停止模式
                case MotionControllerSetEditTypes.StopMode:
                    // The stop mode is a two-way choice kept as a bool, in the same way as the
                    // Bool edit type.
                    val = Convert.ToInt32(txt) == 0 ? false : true;
                    break;
                #endregion StopMode-停止模式

                #region PositionSource-指令位置模式
                case MotionControllerSetEditTypes.PositionSource:
                    // The position source and the three limit types below are all converted by the
                    // controller, as with the other mode types.
                    val = _MotionController.PositionSourceFromInt(Convert.ToInt32(txt));
                    break;
                #endregion PositionSource-指令位置模式
                #region ELEnableType-限位启用
                case MotionControllerSetEditTypes.ELEnableType:
                    val = _MotionController.ELEnableTypeFromInt(Convert.ToInt32(txt));
                    break;
                #endregion
                #region ELType-限位逻辑
                case MotionControllerSetEditTypes.ELLogicType:
                    val = _MotionController.ELLogicTypeFromInt(Convert.ToInt32(txt));
                    break;
                #endregion
                #region ELStop-限位停止模式
                case MotionControllerSetEditTypes.ELStopType:
                    val = _MotionController.ELStopTypeFromInt(Convert.ToInt32(txt));
                    break;
                #endregion
            }
            // The result is an object whose runtime type must match the element type of the target
            // array, or FromIni's SetValue call throws.
            return val;
        }

        /// <summary>
		/// 实际值转换为设置值
		/// </summary>
		/// <param name="edittype">编辑类型，参考MotionControllerSetEditTypes</param>
		/// <param name="val">实际值</param>
		/// <returns>设置值</returns>
        protected virtual string ToText(MotionControllerSetEditTypes edittype, object val)
        {
            // Edit types not listed produce an empty string. ToIni writes that empty string, and
            // on the next load FromIni skips empty text, so such an item keeps its in-memory
            // value.
            string txt = "";
            switch (edittype)
            {
                #region Bool
                case MotionControllerSetEditTypes.Bool:
                    // The cast throws InvalidCastException unless the element is a bool, which
                    // holds for the bool[] arrays Init creates. True becomes "1" and false becomes
                    // "0", the inverse of ToValue.
                    txt = ((bool)val ? 1 : 0).ToString();
                    break;
                #endregion  Bool
                #region Int
                case MotionControllerSetEditTypes.Int:
                    // A scalar int such as _SetInFilter's 0 is written as "0".
                    txt = val.ToString();
                    break;
                #endregion Int
                #region Double
                case MotionControllerSetEditTypes.Double:
                    // The double is written with the current culture's default format; see the
                    // matching note in ToValue.
                    txt = val.ToString();
                    break;
                #endregion Double
                #region String
                case MotionControllerSetEditTypes.String:
                    txt = val.ToString();
                    break;
                #endregion String
                #region Direction
                case MotionControllerSetEditTypes.Direction:
                    txt = ((bool)val ? 1 : 0).ToString();
                    break;
                #endregion Direction
                #region HomeMode-回零模式
                case MotionControllerSetEditTypes.HomeMode:
                    // The mode is turned back into the controller's number, the reverse of
                    // HomeModeFromInt in ToValue.
                    txt = _MotionController.HomeModeToInt((HomeModes)val).ToString();
                    break;
                // HomeModeEx is written as the value's own text, which ToValue reads back as an Int.
                case MotionControllerSetEditTypes.HomeModeEx:
                    txt = val.ToString();
                    break;
                #endregion HomeMode-回零模式
                #region PulseMode-脉冲输出模式
                case MotionControllerSetEditTypes.PulseMode:
                    // The element must be a PulseModes value; Init's PulseModes[] array guarantees
                    // this for _SetPulseMode.
                    txt = _MotionController.PulseModeToInt((PulseModes)val).ToString();
                    break;
                #endregion PulseMode-脉冲输出模式
                #region EncodeMode-编码器模式
                case MotionControllerSetEditTypes.EncodeMode:
                    txt = _MotionController.EncodeModeToInt((EncodeModes)val).ToString();
                    break;
                #endregion EncodeMode-编码器模式
                #region HandMode-手轮模式
                case MotionControllerSetEditTypes.HandMode:
                    txt = _MotionController.HandwheelModeToInt((HandwheelModes)val).ToString();
                    break;
                #endregion HandMode-手轮模式
                #region HomeSpeedMode-回零速度模式
                case MotionControllerSetEditTypes.HomeSpeedMode:
                    txt = _MotionController.HomeSpeedModeToInt((HomeSpeedModes)val).ToString();
                    break;
                #endregion HomeSpeedMode-回零速度模式
                #region IOInSeting-IN映射
                case MotionControllerSetEditTypes.IOIn:
                    txt = val.ToString();
                    break;
                #endregion IOInSeting-IN映射
                #region IOutSeting-OUT映射
                case MotionControllerSetEditTypes.IOOut:
                    txt = val.ToString();
                    break;
                #endregion IOutSeting-OUT映射
                #region AxisIOInMap-特殊输入端口映射
                case MotionControllerSetEditTypes.AxisIOInMap:
                    // The value must be an AxisIOInMapItem. The text produced is the same
                    // "type|index|filtertime" form that ToValue splits. For example, ELN, port 4
                    // and 0.005 s give "1|4|0.005".
                    AxisIOInMapItem axisinmap = val as AxisIOInMapItem;
                    StringBuilder sb = new StringBuilder();
                    // The enum is written as its underlying number, so the member order of
                    // AxisIOInMapTypes (ELP is 0 and IO is 6) fixes what saved files mean.
                    sb.Append(((int)axisinmap.IOMapType).ToString());
                    sb.Append("|");
                    sb.Append(axisinmap.IOMapIndex.ToString());
                    sb.Append("|");
                    sb.Append(axisinmap.IOFilterTime.ToString());
                    txt = sb.ToString();
                    break;
                #endregion AxisIOInMap-特殊输入端口映射
                #region IOLogic-电平
                case MotionControllerSetEditTypes.IOLogic:
                    // Active level is saved as 1 or 0, and ToValue turns any non-zero number back
                    // into true.
                    txt = ((bool)val ? 1 : 0).ToString();
                    break;
                #endregion IOLogic-电平
                #region StopMode-停止模式
                case MotionControllerSetEditTypes.StopMode:
                    txt = ((bool)val ? 1 : 0).ToString();
                    break;
                #endregion StopMode-停止模式
                #region PositionSource-指令位置模式
                case MotionControllerSetEditTypes.PositionSource:
                    // The position source and the limit types below are cast to the enum that each
                    // matching controller method expects.
                    txt = _MotionController.PositionSourceToInt((PositionSources)val).ToString();
                    break;
                #endregion PositionSource-指令位置模式
                #region ELEnable-限位启用
                case MotionControllerSetEditTypes.ELEnableType:
                    txt = _MotionController.ELEnableTypeToInt((MotionControllerELEnableTypes)val).ToString();
                    break;
                #endregion ELEnable-限位启用
                #region ELType-限位逻辑
                case MotionControllerSetEditTypes.ELLogicType:
                    txt = _MotionController.ELLogicTypeToInt((MotionControllerELLogicTypes)val).ToString();
                    break;
                #endregion ELType-限位逻辑
                #region ELStop-限位停止模式
                case MotionControllerSetEditTypes.ELStopType:
                    txt = _MotionController.ELStopTypeToInt((MotionControllerELStopTypes)val).ToString();
                    break;
                #endregion ELStop-限位停止模式
            }
            return txt;
        }

        /// <summary>
		/// 从配置加载
		/// </summary>
        public void LoadIni(string path)
        {
            // Each call opens its own IniFile on the given path. All reads for this load go
            // through this one object.
            IniFile ini = new IniFile(path);
            Type type = this.GetType();
            // Only public instance properties are searched, and they include those declared by a
            // derived class. Adding a public SetItem property to a subclass is therefore enough
            // for it to be loaded and saved. GetValue runs every getter, so the DefaultIniPath
            // getter runs as well and creates the config folder.
            PropertyInfo[] props = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            for (int i = 0; i < props.Length; i++)
            {
                PropertyInfo prop = props[i];
                // Properties that do not hold a SetItem, such as AxisNum or MotionController, give
                // null here and are skipped.
                SetItem item = prop.GetValue(this, null) as SetItem;
                if (item == null) continue;
                // A disabled item is neither loaded nor saved, so its in-memory value is left
                // alone.
                if (!item.Enabled) continue;
                // Name is the base of the INI key; an item without one has no key to read.
                if (string.IsNullOrEmpty(item.Name)) continue;
                // A null Value means Init has not filled the item. FromIni needs an existing array
                // or value to know where each converted element goes.
                if (item.Value == null) continue;
                // FromIni is virtual, so a derived class can change how a single item is read
                // without changing the reflection loop.
                this.FromIni(ini, item);
            }
        }

        /// <summary>
		/// 从配置加载
		/// </summary>
        protected virtual void FromIni(IniFile ini, SetItem item)
        {
            // If the item's Type is none of the three handled below, num stays 0 and the loop
            // reads nothing for that item.
            int num = 0;
            string sec = null;
            string name = item.Name;
            if (item.Type == MotionControllerSetTypes.Axis)
            {
                num = this.AxisNum;
                // Axis items live in the AxisSet section. For example, with 4 axes, _SetAcc reads
                // ACC1 to ACC4.
                sec = "AxisSet";
            }
            else if (item.Type == MotionControllerSetTypes.Liner)
            {
                num = this.CoordinateNum;
                sec = "LinerSet";
            }
            else if (item.Type == MotionControllerSetTypes.Other)
            {
                // Other items always read a single key without a suffix. For example, _SetInFilter
                // reads INFILTER from the OtherSet section.
                num = 1;
                sec = "OtherSet";
            }
            object value = item.Value;
            // This repeats LoadIni's null check so that a direct call from an override cannot
            // index a null value.
            if (value != null)
            {
                for (int i = 0; i < num; i++)
                {
                    string txt = null;
                    // A suffix is added only when there is more than one element. One axis reads
                    // "ACC", while two axes read "ACC1" and "ACC2". A file saved with one axis
                    // therefore has no suffixed keys for a later two-axis load to find.
                    if (num > 1)
                    {
                        ini.ReadValue(sec, string.Format("{0}{1}", name, i + 1), ref txt);
                    }
                    else
                    {
                        ini.ReadValue(sec, name, ref txt);
                    }
                    // When the entry comes back null or empty, this element keeps the value it
                    // already had, such as Init's default.
                    if (!string.IsNullOrEmpty(txt))
                    {
                        MotionControllerSetEditTypes edittype = item.EditType;
                        // Conversion can throw on malformed text. A null result, returned for
                        // unhandled edit types, leaves the element unchanged.
                        object conv = this.ToValue(edittype, txt);
                        if (conv != null)
                        {
                            if (value is Array)
                            {
                                // The array is changed in place at index i. It must have at least
                                // num elements, or SetValue throws. This holds as long as the
                                // counts have not changed since Init.
                                Array arr = value as Array;
                                arr.SetValue(conv, i);
                            }
                            else
                            {
                                // A value that is not an array is replaced as a whole. For Other
                                // items num is 1, so this happens exactly once per load.
                                item.Value = conv;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
		/// 保存到配置
		/// </summary>
        public void SaveIni(string path)
        {
            // SaveIni uses the same filters as LoadIni except the null-value check; ToIni skips
            // null values itself.
            IniFile ini = new IniFile(path);
            Type type = this.GetType();
            PropertyInfo[] props = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            for (int i = 0; i < props.Length; i++)
            {
                PropertyInfo prop = props[i];
                SetItem item = prop.GetValue(this, null) as SetItem;
                if (item == null) continue;
                if (!item.Enabled) continue;
                if (string.IsNullOrEmpty(item.Name)) continue;
                // ToIni is virtual, so a derived class can change how a single item is written.
                this.ToIni(ini, item);
            }
        }

        /// <summary>
		/// 保存到配置
		/// </summary>
        protected virtual void ToIni(IniFile ini, SetItem item)
        {
            // The section and count rules here must match FromIni exactly, or saved keys will not
            // be found on load.
            int num = 0;
            string sec = null;
            string name = item.Name;
            if (item.Type == MotionControllerSetTypes.Axis)
            {
                num = this.AxisNum;
                sec = "AxisSet";
            }
            else if (item.Type == MotionControllerSetTypes.Liner)
            {
                num = this.CoordinateNum;
                sec = "LinerSet";
            }
            else if (item.Type == MotionControllerSetTypes.Other)
            {
                num = 1;
                sec = "OtherSet";
            }
            object value = item.Value;
            if (value != null)
            {
                MotionControllerSetEditTypes edittype = item.EditType;
                // num comes from the current controller counts, not from the array length. An
                // array shorter than num makes GetValue throw IndexOutOfRangeException.
                for (int i = 0; i < num; i++)
                {
                    object ac = null;
                    if (value is Array)
                    {
                        ac = (value as Array).GetValue(i);
                    }
                    else
                    {
                        // A value that is not an array is written as it is for each iteration;
                        // with Other items that means one write.
                        ac = value;
                    }
                    // Each element is turned into text by its EditType, so a Bool element true
                    // becomes "1".
                    string txt = this.ToText(edittype, ac);
                    if (num > 1)
                    {
                        // Keys are numbered from 1 to mirror FromIni. For example, two coordinates
                        // write VSPEED1 and VSPEED2 in the LinerSet section, and a load with the
                        // same counts reads back the same values.
                        ini.WriteValue(sec, string.Format("{0}{1}", name, i + 1), txt);
                    }
                    else
                    {
                        // With a single element the bare name is used, matching FromIni's read for
                        // num equal to 1.
                        ini.WriteValue(sec, name, txt);
                    }
                }
            }
        }

        /// <summary>
		/// 获取配置路径，如果配置路径不存于，则创建它
		/// </summary>
        public static string GetConfigPath(string path)
        {
            // The base folder is the executable's startup folder plus "config". If path is
            // absolute, Path.Combine returns path itself and the config folder is not used.
            string configpath = System.IO.Path.Combine(Application.StartupPath, "config");
            configpath = System.IO.Path.Combine(configpath, path);
            // Only the file's parent folder is created, never the file. For example, "sub\\x.ini"
            // creates config\\sub, along with any missing parent folders, while
            // "motioncontroller.ini" creates just config.
            string dir = System.IO.Path.GetDirectoryName(configpath);
            if (!System.IO.Directory.Exists(dir))
            {
                System.IO.Directory.CreateDirectory(dir);
            }
            return configpath;
        }

        /// <summary>
		/// 获取默认路径
		/// </summary>
        public virtual string DefaultIniPath
        {
            get
            {
                // Every read of this property runs GetConfigPath and so may create the config
                // folder. It is virtual, so a derived class can point to a different file.
                return GetConfigPath("motioncontroller.ini");
            }
        }

        /// <summary>
		/// 从配置加载
		/// </summary>
        public void LoadIni()
        {
            // The overloads without a parameter use DefaultIniPath, so loading also creates the
            // config folder if it is missing.
            LoadIni(DefaultIniPath);
        }

        /// <summary>
		/// 保存到配置
		/// </summary>
        public void SaveIni()
        {
            SaveIni(DefaultIniPath);
        }

        /// <summary>
        /// IO输入映射类型
        /// </summary>
        public enum AxisIOInMapTypes
        {
            /// <summary>
            /// 正限位
            /// </summary>
            ELP,
            /// <summary>
            /// 负限位
            /// </summary>
            ELN,
            /// <summary>
            /// 原点
            /// </summary>
            ORG,
            /// <summary>
            /// 伺服报警
            /// </summary>
            ALM,
            /// <summary>
            /// 伺服准备
            /// </summary>
            RDY,
            /// <summary>
            /// 伺服到位
            /// </summary>
            INP,
            /// <summary>
            /// 通用输入
            /// </summary>
            IO
        }

        /// <summary>
        /// 获取IO输入映射类型的字符串描述
        /// </summary>
        public static string AxisIOInMapTypeToString(AxisIOInMapTypes type)
        {
            // Each named member gets a label passed through GetTransText. The default branch
            // covers numbers outside the seven members, which ToValue's unchecked cast can
            // produce.
            switch (type)
            {
                case AxisIOInMapTypes.ELP: return AppGlobal.GetTransText("正限位");
                case AxisIOInMapTypes.ELN: return AppGlobal.GetTransText("负限位");
                case AxisIOInMapTypes.ORG: return AppGlobal.GetTransText("原点");
                case AxisIOInMapTypes.ALM: return AppGlobal.GetTransText("伺服报警");
                case AxisIOInMapTypes.RDY: return AppGlobal.GetTransText("伺服准备");
                case AxisIOInMapTypes.INP: return AppGlobal.GetTransText("伺服到位");
                case AxisIOInMapTypes.IO: return AppGlobal.GetTransText("通用输入");
                default: return AppGlobal.GetTransText("未知");
            }
        }

        /// <summary>
        /// 设置项
        /// </summary>
        [Serializable]
        public class SetItem
        {
            /// <summary>
            /// 设置项的类型
            /// </summary>
            public MotionControllerSetTypes Type
            {
                get { return _Type; }
                set { _Type = value; }
            }

            /// <summary>
            /// 是否启用
            /// </summary>
            public bool Enabled
            {
                // Setting this to false takes the item out of both LoadIni and SaveIni.
                get { return _Enabled; }
                set { _Enabled = value; }
            }

            /// <summary>
            /// 名称
            /// </summary>
            public string Name
            {
                // The INI key is this name, plus a 1-based index when there is more than one
                // element.
                get { return _Name; }
                set { _Name = value; }
            }

            /// <summary>
            /// 设置名称
            /// </summary>
            public string SettingName
            {
                get { return _SettingName; }
                set { _SettingName = value; }
            }

            /// <summary>
            /// 分类名称的资源ID
            /// </summary>
            public string CategoryNameId
            {
                get { return _CategoryNameId; }
                set { _CategoryNameId = value; }
            }

            /// <summary>
            /// 分类名称
            /// </summary>
            public string CategoryName
            {
                get
                {
                    // Without a resource id the stored name is returned as it is. Otherwise the id
                    // and the stored name are both passed to AppGlobal.Instance.GetString.
                    if (string.IsNullOrEmpty(_CategoryNameId))
                    {
                        return _CategoryName;
                    }
                    else
                    {
                        return AppGlobal.Instance.GetString(_CategoryNameId, _CategoryName);
                    }
                }
                set
                {
                    // Only the stored name changes. While CategoryNameId is set, the getter's
                    // result still comes from GetString.
                    _CategoryName = value;
                }
            } 

            /// <summary>
            /// 显示名称的资源ID
            /// </summary>
            public string DisplayNameId
            {
                get { return _DisplayNameId; }
                set { _DisplayNameId = value; }
            }

            /// <summary>
            /// 显示名称
            /// </summary>
            public string DisplayName
            {
                get
                {
                    // This works like CategoryName: the stored display name is returned directly
                    // only when DisplayNameId is empty.
                    if (string.IsNullOrEmpty(_DisplayNameId))
                    {
                        return _DisplayName;
                    }
                    else
                    {
                        return AppGlobal.Instance.GetString(_DisplayNameId, _DisplayName);
                    }
                }
                set
                {
                    // The setter changes only the stored name; with an id set, what the getter
                    // returns is decided by GetString.
                    _DisplayName = value;
                }
            }                

            /// <summary>
            /// 分类排列次序
            /// </summary>
            public double CategoryOrder
            {
                // In this class, the basic, home, hard-limit and soft-limit groups carry orders
                // -1000, -999, -998 and -997 on one item each. All other items keep 0.
                get { return _CategoryOrder; }
                set { _CategoryOrder = value; }
            }

            /// <summary>
            /// 显示的次序
            /// </summary>
            public double DisplayOrder
            {
                // The export switches all use 1024, and the other items use small numbers starting
                // from 0.
                get { return _DisplayOrder; }
                set { _DisplayOrder = value; }
            }

            /// <summary>
            /// 显示的单位
            /// </summary>
            public string DisplayUnit
            {
                get { return _DisplayUnit; }
                set { _DisplayUnit = value; }
            }

            /// <summary>
            /// 显示的备注
            /// </summary>
            public string DisplayRemark
            {
                get { return _DisplayRemark; }
                set { _DisplayRemark = value; }
            }

            /// <summary>
            /// 编辑的类型
            /// </summary>
            public MotionControllerSetEditTypes EditType
            {
                get { return _EditType; }
                set { _EditType = value; }
            }

            /// <summary>
            /// 最小值
            /// </summary>
            public double Min
            {
                // Min and Max are only stored here. ToValue does not compare converted values
                // against them during load.
                get { return _Min; }
                set { _Min = value; }
            }

            /// <summary>
            /// 最大值
            /// </summary>
            public double Max
            {
                get { return _Max; }
                set { _Max = value; }
            }

            /// <summary>
            /// 值
            /// </summary>
            public object Value
            {
                // This holds an array with one element per axis or coordinate, or a single boxed
                // value for Other items. Its element type must match what ToValue produces for
                // EditType.
                get { return _Value; }
                set { _Value = value; }
            }

            /// <summary>
            /// 是否数组
            /// </summary>
            public bool IsArray
            {
                get
                {
                    // A null value is reported as not an array, so SetValue and GetValue do
                    // nothing for items Init has not filled.
                    if (_Value == null) return false;
                    if (_Value is Array)
                    {
                        return true;
                    }
                    return false;
                }
            }

            /// <summary>
            /// 不可用的轴类型
            /// </summary>
            public MotionControllerSetAxisTypes DisabledAxisTypes
            {
                // This is a set of flags read by IsDisabled; None means the item applies to every
                // axis type.
                get { return _DisabledAxisTypes; }
                set { _DisabledAxisTypes = value; }
            }

            private MotionControllerSetTypes _Type = MotionControllerSetTypes.Axis;
            /// <summary>
            /// Items are enabled by default, and the constructors without an enabled parameter pass
            /// true.
            /// </summary>
            private bool _Enabled = true;
            private string _Name = null;
            private string _SettingName = null;
            private string _CategoryNameId = null;
            private string _CategoryName = null;
            private string _DisplayNameId = null;
            private string _DisplayName = null;
            private double _CategoryOrder = 0;
            private double _DisplayOrder = 0;
            private string _DisplayUnit = null;
            private string _DisplayRemark = null;
            /// <summary>
            /// With the default EditType None, ToValue returns null and ToText returns an empty
            /// string, so such an item never changes on load and saves empty text.
            /// </summary>
            private MotionControllerSetEditTypes _EditType = MotionControllerSetEditTypes.None;
            private double _Min = 0;
            private double _Max = 0;
            private object _Value = null;
            private MotionControllerSetAxisTypes _DisabledAxisTypes = MotionControllerSetAxisTypes.None;

            /// <summary>
            /// The parameterless constructor leaves every field at the defaults above, with Enabled
            /// true and EditType None.
            /// </summary>
            public SetItem() { }

            /// <summary>
            /// Every other constructor chains down to this one, so it is the only place where
            /// fields are assigned from arguments.
            /// </summary>
            public SetItem(bool enabled,
                string categorynameid, 
                string categoryname, 
                double categoryorder, 
                string displaynameid, 
                string displayname,
                double displayorder,
                string name, 
                string settingname,
                MotionControllerSetTypes type, 
                MotionControllerSetEditTypes edittype,
                double min,
                double max, 
                string settingunit,
                string settingremark)
            {
                _Enabled = enabled;
                _CategoryNameId = categorynameid;
                _CategoryName = categoryname;
                _CategoryOrder = categoryorder;
                _DisplayNameId = displaynameid;
                _DisplayName = displayname;
                _DisplayOrder = displayorder;
                _Name = name;
                _SettingName = settingname;
                _Type = type;
                _EditType = edittype;
                _Min = min;
                _Max = max;
                _DisplayUnit = settingunit;
                _DisplayRemark = settingremark;
            }

            /// <summary>
            /// This form leaves the display unit and remark null. Init later sets the remark for
            /// some items.
            /// </summary>
            public SetItem(bool enabled,
                string categorynameid,
                string categoryname,
                double categoryorder,
                string displaynameid,
                string displayname,
                double displayorder,
                string name,
                string settingname,
                MotionControllerSetTypes type,
                MotionControllerSetEditTypes edittype,
                double min,
                double max
                )
                : 
                this( 
                enabled, 
                categorynameid,
                categoryname,
                categoryorder,
                displaynameid,
                displayname,
                displayorder,
                name,
                settingname,
                type, 
                edittype, 
                min,
                max,
                null,
                null)
            {
            }

            /// <summary>
            /// This form forces Enabled to true; _SetAcc and the other items that pass a category
            /// order use it.
            /// </summary>
            public SetItem(string categorynameid,
                string categoryname,
                double categoryorder,
                string displaynameid,
                string displayname,
                double displayorder,
                string name,
                string settingname,
                MotionControllerSetTypes type,
                MotionControllerSetEditTypes edittype,
                double min,
                double max
                )
                :
                this(
                true,
                categorynameid,
                categoryname,
                categoryorder,
                displaynameid,
                displayname,
                displayorder,
                name,
                settingname,
                type,
                edittype,
                min,
                max)
            {
            }

            /// <summary>
            /// Category order is fixed at 0. Most items in the class, such as _SetPulseMode, use
            /// this form.
            /// </summary>
            public SetItem(string categorynameid,
                string categoryname,
                string displaynameid,
                string displayname,
                double displayorder,
                string name,
                string settingname,
                MotionControllerSetTypes type,
                MotionControllerSetEditTypes edittype,
                double min,
                double max
                )
                :
                this(
                categorynameid,
                categoryname,
                0,
                displaynameid,
                displayname,
                displayorder,
                name,
                settingname,
                type,
                edittype,
                min,
                max)
            {
            }

            /// <summary>
            /// Both the category order and the setting name are left empty (0 and null). The export
            /// switches and items such as _SetStartSpeed use this form.
            /// </summary>
            public SetItem(string categorynameid,
                string categoryname,
                string displaynameid,
                string displayname,
                double displayorder,
                string name,
                MotionControllerSetTypes type,
                MotionControllerSetEditTypes edittype,
                double min,
                double max
                )
                :
                this(
                categorynameid,
                categoryname,
                0,
                displaynameid,
                displayname,
                displayorder,
                name,
                null,
                type,
                edittype,
                min,
                max)
            {
            }

            /// <summary>
            /// 为值设置值
            /// </summary>
            public void SetValue(int index, object value)
            {
                // The call returns silently when there is no value or the value is a scalar.
                if (this._Value == null) return;
                if (!this.IsArray) return;
                Array arr = this._Value as Array;
                try
                {
                    // An index outside the array or a value of the wrong element type throws here.
                    // The catch below swallows it, so the array is left unchanged and the caller
                    // gets no signal.
                    arr.SetValue(value, index);
                }
                catch (Exception)
                {

                }
            }

            /// <summary>
            /// 为值获值
            /// </summary>
            public object GetValue(int index)
            {
                if (this._Value == null) return null;
                if (!this.IsArray) return null;
                Array arr = this._Value as Array;
                // An index at or past the end returns null, as does a missing or scalar value, so
                // null alone does not tell the caller which case occurred. A negative index is not
                // checked here and reaches Array.GetValue.
                if (index >= arr.Length) return null;
                return arr.GetValue(index);
            }

            /// <summary>
            /// 轴是否禁用
            /// </summary>
            public bool IsDisabled(MotionControllerSetAxisTypes axistype)
            {
                // None means nothing is disabled. Otherwise every flag in axistype must be
                // present. If two flags are disabled and axistype is one of them, the result is
                // true. If axistype combines one of them with a third flag, the result is false.
                if (_DisabledAxisTypes == MotionControllerSetAxisTypes.None) return false;
                return (_DisabledAxisTypes & axistype) == axistype;
            }
        }

        /// <summary>
		/// 轴IO输入映射
		/// </summary>
        [Serializable]
        public class AxisIOInMapItem
        {
            /// <summary>
            /// IO映射的类型
            /// </summary>
            public AxisIOInMapTypes IOMapType
            {
                get { return _IOMapType; }
                set { _IOMapType = value; }
            }

            /// <summary>
            /// IO映射的端口号
            /// </summary>
            public int IOMapIndex
            {
                get { return _IOMapIndex; }
                set { _IOMapIndex = value; }
            }

            /// <summary>
            /// IO映射的滤波时间
            /// </summary>
            public double IOFilterTime
            {
                get { return _IOFilterTime; }
                set { _IOFilterTime = value; }
            }

            public override string ToString()
            {
                // The format string goes through GetTransText before formatting, so any
                // translation must keep the {0}, {1} and {2} placeholders for the type label, port
                // and filter time.
                return string.Format(AppGlobal.GetTransText("{0}:{1},滤波:{2}s"), AxisIOInMapTypeToString(_IOMapType), _IOMapIndex, _IOFilterTime);
            }

            /// <summary>
            /// IO映射的类型
            /// </summary>
            private AxisIOInMapTypes _IOMapType = AxisIOInMapTypes.IO;

            /// <summary>
            /// IO映射的端口号
            /// </summary>
            private int _IOMapIndex = 0;

            /// <summary>
            /// IO映射的滤波时间
            /// </summary>
            private double _IOFilterTime = 0;

            /// <summary>
            /// A new mapping starts as a general-purpose input (IO) on port 0 with no filter time.
            /// ToValue overwrites all three fields from the saved text.
            /// </summary>
            public AxisIOInMapItem() { }
        }
    }
}
