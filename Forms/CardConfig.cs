/*
 * Holds the whole card-level settings object that the IDE persists per configuration name. It has
 * one section per tool page: continuous interpolation, axis names, handwheel, PVT, point and plane
 * compare, latch variants, encoder events, curve path and trace file. Each section lives in a
 * private field created at construction and is exposed through a getter-only property that
 * recreates the section whenever the field is null. Callers therefore always receive a usable
 * object and edit it in place. SaveByName and LoadByName turn a name into a directory through
 * IDEContext.GetConfigPath and write or read card.config there through the ConfigBase Save and
 * Load. The nested types are plain data holders, except ContinuousItem, which builds translated
 * display strings, and TraceFileSet, which builds a 2D reference shape from its points.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using DY.Core.Configs;
using Evmenex.DMC.IDE.Motion;
using Evmenex.DMC.IDE.Core;

namespace Evmenex.DMC.IDE.Forms
{
    /// <summary>
    /// 卡配置
    /// 包含配置2D路径数据
    /// 
    /// </summary>
    [Serializable]
    public class CardConfig : ConfigBase
    {
        #region 连续插补数据
        /// <summary>
        /// Like the other sections, this getter recreates the collection when loading a file that
        /// lacks this field leaves it null.
        /// </summary>
        private ContinuousCrdCollection _ContinuousCrds = new ContinuousCrdCollection();
        /// <summary>
        /// No setter exists, so the whole collection can never be swapped from outside. Editors add
        /// or change interpolation groups on the instance returned here, and a later SaveByName
        /// writes those changes.
        /// </summary>
        public ContinuousCrdCollection ContinuousCrds
        {
            get
            {
                // Without this guard, the first caller after such a load would get a null
                // reference instead of an empty collection.
                if (_ContinuousCrds == null)
                {
                    _ContinuousCrds = new ContinuousCrdCollection();
                }
                return _ContinuousCrds;
            }
        }
        #endregion
        #region 轴名称数据
        /// <summary>
        /// Holds the axis display names as two separate string lists. The null-recreating getter
        /// below follows the same pattern as the interpolation section.
        /// </summary>
        private AxisNotesSet _AxisNotes = new AxisNotesSet();
        public AxisNotesSet AxisNotes
        {
            get
            {
                if (_AxisNotes == null)
                {
                    _AxisNotes = new AxisNotesSet();
                }
                return _AxisNotes;
            }
        }
        #endregion
        #region 手轮配置
        /// <summary>
        /// Handwheel settings. The getter hands back the same instance on every call until the
        /// field is found null.
        /// </summary>
        private HandwheelSet _Handwheel = new HandwheelSet();
        public HandwheelSet Handwheel
        {
            get
            {
                if (_Handwheel == null)
                {
                    _Handwheel = new HandwheelSet();
                }
                return _Handwheel;
            }
        }
        #endregion
        #region PVT配置
        /// <summary>
        /// PVT settings, including the list of time/position/speed rows described by PVTDataItem.
        /// </summary>
        private PVTSet _PVT = new PVTSet();
        public PVTSet PVT
        {
            get
            {
                if (_PVT == null)
                {
                    _PVT = new PVTSet();
                }
                return _PVT;
            }
        }
        #endregion
        #region 直线比较配置
        /// <summary>
        /// Point (single-axis) compare entries. This field has the same type as _Compare2D but is a
        /// separate instance, so items added to one never appear in the other.
        /// </summary>
        private CompareCollection _SingleCompare = new CompareCollection();
        public CompareCollection SingleCompare
        {
            get
            {
                if (_SingleCompare == null)
                {
                    _SingleCompare = new CompareCollection();
                }
                return _SingleCompare;
            }
        }
        #endregion
        #region 平面比较配置
        /// <summary>
        /// Plane compare entries, kept apart from SingleCompare even though both use
        /// CompareCollection.
        /// </summary>
        private CompareCollection _Compare2D = new CompareCollection();
        public CompareCollection Compare2D
        {
            get
            {
                if (_Compare2D == null)
                {
                    _Compare2D = new CompareCollection();
                }
                return _Compare2D;
            }
        }
        #endregion
        #region 高速锁存配置
        /// <summary>
        /// Per-axis flags for the latch page. The shape is identical to HighLatchSet but the two
        /// are stored separately.
        /// </summary>
        private HomeLatchSet _HomeLatch = new HomeLatchSet();
        public HomeLatchSet HomeLatch
        {
            get
            {
                if (_HomeLatch == null)
                {
                    _HomeLatch = new HomeLatchSet();
                }
                return _HomeLatch;
            }
        }
        #endregion
        #region 比较锁存 - 方式1
        /// <summary>
        /// First compare-latch mode. It differs from CompareHEx only in lacking the EncMode value.
        /// </summary>
        private CompareHSet _CompareH = new CompareHSet();
        public CompareHSet CompareH
        {
            get
            {
                if (_CompareH == null)
                {
                    _CompareH = new CompareHSet();
                }
                return _CompareH;
            }
        }
        #endregion
        #region 比较锁存 - 方式2
        /// <summary>
        /// Second compare-latch mode, stored separately from CompareH so each page keeps its own
        /// values.
        /// </summary>
        private CompareHExSet _CompareHEx = new CompareHExSet();
        public CompareHExSet CompareHEx
        {
            get
            {
                if (_CompareHEx == null)
                {
                    _CompareHEx = new CompareHExSet();
                }
                return _CompareHEx;
            }
        }
        #endregion
        #region 高速叠加配置
        /// <summary>
        /// Per-axis flags for the overlay page, stored separately from HomeLatch although the types
        /// have the same members.
        /// </summary>
        private HighLatchSet _HighLatch = new HighLatchSet();
        public HighLatchSet HighLatch
        {
            get
            {
                if (_HighLatch == null)
                {
                    _HighLatch = new HighLatchSet();
                }
                return _HighLatch;
            }
        }
        #endregion
        #region 编码器事件配置
        /// <summary>
        /// Encoder event settings: per-axis checks plus one selected mode index.
        /// </summary>
        private EncoderExSet _EncoderEx = new EncoderExSet();
        public EncoderExSet EncoderEx
        {
            get
            {
                if (_EncoderEx == null)
                {
                    _EncoderEx = new EncoderExSet();
                }
                return _EncoderEx;
            }
        }
        #endregion
        #region 二维曲线路径配置
        /// <summary>
        /// Axis assignment for the curve path view. A fresh set defaults to axes 0, 1 and 2.
        /// </summary>
        private CurvePathSet _CurvePath = new CurvePathSet();
        public CurvePathSet CurvePath
        {
            get
            {
                if (_CurvePath == null)
                {
                    _CurvePath = new CurvePathSet();
                }
                return _CurvePath;
            }
        }
        #endregion
        #region 二维曲线跟踪文件配置
        /// <summary>
        /// Trace view settings and the inputs GetTheoryEntity uses to build a reference shape.
        /// </summary>
        private TraceFileSet _TraceFile = new TraceFileSet();
        public TraceFileSet TraceFile
        {
            get
            {
                if (_TraceFile == null)
                {
                    _TraceFile = new TraceFileSet();
                }
                return _TraceFile;
            }
        }

        #endregion
        /// <summary>
        /// Nothing needs doing here, because every section field already has an initialiser. A new
        /// CardConfig therefore starts with all sections empty or at their default values.
        /// </summary>
        public CardConfig()
        {
        }

        /// <summary>
        /// 保存配置到 ConfigPath 目录下.<br />
        /// 文件名:card.config
        /// </summary>
        public bool SaveByName(string name)
        {
            // The directory is derived from the name. Two different names give separate
            // card.config files, and the same name always gives the same one.
            string cfgPath = IDEContext.GetConfigPath(name);
            // Creating the directory first lets Save write into a folder that does not yet exist.
            // Exceptions from Directory.CreateDirectory, such as an invalid path, are not caught
            // here.
            if (!Directory.Exists(cfgPath))
            {
                Directory.CreateDirectory(cfgPath);
            }
            // The bool from Save is passed straight back. Callers must check it to learn whether
            // the write succeeded.
            return Save(Path.Combine(cfgPath, "card.config"));
        }

        /// <summary>
        /// 从配置文件中加载.<br />
        /// 文件名:card.config
        /// </summary>
        /// <returns>如果不存在,则返回新的配置对象,否则返回加载的配置对象</returns>
        public static CardConfig LoadByName(string name)
        {
            CardConfig result;
            // This uses the same name-to-path mapping as SaveByName, so a config saved under a
            // name is read back from the same place.
            string cfgPath = IDEContext.GetConfigPath(name);
            // The directory is created even on a read-only load, so calling this for a new name
            // leaves an empty folder behind.
            if (!Directory.Exists(cfgPath))
            {
                Directory.CreateDirectory(cfgPath);
            }
            // The "as" cast turns a null result, or an object of another type, into null instead
            // of throwing.
            result = Load(Path.Combine(cfgPath, "card.config")) as CardConfig;
            // Whenever Load gave nothing usable, a default config is returned. Callers cannot tell
            // that apart from a file that stored default values.
            if (result == null)
            {
                result = new CardConfig();
            }
            return result;
        }

        #region [类定义]
        #region [轴名称列表]
        /// <summary>
        /// 轴名称列表
        /// </summary>
        [Serializable]
        public class AxisNotesSet
        {
            /// <summary>
            /// Both name lists start empty and have no setters. Their lengths are not tied to each
            /// other or to any axis count in the shown code.
            /// </summary>
            private List<string> _AxisName = new List<string>();
            private List<string> _EtcAxisName = new List<string>();

            public List<string> AxisName
            {
                get { return _AxisName; }
            }

            public List<string> EtcAxisName
            {
                get { return _EtcAxisName; }
            }
        }
        #endregion
        #region [连续插补数据集合]
        /// <summary>
        /// 连续插补数据集合
        /// </summary>
        [Serializable]
        public class ContinuousCrdCollection : System.Collections.CollectionBase
        {
            /// <summary>
            /// The getter casts with "as", so an entry of another type reads as null. An index
            /// outside 0..Count-1 throws from the underlying ArrayList.
            /// </summary>
            public ContinuousCrdItem this[int index]
            {
                // There is no setter, so replacing an item at a position means removing it through
                // CollectionBase members and adding it again.
                get { return InnerList[index] as ContinuousCrdItem; }
            }
            /// <summary>
            /// The item is appended without validation, and null or duplicate references are
            /// accepted.
            /// </summary>
            public void Add(ContinuousCrdItem item)
            {
                InnerList.Add(item);
            }
        }
        #endregion
        #region [连续插补数据]
        /// <summary>
        /// 连续插补数据
        /// </summary>
        [Serializable]
        public class ContinuousCrdItem
        {
            public ContinuousCrdItem()
            {
            }
            /// <summary>
            /// The axis indexes this interpolation group uses, in the order the user chose them.
            /// </summary>
            private List<Int32> _AxisList = new List<Int32>();
            private ContinuousCollection _ContinuousData = new ContinuousCollection();

            /// <summary>
            /// 轴列表
            /// </summary>
            public List<Int32> AxisList
            {
                get { return _AxisList; }
            }
            /// <summary>
            /// 流程数据
            /// </summary>
            public ContinuousCollection ContinuousData
            {
                get { return _ContinuousData; }
            }

            /// <summary>
            /// Trajectory mode index, starting at 0. Only the existing doc comment gives meaning to
            /// 0 and 1, and nothing here restricts the range.
            /// </summary>
            private Int32 _CrdModeIndex = 0;
            /// <summary>
            /// 轨迹跟踪模式
            /// 0=截断
            /// 1=平滑
            /// </summary>
            public Int32 CrdModeIndex
            {
                get { return _CrdModeIndex; }
                set { _CrdModeIndex = value; }
            }

        }
        #endregion
        #region [连续插补流程]
        /// <summary>
        /// 连续插补流程
        /// </summary>
        [Serializable]
        public class ContinuousCollection : System.Collections.CollectionBase
        {
            /// <summary>
            /// Unlike the group collection, this indexer has a setter. That lets an editor replace
            /// a step at a fixed position and keep the step order.
            /// </summary>
            public ContinuousItem this[int index]
            {
                get { return InnerList[index] as ContinuousItem; }
                // The setter writes through InnerList, so the CollectionBase change hooks are not
                // run.
                set { InnerList[index] = value; }
            }
            public void Add(ContinuousItem item)
            {
                InnerList.Add(item);
            }
            /// <summary>
            /// Matches by Equals. ContinuousItem does not override it here, so only that exact
            /// instance is removed. A missing item is ignored and nothing is thrown.
            /// </summary>
            public void Remove(ContinuousItem item)
            {
                InnerList.Remove(item);
            }
        }
        #endregion
        #region [连续插补项]
        /// <summary>
        /// 连续插补项
        /// </summary>
        [Serializable]
        public class ContinuousItem
        {
            public ContinuousItem()
            {
            }

            /// <summary>
            /// 方式
            /// </summary>
            private LinerTypes _Type = LinerTypes.Line;
            /// <summary>
            /// 插补轴列表
            /// </summary>
            private List<Int32> _AxisList = new List<Int32>();
            /// <summary>
            /// 插补终点
            /// </summary>
            private List<Double> _EndPos = new List<Double>();
            /// <summary>
            /// 插补中间点
            /// </summary>
            private List<Double> _MidPos = new List<Double>();
            /// <summary>
            /// 是否为绝对位置
            /// true=绝对
            /// false=相对
            /// </summary>
            private bool _IsAbs = true;
            /// <summary>
            /// 半径
            /// </summary>
            private Double _Radius = 0.0;
            /// <summary>
            /// 插补方向
            /// true=逆时针
            /// false=顺时针
            /// </summary>
            private bool _CCW = true;
            /// <summary>
            /// 圈数
            /// </summary>
            private Int32 _Circle = 0;
            /// <summary>
            /// 示波器模式——运动轴
            /// </summary>
            private Int32 _MoveAxisIndex = 0;
            /// <summary>
            /// 示波器模式——坐标
            /// </summary>
            private Double _MovePos = 0.0;
            /// <summary>
            /// 示波器模式——阻塞
            /// </summary>
            private bool _MoveIsBlock = false;

            /// <summary>
            /// 速度对象状态
            /// </summary>
            private bool _SpeedEnabled = false;
            /// <summary>
            /// 起始速度
            /// </summary>
            private Double _StartSpeed = 0.0;
            /// <summary>
            /// 插补速度
            /// </summary>
            private Double _Speed = 0.0;
            /// <summary>
            /// 结束速度
            /// </summary>
            private Double _EndSpeed = 0.0;
            /// <summary>
            /// 加速时间
            /// </summary>
            private Double _Acc = 0.0;
            /// <summary>
            /// 减速时间
            /// </summary>
            private Double _Dec = 0.0;

            /// <summary>
            /// 功能
            /// </summary>
            private LinerActions _Action = LinerActions.None;
            /// <summary>
            /// 延时
            /// </summary>
            private Double _Delay = 0.0;
            /// <summary>
            /// 输入IO
            /// </summary>
            private Int32 _InputIO = 0;
            /// <summary>
            /// 输入IO状态
            /// </summary>
            private bool _InputIOState = false;
            /// <summary>
            /// 输入IO超时时间
            /// </summary>
            private Double _InputIOTimeOut = 0.0;
            /// <summary>
            /// 输出IO
            /// </summary>
            private Int32 _OutputIO = 0;
            /// <summary>
            /// 输出IO状态
            /// </summary>
            private bool _OutputIOState = false;
            /// <summary>
            /// 输出IO是按时间驱动的
            /// </summary>
            private bool _OutputIOValueIsTime = false;
            /// <summary>
            /// 输出IO值
            /// </summary>
            private Double _OutputIOValue = 0.0;
            /// <summary>
            /// 输出IO翻转时间
            /// </summary>
            private Double _OutputIOTime = 0.0;
            /// <summary>
            /// 方式
            /// </summary>
            public LinerTypes Type
            {
                // A new item starts as LinerTypes.Line, not None. GetTypeString and GetParamString
                // test Type first, so a new item is shown as a motion step and its Action is
                // ignored until Type is set to None.
                get { return _Type; }
                set { _Type = value; }
            }
            /// <summary>
            /// 插补轴列表
            /// </summary>
            public List<Int32> AxisList
            {
                get { return _AxisList; }
            }
            /// <summary>
            /// 插补终点
            /// </summary>
            public List<Double> EndPos
            {
                get { return _EndPos; }
            }
            /// <summary>
            /// 插补中间点
            /// </summary>
            public List<Double> MidPos
            {
                get { return _MidPos; }
            }
            /// <summary>
            /// 是否为绝对位置
            /// true=绝对
            /// false=相对
            /// </summary>
            public bool IsAbs
            {
                // Read by GetPosModeString to choose between the absolute and relative labels. It
                // only matters while Type is not None.
                get { return _IsAbs; }
                set { _IsAbs = value; }
            }
            /// <summary>
            /// 半径
            /// </summary>
            public Double Radius
            {
                // In GetParamString only the ARC2 type prints this value. Arc and Helix use MidPos
                // instead.
                get { return _Radius; }
                set { _Radius = value; }
            }
            /// <summary>
            /// 插补方向
            /// true=逆时针
            /// false=顺时针
            /// </summary>
            public bool CCW
            {
                // Printed for both Arc and ARC2. The two labels come from the existing doc
                // comment's meaning: true gives 逆时针 and false gives 顺时针.
                get { return _CCW; }
                set { _CCW = value; }
            }
            /// <summary>
            /// 圈数
            /// </summary>
            public Int32 Circle
            {
                // Printed for Arc, ARC2 and Helix. No range check is applied, so negative counts
                // are stored as given.
                get { return _Circle; }
                set { _Circle = value; }
            }
            /// <summary>
            /// 示波器模式——运动轴
            /// </summary>
            public Int32 MoveAxisIndex
            {
                // Used only by the Move type, which prints MoveAxisIndex, MovePos and MoveIsBlock
                // in place of the axis and end-position lists.
                get { return _MoveAxisIndex; }
                set { _MoveAxisIndex = value; }
            }
            /// <summary>
            /// 示波器模式——坐标
            /// </summary>
            public Double MovePos
            {
                get { return _MovePos; }
                set { _MovePos = value; }
            }
            /// <summary>
            /// 示波器模式——阻塞
            /// </summary>
            public bool MoveIsBlock
            {
                get { return _MoveIsBlock; }
                set { _MoveIsBlock = value; }
            }
            /// <summary>
            /// 速度对象状态
            /// </summary>
            public bool SpeedEnabled
            {
                // When true, GetParamString appends all five speed values for any motion type.
                // When false, none of them are printed, whatever their values.
                get { return _SpeedEnabled; }
                set { _SpeedEnabled = value; }
            }
            /// <summary>
            /// 起始速度
            /// </summary>
            public Double StartSpeed
            {
                get { return _StartSpeed; }
                set { _StartSpeed = value; }
            }
            /// <summary>
            /// 插补速度
            /// </summary>
            public Double Speed
            {
                get { return _Speed; }
                set { _Speed = value; }
            }
            /// <summary>
            /// 结束速度
            /// </summary>
            public Double EndSpeed
            {
                get { return _EndSpeed; }
                set { _EndSpeed = value; }
            }
            /// <summary>
            /// 加速时间
            /// </summary>
            public Double Acc
            {
                get { return _Acc; }
                set { _Acc = value; }
            }
            /// <summary>
            /// 减速时间
            /// </summary>
            public Double Dec
            {
                get { return _Dec; }
                set { _Dec = value; }
            }
            /// <summary>
            /// 功能
            /// </summary>
            public LinerActions Action
            {
                // Consulted only when Type is None. It selects which IO, PWM, DA, delay or ratio
                // fields GetParamString prints.
                get { return _Action; }
                set { _Action = value; }
            }
            /// <summary>
            /// 延时
            /// </summary>
            public Double Delay
            {
                // This field does double duty. Delay prints it as a time, and SpeedRatio prints it
                // as a percentage, so a value of 80 shows as 比率:80%.
                get { return _Delay; }
                set { _Delay = value; }
            }
            /// <summary>
            /// 输入IO
            /// </summary>
            public Int32 InputIO
            {
                get { return _InputIO; }
                set { _InputIO = value; }
            }
            /// <summary>
            /// 输入IO状态
            /// </summary>
            public bool InputIOState
            {
                get { return _InputIOState; }
                set { _InputIOState = value; }
            }
            /// <summary>
            /// 输入IO超时时间
            /// </summary>
            public Double InputIOTimeOut
            {
                get { return _InputIOTimeOut; }
                set { _InputIOTimeOut = value; }
            }
            /// <summary>
            /// 输出IO
            /// </summary>
            public Int32 OutputIO
            {
                // Also reused as the PWM channel for the SynPWM actions and the DA channel for
                // SynDa_Output. The state flag beside it is then shown as 打开/关闭 instead of a
                // level.
                get { return _OutputIO; }
                set { _OutputIO = value; }
            }
            /// <summary>
            /// 输出IO状态
            /// </summary>
            public bool OutputIOState
            {
                get { return _OutputIOState; }
                set { _OutputIOState = value; }
            }
            /// <summary>
            /// 输出IO是按时间驱动的
            /// </summary>
            public bool OutputIOValueIsTime
            {
                // Decides which word goes before OutputIOValue in the lead/lag lines: 时间 when true
                // and 距离 when false.
                get { return _OutputIOValueIsTime; }
                set { _OutputIOValueIsTime = value; }
            }
            /// <summary>
            /// 输出IO值
            /// </summary>
            public Double OutputIOValue
            {
                // Used as a lead or lag amount for the Lead and Lagging actions, and as a lag time
                // for SynIO_Output_Delay.
                get { return _OutputIOValue; }
                set { _OutputIOValue = value; }
            }
            /// <summary>
            /// 输出IO翻转时间
            /// </summary>
            public Double OutputIOTime
            {
                get { return _OutputIOTime; }
                set { _OutputIOTime = value; }
            }
            #region [方法]
            /// <summary>
            /// Builds the label for the step's kind. A motion type wins over an action, each name
            /// comes from MotionControllerBase and is passed through GetTransText, and both being
            /// None gives an empty string.
            /// </summary>
            public String GetTypeString()
            {
                // Checked before Action. An item with both Type and Action set is always labelled
                // by its Type.
                if (_Type != LinerTypes.None)
                {
                    return AppGlobal.GetTransText(MotionControllerBase.LinerTypeToString(_Type));
                }
                else if (_Action != LinerActions.None)
                {
                    return AppGlobal.GetTransText(MotionControllerBase.LinerActionToString(_Action));
                }
                // Reached only when both Type and Action are None, which leaves the column blank.
                return "";
            }
            /// <summary>
            /// Gives a positioning label only for motion steps. Action-only steps (Type None) get
            /// an empty string.
            /// </summary>
            public String GetPosModeString()
            {
                if (_Type != LinerTypes.None)
                {
                    return _IsAbs ? AppGlobal.GetTransText("绝对定位") : AppGlobal.GetTransText("相对定位");
                }
                return "";
            }
            /// <summary>
            /// Builds the parameter summary for one step. Motion steps print their axes or move
            /// target, then the fields of their type, then the optional speeds. Action steps print
            /// only the fields their action uses. Every translated format string must keep the same
            /// {n} placeholders as its key; an extra placeholder makes AppendFormat throw
            /// FormatException.
            /// </summary>
            public String GetParamString()
            {
                StringBuilder sb = new StringBuilder();
                if (_Type != LinerTypes.None)
                {
                    // Every motion type except Move prints the axis and end-position lists. Move
                    // prints its single-axis fields instead.
                    if (_Type != LinerTypes.Move)
                    {
                        sb.Append(AppGlobal.GetTransText("轴["));
                        // Each value is followed by a comma, trailing one included. Before
                        // translation, axes [0,1] and end points [10,20] print as 轴[0,1,]
                        // 终点:[10,20,].
                        for (int i = 0; i < _AxisList.Count; i++)
                        {
                            sb.AppendFormat("{0},", _AxisList[i]);
                        }
                        sb.Append("] ");
                        sb.Append(AppGlobal.GetTransText("终点:["));
                        for (int i = 0; i < _EndPos.Count; i++)
                        {
                            sb.AppendFormat("{0},", _EndPos[i]);
                        }
                        sb.Append("] ");
                    }
                    else
                    {
                        // Move fields use MoveIsBlock to pick between 阻塞 and 非阻塞.
                        sb.AppendFormat(AppGlobal.GetTransText("轴:{0} "), _MoveAxisIndex);
                        sb.AppendFormat(AppGlobal.GetTransText("终点:{0} "), _MovePos);
                        sb.AppendFormat(AppGlobal.GetTransText("模式:{0} "), _MoveIsBlock ? AppGlobal.GetTransText("阻塞") : AppGlobal.GetTransText("非阻塞"));
                    }
                    // Only Arc, ARC2 and Helix add extra fields. Line, Move, ChangeDimension and
                    // any other type add nothing here.
                    switch (_Type)
                    {
                        case LinerTypes.Line:
                            break;
                        case LinerTypes.Arc:
                            // For Arc, MidPos is shown as the centre. Before translation, an arc
                            // with centre [5,5], CCW true and Circle 0 prints 圆心:[5,5,] 方向:逆时针
                            // 圈数:0.
                            sb.Append(AppGlobal.GetTransText("圆心:["));
                            for (int i = 0; i < _MidPos.Count; i++)
                            {
                                sb.AppendFormat("{0},", _MidPos[i]);
                            }
                            sb.Append("] ");
                            sb.AppendFormat(AppGlobal.GetTransText("方向:{0} "), _CCW ? AppGlobal.GetTransText("逆时针") : AppGlobal.GetTransText("顺时针"));
                            sb.AppendFormat(AppGlobal.GetTransText("圈数:{0} "), _Circle);
                            break;
                        // ARC2 prints Radius in place of a centre list and shares the direction
                        // and turn-count text with Arc.
                        case LinerTypes.ARC2:
                            sb.AppendFormat(AppGlobal.GetTransText("半径:{0} "), _Radius);
                            sb.AppendFormat(AppGlobal.GetTransText("方向:{0} "), _CCW ? AppGlobal.GetTransText("逆时针") : AppGlobal.GetTransText("顺时针"));
                            sb.AppendFormat(AppGlobal.GetTransText("圈数:{0} "), _Circle);
                            break;
                        // Helix reuses MidPos but labels it 中间 instead of 圆心, and it prints no
                        // direction.
                        case LinerTypes.Helix:
                            sb.Append(AppGlobal.GetTransText("中间:["));
                            for (int i = 0; i < _MidPos.Count; i++)
                            {
                                sb.AppendFormat("{0},", _MidPos[i]);
                            }
                            sb.Append("] ");
                            sb.AppendFormat(AppGlobal.GetTransText("圈数:{0} "), _Circle);
                            break;
                        // Move has already been described by the else branch above, so nothing
                        // more is appended.
                        case LinerTypes.Move:
                            break;
                        case LinerTypes.ChangeDimension:
                            break;
                    }
                    // This runs after the type-specific text, so the speed block always comes last
                    // in a motion step's summary.
                    if (_SpeedEnabled)
                    {
                        sb.AppendFormat(AppGlobal.GetTransText("起始速度:{0} "), _StartSpeed);
                        sb.AppendFormat(AppGlobal.GetTransText("插补速度:{0} "), _Speed);
                        sb.AppendFormat(AppGlobal.GetTransText("结束速度:{0} "), _EndSpeed);
                        sb.AppendFormat(AppGlobal.GetTransText("加速时间:{0} "), _Acc);
                        sb.AppendFormat(AppGlobal.GetTransText("减速时间:{0} "), _Dec);
                    }
                }
                else if (_Action != LinerActions.None)
                {
                    // The Action branches are checked in sequence. An action not listed here, and
                    // LinerActions.None, leave the builder empty.
                    if (_Action == LinerActions.Delay)
                    {
                        // Unlike the other lines, this format string is used as written, without
                        // GetTransText.
                        sb.AppendFormat("时间:{0}", _Delay);
                    }
                    else if (_Action == LinerActions.SynIO_Input)
                    {
                        // Input wait: the IO number, the expected level (高电平 when InputIOState is
                        // true) and the timeout value.
                        sb.AppendFormat(AppGlobal.GetTransText("输入IO:{0} "), _InputIO);
                        sb.AppendFormat(AppGlobal.GetTransText("状态:{0} "), _InputIOState ? AppGlobal.GetTransText("高电平") : AppGlobal.GetTransText("低电平"));
                        sb.AppendFormat(AppGlobal.GetTransText("超时时间:{0} "), _InputIOTimeOut);
                    }
                    else if (_Action == LinerActions.SynIO_Output_Lagging)
                    {
                        sb.AppendFormat(AppGlobal.GetTransText("输出IO:{0} "), _OutputIO);
                        sb.AppendFormat(AppGlobal.GetTransText("状态:{0} "), _OutputIOState ? AppGlobal.GetTransText("高电平") : AppGlobal.GetTransText("低电平"));
                        // The lag line passes two arguments. {0} is the time/distance word chosen
                        // by OutputIOValueIsTime and {1} is OutputIOValue, so a time lag of 5
                        // prints 滞后值:时间,5.
                        sb.AppendFormat(AppGlobal.GetTransText("滞后值:{0},{1} "), _OutputIOValueIsTime ? AppGlobal.GetTransText("时间") : AppGlobal.GetTransText("距离"), _OutputIOValue);
                        sb.AppendFormat(AppGlobal.GetTransText("翻转时间:{0} "), _OutputIOTime);
                    }
                    else if (_Action == LinerActions.SynIO_Output_Lead)
                    {
                        sb.AppendFormat(AppGlobal.GetTransText("输出IO:{0} "), _OutputIO);
                        sb.AppendFormat(AppGlobal.GetTransText("状态:{0} "), _OutputIOState ? AppGlobal.GetTransText("高电平") : AppGlobal.GetTransText("低电平"));
                        sb.AppendFormat(AppGlobal.GetTransText("提前值:{0},{1} "), _OutputIOValueIsTime ? AppGlobal.GetTransText("时间") : AppGlobal.GetTransText("距离"), _OutputIOValue);
                        sb.AppendFormat(AppGlobal.GetTransText("翻转时间:{0} "), _OutputIOTime);
                    }
                    else if (_Action == LinerActions.SynIO_Output_Delay)
                    {
                        sb.AppendFormat(AppGlobal.GetTransText("输出IO:{0} "), _OutputIO);
                        sb.AppendFormat(AppGlobal.GetTransText("状态:{0} "), _OutputIOState ? AppGlobal.GetTransText("高电平") : AppGlobal.GetTransText("低电平"));
                        // Here OutputIOValue is printed as a lag time, with no time/distance word
                        // and no flip time.
                        sb.AppendFormat(AppGlobal.GetTransText("滞后时间:{0} "), _OutputIOValue);
                    }
                    else if (_Action == LinerActions.SynIO_Output_Turn)
                    {
                        sb.AppendFormat(AppGlobal.GetTransText("输出IO:{0} "), _OutputIO);
                        sb.AppendFormat(AppGlobal.GetTransText("状态:{0} "), _OutputIOState ? AppGlobal.GetTransText("高电平") : AppGlobal.GetTransText("低电平"));
                        sb.AppendFormat(AppGlobal.GetTransText("翻转时间:{0} "), _OutputIOTime);
                    }
                    else if (_Action == LinerActions.SynPWM_Output_Lagging)
                    {
                        // The PWM actions mirror the IO output ones but label OutputIO as a
                        // channel and show the state as 打开 or 关闭.
                        sb.AppendFormat(AppGlobal.GetTransText("PWM通道:{0} "), _OutputIO);
                        sb.AppendFormat(AppGlobal.GetTransText("状态:{0} "), _OutputIOState ? AppGlobal.GetTransText("打开") : AppGlobal.GetTransText("关闭"));
                        sb.AppendFormat(AppGlobal.GetTransText("滞后值:{0},{1} "), _OutputIOValueIsTime ? AppGlobal.GetTransText("时间") : AppGlobal.GetTransText("距离"), _OutputIOValue);
                        sb.AppendFormat(AppGlobal.GetTransText("翻转时间:{0} "), _OutputIOTime);
                    }
                    else if (_Action == LinerActions.SynPWM_Output_Lead)
                    {
                        sb.AppendFormat(AppGlobal.GetTransText("PWM通道:{0} "), _OutputIO);
                        sb.AppendFormat(AppGlobal.GetTransText("状态:{0} "), _OutputIOState ? AppGlobal.GetTransText("打开") : AppGlobal.GetTransText("关闭"));
                        sb.AppendFormat(AppGlobal.GetTransText("提前值:{0},{1} "), _OutputIOValueIsTime ? AppGlobal.GetTransText("时间") : AppGlobal.GetTransText("距离"), _OutputIOValue);
                        sb.AppendFormat(AppGlobal.GetTransText("翻转时间:{0} "), _OutputIOTime);
                    }
                    else if (_Action == LinerActions.SynPWM_Output_Turn)
                    {
                        sb.AppendFormat(AppGlobal.GetTransText("PWM通道:{0} "), _OutputIO);
                        sb.AppendFormat(AppGlobal.GetTransText("状态:{0} "), _OutputIOState ? AppGlobal.GetTransText("打开") : AppGlobal.GetTransText("关闭"));
                        sb.AppendFormat(AppGlobal.GetTransText("翻转时间:{0} "), _OutputIOTime);
                    }
                    else if (_Action == LinerActions.SynDa_Output)
                    {
                        // DA output prints only the channel and the on/off state. No value or time
                        // field is included.
                        sb.AppendFormat(AppGlobal.GetTransText("DA通道:{0} "), _OutputIO);
                        sb.AppendFormat(AppGlobal.GetTransText("状态:{0} "), _OutputIOState ? AppGlobal.GetTransText("打开") : AppGlobal.GetTransText("关闭"));
                    }
                    else if (_Action == LinerActions.SpeedRatio)
                    {
                        // The ratio is read from _Delay, not from any speed field.
                        sb.AppendFormat(AppGlobal.GetTransText("比率:{0}% "), _Delay);
                    }
                }

                // Steps with no matching branch return an empty string, never null.
                return sb.ToString();
            } 
            #endregion
        }
        #endregion
        #region [手轮配置]
        /// <summary>
        /// 手轮配置
        /// </summary>
        [Serializable]
        public class HandwheelSet
        {
            /// <summary>
            /// Checked and Radio are independent lists. Nothing here keeps their lengths equal or
            /// ties either one to an axis count.
            /// </summary>
            private List<bool> _Checked = new List<bool>();
            private List<Double> _Radio = new List<double>();
            private int _Channel = 0;
            private int _Mode = 0;

            public List<bool> Checked
            {
                get { return _Checked; }
            }
            public List<Double> Radio
            {
                get { return _Radio; }
            }
            public int Channel
            {
                get { return _Channel; }
                set { _Channel = value; }
            }
            public int Mode
            {
                get { return _Mode; }
                set { _Mode = value; }
            }
            /// <summary>
            /// The meaning of each integer mode is defined by whichever page reads it. No range is
            /// enforced here.
            /// </summary>
            private int _AxisMode = 0;
            public int AxisMode
            {
                get { return _AxisMode; }
                set { _AxisMode = value; }
            }
        }
        #endregion
        #region [pvt配置]
        /// <summary>
        /// pvt配置
        /// </summary>
        [Serializable]
        public class PVTSet
        {
            /// <summary>
            /// Unlike Datas, this list has no null guard in its getter.
            /// </summary>
            private List<bool> _Checked = new List<bool>();

            /// <summary>
            /// 轴使用状态
            /// </summary>
            public List<bool> Checked
            {
                get { return _Checked; }
            }

            private int _PVTMode = 0;
            /// <summary>
            /// pvt起始方式
            /// </summary>
            public int PVTMode
            {
                get { return _PVTMode; }
                set { _PVTMode = value; }
            }

            private List<PVTDataItem> _Datas = new List<PVTDataItem>();

            /// <summary>
            /// 数据集合
            /// </summary>
            public List<PVTDataItem> Datas
            {
                get {
                    // Recreates the row list when it is null, matching the outer section getters,
                    // so callers can add rows without checking first.
                    if (_Datas == null) _Datas = new List<PVTDataItem>();
                    return _Datas; }
            }
        }
        [Serializable]
        public class PVTDataItem
        {
            public PVTDataItem()
            {
            }

            /// <summary>
            /// One PVT row: a time value plus position, speed and percent lists. Nothing here keeps
            /// the three lists the same length.
            /// </summary>
            private double _Time = 0.0;

            /// <summary>
            /// 时间
            /// </summary>
            public double Time
            {
                get { return _Time; }
                set { _Time = value; }
            }

            /// <summary>
            /// The list starts empty and cannot be replaced, only edited through the returned
            /// reference.
            /// </summary>
            private List<double> _Pos = new List<double>();

            /// <summary>
            /// 位置集合
            /// </summary>
            public List<double> Pos
            {
                get { return _Pos; }
            }

            private List<double> _Speed = new List<double>();

            /// <summary>
            /// 速度集合
            /// </summary>
            public List<double> Speed
            {
                get { return _Speed; }
            }

            private List<double> _Percent = new List<double>();
            /// <summary>
            /// 百分比集合
            /// </summary>
            public List<double> Percent
            {
                get { return _Percent; }
            }
        }
        #endregion
        #region [比较项]
        /// <summary>
        /// 比较项
        /// </summary>
        [Serializable]
        public class CompareItem
        {
            /// <summary>
            /// Both arrays start with length 2. Their setters accept any array, including null or a
            /// different length, so readers that index [0] and [1] depend on callers keeping two
            /// elements.
            /// </summary>
            private bool[] _CmpMode = new bool[2];
            private double[] _CmpPos = new Double[2];
            /// <summary>
            /// A new compare item defaults to SynIO_OutputUnitPulse as its action.
            /// </summary>
            private CompareActions _CmpAct = CompareActions.SynIO_OutputUnitPulse;
            private Int32 _CmpActParam = 0;
            private Int32 _IO = 0;
            private Int32 _Cycle = 0;
            private bool _State = false;

            public bool[] CmpMode
            {
                get { return _CmpMode; }
                // This stores the given array reference, so later changes to the caller's array
                // show up in this item.
                set { _CmpMode = value; }
            }
            public double[] CmpPos
            {
                get { return _CmpPos; }
                set { _CmpPos = value; }
            }
            public CompareActions CmpAct
            {
                get { return _CmpAct; }
                set { _CmpAct = value; }
            }
            public int CmpActParam
            {
                get { return _CmpActParam; }
                set { _CmpActParam = value; }
            }
            public int IO
            {
                get { return _IO; }
                set { _IO = value; }
            }
            public int Cycle
            {
                get { return _Cycle; }
                set { _Cycle = value; }
            }
            public bool State
            {
                get { return _State; }
                set { _State = value; }
            }
        }
        /// <summary>
        /// 比较项集合
        /// </summary>
        [Serializable]
        public class CompareCollection : System.Collections.CollectionBase
        {
            public CompareCollection()
            {
            }
            /// <summary>
            /// The getter uses "as", so a non-CompareItem entry reads as null. The collection has
            /// no setter, so positions change only through Add, Remove and the CollectionBase
            /// members.
            /// </summary>
            public CompareItem this[int index]
            {
                get { return InnerList[index] as CompareItem; }
            }
            public void Add(CompareItem item)
            {
                InnerList.Add(item);
            }
            /// <summary>
            /// Removes the first entry equal to the argument. CompareItem does not override Equals
            /// here, so that means the same instance. An item that is not present is ignored.
            /// </summary>
            public void Remove(CompareItem item)
            {
                InnerList.Remove(item);
            }
            /// <summary>
            /// Returns -1 when the item is not present, otherwise its zero-based position.
            /// </summary>
            public int IndexOf(CompareItem item)
            {
                return InnerList.IndexOf(item);
            }

        }
        #endregion
        #region [高速锁存配置]
        /// <summary>
        /// 高速锁存配置
        /// </summary>
        [Serializable]
        public class HomeLatchSet
        {
            /// <summary>
            /// Two parallel flag lists whose lengths are not linked here. A reader that indexes
            /// both by axis must check each list's Count.
            /// </summary>
            private List<bool> _Checked = new List<bool>();
            private List<bool> _MoveDir = new List<bool>();
            public List<bool> Checked
            {
                get { return _Checked; }
            }
            public List<bool> MoveDir
            {
                get { return _MoveDir; }
            }
        }
        #endregion
        #region [比较锁存配置]
        /// <summary>
        /// 比较锁存配置
        /// </summary>
        [Serializable]
        public class CompareHSet
        {
            /// <summary>
            /// The same four values as CompareHExSet except that EncMode is missing. The two are
            /// kept as separate types and separate sections.
            /// </summary>
            private Int32 _HCmp = 0;
            private double _LinerPos = 0.0;
            private double _CmpPos = 0.0;
            private List<double> _Poses = new List<Double>();

            public Int32 HCmp
            {
                get { return _HCmp; }
                set { _HCmp = value; }
            }
            public double LinerPos
            {
                get { return _LinerPos; }
                set { _LinerPos = value; }
            }
            public double CmpPos
            {
                get { return _CmpPos; }
                set { _CmpPos = value; }
            }
            public List<double> Poses
            {
                get { return _Poses; }
            }
        }
        #endregion
        #region [比较锁存配置 - 精简版]
        /// <summary>
        /// 比较锁存配置 - 精简版
        /// </summary>
        [Serializable]
        public class CompareHExSet
        {
            private Int32 _HCmp = 0;
            private double _LinerPos = 0.0;
            private double _CmpPos = 0.0;
            /// <summary>
            /// The only member that separates this set from CompareHSet. It starts at 0.
            /// </summary>
            private Int32 _EncMode = 0;
            private List<double> _Poses = new List<Double>();

            public Int32 HCmp
            {
                get { return _HCmp; }
                set { _HCmp = value; }
            }
            public double LinerPos
            {
                get { return _LinerPos; }
                set { _LinerPos = value; }
            }
            public double CmpPos
            {
                get { return _CmpPos; }
                set { _CmpPos = value; }
            }
            public Int32 EncMode
            {
                get { return _EncMode; }
                set { _EncMode = value; }
            }
            public List<double> Poses
            {
                get { return _Poses; }
            }
        }
        #endregion
        #region [高速叠加配置]
        /// <summary>
        /// 高速叠加配置
        /// </summary>
        [Serializable]
        public class HighLatchSet
        {
            /// <summary>
            /// Same members as HomeLatchSet, kept as a distinct type for the overlay page.
            /// </summary>
            private List<bool> _Checked = new List<bool>();
            private List<bool> _MoveDir = new List<bool>();
            public List<bool> Checked
            {
                get { return _Checked; }
            }
            public List<bool> MoveDir
            {
                get { return _MoveDir; }
            }
        }
        #endregion
        #region [编码器事件配置]
        /// <summary>
        /// 编码器事件配置
        /// </summary>
        [Serializable]
        public class EncoderExSet
        {
            /// <summary>
            /// Per-axis enable flags plus one mode index starting at 0. No range check is applied
            /// to either.
            /// </summary>
            private List<bool> _Checked = new List<bool>();
            private Int32 _SelectedMode = 0;
            public List<bool> Checked
            {
                get { return _Checked; }
            }
            public Int32 SelectedMode
            {
                get { return _SelectedMode; }
                set { _SelectedMode = value; }
            }
        }
        #endregion
        #region [二维曲线路径配置]
        /// <summary>
        /// 二维曲线路径配置
        /// </summary>
        [Serializable]
        public class CurvePathSet
        {
            /// <summary>
            /// The defaults give three different axes: 0, 1 and 2. The setters do not stop two of
            /// them from being set to the same axis.
            /// </summary>
            private int _PathAxisX = 0;
            private int _PathAxisY = 1;
            private int _PathAxisZ = 2;

            public int PathAxisX
            {
                get { return _PathAxisX; }
                set { _PathAxisX = value; }
            }

            public int PathAxisY
            {
                get { return _PathAxisY; }
                set { _PathAxisY = value; }
            }

            public int PathAxisZ
            {
                get { return _PathAxisZ; }
                set { _PathAxisZ = value; }
            }
        }
        #endregion
        #region [二维曲线跟踪文件配置]
        /// <summary>
        /// 二维曲线跟踪文件配置
        /// </summary>
        [Serializable]
        public class TraceFileSet
        {
            /// <summary>
            /// Axis entries for the trace view. The list is getter-only and starts empty.
            /// </summary>
            private List<TraceAxisItem> _AxisList = new List<TraceAxisItem>();
            private TraceFileSources _TraceFileSource = TraceFileSources.Cmd;
            private bool _PathCmdVisible = true;
            private bool _PathFeedbackVisible = false;
            /// <summary>
            /// Only the command curve is visible on a new set. The feedback and theory curves start
            /// hidden.
            /// </summary>
            private bool _PathTheoryVisible = false;
            /// <summary>
            /// 曲线类型
            /// </summary>
            public enum TheoryCurveTypes : int
            {
                /// <summary>
                /// 无
                /// </summary>
                None = 0,
                /// <summary>
                /// 直线
                /// </summary>
                Line = 1,
                /// <summary>
                /// 指定半径的圆弧
                /// </summary>
                ArcRadius = 2,
                /// <summary>
                /// 指定中心和终点的圆弧
                /// </summary>
                ArcCenter = 3,
                /// <summary>
                /// 指定三点的圆弧
                /// </summary>
                Arc3Point = 4
            }
            /// <summary>
            /// With None as the default, GetTheoryEntity returns null until both a type and the
            /// required points are set.
            /// </summary>
            private TheoryCurveTypes _TheoryCurveType = TheoryCurveTypes.None;
            /// <summary>
            /// All three points start null. Every branch of GetTheoryEntity checks the points it
            /// needs and gives null while any of them is missing.
            /// </summary>
            private DY.Drawing.Graphic2DEntities.Point2D _StartPoint = null;
            private DY.Drawing.Graphic2DEntities.Point2D _EndPoint = null;
            private DY.Drawing.Graphic2DEntities.Point2D _MidPoint = null;
            /// <summary>
            /// Per the doc comments, true here means clockwise while ContinuousItem.CCW true means
            /// counterclockwise. Check the mapping before copying a direction from one to the
            /// other.
            /// </summary>
            private bool _ArcDir = false;
            private double _ArcRadius = 0.0;

            /// <summary>
            /// A getter-only list like the other collection properties, so entries are changed in
            /// place.
            /// </summary>
            public List<TraceAxisItem> AxisList
            {
                get { return _AxisList; }
            }
            /// <summary>
            /// 示波器数据源
            /// </summary>
            public TraceFileSources TraceFileSource
            {
                get { return _TraceFileSource; }
                set { _TraceFileSource = value; }
            }
            /// <summary>
            /// 命令曲线
            /// </summary>
            public bool PathCmdVisible
            {
                get { return _PathCmdVisible; }
                set { _PathCmdVisible = value; }
            }
            /// <summary>
            /// 反馈曲线
            /// </summary>
            public bool PathFeedbackVisible
            {
                get { return _PathFeedbackVisible; }
                set { _PathFeedbackVisible = value; }
            }
            /// <summary>
            /// 理论曲线
            /// </summary>
            public bool PathTheoryVisible
            {
                get { return _PathTheoryVisible; }
                set { _PathTheoryVisible = value; }
            }
            /// <summary>
            /// 曲线类型
            /// </summary>
            public TheoryCurveTypes TheoryCurveType
            {
                get { return _TheoryCurveType; }
                set { _TheoryCurveType = value; }
            }
            /// <summary>
            /// 起点
            /// </summary>
            public DY.Drawing.Graphic2DEntities.Point2D StartPoint
            {
                get { return _StartPoint; }
                set { _StartPoint = value; }
            }
            /// <summary>
            /// 终点
            /// </summary>
            public DY.Drawing.Graphic2DEntities.Point2D EndPoint
            {
                get { return _EndPoint; }
                set { _EndPoint = value; }
            }
            /// <summary>
            /// 中点/圆心
            /// </summary>
            public DY.Drawing.Graphic2DEntities.Point2D MidPoint
            {
                get { return _MidPoint; }
                set { _MidPoint = value; }
            }
            /// <summary>
            /// 圆弧走向
            /// true=顺时针
            /// false=逆时针
            /// </summary>
            public bool ArcDir
            {
                // Passed unchanged to Arc2D for the ArcRadius and ArcCenter types. Arc3Point
                // ignores it, because three points already fix the arc.
                get { return _ArcDir; }
                set { _ArcDir = value; }
            }
            /// <summary>
            /// 圆弧半径
            /// </summary>
            public double ArcRadius
            {
                get { return _ArcRadius; }
                set { _ArcRadius = value; }
            }

            /// <summary>
            /// 取理论图形
            /// </summary>
            public DY.Drawing.Graphic2DEntities.Graphic2DEntityBase GetTheoryEntity()
            {
                // Builds the reference shape from the stored points and radius. It returns null
                // for None, for missing inputs and for degenerate geometry, so every caller must
                // handle null.
                DY.Drawing.Graphic2DEntities.Graphic2DEntityBase s = null;
                double d;
                // No default branch exists. A TheoryCurveType value outside the five members
                // leaves s null.
                switch (_TheoryCurveType)
                {
                    // An explicit None simply yields no shape.
                    case TheoryCurveTypes.None:
                        s = null;
                        break;
                    case TheoryCurveTypes.Line:
                        // A line needs both end points. MidPoint and ArcRadius are ignored here.
                        if (_StartPoint == null || _EndPoint == null)
                        {
                            s = null;
                        }
                        else
                        {
                            // The line is built from the results of Clone() rather than the stored
                            // point objects.
                            s = new DY.Drawing.Graphic2DEntities.Line2D(_StartPoint.Clone() as DY.Drawing.Graphic2DEntities.Point2D, _EndPoint.Clone() as DY.Drawing.Graphic2DEntities.Point2D);
                        }
                        break;
                    case TheoryCurveTypes.ArcRadius:
                        // A radius arc needs both end points and a radius greater than zero. Zero
                        // or a negative radius gives null.
                        if (_StartPoint == null || _EndPoint == null || _ArcRadius <= 0)
                        {
                            s = null;
                        }
                        else
                        {
                            // Two near-equal end points cannot define an arc by radius, so their
                            // distance is checked before building one.
                            d = _StartPoint.DistanceTo(_EndPoint);
                            // This tolerance is 0.0001, looser than the 0.0000001 used by the
                            // centre and three-point types. Start (0,0) with end (0,0.00005)
                            // returns null here.
                            if (d <= 0.0001)
                            {
                                s = null;
                            }
                            else
                            {
                                // Builds the arc from start, end, radius and ArcDir. The choice
                                // between the possible arcs is left to Arc2D.CreateArc.
                                s = DY.Drawing.Graphic2DEntities.Arc2D.CreateArc(_StartPoint.Clone() as DY.Drawing.Graphic2DEntities.Point2D, _EndPoint.Clone() as DY.Drawing.Graphic2DEntities.Point2D, _ArcRadius, _ArcDir);
                            }
                        }
                        break;
                    case TheoryCurveTypes.ArcCenter:
                        // The centre type needs all three points. Here MidPoint is treated as the
                        // centre.
                        if (_StartPoint == null || _MidPoint == null || _EndPoint == null)
                        {
                            s = null;
                        }
                        else
                        {
                            d = _StartPoint.DistanceTo(_EndPoint);
                            // When start and end coincide, the result is a full circle instead of
                            // an arc.
                            if (d <= 0.0000001)
                            {
                                // The circle's radius is the start-to-centre distance. Start (3,4)
                                // equal to end, with centre (0,0), gives radius 5.
                                d = _StartPoint.DistanceTo(_MidPoint);
                                if (d <= 0.0000001)
                                {
                                    s = null;
                                }
                                else
                                {
                                    // If the start also lies on the centre, the radius is zero and
                                    // the branch above returns null instead of reaching here.
                                    s = new DY.Drawing.Graphic2DEntities.Circle2D(_MidPoint.Clone() as DY.Drawing.Graphic2DEntities.Point2D, d);
                                }
                            }
                            else
                            {
                                // Arguments go in the order centre, start, end, then direction,
                                // with MidPoint first.
                                s = new DY.Drawing.Graphic2DEntities.Arc2D(
                                    _MidPoint.Clone() as DY.Drawing.Graphic2DEntities.Point2D
                                    , _StartPoint.Clone() as DY.Drawing.Graphic2DEntities.Point2D
                                    , _EndPoint.Clone() as DY.Drawing.Graphic2DEntities.Point2D
                                    , _ArcDir);
                            }
                        }
                        break;
                    case TheoryCurveTypes.Arc3Point:
                        // The three-point type also needs all three points, but here MidPoint is a
                        // point on the curve, not its centre.
                        if (_StartPoint == null || _MidPoint == null || _EndPoint == null)
                        {
                            s = null;
                        }
                        else
                        {
                            d = _StartPoint.DistanceTo(_EndPoint);
                            // Start and end coinciding means the path closes, so it is read as a
                            // full circle through start and MidPoint.
                            if (d <= 0.0000001)
                            {
                                // MidPoint is then taken to be opposite the start, so the radius
                                // is half their distance. Start (0,0) with mid (4,0) gives radius
                                // 2.
                                d = _StartPoint.DistanceTo(_MidPoint) / 2.0;
                                if (d <= 0.0000001)
                                {
                                    s = null;
                                }
                                else
                                {
                                    // The centre is the midpoint of start and MidPoint. In the
                                    // same example that is (2,0).
                                    DY.Drawing.Graphic2DEntities.Point2D c = new DY.Drawing.Graphic2DEntities.Point2D(
                                        (_StartPoint.X + _MidPoint.X) / 2.0,
                                        (_StartPoint.Y + _MidPoint.Y) / 2.0);
                                    s = new DY.Drawing.Graphic2DEntities.Circle2D(c, d);
                                }
                            }
                            else
                            {
                                // For distinct end points, the arc through all three points is
                                // left to Arc2D.CreateArc. Any handling of collinear points
                                // happens there.
                                s = DY.Drawing.Graphic2DEntities.Arc2D.CreateArc(_StartPoint.Clone() as DY.Drawing.Graphic2DEntities.Point2D, _MidPoint.Clone() as DY.Drawing.Graphic2DEntities.Point2D, _EndPoint.Clone() as DY.Drawing.Graphic2DEntities.Point2D);
                            }
                        }
                        break;
                }

                // Null is returned for every case that did not build a shape.
                return s;
            }

            #region [轴列表]
            [Serializable]
            public class TraceAxisItem
            {
                /// <summary>
                /// Starts at -1 until a page assigns an axis. Nothing in this type checks the value
                /// before it is used.
                /// </summary>
                private int _AxisIndex = -1;

                public int AxisIndex
                {
                    get { return _AxisIndex; }
                    set { _AxisIndex = value; }
                }
            }
            #endregion
        }
        #endregion        
        #endregion
    }
}
