/*
 * Defines the setting items for one motion controller type and saves them to or loads them from an
 * INI file. The fields build SetItem objects with their groups, display text, edit types and
 * bounds. Init first runs the base setup, then renames, relabels or disables items inherited from
 * the base class. It also gives each item a value array sized by AxisNum or CoordinateNum. FromIni
 * and ToIni walk those arrays by index: the item's Name is the INI key, its Type picks the section
 * prefix and the count, and its EditType picks how the text is parsed or formatted.
 */
using System;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// Marked serializable, so the SetItem fields below are part of a serialized instance along
    /// with the base state.
    /// </summary>
    [Serializable]
    public class MotionControllerSetLTDMC : MotionControllerSetBase
    {
        /// <summary>
        /// Narrows the base controller reference to the LTDMC type, so members such as
        /// EtherCATFeature can be used in Init.
        /// </summary>
        public MotionControllerLTDMC MotionController
        {
            get
            {
                // The 'as' cast yields null rather than throwing when the base holds a different
                // controller type. Init dereferences the result, so it relies on the constructor
                // having been given an MotionControllerLTDMC.
                return base.MotionController as MotionControllerLTDMC;
            }
        }

        /// <summary>
        /// Each field holds one setting. The trailing arguments give the item Name (later used as
        /// the INI key), a second key string, the Axis or Liner type and the edit type, followed by
        /// two bounds. Init overwrites several of these Names, and the Name in effect when FromIni
        /// or ToIni runs is the key that gets read or written.
        /// </summary>
        MotionControllerSetBase.SetItem _SetEquiv = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.1", "基本设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.1", "脉冲当量(pulse/unit)", (double)0.5, "PulseUnit", "UNITS", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Double, 0.0, 1000000000.0);
        MotionControllerSetBase.SetItem _SetBacklash = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.1", "基本设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.2", "反向间隙(unit)", (double)10.0, "BACKLASH", "BACKLASH", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Double, 0.0, 1000000000.0);
        MotionControllerSetBase.SetItem _SetEndSpeed = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.1", "基本设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.5", "终止速度(unit/s)", (double)2.5, "ENDSPEED", "STOPSPEED", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Double, 0.0, 1000000000.0);
        MotionControllerSetBase.SetItem _SetDecStopTime = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.1", "基本设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.23", "减速停止时间(s)", (double)12.0, "STDEC", "STDEC", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Double, 0.0, 1000000000.0);
        /// <summary>
        /// The homing items from here to _SetHomeDec use a larger upper bound than the basic items
        /// above and share the same group id. Like them, their value arrays are created in Init and
        /// start as zeros.
        /// </summary>
        MotionControllerSetBase.SetItem _SetHomeLowSpeed = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.10", "回零设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.25", "回零低速(unit/s)", (double)-2.0, "HOMELOWSPEED", "HOMELOWSPEED", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Double, 0.0, 10000000000.0);
        MotionControllerSetBase.SetItem _SetHomeHighSpeed = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.10", "回零设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.26", "回零高速(unit/s)", (double)-1.0, "HOMEHIGHSPEED", "HOMEHIGHSPEED", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Double, 0.0, 10000000000.0);
        MotionControllerSetBase.SetItem _SetHomeAcc = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.10", "回零设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.27", "加速时间(s)", (double)-1.0, "HOMEACC", "HOMEACC", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Double, 0.0, 10000000000.0);
        /// <summary>
        /// Unlike its neighbours, this item passes null in the third position instead of an id
        /// string.
        /// </summary>
        MotionControllerSetBase.SetItem _SetHomeDec = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.10", "回零设置", null, "减速时间(s)", (double)-1.0, "HOMEDEC", "HOMEDEC", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Double, 0.0, 10000000000.0);

        /// <summary>
        /// The edit type is HomeSpeedMode, and both bounds are zero. Init later disables this item
        /// and renames it through the SetHomeSpeedMode property.
        /// </summary>
        MotionControllerSetBase.SetItem _SetHomeSpeedMode = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.10", "回零设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.9", "回零速度模式", (double)2, "HOMESPEED", "HOMESPEED", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.HomeSpeedMode, 0, 0.0);
        /// <summary>
        /// Its per-axis default is set in Init from whether the controller's EtherCAT feature is
        /// enabled, not from the numeric argument here. Init also marks the item disabled.
        /// </summary>
        MotionControllerSetBase.SetItem _SetHomeModeInput = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.10", "回零设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.12", "回零模式", (double)0, "HOMEMODE", "ZeroMode", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.HomeModeEx, 0, 1024.0);
        /// <summary>
        /// Uses the PositionSource edit type. Init fills every axis with PositionSources.Cmd.
        /// </summary>
        MotionControllerSetBase.SetItem _SetHomeLatchSource = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.10", "回零设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.22", "回零锁存源", (double)0, "HOMELTC", "HOMELTC", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.PositionSource, 0, 0.0);

        /// <summary>
        /// The only item in this class whose lower bound is negative, so an offset below zero
        /// passes the range it declares.
        /// </summary>
        MotionControllerSetBase.SetItem _SetHomePos = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.10", "回零设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.29", "回零偏移(unit)", (double)-1.0, "HOMEPOS", "HOMEPOS", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Double, -1000000000.0, 10000000000.0);
        /// <summary>
        /// A Bool item with bounds 0 to 1. Init gives it a bool array and renames it to
        /// HomeElReturn through the SetHomeElReturn property.
        /// </summary>
        MotionControllerSetBase.SetItem _SetHomeElReturn = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.10", "回零设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.15", "回零中遇负限位是否反找", (double)2.0, "HOMEELRETURN", "HOMEELRETURN", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Bool, 0.0, 1.0);
        MotionControllerSetBase.SetItem _SetEncodeZInvert = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.15", "编码器设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.12", "EZ有效电平", (double)2, "ZINVERT", "EZ_INVERT", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.IOLogic, 0, 1.0);
        /// <summary>
        /// Uses the constructor form without a second key string. ENCODEREVERSE is both its Name
        /// and its INI key.
        /// </summary>
        MotionControllerSetBase.SetItem _SetEncodeReverse = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.15", "编码器设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.24", "输入脉冲反转", (double)0, "ENCODEREVERSE", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Bool, 0.0, 1.0);

        /// <summary>
        /// Uses a different constructor overload that takes an extra numeric argument right after
        /// the group name.
        /// </summary>
        MotionControllerSetBase.SetItem _SetELEnabled = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.25", "硬限位设置", (double)-998, "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.26", "硬限位启用", (double)0, "EL", "IFEL", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.ELEnableType, 0.0, 0.0);
        /// <summary>
        /// The per-axis logic and stop-mode items below each get an enum array in Init. Each one is
        /// renamed to the key used by the matching base item that Init disables.
        /// </summary>
        MotionControllerSetBase.SetItem _SetELLogic = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.25", "硬限位设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.14", "有效电平", (double)2, "ELINVERT", "EL_INVERT", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.ELLogicType, 0.0, 0.0);
        MotionControllerSetBase.SetItem _SetELStop = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.25", "硬限位设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.24", "停止模式", (double)1, "ELDEC", "IFEL_DEC", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.ELStopType, 0.0, 0.0);

        /// <summary>
        /// Init renames the per-axis emergency-stop enable and level items to the same names it
        /// gives the disabled base EMG items.
        /// </summary>
        MotionControllerSetBase.SetItem _SetAxisEMG = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.45", "急停设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.46", "急停启用", (double)0, "EMG", "IFEMG", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Bool, 0.0, 0.0);
        MotionControllerSetBase.SetItem _SetAxisEMGInvert = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.45", "急停设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.14", "有效电平", (double)1, "EMGINVERT", "EMG_INVERT", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.IOLogic, 0.0, 0.0);

        /// <summary>
        /// The IO-map items use the AxisIOInMap edit type. FromIni and ToIni handle it by storing
        /// three keys per axis (Name plus Type, Index and Filter). Init replaces the Name passed
        /// here with a MsgMapIo name.
        /// </summary>
        MotionControllerSetBase.SetItem _SetAxisEMGIOMap = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.45", "急停设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.13", "急停IO映射", (double)5, "EMGIOMAP", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.AxisIOInMap, 0.0, 0.0);
        MotionControllerSetBase.SetItem _SetAxisELPIOMap = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.25", "硬限位设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.14", "正限位IO映射", (double)5, "ELPIOMAP", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.AxisIOInMap, 0.0, 0.0);
        MotionControllerSetBase.SetItem _SetAxisELNIOMap = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.25", "硬限位设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.15", "负限位IO映射", (double)6, "ELNIOMAP", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.AxisIOInMap, 0.0, 0.0);
        MotionControllerSetBase.SetItem _SetAxisORGIOMap = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.10", "回零设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.13", "零点IO映射", (double)5, "ORGIOMAP", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.AxisIOInMap, 0.0, 0.0);
        MotionControllerSetBase.SetItem _SetAxisDSTPIOMap = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.33", "减速停止设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.13", "减速停止IO映射", (double)5, "DSTPIOMAP", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.AxisIOInMap, 0.0, 0.0);
        MotionControllerSetBase.SetItem _SetAxisALMIOMap = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.31", "伺服报警设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.13", "报警IO映射", (double)5, "ALMIOMAP", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.AxisIOInMap, 0.0, 0.0);
        MotionControllerSetBase.SetItem _SetAxisINPIOMap = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.29", "伺服到位设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.13", "到位IO映射", (double)5, "INPIOMAP", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.AxisIOInMap, 0.0, 0.0);
        /// <summary>
        /// The decel-stop enable and level items get plain bool arrays in Init and are renamed to
        /// DstpValid and DstpHighValid.
        /// </summary>
        MotionControllerSetBase.SetItem _SetAxisDSTPEnabled = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.33", "减速停止设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.34", "信号启用", (double)1, "DSTPENABLED", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.Bool, 0.0, 0.0);
        MotionControllerSetBase.SetItem _SetAxisDSTPLogic = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.33", "减速停止设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBase.14", "有效电平", (double)2, "DSTPLOGIC", MotionControllerSetTypes.Axis, MotionControllerSetEditTypes.IOLogic, 0.0, 0.0);

        /// <summary>
        /// The three Liner items are sized by CoordinateNum instead of AxisNum. FromIni and ToIni
        /// store them under ParaLiner sections, not ParaAxis.
        /// </summary>
        MotionControllerSetBase.SetItem _SetVStartSpeed = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.37", "插补设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.20", "起始速度(unit/s)", (double)-1.0, "VSTARTSPEED", "VSTARTSPEED", MotionControllerSetTypes.Liner, MotionControllerSetEditTypes.Double, 0.0, 1000000000.0);
        MotionControllerSetBase.SetItem _SetVEndSpeed = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.37", "插补设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.21", "终止速度(unit/s)", (double)0.5, "VENDSPEED", "VSTOPSPEED", MotionControllerSetTypes.Liner, MotionControllerSetEditTypes.Double, 0.0, 1000000000.0);
        /// <summary>
        /// Keeps VDECSTOPTIME as its Name, since Init only changes its unit and remark. That makes
        /// VDECSTOPTIME its INI key.
        /// </summary>
        MotionControllerSetBase.SetItem _SetVDecStopTime = new MotionControllerSetBase.SetItem("Evmenex.SMC.IDE.Motion.MotionControllerSetBase.37", "插补设置", "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.28", "减速停止时间(s)", (double)100.0, "VDECSTOPTIME", MotionControllerSetTypes.Liner, MotionControllerSetEditTypes.Double, 0.0, 1000000000.0);


        /// <summary>
        /// The constructor only hands the controller to the base. Arrays and renames happen in
        /// Init, so the items hold their constructor state until Init is called.
        /// </summary>
        protected MotionControllerSetLTDMC(MotionControllerLTDMC motion)
            : base(motion)
        { }

        /// <summary>
        /// Adjusts the inherited items for this controller type and allocates every value array
        /// declared in this class. It also sets the non-zero defaults.
        /// </summary>
        public override void Init()
        {
            // Runs the base setup first, so the renames and Enabled changes below are applied on
            // top of it and are the ones left in effect.
            base.Init();

            // Both counts are read once here. Each array below is sized from them, and FromIni and
            // ToIni later index up to AxisNum or CoordinateNum. If the counts change after Init,
            // the loops and the arrays no longer match in length.
            int axisNum = this.AxisNum;
            int coorNum = this.CoordinateNum;

            // Because Name is the INI key, changing any Name in this method changes which key
            // existing INI files are read from and written to.
            this.SetEquiv.Name = "PulseUnit";
            this.SetEquiv.DisplayName = "脉冲当量";
            this.SetEquiv.DisplayUnit = "pulse/unit";
            this.SetEquiv.DisplayRemark = "每个单位距离对应的脉冲数量";

            this.SetPulseMode.Name = "PulseMode";
            this.SetPulseMode.SettingName = "PULSET";

            // The speed and ramp items take new resource ids and display text here, plus a new
            // Name and SettingName. The Name is what FromIni and ToIni use.
            this.SetStartSpeed.DisplayNameId = "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.3";
            this.SetStartSpeed.DisplayName = "初始速度";
            this.SetStartSpeed.DisplayUnit = "unit/s";
            this.SetStartSpeed.Name = "StartSpeed";
            this.SetStartSpeed.SettingName = "STARTSPEED";

            this.SetSpeed.DisplayNameId = "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.4";
            this.SetSpeed.DisplayName = "定位速度";
            this.SetSpeed.DisplayUnit = "unit/s";
            this.SetSpeed.Name = "Speed";
            this.SetSpeed.SettingName = "SPEED";

            this.SetEndSpeed.DisplayName = "终止速度";
            this.SetEndSpeed.DisplayUnit = "unit/s";
            this.SetEndSpeed.Name = "EndSpeed";
            // The SettingName here differs from the second key string the field was built with, so
            // the value set here is the one in effect after Init.
            this.SetEndSpeed.SettingName = "EndSpeed";
            // DisplayRemark is display text only. Nothing in this file checks a value against the
            // maximum it states.
            this.SetEndSpeed.DisplayRemark = "最大值为 2M";

            this.SetAcc.DisplayNameId = "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.6";
            this.SetAcc.DisplayName = "加速时间";
            this.SetAcc.DisplayUnit = "s";
            this.SetAcc.Name = "TAcc";
            this.SetAcc.SettingName = "TACC";

            this.SetDec.DisplayNameId = "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.7";
            this.SetDec.DisplayName = "减速时间";
            this.SetDec.DisplayUnit = "s";
            this.SetDec.Name = "TDec";
            this.SetDec.SettingName = "TDEC";

            this.SetSCurve.DisplayNameId = "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.8";
            this.SetSCurve.DisplayName = "S段时间";
            this.SetSCurve.DisplayUnit = "s";
            this.SetSCurve.Name = "SCurve";
            this.SetSCurve.SettingName = "SCURVESET";
            // The remark states a range, but the bounds and parsing in this file do not enforce
            // it.
            this.SetSCurve.DisplayRemark = "范围： 0~0.5 s";

            // Items switched off here keep their objects and names; only their Enabled flag
            // changes.
            this.SetSCurveEnabled.Enabled = false;

            this.SetDecStopTime.DisplayName = "减速停止时间";
            this.SetDecStopTime.DisplayUnit = "s";

            // The base home speed mode and home speed items are disabled. _SetHomeLowSpeed,
            // _SetHomeHighSpeed, _SetHomeAcc and _SetHomeDec from this class remain.
            this.SetHomeSpeedMode.Name = "HomeVelMode";
            this.SetHomeSpeedMode.Enabled = false;
            this.SetHomeSpeed.Enabled = false;
            this.SetHomeDir.DisplayNameId = "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.10";
            this.SetHomeDir.DisplayName = "回零方向";
            this.SetHomeDir.Name = "HomeDir";
            this.SetHomeDir.SettingName = "HOMEDIR";

            this.SetHomeMode.DisplayNameId = "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.11";
            this.SetHomeMode.DisplayName = "回零模式";
            this.SetHomeMode.Name = "HomeMode";
            this.SetHomeMode.SettingName = "HOMEMODE";

            // Disabled even though Init still fills its array with a per-axis default further
            // down.
            this.SetHomeModeInput.Enabled = false;

            this.SetHomeInvert.Name = "HomeHighValid";
            this.SetHomeInvert.SettingName = "HOME_INVERT";

            this.SetHomeElReturn.Name = "HomeElReturn";
            this.SetHomeElReturn.SettingName = "HOME_EL_RETURN";

            // Compensation, slowdown, error-clear, hand-wheel and their level items are switched
            // off for this controller type.
            this.SetCompensation.Enabled = false;
            this.SetSD.Enabled = false;
            this.SetSDInvert.Enabled = false;
            this.SetERC.Enabled = false;
            this.SetERCInvert.Enabled = false;
            this.SetHandMode.Enabled = false;

            // The soft-limit items get new Names, and most get new SettingNames. SetSoftELEncode
            // only has its Name changed.
            this.SetSoftEL.Name="SlValid";
            this.SetSoftEL.SettingName = "IFSOFTEL";
            this.SetSoftELEncode.Name = "SlSource";
            this.SetSoftELFWD.Name = "SlPlimitValue";
            this.SetSoftELFWD.SettingName = "SOFTEL_FWD";
            this.SetSoftELREV.Name = "SlNlimitValue";
            this.SetSoftELREV.SettingName = "SOFTEL_REV";

            this.SetSoftELDec.Name = "SlStopMode";
            this.SetSoftELDec.SettingName = "IFSOFTEL_DEC";
            // The base hard-limit items are disabled but keep their key names. _SetELEnabled,
            // _SetELLogic and _SetELStop are given the same names (ElValid, ElHighValid,
            // ElStopMode) at the end of Init, so each pair maps to one INI key.
            this.SetEL.Enabled = false;
            this.SetEL.Name = "ElValid";
            this.SetELInvert.Enabled = false;
            this.SetELInvert.Name = "ElHighValid";
            this.SetELDec.Enabled = false;
            this.SetELDec.Name = "ElStopMode";

            // Renames the decel-stop items reached through this class's properties.
            this.SetAxisDSTPEnabled.Name = "DstpValid";
            this.SetAxisDSTPLogic.Name = "DstpHighValid";
            // Overrides the DstpTime Name set on the decel-stop time item, replacing the STDEC it
            // was constructed with, so it is stored under DstpTime.
            this.SetDecStopTime.Name = "DstpTime";
            this.SetDecStopTime.DisplayRemark = "异常减速停止时间 范围：0~∞";
            this.SetALM.Name = "AlmValid";
            this.SetALM.SettingName = "IFALM";
            this.SetALMInvert.Name = "AlmHighValid";
            this.SetALMInvert.SettingName = "ALM_INVERT";
            // The base interpolation speed, acceleration, deceleration and S-curve items get new
            // ids, display text and units. All but the speed also get a new Name and SettingName.
            this.SetVSpeed.DisplayNameId = "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.16";
            this.SetVSpeed.DisplayName = "插补速度";
            this.SetVSpeed.DisplayUnit = "unit/s";
            this.SetVSpeed.DisplayRemark = "最大值为 2M";
            this.SetVAcc.DisplayNameId = "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.17";
            this.SetVAcc.DisplayName = "加速时间";
            this.SetVAcc.DisplayUnit = "s";
            this.SetVAcc.Name = "VACC";
            // States a minimum for display only; the bounds stored in the item are not changed
            // here.
            this.SetVAcc.DisplayRemark = "最小值为 0.001s";
            this.SetVAcc.SettingName = "VTACC";
            this.SetVDec.DisplayNameId = "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.18";
            this.SetVDec.DisplayName = "减速时间";
            this.SetVDec.DisplayUnit = "s";
            this.SetVDec.Name = "VDEC";
            this.SetVDec.DisplayRemark = "最小值为 0.001s";
            this.SetVDec.SettingName = "VTDEC";
            this.SetVSCurve.DisplayNameId = "Evmenex.SMC.IDE.Motion.MotionControllerSetBaseLTSMC.19";
            this.SetVSCurve.DisplayName = "S段时间";
            this.SetVSCurve.DisplayUnit = "s";
            this.SetVSCurve.Name = "VSCURVE";
            this.SetVSCurve.DisplayRemark = "范围： 0~0.5 s";
            this.SetVSCurve.SettingName = "VSCURVESET";
            this.SetVSCurveEnabled.Enabled = false;
            // The Liner items from this class only get a unit and remark; their constructor Names
            // stay as their INI keys.
            this.SetVStartSpeed.DisplayUnit = "unit/s";
            this.SetVStartSpeed.DisplayRemark = "最大值为 2M";
            this.SetVEndSpeed.DisplayUnit = "unit/s";
            this.SetVEndSpeed.DisplayRemark = "最大值为 2M";
            this.SetVDecStopTime.DisplayUnit = "s";
            this.SetVDecStopTime.DisplayRemark = "异常减速停止时间 范围：0~∞";
            // The base EMG items are disabled and renamed to EMGValid and EMGHighValid. The
            // per-axis items just below receive the same names.
            this.SetInFilter.Enabled = false;
            this.SetEMGEnabled.Enabled = false;
            this.SetEMGEnabled.Name = "EMGValid";
            this.SetEMGInvert.Enabled = false;
            this.SetEMGInvert.Name = "EMGHighValid";


            // Gives the per-axis emergency-stop items the key names the disabled base items now
            // carry.
            this.SetAxisEMG.Name = "EMGValid";
            this.SetAxisEMGInvert.Name = "EMGHighValid";


            // Renames encoder and in-position items, and switches off the encoder direction item.
            this.SetEncodeMode.Name = "EncoderCountMode";
            this.SetEncodeZInvert.Name = "EzCountHighValid";
            this.SetINP.Name = "InpValid";
            this.SetINPInvert.Name = "InpHighValid";
            this.SetEncoderDir.Enabled = false;

            #region 初始化数组
            // Every array starts at the element type's default (0.0, false, or the enum's zero
            // value) unless a loop below sets it.
            _SetEndSpeed.Value = new double[axisNum];

            // The pulse equivalent is set to 1 for each axis rather than left at 0. For example,
            // with AxisNum 3 the value becomes [1, 1, 1].
            _SetEquiv.Value = new double[axisNum];
            for (int i = 0; i < axisNum; i++)
            {
                (_SetEquiv.Value as double[])[i] = 1;
            }

            _SetBacklash.Value = new double[axisNum];

            // The bool arrays for the encoder Z level and encoder reverse items start false for
            // every axis.
            _SetEncodeZInvert.Value = new bool[axisNum];
            _SetEncodeReverse.Value = new bool[axisNum];

            _SetHomeLowSpeed.Value = new double[axisNum];
            _SetHomeHighSpeed.Value = new double[axisNum];
            _SetHomeAcc.Value = new double[axisNum];
            _SetHomeDec.Value = new double[axisNum];
            // HomeSpeedModes elements start at the enum's zero value, since no loop sets them.
            _SetHomeSpeedMode.Value = new HomeSpeedModes[axisNum];
            _SetHomeModeInput.Value = new int[axisNum];
            // Every axis gets the same home mode: 19 when the controller's EtherCATFeature is
            // enabled, otherwise 0. With AxisNum 2 and the feature on, the result is [19, 19].
            for (int i = 0; i < axisNum; i++)
            {
                (_SetHomeModeInput.Value as int[])[i] = MotionController.EtherCATFeature.Enabled ? 19 : 0;
            }
            _SetHomePos.Value = new double[axisNum];
            _SetHomeElReturn.Value = new bool[axisNum];

            _SetAxisEMG.Value = new bool[axisNum];
            _SetAxisEMGInvert.Value = new bool[axisNum];
            // Each element is given its own AxisIOInMapItem. FromIni writes straight into
            // io.IOMapType and the other fields, and ToIni reads them, so a null element would
            // throw there.
            _SetAxisEMGIOMap.Value = new MotionControllerSetBase.AxisIOInMapItem[axisNum];
            for (int i = 0; i < axisNum; i++)
            {
                (_SetAxisEMGIOMap.Value as MotionControllerSetBase.AxisIOInMapItem[])[i] = new MotionControllerSetBase.AxisIOInMapItem();
            }
            // This Name is the prefix of the three IO-map keys. With it, FromIni and ToIni use
            // EmgMsgMapIoType, EmgMsgMapIoIndex and EmgMsgMapIoFilter.
            _SetAxisEMGIOMap.Name = "EmgMsgMapIo";

            _SetDecStopTime.Value = new double[axisNum];

            // Same pattern for the positive-limit map: one new item per axis, then a PelMsgMapIo
            // key prefix.
            _SetAxisELPIOMap.Value = new MotionControllerSetBase.AxisIOInMapItem[axisNum];
            for (int i = 0; i < axisNum; i++)
            {
                (_SetAxisELPIOMap.Value as MotionControllerSetBase.AxisIOInMapItem[])[i] = new MotionControllerSetBase.AxisIOInMapItem();
            }
            _SetAxisELPIOMap.Name = "PelMsgMapIo";

            _SetAxisELNIOMap.Value = new MotionControllerSetBase.AxisIOInMapItem[axisNum];
            for (int i = 0; i < axisNum; i++)
            {
                (_SetAxisELNIOMap.Value as MotionControllerSetBase.AxisIOInMapItem[])[i] = new MotionControllerSetBase.AxisIOInMapItem();
            }
            _SetAxisELNIOMap.Name = "NelMsgMapIo";

            // The origin, decel-stop, alarm and in-position maps below follow the same pattern,
            // each with its own MsgMapIo prefix.
            _SetAxisORGIOMap.Value = new MotionControllerSetBase.AxisIOInMapItem[axisNum];
            for (int i = 0; i < axisNum; i++)
            {
                (_SetAxisORGIOMap.Value as MotionControllerSetBase.AxisIOInMapItem[])[i] = new MotionControllerSetBase.AxisIOInMapItem();
            }

            _SetAxisORGIOMap.Name = "OrgMsgMapIo";

            _SetAxisDSTPIOMap.Value = new MotionControllerSetBase.AxisIOInMapItem[axisNum];
            for (int i = 0; i < axisNum; i++)
            {
                (_SetAxisDSTPIOMap.Value as MotionControllerSetBase.AxisIOInMapItem[])[i] = new MotionControllerSetBase.AxisIOInMapItem();
            }
            _SetAxisDSTPIOMap.Name = "DstpMsgMapIo";

            _SetAxisALMIOMap.Value = new MotionControllerSetBase.AxisIOInMapItem[axisNum];
            for (int i = 0; i < axisNum; i++)
            {
                (_SetAxisALMIOMap.Value as MotionControllerSetBase.AxisIOInMapItem[])[i] = new MotionControllerSetBase.AxisIOInMapItem();
            }
            _SetAxisALMIOMap.Name = "AlmMsgMapIo";

            _SetAxisINPIOMap.Value = new MotionControllerSetBase.AxisIOInMapItem[axisNum];
            for (int i = 0; i < axisNum; i++)
            {
                (_SetAxisINPIOMap.Value as MotionControllerSetBase.AxisIOInMapItem[])[i] = new MotionControllerSetBase.AxisIOInMapItem();
            }
            _SetAxisINPIOMap.Name = "InpMsgMapIo";

            // The decel-stop enable and level flags start false for each axis.
            _SetAxisDSTPEnabled.Value = new bool[axisNum];
            _SetAxisDSTPLogic.Value = new bool[axisNum];

            #region init for pt
            // The Liner arrays use coorNum. This matches FromIni and ToIni, which loop
            // CoordinateNum times for Liner items.
            _SetVStartSpeed.Value = new double[coorNum];
            _SetVEndSpeed.Value = new double[coorNum];
            _SetVDecStopTime.Value = new double[coorNum];
            #endregion init for pt

            // Every axis starts with PositionSources.Cmd as its home latch source.
            _SetHomeLatchSource.Value = new PositionSources[axisNum];
            for (int i = 0; i < axisNum; i++)
            {
                (_SetHomeLatchSource.Value as PositionSources[])[i] = PositionSources.Cmd;
            }

            // Each axis starts with the ELPDisabled_ELNDisalbed member. The Name set after the
            // loop is the key also given to the disabled base SetEL item.
            _SetELEnabled.Value = new MotionControllerELEnableTypes[axisNum];
            for (int i = 0; i < axisNum; i++)
            {
                (_SetELEnabled.Value as MotionControllerELEnableTypes[])[i] = MotionControllerELEnableTypes.ELPDisabled_ELNDisalbed;
            }
            _SetELEnabled.Name = "ElValid";

            // Each axis starts with ELPLow_ELNLow and is stored under the ElHighValid key.
            _SetELLogic.Value = new MotionControllerELLogicTypes[axisNum];
            for (int i = 0; i < axisNum; i++)
            {
                (_SetELLogic.Value as MotionControllerELLogicTypes[])[i] = MotionControllerELLogicTypes.ELPLow_ELNLow;
            }
            _SetELLogic.Name = "ElHighValid";

            // Each axis starts with ELPImmed_ELNImmed and is stored under the ElStopMode key.
            _SetELStop.Value = new MotionControllerELStopTypes[axisNum];
            for (int i = 0; i < axisNum; i++)
            {
                (_SetELStop.Value as MotionControllerELStopTypes[])[i] = MotionControllerELStopTypes.ELPImmed_ELNImmed;
            }
            _SetELStop.Name = "ElStopMode";
            #endregion 初始化数组
        }

        /// <summary>
        /// Each accessor returns the field's own SetItem instance. Changes made through it, such as
        /// the renames in Init, act on the object that FromIni and ToIni later receive.
        /// </summary>
        public MotionControllerSetBase.SetItem SetEquiv
        {
            get { return _SetEquiv; }
        }

        public MotionControllerSetBase.SetItem SetBacklash
        {
            get { return _SetBacklash; }
        }

        public MotionControllerSetBase.SetItem SetEndSpeed
        {
            get { return _SetEndSpeed; }
        }

        public MotionControllerSetBase.SetItem SetDecStopTime
        {
            get { return _SetDecStopTime; }
        }

        public MotionControllerSetBase.SetItem SetHomeLowSpeed
        {
            get { return _SetHomeLowSpeed; }
        }

        public MotionControllerSetBase.SetItem SetHomeHighSpeed
        {
            get { return _SetHomeHighSpeed; }
        }

        public MotionControllerSetBase.SetItem SetHomeAcc
        {
            get { return _SetHomeAcc; }
        }

        public MotionControllerSetBase.SetItem SetHomeDec
        {
            get { return _SetHomeDec; }
        }

        public MotionControllerSetBase.SetItem SetHomeSpeedMode
        {
            get { return _SetHomeSpeedMode; }
        }

        public MotionControllerSetBase.SetItem SetHomeModeInput
        {
            get { return _SetHomeModeInput; }
        }

        public MotionControllerSetBase.SetItem SetHomeLatchSource
        {
            get { return _SetHomeLatchSource; }
        }

        public MotionControllerSetBase.SetItem SetHomePos
        {
            get { return _SetHomePos; }
        }

        public MotionControllerSetBase.SetItem SetHomeElReturn
        {
            get { return _SetHomeElReturn; }
        }

        public MotionControllerSetBase.SetItem SetEncodeZInvert
        {
            get { return _SetEncodeZInvert; }
        }

        public MotionControllerSetBase.SetItem SetEncodeReverse
        {
            get { return _SetEncodeReverse; }
        }

        public MotionControllerSetBase.SetItem SetELEnabled
        {
            get { return _SetELEnabled; }
        }

        public MotionControllerSetBase.SetItem SetELLogic
        {
            get { return _SetELLogic; }
        }

        public MotionControllerSetBase.SetItem SetELStop
        {
            get { return _SetELStop; }
        }

        public MotionControllerSetBase.SetItem SetAxisEMG
        {
            get { return _SetAxisEMG; }
        }

        public MotionControllerSetBase.SetItem SetAxisEMGInvert
        {
            get { return _SetAxisEMGInvert; }
        }

        public MotionControllerSetBase.SetItem SetAxisEMGIOMap
        {
            get { return _SetAxisEMGIOMap; }
        }

        public MotionControllerSetBase.SetItem SetAxisELPIOMap
        {
            get { return _SetAxisELPIOMap; }
        }

        public MotionControllerSetBase.SetItem SetAxisELNIOMap
        {
            get { return _SetAxisELNIOMap; }
        }

        public MotionControllerSetBase.SetItem SetAxisORGIOMap
        {
            get { return _SetAxisORGIOMap; }
        }

        public MotionControllerSetBase.SetItem SetAxisDSTPIOMap
        {
            get { return _SetAxisDSTPIOMap; }
        }

        public MotionControllerSetBase.SetItem SetAxisALMIOMap
        {
            get { return _SetAxisALMIOMap; }
        }

        public MotionControllerSetBase.SetItem SetAxisINPIOMap
        {
            get { return _SetAxisINPIOMap; }
        }

        public MotionControllerSetBase.SetItem SetAxisDSTPEnabled
        {
            get { return _SetAxisDSTPEnabled; }
        }

        public MotionControllerSetBase.SetItem SetAxisDSTPLogic
        {
            get { return _SetAxisDSTPLogic; }
        }


        /// <summary>
        /// The Liner accessors return the items whose arrays are sized by CoordinateNum.
        /// </summary>
        public MotionControllerSetBase.SetItem SetVStartSpeed
        {
            get { return _SetVStartSpeed; }
        }

        public MotionControllerSetBase.SetItem SetVEndSpeed
        {
            get { return _SetVEndSpeed; }
        }

        public MotionControllerSetBase.SetItem SetVDecStopTime
        {
            get { return _SetVDecStopTime; }
        }

        /// <summary>
        /// Loads one item from the INI file. It picks the section prefix and count from item.Type,
        /// then reads the value for each index into the item's array, or into Value itself when
        /// Value is not an array.
        /// </summary>
        protected override void FromIni(DY.Core.Configs.IniFile ini, MotionControllerSetBase.SetItem item)
        {
            // Stays 0 when item.Type is none of the three handled types, so the loop below runs
            // zero times and nothing is read.
            int axisNum = 0;
            string paraSec = null;
            string paraKey = item.Name;
            if (item.Type == MotionControllerSetTypes.Axis)
            {
                axisNum = this.AxisNum;
                // With AxisNum 4, an Axis item named HomeMode is read from sections ParaAxis0 to
                // ParaAxis3 under key HomeMode.
                paraSec = "ParaAxis";
            }
            else if (item.Type == MotionControllerSetTypes.Liner)
            {
                axisNum = this.CoordinateNum;
                paraSec = "ParaLiner";
            }
            else if (item.Type == MotionControllerSetTypes.Other)
            {
                // Other items always use a count of 1, so they take the unindexed ParaOther
                // section described below.
                axisNum = 1;
                paraSec = "ParaOther";
            }

            // A null Value skips loading entirely, leaving the item as it is.
            object value = item.Value;
            if (value != null)
            {
                for (int i = 0; i < axisNum; i++)
                {
                    // Builds the indexed section name. For example, a Liner item at index 1 reads
                    // from ParaLiner1.
                    string sec = string.Format("{0}{1}", paraSec, i);
                    switch (item.EditType)
                    {
                        case MotionControllerSetEditTypes.AxisIOInMap:
                            #region
                            MotionControllerSetBase.AxisIOInMapItem io = null;
                            // When Value is an array, index i picks this axis's map item.
                            // Otherwise the same single map item is used for every pass of the
                            // loop.
                            if (value is Array)
                            {
                                io = item.GetValue(i) as MotionControllerSetBase.AxisIOInMapItem;
                            }
                            else
                            {
                                io = item.Value as MotionControllerSetBase.AxisIOInMapItem;
                            }

                            string txt = null;
                            string key="";
                            // IO-map items occupy three keys built from the Name. With Name
                            // AlmMsgMapIo these are AlmMsgMapIoType, AlmMsgMapIoIndex and
                            // AlmMsgMapIoFilter.
                            key = paraKey + "Type";
                            // With a count of 1, the unindexed section (for example ParaAxis
                            // rather than ParaAxis0) is used. A single-axis controller therefore
                            // stores its values under a section without a number.
                            if (axisNum > 1)
                            {
                                ini.ReadValue(sec, key, ref txt);
                            }
                            else
                            {
                                ini.ReadValue(paraSec, key, ref txt);
                            }
                            // Convert.ToInt32 turns a null string into 0 and throws
                            // FormatException on non-numeric text. The integer is then cast to the
                            // map-type enum without a range check.
                            io.IOMapType = (MotionControllerSetBase.AxisIOInMapTypes)Convert.ToInt32(txt);

                            key = paraKey + "Index";
                            if (axisNum > 1)
                            {
                                ini.ReadValue(sec, key, ref txt);
                            }
                            else
                            {
                                ini.ReadValue(paraSec, key, ref txt);
                            }
                            // Reuses the same txt variable for the second read, so the Index is
                            // parsed from whatever text this read leaves in it.
                            io.IOMapIndex = Convert.ToInt32(txt);

                            key = paraKey + "Filter";
                            if (axisNum > 1)
                            {
                                ini.ReadValue(sec, key, ref txt);
                            }
                            else
                            {
                                ini.ReadValue(paraSec, key, ref txt);
                            }
                            io.IOFilterTime = Convert.ToDouble(txt);
                            #endregion
                            break;
                        // All other edit types are stored under the bare Name key and parsed by
                        // ToValue according to the edit type.
                        default:
                            #region
                            // Reset for each index, so that if the read leaves txt unchanged, text
                            // from the previous axis is not parsed again.
                            txt = null;
                            if (axisNum > 1)
                            {
                                ini.ReadValue(sec, paraKey, ref txt);
                            }
                            else
                            {
                                ini.ReadValue(paraSec, paraKey, ref txt);
                            }
                            // A missing or empty entry leaves the current element unchanged. This
                            // keeps the defaults set in Init, such as the pulse equivalent of 1.
                            if (!string.IsNullOrEmpty(txt))
                            {
                                // If ToValue returns null for text it cannot turn into a value,
                                // the element is likewise left as it was.
                                object v = ToValue(item.EditType, txt);
                                if (v != null)
                                {
                                    if (value is Array)
                                    {
                                        Array a = value as Array;
                                        // Array.SetValue stores the parsed value at index i. It
                                        // throws if v's type does not fit the array's element
                                        // type, for example a double into a bool array.
                                        a.SetValue(v, i);
                                    }
                                    else
                                    {
                                        // A scalar item is overwritten on each pass, so with a
                                        // count above 1 the value read for the last index is the
                                        // one kept.
                                        item.Value = v;
                                    }
                                }
                            }
                            #endregion
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Writes one item to the INI file. It uses the same section and key scheme as FromIni, so
        /// values written here are read back by it into the same indices.
        /// </summary>
        protected override void ToIni(DY.Core.Configs.IniFile ini, MotionControllerSetBase.SetItem item)
        {
            // As in FromIni, an item of an unhandled type leaves the count at 0 and writes
            // nothing.
            int axisNum = 0;
            string paraSec = null;
            string paraKey = item.Name;
            if (item.Type == MotionControllerSetTypes.Axis)
            {
                axisNum = this.AxisNum;
                paraSec = "ParaAxis";
            }
            else if (item.Type == MotionControllerSetTypes.Liner)
            {
                axisNum = this.CoordinateNum;
                paraSec = "ParaLiner";
            }
            else if (item.Type == MotionControllerSetTypes.Other)
            {
                axisNum = 1;
                paraSec = "ParaOther";
            }

            // A null Value writes nothing, so no keys are created or changed for that item.
            object value = item.Value;
            if (value != null)
            {
                MotionControllerSetEditTypes editType=item.EditType;
                for (int i = 0; i < axisNum; i++)
                {
                    object v = null;
                    // For an array, each index writes its own element. A scalar value is written
                    // once per index, so every section gets the same text.
                    if (value is Array)
                    {
                        v = (value as Array).GetValue(i);
                    }
                    else
                    {
                        v = value;
                    }

                    // Gives sections such as ParaAxis0 and ParaAxis1, matching the names FromIni
                    // reads.
                    string sec = string.Format("{0}{1}", paraSec, i);

                    switch (editType)
                    {
                        case MotionControllerSetEditTypes.AxisIOInMap:
                            #region
                            // The 'as' cast gives null for an element of another type or a null
                            // element, and the next line dereferences io.
                            MotionControllerSetBase.AxisIOInMapItem io = v as MotionControllerSetBase.AxisIOInMapItem;

                            string txt = "";
                            string key = "";

                            key = paraKey + "Type";
                            // The enum is written as its integer value, which FromIni turns back
                            // with Convert.ToInt32 and a cast.
                            txt = ((int)io.IOMapType).ToString();
                            if (axisNum > 1)
                            {
                                // The counts above 1 and equal to 1 pick the indexed or the
                                // unindexed section, exactly as FromIni does, so the two methods
                                // find the same keys.
                                ini.WriteValue(sec, key, txt);
                            }
                            else
                            {
                                ini.WriteValue(paraSec, key, txt);
                            }

                            key = paraKey + "Index";
                            txt = io.IOMapIndex.ToString();
                            if (axisNum > 1)
                            {
                                ini.WriteValue(sec, key, txt);
                            }
                            else
                            {
                                ini.WriteValue(paraSec, key, txt);
                            }

                            key = paraKey + "Filter";
                            // double.ToString uses the current culture. A file written under one
                            // decimal separator and read under another will parse differently in
                            // FromIni.
                            txt = io.IOFilterTime.ToString();
                            if (axisNum > 1)
                            {
                                ini.WriteValue(sec, key, txt);
                            }
                            else
                            {
                                ini.WriteValue(paraSec, key, txt);
                            }
                            #endregion
                            break;
                        default:
                            #region
                            // ToText formats the value for the edit type. FromIni reads it back
                            // with ToValue under the same Name key.
                            txt = ToText(editType, v);
                            if (axisNum > 1)
                            {
                                ini.WriteValue(sec, paraKey, txt);
                            }
                            else
                            {
                                ini.WriteValue(paraSec, paraKey, txt);
                            }
                            #endregion
                            break;
                    }
                }
            }
        }
    }
}
