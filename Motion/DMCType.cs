/*
 * Declares the value sets that the motion controller classes share for modes, states, results and
 * capability masks, plus one slave-info struct. The enums come in two kinds. Selector enums count
 * up as plain codes. Mask enums use single-bit members that controller constructors OR together
 * into feature fields, as MotionControllerDMCE5064 does with LinerActions and
 * MotionControllerAxisProperty. Many enums also carry aliases, which are extra names bound to an
 * existing value, so one number can print under more than one name. MotionControllerBoardId values
 * line up with the ModelId numbers that controller constructors assign, such as 0x3800 = 14336 for
 * DMC3800.
 */
namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// None is 0, so a default-initialized field of this type means no comparison.
    /// </summary>
    public enum ADActionModes
    {
        None = 0,
        LessEqual = 1,
        GreaterEqual = 2
    }

    public enum ADActions
    {
        OneAxisStopSlowly = 0,
        OneAxisStopSudden = 1,
        MutiAxisStopSlowly = 2,
        MutiAxisStopSudden = 3
    }

    public enum ADModes
    {
        Voltage = 0,
        Current = 1
    }

    /// <summary>
    /// Codes run from 0 to 29 without gaps and then jump to UNKNOW at 99. A value from 30 to 98 has
    /// no named member, and ToString returns it as a bare number.
    /// </summary>
    public enum AxisRunModes
    {
        Idle = 0,
        PMove = 1,
        VMove = 2,
        HMove = 3,
        Handwheel = 4,
        Ptt_Pts = 5,
        Pvt_Pvts = 6,
        Gear = 7,
        Cam = 8,
        Line = 9,
        Continue = 10,
        Stoping = 11,
        Limit = 12,
        PP_MODE = 13,
        E_GANTRY_MODE = 14,
        ETC_BUS_ERROR_MODE = 15,
        RTEX_BUS_ERROR_MODE = 16,
        E_GANTRY_MODE_OUT = 17,
        UMove = 18,
        FollowMove = 19,
        SineAscillateMode = 20,
        FollowLinerVelMode = 21,
        TorqueMode = 22,
        BufferMode = 23,
        /// <summary>
        /// 9046新增 PV插补模式
        /// </summary>
        PvMode = 24,
        PMoveCrdPause = 25,
        /// <summary>
        /// E70从轴的补偿方式1
        /// </summary>
        FOLLOW_SEG_TANGENT_MODE = 26,
        FOLLOW_TANGENT_MODE = 27,

        MOTION_MODE_TRAJ_DISP_FOLLOW = 28,

        MOTION_MODE_TRAJ_NORM_FOLLOW= 29,

        UNKNOW = 99

    }

    public enum AxisStates
    {
        Unkown = 0,
        Idle = 1,
        Moving = 2

    }
    /// <summary>
    /// Values are single bits (1, 2, 4), so CANOpen | EtherCAT = 3 can describe two buses at once.
    /// Without a [Flags] attribute, ToString on such a combination returns "3" rather than member
    /// names.
    /// </summary>
    public enum BusTypes
    {
        None = 0x0,
        CANOpen = 0x1,
        EtherCAT = 0x2,
        RTEX = 0x4
    }

    public enum CANBaudRates
    {
        R1000K = 0,
        R800K = 1,
        R500K = 2,
        R250K = 3,
        R125K = 4,
        R100K = 5
    }

    public enum CANStates
    {
        Connect = 0,
        Disconnect = 1,
        Error = 2

    }

    /// <summary>
    /// Each member after None is one bit, from 0x1 up to 0x20000. That makes eighteen bits, 0 to
    /// 17, so several actions fit in one int mask.
    /// </summary>
    public enum CompareActions
    {
        None = 0x0000,
        ActionIOOn = 0x0001,
        ActionIOOff = 0x0002,
        ActionIOToggle = 0x0004,
        ActionIOPulse100us = 0x0008,
        ActionIOPulse500us = 0x0010,
        ActionIOPulse1ms = 0x0020,
        ActionIOPulse10ms = 0x0040,
        ActionIOPulse100ms = 0x0080,
        ActionAxisSpeed = 0x0100,
        ActionAxisRun = 0x0200,
        ActionAxisStop = 0x0400,
        ActionPwm1 = 0x0800,
        SetIO = 0x1000,
        MPG_IO = 0x2000,
        SetIOPulse = 0x4000,
        MPG_IO_Pulse = 0x8000,
        CMP = 0x10000,
        SynIO_OutputUnitPulse = 0x20000

    }

    public enum CompareH2DModes
    {
        Enter = 0,
        EnterAndEqual = 1
    }

    public enum CompareH2DStates
    {
        None = 0x0,
        Output = 0x1
    }

    public enum CompareHModes
    {
        Disabled = 0,
        Equal = 1,
        Less = 2,
        Greater = 3,
        Queue = 4,
        Linear = 5

    }

    /// <summary>
    /// The modes are single bits, so PulseDir, the AB modes and DirPulse can be held together in
    /// one mask, with DirPulse at 0x10.
    /// </summary>
    public enum EncodeModes
    {
        None = 0x0,
        PulseDir = 0x1,
        ABx1 = 0x2,
        ABx2 = 0x4,
        ABx4 = 0x8,
        DirPulse = 0x10

    }
    public enum EtherCATAxisRunModes
    {
        PP = 0,
        CSP = 1,

    }

    public enum HandwheelChannelTypes
    {
        Low = 0,
        High = 1

    }

    /// <summary>
    /// AB, DoublePulse and PulseDir are bits 1, 2 and 4. MotionControllerDMCE5064 translates only
    /// PulseDir and AB to its integer codes.
    /// </summary>
    public enum HandwheelModes
    {
        None = 0x0,
        AB = 0x1,
        DoublePulse = 0x2,
        PulseDir = 0x4

    }

    /// <summary>
    /// The primary modes are single bits from 0x1 to 0x200000. Mode0 to Mode12 are aliases onto
    /// those bits that do not follow bit order: Mode1 = OnceBack = 0x4 while Mode2 = Twice = 0x2.
    /// Because aliases share values, a switch cannot list an alias and its target as separate
    /// cases, and Enum.GetName may return either name.
    /// </summary>
    public enum HomeModes
    {
        None = 0x0,
        Once = 0x1,
        Twice = 0x2,
        OnceBack = 0x4,
        OnceEZ = 0x8,
        EZ = 0x10,
        OnceBackEZ = 0x20,
        HomeLatch = 0x40,
        HomeEZLatch = 0x80,
        EZLatch = 0x100,
        HomeBackEZLatch = 0x200,
        TwiceHomeLatch = 0x400,
        ELOnce = 0x800,
        ELBack = 0x1000,
        ELTwice = 0x2000,
        ELEZ = 0x4000,
        ELBackEZ = 0x8000,
        Once_Dp = 0X10000,
        OnceBack_Dp = 0x20000,
        Twice_Dp = 0x40000,
        Once_Dp_Neg = 0X80000,
        OnceBack_Dp_Neg = 0x100000,
        Twice_Dp_Neg = 0x200000,
        Mode0 = Once,
        Mode1 = OnceBack,
        Mode2 = Twice,
        Mode3 = OnceEZ,
        Mode4 = EZ,
        Mode5 = OnceBackEZ,
        Mode6 = HomeLatch,
        Mode7 = HomeEZLatch,
        Mode8 = EZLatch,
        Mode9 = HomeBackEZLatch,
        Mode11 = ELBack,
        Mode12 = ELTwice,
        /// <summary>
        /// Mode13, Hard, Limit0 and Limit1 take fresh bits above Twice_Dp_Neg (0x400000 up to
        /// 0x2000000) instead of aliasing an earlier member.
        /// </summary>
        Mode13 = 0x400000,
        EncoderZ = EZ,
        Hard = 0x800000,
        Limit0 = 0x1000000,
        Limit1 = 0x2000000

    }

    /// <summary>
    /// Error is 0, so an unassigned HomeResult reads as Error.
    /// </summary>
    public enum HomeResult
    {
        Error = 0,
        Success = 1

    }

    public enum HomeSetPosModes
    {
        Disable = 0,
        EndPos = 1,
        EndZero = 2
    }

    /// <summary>
    /// Low and High are aliases of LowSpeed and HighSpeed, so only the values 0, 1 and 2 exist.
    /// </summary>
    public enum HomeSpeedModes
    {
        None = 0x0,
        LowSpeed = 0x1,
        HighSpeed = 0x2,
        Low = LowSpeed,
        High = HighSpeed

    }

    public enum IOCountModes
    {
        Disable = 0,
        RisingEdge = 1,
        FallingEdge = 2

    }

    /// <summary>
    /// Down is 0, so HasFlag(LatchLogics.Down) is true for every value. Both is its own code 2, not
    /// Down | Up, so these values are told apart with == rather than bit tests.
    /// </summary>
    public enum LatchLogics
    {
        Down = 0x0,
        Up = 0x1,
        Both = 0x2

    }

    /// <summary>
    /// Single, Together, Continuous and DelayStop are separate bits 1, 2, 4 and 8.
    /// </summary>
    public enum LatchModes
    {
        None = 0x0,
        Single = 0x1,
        Together = 0x2,
        Continuous = 0x4,
        DelayStop = 0x8

    }

    /// <summary>
    /// This is a bit mask of action kinds. Members from Delay 1 to ChangeSpeed 2048 are single
    /// bits, and the SynIO, SynPWM, SynDa, SpeedRatio and DO names alias them. AD onward continues
    /// the bit sequence up to 0x2000000.
    /// </summary>
    public enum LinerActions
    {
        None = 0,
        Delay = 1,
        WaitInput = 2,
        StartDelayOutput = 4,
        EndDelayOutput = 8,
        EndAheadOutput = 16,

        Output = 32,
        ClearIOAction = 64,


        StartDelayPWM = 128,
        EndAheadPWM = 256,
        PWM = 512,
        DA = 1024,
        ChangeSpeed = 2048,
        SynIO_Input = WaitInput,
        SynIO_Output_Lagging = StartDelayOutput,
        SynIO_Output_Lead = EndAheadOutput,
        SynIO_Output_Delay = EndDelayOutput,
        SynIO_Output_Turn = Output,
        SynPWM_Output_Lagging = StartDelayPWM,
        SynPWM_Output_Lead = EndAheadPWM,
        SynPWM_Output_Turn = PWM,
        SynDa_Output = DA,
        SpeedRatio = ChangeSpeed,
        DO = Output,
        /// <summary>
        /// DIO is the only combined member: WaitInput | Output = 2 | 32 = 34. It is not a single
        /// bit, so it matches no other member.
        /// </summary>
        DIO = WaitInput | Output,
        /// <summary>
        /// 0x1000 = 4096 is the next bit after ChangeSpeed's 2048, so these later members never
        /// overlap the earlier ones.
        /// </summary>
        AD = 0x1000,
        Move = 0x2000,
        Arc = 0x4000,
        AwaitTrigger = 0x8000,
        Trigger = 0x10000,
        DelayDO = 0x20000,
        ActionIOOnly = 0x40000,
        ActionMPGIOOnly = 0x80000,
        ActionHomeOnly = 0x100000,
        ActionLTCOnly = 0x200000,
        ActionSetLogicPosOnly = 0x400000,
        LinerBufferLocal = 0x800000,
        LinerBufferDual = 0x1000000,
        LinerBufferMulti = 0x2000000
    }

    /// <summary>
    /// Running is 0, so a default-initialized value reads as Running rather than Idle or Unrun.
    /// </summary>
    public enum LinerBufferStates
    {
        Running = 0,
        Pause = 1,
        Stop = 2,
        Unrun = 3,
        Idle = 4,
        Error = 5
    }

    /// <summary>
    /// Single and Buffer are bits, and Standard and Cycle alias them. LTDMC = Single | Buffer = 3
    /// names the case with both bits, which is the value MotionControllerDMCE5064 builds from None
    /// | Single | Buffer. MultiDynamics and MultiStatic add bits 4 and 8.
    /// </summary>
    public enum LinerModes
    {
        None = 0x0,
        Single = 0x1,
        Buffer = 0x2,
        Standard = Single,
        Cycle = Buffer,
        LTDMC = Single | Buffer,
        MultiDynamics = 0x4,
        MultiStatic = 0x8

    }

    /// <summary>
    /// Done and Busy are aliases of Idle and Moving, so a state compared with Done behaves exactly
    /// like one compared with Idle.
    /// </summary>
    public enum LinerStates
    {
        Unkown = 0,
        Idle = 1,
        Moving = 2,
        Done = Idle,
        Busy = Moving

    }

    /// <summary>
    /// Shape members use bits 0x1 to 0x2000. Plane and axis-order members from XY 0x4000 to ZYA
    /// 0x1000000 use higher bits, so a shape and a plane can share one value, for example Line | XY
    /// = 0x4001. Arc, ARC2 and Helix equal ArcCenter, ArcRadius and Arc3Points respectively.
    /// </summary>
    public enum LinerTypes
    {
        None = 0,
        Line = 0x1,
        ArcCenter = 0x2,
        ArcRadius = 0x4,
        Arc3Points = 0x8,
        ArcCenter3D = 0x10,
        Arc3Points3D = 0x20,
        HelixCenter = 0x40,
        HelixRadius = 0x80,
        Helix3Points = 0x100,
        Rectangle = 0x200,
        Move = 0x400,
        ArcCenter2D = 0x800,
        Arc = ArcCenter,
        ARC2 = ArcRadius,
        Helix = Arc3Points,
        ArcSE = 0x1000,
        Helical = 0x2000,
        XY = 0x4000,
        YZ = 0x8000,
        ZX = 0x10000,
        XYZ = 0x20000,
        XZY = 0x40000,
        YXZ = 0x80000,
        YZX = 0x100000,
        ZXY = 0x200000,
        ZYX = 0x400000,
        ZXA = 0x800000,
        ZYA = 0x1000000,
        ChangeDimension = 0x2000000
    }

    public enum MotionControllerAccSetTypes
    {
        None = 0,
        Value = 1,
        Time = 2
    }

    /// <summary>
    /// Most of the alternate names alias a single bit. EL and ELNPIO both equal ELP | ELN = 0x2 |
    /// 0x4 = 6, so HasFlag(EL) is true only when both limit bits are set, while (value &amp; EL) !=
    /// 0 catches either one.
    /// </summary>
    public enum MotionControllerAxisIOInStatusTypes
    {
        None = 0x0000,
        ALM = 0x0001,
        ELP = 0x0002,
        ELN = 0x0004,
        ORG = 0x0008,
        SLP = 0x0010,
        SLN = 0x0020,
        INP = 0x0040,
        EZ = 0x0080,
        RDY = 0x0100,
        DSTP = 0x0200,
        EMG = 0x0400,
        SON = 0x0800,
        ERC = 0x1000,
        Alarm = ALM,
        Org = ORG,
        HomeSwitch = ORG,
        HomeLimit = ORG,
        Rdy = RDY,
        Ready = RDY,
        InPosition = INP,
        PositiveEndLimit = ELP,
        NegativeEndLimit = ELN,
        EL = ELP | ELN,
        ELNPIO = ELP | ELN,
        /// <summary>
        /// Adl through LibrarySparingLTC continue the bit sequence from 0x2000 to 0x40000 above
        /// ERC.
        /// </summary>
        Adl = 0x2000,
        Asl = 0x4000,
        AxisIO = 0x8000,
        CircardRapidStop = 0x10000,
        IOInPut = 0x20000,
        LibrarySparingLTC = 0x40000
    }

    public enum MotionControllerAxisIOOutStatusTypes
    {
        None = 0x0000,
        SEVON = 0x0001,
        ERC = 0x0002,
        SEVRST = 0x0004,
        /// <summary>
        /// EnServoAlarmReset = SEVON | SEVRST = 0x1 | 0x4 = 5.
        /// </summary>
        EnServoAlarmReset = SEVON | SEVRST
    }

    /// <summary>
    /// The backing type is long because members go past 32 bits: HomeElReturn is 0x100000000 (2^32)
    /// and Wing is 0x400000000000 (2^46). Casting a mask to int keeps only the low 32 bits, which
    /// drops HomeElReturn and everything above it.
    /// </summary>
    public enum MotionControllerAxisProperty : long
    {
        None = 0x0000,
        Position = 0x0001,
        Speed = 0x0002,
        Encoder = 0x0004,
        RunMode = 0x0008,
        ChangeSpeed = 0x0010,
        ChangePosition = 0x0020,
        UpdatePosition = 0x0040,
        CheckDone = 0x0080,
        AxisType = 0x0100,
        StateMachine = 0x0200,
        AxisErrorCode = 0x0400,
        HomeResult = 0x0800,
        ALM = 0x1000L,
        ALMInvert = 0x2000L,
        AxisALMIOMap = 0x4000L,
        AxisELNIOMap = 0x8000L,
        AxisELPIOMap = 0x10000L,
        AxisINPIOMap = 0x20000L,
        AxisIOMap = 0x40000L,
        AxisORGIOMap = 0x80000L,
        Backlash = 0x100000L,
        EL = 0x200000L,
        ELEnabled = 0x400000L,
        ELLogic = 0x800000L,
        ELStop = 0x1000000L,
        ESTOP = 0x2000000L,
        EncodeMode = 0x4000000L,
        EncodeReverse = 0x8000000L,
        EncodeZInvert = 0x10000000L,
        Gear = 0x20000000L,
        Home = 0x40000000L,
        HomeDirEnabled = 0x80000000L,
        HomeElReturn = 0x100000000L,
        HomeError = 0x200000000L,
        HomeLatchSourceEnabled = 0x400000000L,
        HomeModeInput = 0x800000000L,
        INP = 0x1000000000L,
        INPInvert = 0x2000000000L,
        JOG = 0x4000000000L,
        Liner = 0x8000000000L,
        PTP = 0x10000000000L,
        PulseMode = 0x20000000000L,
        ServoMotor = 0x40000000000L,
        Smooth = 0x80000000000L,
        SoftLimit = 0x100000000000L,
        Time = 0x200000000000L,
        Wing = 0x400000000000L
    }

    /// <summary>
    /// There are no explicit values, so the members number 0 to 8 in order, from
    /// NOT_READY_SWITCH_ON at 0 to NONE at 8. Inserting a member shifts every later number.
    /// </summary>
    public enum MotionControllerAxisStateMachines
    {
        NOT_READY_SWITCH_ON,
        SWITCH_ON_DISABLE,
        READ_TO_SWITCH_ON,
        SWITCH_ON,
        OP_ENABLE,
        QUICK_STOP,
        FAULT_ACTIVE,
        FAULT,
        NONE
    }

    /// <summary>
    /// The codes are 0 to 5 plus 11 and 12. Only CANOpen (4) and the two Ect_Pulse members (11, 12)
    /// have the same numbers as in MotionControllerSetAxisTypes, so a cast between the two enums
    /// keeps only those names.
    /// </summary>
    public enum MotionControllerAxisTypes
    {
        Virtual = 0,
        EtherCAT = 1,
        RTEX = 2,
        Pulse = 3,
        CANOpen = 4,
        Unknown = 5,
        Ect_Pulse_Type_06DP = 11,
        Ect_Pulse_Type_02DP = 12
    }

    public enum MotionControllerDataFormats
    {
        None = 0,
        Bin = 1,
        Dec = 2,
        Hex = 3
    }

    public enum MotionControllerDataTypes
    {
        None = 0,
        Bool = 1,
        Bit = 2,
        Byte = 3,
        Short = 4,
        Int = 5,
        Float = 6,
        Long = 7,
        Double = 8,
        String = 9
    }

    /// <summary>
    /// This enum and the EL logic and stop enums after it each use a 0 to 3 code for the two limits
    /// taken together, not two independent bits. Value 3 is its own case, not 1 | 2.
    /// </summary>
    public enum MotionControllerELEnableTypes
    {
        ELPDisabled_ELNDisalbed = 0,
        ELPEnabled_ELNEnabled = 1,
        ELPDisabled_ELNEnabled = 2,
        ELPEnalbled_ELNDisabled = 3,
    }

    public enum MotionControllerELLogicTypes
    {
        ELPLow_ELNLow = 0,
        ELPHigh_ELNHigh = 1,
        ELPLow_ELNHigh = 2,
        ELPHigh_ELNLow = 3,
    }

    public enum MotionControllerELStopTypes
    {
        ELPImmed_ELNImmed = 0,
        ELPSlow_ELNSlow = 1,
        ELPImmed_ELNSlow = 2,
        ELPSlow_ELNImmed = 3
    }

    public enum MotionControllerEmgTypes
    {
        None = 0,
        OnlyOne = 1,
        Axis = 2
    }

    /// <summary>
    /// This is a bit mask over home profile fields from 0x1 to 0x1000. StartSpped, Vel and SMode
    /// alias StartSpeed, Speed and SCurve.
    /// </summary>
    public enum MotionControllerHomeProfileTypes
    {
        None = 0x0000,
        StartSpeed = 0x0001,
        EndSpeed = 0x0002,
        Speed = 0x0004,
        Acc = 0x0008,
        Dec = 0x0010,
        SCurve = 0x0020,
        SpeedMode = 0x0040,
        LathSource = 0x0080,
        SetPos = 0x0100,
        Result = 0x0200,
        StartSpped = StartSpeed,
        Vel = Speed,
        SMode = SCurve,
        MoveMode = 0x0400,
        SetMode = 0x0800,
        TMode = 0x1000
    }

    public enum MotionControllerLinerProfileTypes
    {
        None = 0x0000,
        StartSpeed = 0x0001,
        EndSpeed = 0x0002,
        Speed = 0x0004,
        Acc = 0x0008,
        Dec = 0x0010,
        SCurve = 0x0020,
        StartSpped = StartSpeed,
        SMode = SCurve,
        TMode = 0x0040,
        Trapezoid = 0x0080,
        Jerk = 0x0100,
        Ellipse = 0x0200,
        Parabola = 0x0400
    }

    /// <summary>
    /// Mode0 to Mode2 are counted codes, while Arc and Line are bits 4 and 8. So Mode0 is zero, and
    /// Mode1 | Mode2 = 3 names no member.
    /// </summary>
    public enum MotionControllerLookAheadModes
    {
        Mode0 = 0,
        Mode1 = 1,
        Mode2 = 2,
        Arc = 4,
        Line = 8
    }

    public enum MotionControllerMoveProfileTypes
    {
        None = 0x0000,
        StartSpeed = 0x0001,
        EndSpeed = 0x0002,
        Speed = 0x0004,
        Acc = 0x0008,
        Dec = 0x0010,
        SCurve = 0x0020,
        StartSpped = StartSpeed
    }

    public enum MotionControllerPositionModes
    {
        None = 0,
        Pulse = 1,
        Unit = 2
    }

    /// <summary>
    /// The first four members get implicit values: NoSupport 0, NoConnect 1, Success 2 and Error 3.
    /// Every other name aliases one of them. default(MotionControllerResult) is therefore
    /// NoSupport, not Success, and comparing with Ok or Failed is identical to comparing with
    /// Success or Error.
    /// </summary>
    public enum MotionControllerResult
    {
        NoSupport,
        NoConnect,
        Success,
        Error,
        OK = Success,
        Ok = Success,
        SUCCESS = Success,
        Successful = Success,
        Sucess = Success,
        Fail = Error,
        Failed = Error,
        Faild = Error,
        NotOpened = NoConnect,
        Disconnected = NoConnect,
        Forbidden = NoSupport
    }

    /// <summary>
    /// Pulse, EtherCAT, CANOpen and Virtual are single bits, but the two Ect_Pulse values are plain
    /// numbers whose bits overlap them. 11 = 0x8 | 0x2 | 0x1 and 12 = 0x8 | 0x4, so a bit test for
    /// Pulse also matches Ect_Pulse_Type_06DP.
    /// </summary>
    public enum MotionControllerSetAxisTypes
    {
        None = 0x0,
        Pulse = 0x1,
        EtherCAT = 0x2,
        CANOpen = 0x4,
        Virtual = 0x8,
        Ect_Pulse_Type_06DP = 11,
        Ect_Pulse_Type_02DP = 12,
    }

    public enum MotionControllerSetEditTypes
    {
        None = 0,
        Bool = 1,
        Int = 2,
        Double = 3,
        String = 4,
        Direction = 5,
        HomeMode = 6,
        PulseMode = 7,
        EncodeMode = 8,
        HandMode = 9,
        HomeSpeedMode = 10,
        IOIn = 11,
        IOOut = 12,
        AxisIOInMap = 13,
        IOLogic = 14,
        StopMode = 15,
        PositionSource = 16,
        ELEnableType = 17,
        ELLogicType = 18,
        ELStopType = 19,
        HomeModeEx = 20
    }

    /// <summary>
    /// Other is 3, which equals Axis | Liner numerically, so a bit test for Axis or Liner also
    /// matches Other.
    /// </summary>
    public enum MotionControllerSetTypes
    {
        None = 0x0000,
        Axis = 0x0001,
        Liner = 0x0002,
        Other = 0x0003
    }

    public enum MotionControllerStates
    {
        Unkown = 0,
        Run = 1,
        Pause = 2,
        Stop = 3,
        Nolink = 4,
        Error = 5
    }

    public enum MotionControllerSystemTypes
    {
        None = 0x0,
        x32 = 0x1,
        x64 = 0x2
    }

    /// <summary>
    /// Command, Encode, FB and Fdb alias Cmd and Encoder, so only three distinct values exist: 0, 1
    /// and 2.
    /// </summary>
    public enum PositionSources
    {
        None = 0,
        Cmd = 1,
        Encoder = 2,
        Command = Cmd,
        Encode = Encoder,
        FB = Encoder,
        Fdb = Encoder
    }

    public enum PWMFollowModes
    {
        NoFollow = 0,
        NoFollowLow = 1,
        NoFollowHigh = 2,
        FollowDuty = 3,
        FollowFre = 4
    }

    public enum PulseModes
    {
        PulseHighDirHigh = 0,
        PulseLowDirHigh = 1,
        PulseHighDirLow = 2,
        PulseLowDirLow = 3,
        DoublePulseHigh = 4,
        DoublePulseLow = 5,
        ABPhase = 6,
        N_DoublePulseHigh = 7,
        N_DoublePulseLow = 8
    }

    public enum RTEXSalveInfoTypes
    {
        Vendor = 0,
        Type = 1,
        Name = 2,
        Version = 3,
    }
    /// <summary>
    /// A C# struct is laid out sequentially by default, so field order and widths fix its binary
    /// shape. The four ushort fields fill bytes 0 to 7, and the five uint fields follow at offset
    /// 8, giving 28 bytes in all with no padding.
    /// </summary>
    public struct struct_Axis_Slave_Info
    {
        public ushort valid;

        public ushort axis_index;

        public ushort  station_addr;

        public ushort alias_addr;

        /// Uint32->unsigned int
        public uint verdor_id;

        /// Uint32->unsigned int
        public uint product_id;

        /// Uint32->unsigned int
        public uint seri_num;

        /// Uint32->unsigned int
        public uint entry_start;

        /// Uint32->unsigned int
        public uint entry_len;
    }

    /// <summary>
    /// The codes run from 0 to 40, resume from 49 to 76, then jump to 201 to 208. Casting any
    /// number in between yields an unnamed StopReason whose ToString is the number itself.
    /// </summary>
    public enum StopReason
    {
        NORMAL_STOP = 0,
        IMD_STOP_AT_ALM = 1,
        DEC_STOP_AT_ALM = 2,
        IMD_STOP_AT_LTC = 3,
        IMD_STOP_AT_EMG = 4,
        IMD_STOP_AT_ELP = 5,
        IMD_STOP_AT_ELN = 6,
        DEC_STOP_AT_ELP = 7,
        DEC_STOP_AT_ELN = 8,
        IMD_STOP_AT_SOFT_ELP = 9,
        IMD_STOP_AT_SOFT_ELN = 10,
        DEC_STOP_AT_SOFT_ELP = 11,
        DEC_STOP_AT_SOFT_ELN = 12,
        IMD_STOP_AT_CMD = 13,
        DEC_STOP_AT_CMD = 14,
        IMD_STOP_AT_OTHER = 15,
        DEC_STOP_AT_OTHER = 16,
        IMD_STOP_AT_AIN = 17,
        SAVE_STOP = 18,
        DEC_STOP_AT_DEC = 19,
        STOP_LIST_BY_ARM = 20,
        HOME_STOP_NO_HOME_SIGNAL = 21,
        HOME_STOP_HOME_DIR = 22,
        HOME_STOP_HOME_EL = 23,
        HOME_STOP_NO_EZ_SIGNAL = 24,
        HOME_STOP_EXCEED_POS = 25,
        IMD_STOP_AT_SPEED_JIT = 26,
        HOME_STOP_DOUBLE_HOME = 27,
        IMD_STOP_AT_ARC_ZONE_LIMIT = 28,
        SMOOTH_STOP_AT_ARC_ZONE_LIMIT = 29,
        DEC_STOP_GRANT_ERROR = 30,
        IMD_STOP_GRANT_ERROR = 31,
        INTERPOLATION_PLAN_ERROR = 32,
        IMD_STOP_AT_TRACE_ERROR = 33,
        DEC_STOP_AT_TRACE_ERROR = 34,
        INTERPOLATION_FIFO_ERROR = 35,
        IMD_STOP_AT_GANTRY_ERROR_PROTECT = 36,
        DEC_STOP_AT_GANTRY_ERROR_PROTECT = 37,
        IMD_STOP_AT_AXIS_FREQUENCY_LARGE_TO_4M = 38,
        IMD_STOP_AT_IO_LOGIC = 39,
        DEC_STOP_AT_IO_LOGIC = 40,
        IMD_STOP_AT_WATCH_DOG_TIME_OUT = 49,
        IMD_STOP_AT_AXIS_CONFLICT = 50,
        SMOOTH_STOP_AT_AXIS_CONFLICT = 51,
        IMD_STOP_GRANT_SLAVE_AT_ALM = 52,
        GEAR_SLAVE_START_MOVE_POS_ERR = 53,
        GEAR_MASTER_SYNC_POS_ERR = 54,
        GEAR_SLAVE_START_MOVE_POS_GT_SYNC_POS = 55,
        GEAR_SLAVE_SYNC_POS_ERR = 56,
        GEAR_USUPPORT_MOVE_MODE = 57,
        GEAR_SLAVE_CATCH_SPEED = 58,
        GEAR_SLAVE_SYNC_POS_NOT_ENOUGH = 59,
        GEAR_MASTRE_MOVE_DIR_ERR = 60,
        GEAR_MASTR_VEL_UN_UNIFORM = 61,
        GEAR_SLAVE_ACT_ACC = 62,
        GEAR_SLAVE_ACT_DEC = 63,
        GEAR_SLAVE_CATCH_ACT_SPEED = 64,
        GEAR_SLAVE_SYNC_SPEED_UNREACHABLE = 65,
        GEAR_ITRERATION_SO_MANY_TIMES = 66,
        GEAR_MASTER_PMOVE_POS_LESS_SYNC_POS = 67,
        GEAR_MASTER_PMOVE_POS_LESS_SLAVE_START_POS = 68,
        GEAR_SLAVE_ACC_DEC_TIME_ZERO = 69,
        GEAR_MASTER_TARGET_VEL_EQ_ZERO = 70,
        GEAR_SLAVE_UNIFORM_PERIOD_LESS_EQ_ZERO = 71,
        GEAR_MASTER_PMOVE_LENGTH_INVALID = 72,
        GEAR_MASTER_VMOVE_DEC_PHASE = 73,
        GEAR_SLAVE_REVERSAL_MOVE_MODE = 74,
        GEAR_SLAVE_REVERSAL_MOVE_ACC = 75,
        STOP_LIST_BY_WAIT_IO_TIME_OUT = 76,
        ERROR_NO_HOME_SIGNAL = 201,
        ERROR_HOME_DIR = 202,
        ERROR_HOME_EL = 203,
        ERROR_NO_EZ_SIGNAL = 204,
        ERROR_POS_EXCEED = 205,
        ERROR_DOUBLE_HOME = 206,
        ERROR_HOME_STOPPED = 207,
        ERROR_HALT_STOPPED = 208         
    }
    public enum TimeDist
    {
        Time = 0,
        Dist = 1
    }

    public enum TraceFileSources
    {
        Cmd = 0,
        Enc = 1,
        Both = 2
    }

    public enum VariableTypes
    {
        Unkown = 0,
        Sub = 1,
        Var = 2,
        Array = 3,
        Para = 4,
        Cmd = 5,
        Keyword = 6,
        LocalVar = 7,
        LocalArray = 8
    }

    /// <summary>
    /// Model ids as the manager's scan reads them (low 20 bits of the card type).
    /// </summary>
    public enum MotionControllerBoardId
    {
        /// <summary>
        /// Each hex value repeats the digits of the member name. DMC3800 = 0x3800 = 14336 and
        /// DMC5800 = 0x5800 = 22528 are the ModelId numbers that MotionControllerDMC3800 and
        /// MotionControllerDMC5800 assign.
        /// </summary>
        DMC3400 = 0x3400,
        DMC3410 = 0x3410,
        DMC3600 = 0x3600,
        DMC3800 = 0x3800,
        DMC3C00 = 0x3C00,
        DMC5400 = 0x5400,
        DMC5410 = 0x5410,
        DMC5600 = 0x5600,
        DMC5610 = 0x5610,
        DMC5800 = 0x5800,
        DMC5810 = 0x5810,
        DMC5C00 = 0x5C00,
        DMC5C10 = 0x5C10
    }
}
