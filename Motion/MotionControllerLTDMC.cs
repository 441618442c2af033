/*
 * Adapts one LTDMC motion card to the generic MotionControllerBase surface. The constructor saves
 * the card id, creates a MotionClientLTDMC for that id, hooks its disconnect event, and sets the
 * capability flags on the feature objects inherited from the base. Each override follows the same
 * pattern: it checks IsConnected and any feature flags the operation depends on, makes one call to
 * the client, and turns the client's boolean into Success or Error. IsConnected and the feature
 * flags are the state shared by these methods. EmgStop, GetLinerNum and the slave-info and alias
 * methods reach the client without testing IsConnected.
 */
using System;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// LTDMC运动控制器
    /// </summary>
    public partial class MotionControllerLTDMC : MotionControllerBase
    {
        #region ※固有属性

        /// <summary>
        /// 固有属性：运动客户端接口
        /// </summary>
        public MotionClientLTDMC Client
        {
            get
            {
                // The getter downcasts the base slot with as, so it yields null instead of
                // throwing when the base holds a client of another type. The setter writes the
                // same slot, so both views always refer to one object.
                return base.Client as MotionClientLTDMC;
            }

            set
            {
                base.Client = value;
            }
        }

        #endregion

        #region ※内部变量

        /// <summary>
        /// 内部变量：跟踪数据文件保存轴数
        /// </summary>
        private int _TraceFileAxisNum = 0;

        /// <summary>
        /// 内部变量：跟踪数据保存间隔时间
        /// </summary>
        private double _TraceIntervalus = 500.0f;

        /// <summary>
        /// 内部变量：跟踪数据来源选项
        /// </summary>
        private TraceFileSources _TraceFileSource = TraceFileSources.Cmd;

        /// <summary>
        /// 内部变量：RTEX首节点索引 
        /// </summary>
        private ushort _RTEXStartLogNode = 0;

        #endregion
        #region ※构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        protected MotionControllerLTDMC(int id):base()
        {
            #region ▲设备控制特性

            // The id is kept as an int here but narrowed to ushort for the client. In an unchecked
            // context, 70000 becomes 4464 and -1 becomes 65535, so this card id and the client's
            // id can differ outside 0 to 65535.
            ControllerFeature.CardId = id;
            Client = new MotionClientLTDMC((ushort)id);
            // The handler is attached right after the client is created. Every later override
            // dereferences Client, and the disconnect path updates IsConnected only through this
            // subscription.
            Client.ErrorDisconnect += new EventHandler(Client_ErrorDisconnect);
            // Emergency-stop handling is declared per axis rather than per card.
            SystemFeature.EmgType = MotionControllerEmgTypes.Axis;
            #endregion

            #region ▲单轴运动特性

            AxisFeature.Enabled = true;
            // Each capability is a set of flag-enum members combined with bitwise OR, so one field
            // lists every axis input status this card reports.
            AxisFeature.AxisIOInStatusType = MotionControllerAxisIOInStatusTypes.Adl | MotionControllerAxisIOInStatusTypes.Asl | MotionControllerAxisIOInStatusTypes.EL
                | MotionControllerAxisIOInStatusTypes.EMG | MotionControllerAxisIOInStatusTypes.INP | MotionControllerAxisIOInStatusTypes.Org | MotionControllerAxisIOInStatusTypes.Rdy;
            AxisFeature.AxisIOOutStatusType = MotionControllerAxisIOOutStatusTypes.EnServoAlarmReset;
            AxisFeature.AccSetType = MotionControllerAccSetTypes.Time;
            AxisFeature.AxisProperty = MotionControllerAxisProperty.Time | MotionControllerAxisProperty.Smooth | MotionControllerAxisProperty.Wing;
            #endregion

            #region ▲寻Home运动特性

            HomeFeature.Enabled = true;
            HomeFeature.HomeModeInput = false;
            // Home modes 0 to 9 and 11 to 13 are listed. Mode10 is not in the set.
            HomeFeature.HomeModes = HomeModes.Mode0 | HomeModes.Mode1 | HomeModes.Mode2 | HomeModes.Mode3 | HomeModes.Mode4 | HomeModes.Mode5 | HomeModes.Mode6 | HomeModes.Mode7 | HomeModes.Mode8 | HomeModes.Mode9 | HomeModes.Mode11 | HomeModes.Mode12 | HomeModes.Mode13;
            HomeFeature.HomeProfileType = MotionControllerHomeProfileTypes.TMode | MotionControllerHomeProfileTypes.SMode | MotionControllerHomeProfileTypes.Vel;
            #endregion

            #region ▲多轴联动特性

            LinerFeature.Enabled = true;
            // Two coordinate systems are declared statically. GetLinerNum asks the device for its
            // own count separately.
            LinerFeature.CoordinateNum = 2;
            LinerFeature.LinerAccSetType = MotionControllerAccSetTypes.Time;
            LinerFeature.LinerBufferProfileType = MotionControllerLinerProfileTypes.Trapezoid | MotionControllerLinerProfileTypes.SMode | MotionControllerLinerProfileTypes.TMode | MotionControllerLinerProfileTypes.Jerk | MotionControllerLinerProfileTypes.Ellipse | MotionControllerLinerProfileTypes.Parabola;
            LinerFeature.LinerBufferActions = LinerActions.Move | LinerActions.Arc | LinerActions.Delay | LinerActions.AwaitTrigger | LinerActions.Trigger |
                LinerActions.ActionIOOnly | LinerActions.ActionMPGIOOnly | LinerActions.ActionHomeOnly | LinerActions.ActionLTCOnly | LinerActions.ActionSetLogicPosOnly;
            LinerFeature.LinerArcLimit = true;
            LinerFeature.LinerBufferBlend = false;
            LinerFeature.LinerBufferChangeSpeedRatioEnabled = true;
            LinerFeature.LinerBufferLookAhead = true;
            LinerFeature.LinerBufferLookAheadModes = MotionControllerLookAheadModes.Arc | MotionControllerLookAheadModes.Line;
            LinerFeature.LinerBufferMutiSpeed = true;
            LinerFeature.LinerBufferTypes = LinerTypes.XYZ | LinerTypes.ZXY | LinerTypes.YXZ | LinerTypes.YZX | LinerTypes.XZY | LinerTypes.ZYX | LinerTypes.XY | LinerTypes.YZ | LinerTypes.ZX | LinerTypes.ZXA | LinerTypes.ZYA;

            LinerFeature.LinerSingleActions = LinerActions.None;
            LinerFeature.LinerSingleTypes = LinerTypes.XYZ | LinerTypes.ZXY | LinerTypes.YXZ | LinerTypes.YZX | LinerTypes.XZY | LinerTypes.ZYX | LinerTypes.XY | LinerTypes.YZ | LinerTypes.ZX | LinerTypes.ZXA;

            #endregion

            #region ▲编码器特性

            EncoderFeature.Enabled = true;
            #endregion

            #region ▲PVT运动特性

            PVTFeature.Enabled = true;
            #endregion

            #region ▲PWM运动特性

            PWMFeature.Enabled = false;
            #endregion

            #region ▲通用IO特性

            IOFeature.Enabled = true;
            // Sixteen inputs and sixteen outputs are fixed capability values. GetIONum instead
            // reads the counts from the connected device.
            IOFeature.InNum = 16;
            IOFeature.OutNum = 16;
            #endregion

            #region ▲模拟量输入特性

            ADFeature.Enabled = false;
            #endregion

            #region ▲模拟量输出特性

            DAFeature.Enabled = false;
            #endregion

            #region ▲LTC特性

            LTCFeature.Enabled = false;
            #endregion

            #region ▲Home硬触发特性

            HomeLatchFeature.Enabled = false;
            #endregion

            #region ▲EZ硬触发特性

            EZLatchFeature.Enabled = false;
            #endregion

            #region ▲比较输出特性 - 1D

            CompareFeature.Enabled = true;
            CompareFeature.CompareActions = CompareActions.SetIO | CompareActions.MPG_IO | CompareActions.SetIOPulse | CompareActions.MPG_IO_Pulse | CompareActions.CMP;
            #endregion
            #region ▲比较输出特性 - 2D

            Compare2DFeature.Enabled = true;
            Compare2DFeature.CompareActions = CompareActions.SetIO | CompareActions.MPG_IO | CompareActions.SetIOPulse | CompareActions.MPG_IO_Pulse | CompareActions.CMP;
            #endregion

            #region ▲比较输出特性 - 角度

            CompareHFeature.Enabled = true;
            // Four angle-compare channels are declared for this card.
            CompareHFeature.CompareHNum = 4;
            #endregion

            #region ▲手轮特性

            HandwheelFeature.Enabled = true;
            #endregion
            #region ▲CAN特性

            CANFeature.Enabled = true;
            CANFeature.NodeNumMax = 8;
            #endregion

            #region ▲CANOpen特性

            CANOpenFeature.Enabled = false;
            #endregion

            #region ▲EtherCAT特性

            // With EtherCAT off, FirmwareUpdate and ColdReset take their non-EtherCAT branches
            // unless this flag is changed after construction.
            EtherCATFeature.Enabled = false;
            #endregion

            #region ▲跟踪特性

            TraceFeature.Enabled = false;
            #endregion
        }


        /// <summary>
        /// 函数：连接错误时执行
        /// </summary>
        private void Client_ErrorDisconnect(object sender, EventArgs e)
        {
            // The flag is cleared before OnConnectError runs, so handlers of that notification
            // already see the disconnected state. Later calls to the guarded methods then return
            // NoConnect.
            IsConnected = false;
            OnConnectError();
        }

        #endregion
        #region ※设备控制函数

        #region ★获得从站信息

        /// <summary>
        /// 函数：获取从站信息
        /// </summary>
        public override MotionControllerResult NmcGetAxisSlaveInfo(int axis, ref struct_Axis_Slave_Info axis_slave_info)
        {
            // NoSupport is returned only when both EtherCAT and RTEX are off. The constructor
            // turns EtherCAT off but does not set RTEXFeature here, so the result depends on how
            // that flag is set elsewhere.
            if (!EtherCATFeature.Enabled && !RTEXFeature.Enabled)
            {
                return MotionControllerResult.NoSupport;
            }
            Boolean retvalue = false;
            // The axis index is narrowed to ushort, and the client fills axis_slave_info in place
            // through the ref parameter.
            retvalue = this.Client.NmcGetAxisSlaveInfo((ushort)axis, ref axis_slave_info);
            if (retvalue == true)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }

        }
        #endregion

        #region ★从站别名相关

        /// <summary>
        /// 函数：  配置从站别名操作
        /// </summary>
        public override MotionControllerResult EtherCATSetSlaveAlias(int portnum, int auto_address, uint alias_address)
        {
            if (!EtherCATFeature.Enabled && !RTEXFeature.Enabled)
            {
                return MotionControllerResult.NoSupport;
            }
            Boolean retvalue = false;
            // The caller's port number is mapped through EtherCATGetPortId before it reaches the
            // client. The auto address is narrowed to ushort, and the alias is passed unchanged.
            retvalue = this.Client.NmcSetSlaveAlias(EtherCATGetPortId(portnum), (ushort)auto_address, alias_address);
            if (retvalue == true)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// 函数：读取从站别名
        /// </summary>

        public override MotionControllerResult EtherCATGetSlaveAlias(int portnum, int auto_address, ref uint alias_address)
        {
            if (!EtherCATFeature.Enabled && !RTEXFeature.Enabled)
            {
                return MotionControllerResult.NoSupport;
            }
            Boolean retvalue = false;
            // This applies the same port mapping and feature gate as the setter, and the alias
            // comes back through the ref parameter.
            retvalue = this.Client.NmcGetSlaveAlias(EtherCATGetPortId(portnum), (ushort)auto_address, ref alias_address);
            if (retvalue == true)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        #endregion

        #region ★急停相关

        /// <summary>
        /// 函数：急停
        /// </summary>
        public override MotionControllerResult EmgStop()
        {
            bool retvalue = false;
            // The stop command goes to the client without a connection check, so it is attempted
            // in every state.
            retvalue = this.Client.EmgStop();
            if (retvalue == true)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        #endregion

        #region ★固件刷新

        /// <summary>
        /// 函数：刷新固件文件
        /// </summary>
        public override MotionControllerResult FirmwareUpdate(string path)
        {
            if (!this.IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool retvalue = false;
            // The EtherCAT branch goes through the generic file-download call with an empty second
            // argument and a type code. Otherwise the dedicated firmware download is used.
            if (this.EtherCATFeature.Enabled)
            {
                retvalue = this.Client.Downloadfile(path, "", 0x03);
            }
            else
            {
                retvalue = this.Client.DownloadFirmware(path);
            }
            if(retvalue==true)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        #endregion

        #region ★系统重启

        /// <summary>
        /// 函数：热复位系统
        /// </summary>
        public override MotionControllerResult WarmReset()
        {
            if (!this.IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool retvalue = false;
            retvalue = this.Client.SoftReset();
            if (retvalue == true)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        ///<summary>
        /// 冷复位系统
        ///</summary>
        public override MotionControllerResult ColdReset()
        {
            if (!this.IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            // Cold reset is split by card type. The EtherCAT path calls ColdReset, and the other
            // path calls BoardReset. Both map the client's boolean the same way.
            if (this.EtherCATFeature.Enabled)//ECAT板卡的冷启动命令
            {
                bool retvalue = false;
                retvalue = this.Client.ColdReset();
                if (retvalue == true)
                {
                    return MotionControllerResult.Success;
                }
                else
                {
                    return MotionControllerResult.Error;
                }
            }
            else//传统运动板卡的冷启动命令
            {
                bool retvalue = false;
                retvalue = this.Client.BoardReset();
                if (retvalue == true)
                {
                    return MotionControllerResult.Success;
                }
                else
                {
                    return MotionControllerResult.Error;
                }
            }
        }
        /// <summary>
        /// 原始固件复位
        /// </summary>
        public override MotionControllerResult OriginalReset()
        {
            if (!this.IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool retvalue = false;
            // This is guarded only by the connection check, with no branching on card type.
            retvalue = this.Client.OriginalReset();
            if (retvalue == true)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        #endregion

        #region ★获得进度

        /// <summary>
        /// 函数：获取进度值。用于复位、刷新固件的进度查询
        /// </summary>
        public override MotionControllerResult GetProgress(ref double progress)
        {
            // The connection check comes first, so a disconnected card reports NoConnect even when
            // progress is not supported.
            if (!this.IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            else if (!this.SystemFeature.ProgressEnabled)
            {
                return MotionControllerResult.NoSupport;
            }
            bool retvalue = false;
            retvalue = this.Client.GetProgress(ref progress);
            if (retvalue == true)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        #endregion

        #region ★获得版本号

        /// <summary>
        /// 函数：获取板卡版本号
        /// </summary>
        public override MotionControllerResult GetCardVersion(ref uint version)
        {
            if (!this.IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool retvalue = false;
            // The version is written through the ref parameter by the client. This method only
            // maps the success flag.
            retvalue = this.Client.GetCardVersion(ref version);
            if (retvalue == true)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// 函数：获取板卡固件版本号
        /// </summary>
        public override MotionControllerResult GetCardSoftVersion(ref uint firmid, ref uint subfirmid)
        {
            if (!this.IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool retvalue = false;
            // The main and sub firmware identifiers are both returned through ref parameters in
            // one client call.
            retvalue = this.Client.GetCardSoftVersion(ref firmid, ref subfirmid);
            if (retvalue == true)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// 函数：获取支持库文件的版本号
        /// </summary>
        public override MotionControllerResult GetCardLibVersion(ref uint version)
        {
            if (!this.IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool retvalue = false;
            retvalue = this.Client.GetCardLibVersion(ref version);
            if (retvalue == true)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// 函数：获取支库发行日期
        /// </summary>
        public override MotionControllerResult GetReleaseVersion(ref string version)
        {
            if (!this.IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool retvalue = false;
            // The release string is filled in by the client through the ref parameter.
            retvalue = this.Client.GetReleaseVersion(ref version);
            if (retvalue == true)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// 函数：获取固件类型
        /// </summary>
        public override MotionControllerResult GetFirmwareBootType(ref ushort type)
        {
            if (!this.IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool retvalue = false;
            // The boot type is returned as a raw ushort, and its values are interpreted by the
            // caller.
            retvalue = this.Client.GetFirmwareBootType(ref type);
            if (retvalue == true)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }


        #endregion

        #region ★获取设备资源个数

        /// <summary>
        /// 函数：获取运动轴总数
        /// </summary>
        public override MotionControllerResult GetAxisNum(ref int num)
        {
            if (!this.IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool retvalue = false;
            // The device count arrives in a UInt32 temporary and is copied into num only on
            // success, so num keeps its prior value on failure. For example, 8 becomes 8, and in
            // an unchecked context a count above int.MaxValue would turn negative.
            UInt32 axisnum = 0;
            retvalue = this.Client.GetTotalAxisNum(ref axisnum);
            if (retvalue == true)
            {
                num = (int)axisnum;
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// 函数：获取插补坐标系总数
        /// </summary>
        public override MotionControllerResult GetLinerNum(ref int num)
        {
            // Unlike GetAxisNum, this method has no connection check before querying the client.
            bool retvalue = false;
            UInt32 linernum = 0;
            retvalue = this.Client.GetTotalLinerNum(ref linernum);
            if (retvalue == true)
            {
                // This uses the same uint-to-int copy as GetAxisNum, and num is left untouched
                // when the client reports failure.
                num = (int)linernum;
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// 函数：获取通用IO数目
        /// </summary>
        public override MotionControllerResult GetIONum(ref int innum, ref int outnum)
        {
            if (!this.IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool retvalue = false;
            // Both counts are passed straight to the client by ref. Unlike GetAxisNum, they are
            // not staged in temporaries.
            retvalue = this.Client.GetTotalIONum(ref innum, ref outnum);
            if (retvalue == true)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// 函数：获取模拟量总数
        /// </summary>
        public override MotionControllerResult GetADCNum(ref int innum, ref int outnum)
        {
            if (!this.IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            
            // When connected, the result is always NoSupport, and innum and outnum are never
            // written. This agrees with the disabled AD and DA features.
            return MotionControllerResult.NoSupport;
        }

        #endregion

        #endregion
    }
}
