/*
 * Implements the fieldbus half of the LTDMC controller: EtherCAT axis queries and PDO access, RTEX
 * setup, parameters, logs and cycles, plus error-code lookup, trace, message buffer, EZ latch and
 * position-table calls. Most methods first return NoConnect when not connected, and many also
 * return NoSupport when the matching EtherCAT or RTEX feature is off. They then turn the caller's
 * axis or port number into a controller id, make one Client call, and map its bool result to
 * Success or Error. EtherCAT and later methods translate axes through ToAxisIndex, while the RTEX
 * parameter, slave-info and reset calls pass the axis number unchanged. State kept between calls
 * is the node remembered by RTEXStartLog for RTEXStopLog, and the SimulateMode flag in
 * SystemFeature.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Evmenex.DMC.IDE.Motion
{
    public partial class MotionControllerLTDMC:MotionControllerBase
    {
        #region FieldBus

        /// <summary>
        /// Fills the caller's array with the CIA402 state of consecutive axes in one controller
        /// read. Returns NoConnect or NoSupport before touching the array, and Error without
        /// writing any entry if the read fails.
        /// </summary>
        public override MotionControllerResult EtherCATGetAxisStateMachine(MotionControllerAxisStateMachines[] state)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.EtherCATFeature.Enabled) return MotionControllerResult.NoSupport;//数据的有效性和合法性检查

            // A null or empty array counts as success with nothing read, so no controller call is
            // made for it.
            if (state == null || state.Length <= 0) return MotionControllerResult.Success;

            // The scratch buffer matches the caller's length. The call receives the fixed value
            // 255 instead of a mapped axis, plus a reference to the first element. The loop then
            // reads every entry, so the code relies on the call filling the buffer from that
            // element onward.
            ushort[] stm = new ushort[state.Length];//CIA402 状态机状态
            if (Client.NMCGetAxisStateMachine((ushort)255, ref stm[0]))//读取设备中的信息 读取状态机状态
            {
                for (int i = 0; i < state.Length; i++)
                {
                    // The raw word is cast straight to the enum with no range check, so a value
                    // the enum does not name passes through as a plain number.
                    state[i] = (MotionControllerAxisStateMachines)stm[i];
                }

                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;//控制器错误
            }
        }

        /// <summary>
        /// Array form of the axis-type query, built like EtherCATGetAxisStateMachine above: one
        /// read with 255 into a buffer sized to the caller's array, then a per-entry translation.
        /// Unlike the state-machine query it is allowed when either EtherCAT or RTEX is enabled.
        /// </summary>
        public override MotionControllerResult EtherCATGetAxisType(MotionControllerAxisTypes[] type)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.EtherCATFeature.Enabled && !this.RTEXFeature.Enabled) return MotionControllerResult.NoSupport;
            //数据的有效性和合法性检查

            if (type == null || type.Length <= 0) return MotionControllerResult.Success;

            ushort[] types = new ushort[type.Length];
            if (Client.NMCGetAxisType((ushort)255, ref types[0]))//读取设备中的信息
            {
                for (int i = 0; i < type.Length; i++)
                {
                    // Translates controller type codes into the enum. Codes 3 and 10 both become
                    // Pulse. Any unlisted code, for example 5 or 13, becomes Unknown rather than
                    // failing the call.
                    switch (types[i])
                    {
                        case (ushort)0: type[i] = MotionControllerAxisTypes.Virtual; break;
                        case (ushort)1: type[i] = MotionControllerAxisTypes.EtherCAT; break;
                        case (ushort)2: type[i] = MotionControllerAxisTypes.RTEX; break;
                        case (ushort)3: type[i] = MotionControllerAxisTypes.Pulse; break;
                        case (ushort)4: type[i] = MotionControllerAxisTypes.CANOpen; break;

                        case (ushort)10: type[i] = MotionControllerAxisTypes.Pulse; break;	// 脉冲轴;
                        case (ushort)11: type[i] = MotionControllerAxisTypes.Ect_Pulse_Type_06DP; break;	// Ect脉冲轴 06DP;
                        case (ushort)12: type[i] = MotionControllerAxisTypes.Ect_Pulse_Type_02DP; break;	// Ect脉冲轴 02DP;

                        default: type[i] = MotionControllerAxisTypes.Unknown; break;
                    }
                }

                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;//控制器错误
            }
        }

        /// <summary>
        /// Single-axis state read. The caller's axis number goes through ToAxisIndex, and state is
        /// written only when the read succeeds, so on Error the caller's value is left as it was.
        /// </summary>
        public override MotionControllerResult EtherCATGetAxisStateMachine(int axis, ref MotionControllerAxisStateMachines state)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.EtherCATFeature.Enabled) return MotionControllerResult.NoSupport;//数据的有效性和合法性检查

            ushort s = 0;
            if (Client.NMCGetAxisStateMachine(this.ToAxisIndex(axis), ref s))//读取设备中的信息 读取状态机状态
            {
                state = (MotionControllerAxisStateMachines)s;
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error; //控制器错误
            }
        }

        /// <summary>
        /// Single-axis version of the type query, with the same code table as the array form. Both
        /// tables must be kept in step when a code is added.
        /// </summary>
        public override MotionControllerResult EtherCATGetAxisType(int axis, ref MotionControllerAxisTypes type)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.EtherCATFeature.Enabled && !this.RTEXFeature.Enabled) return MotionControllerResult.NoSupport;
            
            ushort s = 0;
            if (Client.NMCGetAxisType(this.ToAxisIndex(axis), ref s))//读取设备中的信息
            {
                switch (s)
                {
                    case (ushort)0: type =  MotionControllerAxisTypes.Virtual; break;
                    case (ushort)1: type =  MotionControllerAxisTypes.EtherCAT; break;
                    case (ushort)2: type =  MotionControllerAxisTypes.RTEX; break;
                    case (ushort)3: type =  MotionControllerAxisTypes.Pulse; break;
                    case (ushort)4: type =  MotionControllerAxisTypes.CANOpen; break;

                    case (ushort)10: type =  MotionControllerAxisTypes.Pulse; break;	// 脉冲轴;
                    case (ushort)11: type =  MotionControllerAxisTypes.Ect_Pulse_Type_06DP; break;	// Ect脉冲轴 06DP;
                    case (ushort)12: type =  MotionControllerAxisTypes.Ect_Pulse_Type_02DP; break;	// Ect脉冲轴 02DP;

                    default:  type =  MotionControllerAxisTypes.Unknown; break;
                }
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;  //控制器错误
            }
        }

        /// <summary>
        /// The status word, control mode and control word getters below follow one pattern:
        /// connection and EtherCAT checks, then a mapped-axis read straight into the caller's ref
        /// variable.
        /// </summary>
        public override MotionControllerResult EtherCATGetAxisStatusWord(int axis, ref int word)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.EtherCATFeature.Enabled) return MotionControllerResult.NoSupport;
            
            if (Client.NMCGetAxisStatusWord(this.ToAxisIndex(axis), ref word))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        public override MotionControllerResult EtherCATGetAxisSettingControlMode(int axis, ref int mode)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.EtherCATFeature.Enabled) return MotionControllerResult.NoSupport;
            
            if (Client.NMCGetAxisSettingControlMode(this.ToAxisIndex(axis), ref mode))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        
        public override MotionControllerResult EtherCATGetAxisControlWord(int axis, ref int word)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.EtherCATFeature.Enabled) return MotionControllerResult.NoSupport;
            
            if (Client.NMCGetAxisControlWord(this.ToAxisIndex(axis), ref word))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Unlike the getters around it, this checks only the connection, not the EtherCAT feature
        /// flag, so it reaches the controller even when EtherCAT is off.
        /// </summary>
        public override MotionControllerResult EtherCATSetAxisEnable(int axis, bool enable)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;

            if (Client.NMCSetAxisEnable(this.ToAxisIndex(axis),enable))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        
        /// <summary>
        /// Writes the slave address and sub-address of the mapped axis directly into the caller's
        /// variables. Whatever the Client call leaves there is kept even when Error is returned.
        /// </summary>
        public override MotionControllerResult EtherCATGetAxisNodeAddress(int axis, ref int slaveaddr, ref int subaddr)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.EtherCATFeature.Enabled) return MotionControllerResult.NoSupport;

            Boolean returnflag = false;
            returnflag = Client.NMCGetAxisNodeAddress(this.ToAxisIndex(axis), ref slaveaddr, ref subaddr);
           
            if (returnflag)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Port numbers, unlike axes, are translated with EtherCATGetPortId before being sent.
        /// </summary>
        public override MotionControllerResult EtherCATGetTotalSlaves(int port, ref int totalslaves)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.EtherCATFeature.Enabled) return MotionControllerResult.NoSupport;

            Boolean returnflag = false;
            returnflag = Client.NMCGetTotalSlaves(this.EtherCATGetPortId(port), ref totalslaves);

            if (returnflag)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Converts the run-mode enum into the numeric mode the controller takes: PP becomes 1 and
        /// CSP becomes 8. Only the connection is checked here.
        /// </summary>
        public override MotionControllerResult EtherCATSetAxisRunMode(int axis, EtherCATAxisRunModes mode)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;

            int tmp = 0;
            // Any enum value other than PP or CSP skips both cases and leaves tmp at 0, which is
            // then sent as the mode.
            switch (mode)
            {
                case EtherCATAxisRunModes.PP:
                    tmp = 1;
                    break;
                case EtherCATAxisRunModes.CSP:
                    tmp = 8;
                    break;
            }
            if (Client.NMCSetAxisRunMode(this.ToAxisIndex(axis), tmp))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// Reads the mode back through the same call used by EtherCATGetAxisSettingControlMode and
        /// maps it to the enum: 1 gives PP, 8 gives CSP.
        /// </summary>
        public override MotionControllerResult EtherCATGetAxisRunMode(int axis, ref EtherCATAxisRunModes mode)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;

            int tmp = 0;
            if (Client.NMCGetAxisSettingControlMode(this.ToAxisIndex(axis), ref tmp))
            {
                switch (tmp)
                {
                    case 1:
                        mode = EtherCATAxisRunModes.PP;
                        break;
                    case 8:
                        mode = EtherCATAxisRunModes.CSP;
                        break;
                    // Every other number, for example 0 or 6, is reported as CSP, so this getter
                    // never yields a mode outside the two enum values it handles.
                    default:
                        mode = EtherCATAxisRunModes.CSP;
                        break;
                }
                
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        
        /// <summary>
        /// Writes len at addr through the EtherCAT port id. The RX read and TX read below share
        /// these arguments but read into the caller's ref value instead.
        /// </summary>
        public override MotionControllerResult EtherCATWriteRXPDO(int port, int addr, int len, uint value)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.EtherCATFeature.Enabled) return MotionControllerResult.NoSupport;

            Boolean returnflag = false;
            returnflag = Client.NMCWriteRXPDO(this.EtherCATGetPortId(port), addr, len, value);

            if (returnflag)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        public override MotionControllerResult EtherCATReadRXPDO(int port, int addr, int len, ref uint value)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.EtherCATFeature.Enabled) return MotionControllerResult.NoSupport;

            Boolean returnflag = false;
            returnflag = Client.NMCReadRXPDO(this.EtherCATGetPortId(port), addr, len, ref value);

            if (returnflag)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        public override MotionControllerResult EtherCATReadTXPDO(int port, int addr, int len,ref uint value)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.EtherCATFeature.Enabled) return MotionControllerResult.NoSupport;

            Boolean returnflag = false;
            returnflag = Client.NMCReadTXPDO(this.EtherCATGetPortId(port), addr, len, ref value);

            if (returnflag)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// RTEX methods translate their port with RTEXGetPortId, not the EtherCAT mapping. This
        /// pair reads or clears the port's error code when the RTEX feature is enabled.
        /// </summary>
        public override MotionControllerResult RTEXGetErrorCode(int port, ref int errorcode)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.RTEXFeature.Enabled) return MotionControllerResult.NoSupport;
            
            Boolean returnflag = false;
            returnflag = Client.NMCGetErrorCode(this.RTEXGetPortId(port), ref errorcode);

            if (returnflag)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        public override MotionControllerResult RTEXClearErrorCode(int port)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.RTEXFeature.Enabled) return MotionControllerResult.NoSupport;

            Boolean returnflag = false;
            returnflag = Client.NMCClearErrorCode(this.RTEXGetPortId(port));

            if (returnflag)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// Scans the RTEX port by calling NMCStartConnect. The info array is passed by ref, so the
        /// Client call may replace the caller's array. No feature check is made.
        /// </summary>
        public override MotionControllerResult RTEXScan(int port, ref ushort[] info)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;

            Boolean returnflag = false;

            returnflag = Client.NMCStartConnect(this.RTEXGetPortId(port), ref info);

            if (returnflag)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Picks one of four Client getters by info type. The axis number is passed as given,
        /// without ToAxisIndex.
        /// </summary>
        public override MotionControllerResult RTEXGetSlaveInfo(RTEXSalveInfoTypes type, int axis, ref string info)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;

            Boolean returnflag = false;
            switch (type)
            {
                case RTEXSalveInfoTypes.Vendor:
                    returnflag = Client.NMCGetVendorInfo(axis, ref info);
                    break;
                case RTEXSalveInfoTypes.Type:
                    returnflag = Client.NMCGetSlaveTypeInfo(axis, ref info);
                    break;
                case RTEXSalveInfoTypes.Name:
                    returnflag = Client.NMCGetSlaveNameInfo(axis, ref info);
                    break;
                case RTEXSalveInfoTypes.Version:
                    returnflag = Client.NMCGetSlaveVersionInfo(axis, ref info);
                    break;
                // An info type outside the four handled cases makes no controller call and reports
                // Error, leaving info untouched.
                default:
                    returnflag = false;
                    break;
            }
            if (returnflag)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// Sends the settings text to the controller as a memory file. The text is UTF-8 encoded,
        /// the file name is empty and the type number is 201, which the code marks as RTEX.
        /// </summary>
        public override MotionControllerResult RTEXDownloadSettings(string data)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;

            bool r = false;
            byte[] datas = Encoding.UTF8.GetBytes(data);

            r = Client.DownloadMemFile(datas, "", 201); //201 RTEX
            
            if (r)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        
        /// <summary>
        /// Reverse of RTEXDownloadSettings, using the same empty name and type 201, and decoding
        /// the returned bytes as UTF-8.
        /// </summary>
        public override MotionControllerResult RTEXUploadSettings(ref string data)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;

            bool r = false;
            byte[] datas = null;

            r = Client.UploadMemFile(ref datas, "", 201);//201 RTEX

            if (r)
            {
                // A successful upload with no bytes sets data to null, not to an empty string, so
                // callers must handle null on Success.
                if (datas == null || datas.Length <= 0)
                {
                    data = null;
                }
                else
                {
                    data = Encoding.UTF8.GetString(datas);
                }
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// RTEX parameter access by index and sub-index. The axis is passed unchanged rather than
        /// through ToAxisIndex.
        /// </summary>
        public override MotionControllerResult RTEXWriteParamter(int axis, int index, int subindex, int data)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            Boolean returnflag = false;
            
            // The cast keeps the bit pattern: data -1 is sent as 0xFFFFFFFF, and
            // RTEXReadParamter's reverse cast turns that back into -1.
            returnflag = Client.NMCWriteParamter(axis, index, subindex, (uint)data);

            if (returnflag)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        public override MotionControllerResult RTEXReadParamter(int axis, int index, int subindex,ref int data)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
	
            Boolean returnflag = false;
            UInt32 tmpdata = 0;
            returnflag = Client.NMCReadParamter(axis, index, subindex, ref tmpdata);

            if (returnflag)
            {
                // data is assigned only on success, so after Error it keeps the caller's previous
                // value.
                data = (int)tmpdata;
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads a parameter's attribute word straight into the caller's uint. No sign conversion
        /// is done, unlike RTEXReadParamter.
        /// </summary>
        public override MotionControllerResult RTEXReadParamterAttr(int axis, int index, int subindex, ref uint data)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
	 
            Boolean returnflag = false;
            returnflag = Client.NMCReadParamterAttr(axis, index, subindex, ref data);

            if (returnflag)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Asks the slave on this axis to write to its EEPROM. The axis is again used unmapped.
        /// </summary>
        public override MotionControllerResult RTEXWriteSlaveEEPROM(int axis)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;

            Boolean returnflag = false;
            returnflag = Client.NMCWriteSlaveEEPROM(axis);

            if (returnflag)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Switches the controller work mode without a connection check. simulate true sends 0 and
        /// false sends 1.
        /// </summary>
        public override MotionControllerResult RTEXSetSimulateMode(bool simulate)
        {
            ushort tmp = (ushort)(simulate ? 0 : 1);
            if (Client.NMCSetControllerWorkMode(tmp))
            {
                // The cached SimulateMode in SystemFeature changes only after the controller
                // accepts the new mode, so a failed call leaves the cache matching the old mode.
                this.SystemFeature.SimulateMode = simulate;
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Inverse of RTEXSetSimulateMode: work mode 0 reads as simulate true, and any other value,
        /// such as 1 or 2, reads as false.
        /// </summary>
        public override MotionControllerResult RTEXGetSimulateMode(ref bool simulate)
        {
            ushort tmp = 0; 
            if (Client.NMCGetControllerWorkMode(ref tmp))
            {
                simulate = tmp == 0 ? true : false;
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Sets the command cycle time first, then the cycle time, both on the same RTEX port id.
        /// The Client results are not checked, and Success is returned once both calls are made.
        /// </summary>
        public override MotionControllerResult RTEXSetCycle(int port, uint time, uint cmdtime)
        {
            Client.NMCSetCmdCycleTime(this.RTEXGetPortId(port), cmdtime);
            Client.NMCSetCycleTime(this.RTEXGetPortId(port), time);
            return MotionControllerResult.Success;
        }

        /// <summary>
        /// Reads both cycle times into the caller's variables in the same order as RTEXSetCycle,
        /// again returning Success whatever the two calls report.
        /// </summary>
        public override MotionControllerResult RTEXGetCycle(int port, ref uint time, ref uint cmdtime)
        {
            Client.NMCGetCmdCycleTime(this.RTEXGetPortId(port), ref cmdtime);
            Client.NMCGetCycleTime(this.RTEXGetPortId(port), ref time);
            return MotionControllerResult.Success;
        }

        /// <summary>
        /// Starts logging of one node on the port by passing true to NMCStartLog.
        /// </summary>
        public override MotionControllerResult RTEXStartLog(int port, UInt16 node)
        {
            Boolean returnflag = false;
            returnflag = Client.NMCStartLog(this.RTEXGetPortId(port), node, true);

            if (returnflag)
            {
                // The node is remembered only when the start succeeds, because RTEXStopLog has no
                // node argument and stops whichever node was stored here.
                _RTEXStartLogNode = node;
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        public override MotionControllerResult RTEXStopLog(int port)
        {
            Boolean returnflag = false;
            // Stop uses the same Client call with false. If no start has succeeded yet, the stored
            // node keeps its earlier value, whatever that is.
            returnflag = Client.NMCStartLog(this.RTEXGetPortId(port), _RTEXStartLogNode, false);

            if (returnflag)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        
        /// <summary>
        /// Reads one live log sample of eight 32-bit words and unpacks it into 16 RX bytes and 16
        /// TX bytes. This relies on RTEXLogDataItem providing RX and TX arrays with at least 16
        /// entries each.
        /// </summary>
        public override MotionControllerResult RTEXGetLog(int port, UInt16 node, ref RTEXLogDataItem data)
        {
            Boolean returnflag = false;
            UInt32[] tmp = new uint[8];

            returnflag = Client.NMCGetLog(this.RTEXGetPortId(port), node, tmp);
            
            if (returnflag)
            {
                data = new RTEXLogDataItem();

                // Words 0 to 3 hold the RX bytes, least significant byte first. For example tmp[1]
                // = 0x44332211 gives RX[4]=0x11, RX[5]=0x22, RX[6]=0x33 and RX[7]=0x44.
                for (int i = 0; i < 4; i++)
                {
                    UInt32 datas = tmp[i];
                    for (int j = 0; j < 4; j++)
                    {
                        data.RX[i * 4 + j] = (Byte)(datas >> (j * 8));
                    }
                }
                // Words 4 to 7 are unpacked the same way into TX, so tmp[4] fills TX[0] to TX[3].
                for (int i = 0; i < 4; i++)
                {
                    UInt32 data2 = tmp[4 + i];
                    for (int j = 0; j < 4; j++)
                    {
                        data.TX[i * 4 + j] = (Byte)(data2 >> (j * 8));
                    }
                }

                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Configures automatic log capture. The tx flag is sent as 1 or 0, and the byte index,
        /// mask, condition and counter are passed as given.
        /// </summary>
        public override MotionControllerResult RTEXConfigAutoLog(bool enable, bool tx, UInt16 byteindex, UInt16 mask, UInt16 condition, UInt16 counter)
        {
            Boolean returnflag = false;
            returnflag = Client.NMCConfigAutoLog( enable, (UInt16)( tx? 1: 0), byteindex, mask, condition, counter);

            if (returnflag)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Uploads the stored log as a memory file and splits it into fixed 36-byte records. It
        /// uses the same call as RTEXUploadSettings but with type 150 instead of 201.
        /// </summary>
        public override MotionControllerResult RTEXUploadLog(ref RTEXLogDataCollection data)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;

            bool r = false;
            byte[] datas = null;

            r = Client.UploadMemFile(ref datas, "", 150);

            if (r)
            {
                // When the upload succeeds but returns no bytes, data is not replaced at all: the
                // caller's previous collection is kept and Success is still returned.
                if (datas != null && datas.Length > 0)
                {
                    data = new RTEXLogDataCollection();
                    // Integer division drops a partial trailing record. For example, 100 bytes
                    // give 2 records, and the last 28 bytes are ignored.
                    int cnt = datas.Length / 36;
                    for (int i = 0; i < cnt; i++)
                    {
                        RTEXLogDataItem tmp = new RTEXLogDataItem();
                        for (int j = 0; j < 16; j++)
                        {
                            // In each record, bytes 0 to 3 are skipped, bytes 4 to 19 are RX and
                            // bytes 20 to 35 are TX. Record 1 therefore reads RX from bytes 40 to
                            // 55.
                            tmp.RX[j] = datas[i * 36 + 4 + j];
                        }
                        for (int j = 0; j < 16; j++)
                        {
                            tmp.TX[j] = datas[i * 36 + 20 + j];
                        }
                        data.Add(tmp);
                    }
                }
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reports whether logging runs on the port. Any nonzero state counts as running, and run
        /// is written only on success.
        /// </summary>
        public override MotionControllerResult RTEXGetLogState(int port, ref bool run)
        {
            Boolean ret = false;
            uint tmp = 0;
         
            ret = Client.NMCGetLogState(this.RTEXGetPortId(port), ref tmp);
            
            if (ret)
            {
                run = !(tmp == 0);
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Resets the drive on the given axis, cast directly to ushort rather than mapped through
        /// ToAxisIndex. No connection check is made.
        /// </summary>
        public override MotionControllerResult RTEXDriverReset(int axis)
        {
            Boolean ret = false;
            ret = Client.NMCDriverReset((ushort)axis);

            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        #endregion

        /// <summary>
        /// Fixed XML file names returned through the overrides, one for controller error codes and
        /// one for bus error codes, as the property names say.
        /// </summary>
        protected override string ErrorCodeFileName
        {
            get { return "ErrorCode_LTDMC.xml"; }
        }

        protected override string BusErrorCodeFileName
        {
            get { return "ErrorCode_LTDMC_NMC.xml"; }
        }

        /// <summary>
        /// Collapses the whole range 12288 to 16383 (0x3000 to 0x3FFF) onto the single description
        /// for 12288. For example, code 13000 returns the text for 12288, while 20000 is looked up
        /// as itself.
        /// </summary>
        public override string BusGetErrorCodeDescription(int code)
        {
            if (code >= 12288 && code <= 16383)
            {
                return base.BusGetErrorCodeDescription(12288);
            }
            else
            {
                return base.BusGetErrorCodeDescription(code);
            }
        }

        /// <summary>
        /// Maps a caller's axis number to the controller's axis id through AxisList. For example,
        /// with AxisList [3, 5], index 1 gives 5.
        /// </summary>
        protected  UInt16 ToAxisIndex(int index)
        {
            if (index < this.AxisList.Count)
            {
                UInt16 axis = (UInt16)this.AxisList[index];
                return axis;
            }
            else
            {
                // Numbers at or beyond AxisList.Count are cast and passed through unchanged, so
                // with the list above, index 4 gives 4.
                return (UInt16)index;
            }
        }
        /// <summary>
        /// Maps each element in order with the single-axis overload, producing an array of the same
        /// length. The List overload below copies to an array and reuses this one.
        /// </summary>
        protected  UInt16[] ToAxisIndex(int[] index)
        {
            UInt16[] axis = new ushort[index.Length];
            for (int i = 0; i < index.Length; i++)
            {
                axis[i] = this.ToAxisIndex(index[i]);
            }
            return axis;
        }
        protected  UInt16[] ToAxisIndex(List<int> index)
        {
            return this.ToAxisIndex(index.ToArray());
        }

        #region funNewAdd

        /// <summary>
        /// Reads the current fieldbus fault for a channel: axis, error type, slave address and bus
        /// error code, each written into the caller's variables.
        /// </summary>
        public override MotionControllerResult GetCurrentFieldbusStateInfo(ushort channel, ref ushort axis, ref ushort errorType, ref ushort slaveAddr, ref uint errorFieldbusCode)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (Client.GetCurrentFieldbusStateInfo(channel, ref axis, ref errorType, ref slaveAddr, ref errorFieldbusCode))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads up to readErrorNum fault records into the four ref arrays and reports the total
        /// and actual counts. The arrays are passed by ref, so the Client call may replace them.
        /// </summary>
        public override MotionControllerResult GetDetailFieldbusStateInfo(ushort channel, uint readErrorNum, ref uint totalNum, ref uint actualNum, ref ushort[] axisList, ref ushort[] errorTypeList, ref ushort[] slaveAddrList, ref uint[] errorFieldbusCodeList)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (Client.GetDetailFieldbusStateInfo(channel, readErrorNum, ref totalNum, ref actualNum, ref axisList, ref errorTypeList, ref slaveAddrList, ref errorFieldbusCodeList))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Message buffer calls pass the index, size and console flag through unchanged after the
        /// connection check. GetData reads up to bufsize into the caller's string.
        /// </summary>
        public override MotionControllerResult MessageBufferEnable (ushort index, uint bufferSize, byte consoleEnable)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (Client.MessageBufferEnable(index, bufferSize, consoleEnable))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        public override MotionControllerResult MessageBufferDisable (ushort index)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (Client.MessageBufferDisable(index))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        public override MotionControllerResult MessageBufferGetData (ushort index, int bufsize, ref string data)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (Client.MessageBufferGetData(index, bufsize, ref data))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// The trace methods from here to TraceResetLostFlag are one-to-one wrappers: a connection
        /// check, then the Client call with the same arguments, then the bool mapped to Success or
        /// Error.
        /// </summary>
        public override MotionControllerResult TraceResetConfigObject ()
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (Client.TraceResetConfigObject())
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// All seven trace settings are forwarded as given, with no range checks here.
        /// TraceGetConfig returns the same seven values by ref.
        /// </summary>
        public override MotionControllerResult TraceSetConfig (short traceCycle, short lostHandle, 
            short traceType, short triggerObjectIndex, short triggerType, 
            int triggerMask, long triggerCondition)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (Client.TraceSetConfig( traceCycle,  lostHandle, 
                 traceType,  triggerObjectIndex,  triggerType, 
                 triggerMask,  triggerCondition))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        public override MotionControllerResult TraceGetConfig (ref short traceCycle, ref short lostHandle, 
            ref short traceType, ref short triggerObjectIndex, ref short triggerType, 
            ref int triggerMask, ref long triggerCondition)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (Client.TraceGetConfig( ref traceCycle, ref lostHandle, 
                 ref traceType, ref triggerObjectIndex, ref triggerType, 
                 ref triggerMask, ref triggerCondition))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Adds one traced object, described by data type, index, sub-index, slave id and byte
        /// count. TraceGetConfigObject reads one back by its object index.
        /// </summary>
        public override MotionControllerResult TraceAddConfigObject (short dataType, short dataIndex, 
            short dataSubIndex, short slaveId, short dataBytes)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (Client.TraceAddConfigObject( dataType,  dataIndex, 
                 dataSubIndex,  slaveId,  dataBytes))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        public override MotionControllerResult TraceGetConfigObject (short objectIndex, ref short dataType, ref short dataIndex, 
            ref short dataSubIndex, ref short slaveId, ref short dataBytes)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (Client.TraceGetConfigObject( objectIndex, ref dataType, ref dataIndex, 
                 ref dataSubIndex, ref slaveId, ref dataBytes))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Start, stop and reset of trace capture take no arguments and only report whether the
        /// controller accepted them.
        /// </summary>
        public override MotionControllerResult TraceDataStart()
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (Client.TraceDataStart())
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        public override MotionControllerResult TraceDataStop ()
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (Client.TraceDataStop())
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        public override MotionControllerResult TraceDataReset ()
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (Client.TraceDataReset())
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        public override MotionControllerResult TraceGetFlag (ref short startFlag, ref short triggeredFlag, ref short lostFlag)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (Client.TraceGetFlag( ref startFlag, ref triggeredFlag, ref lostFlag))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        public override MotionControllerResult TraceGetState (ref int validNum, ref int freeNum, ref int objectTotalBytes, ref int objectTotalNum)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (Client.TraceGetState( ref validNum, ref freeNum, ref objectTotalBytes, 
                 ref objectTotalNum))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Copies trace bytes into the caller's data array, which the caller allocates. bufSize is
        /// passed separately from the array and byteSize returns the count written.
        /// </summary>
        public override MotionControllerResult TraceGetData (int bufSize, byte[] data, ref int byteSize)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (Client.TraceGetData( bufSize,  data, ref byteSize))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        public override MotionControllerResult TraceResetLostFlag ()
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (Client.TraceResetLostFlag())
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// EZ latch methods map the axis through ToAxisIndex. Here the enable flag is sent as 1 or
        /// 0, and logic and source are passed as given.
        /// </summary>
        public override MotionControllerResult SetEzLatchMode (int axis, bool enable, UInt16 logic, UInt16 source)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (Client.SetEzLatchMode(ToAxisIndex(axis), (UInt16)(enable?1: 0), logic, source))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        public override MotionControllerResult GetEzLatchMode (int axis, ref bool enable, ref UInt16 logic, ref UInt16 source)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            UInt16 enableUint = 0;
            bool result = Client.GetEzLatchMode(ToAxisIndex(axis), ref enableUint, ref logic, ref source);
            // enable is set before the result is checked, so on Error it shows whatever value is
            // in enableUint, which starts at 0 (false). Only exactly 1 reads as true.
            enable = (enableUint == 1) ? true : false;
            if (result)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        public override MotionControllerResult GetEzLatchFlag (int axis, ref bool flag)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            Int16 flagUint = 0;
            bool result = Client.GetEzLatchFlag(ToAxisIndex(axis), ref flagUint);
            // Same pattern as GetEzLatchMode: only a flag value of exactly 1 gives true, so 2 or
            // -1 read as false, and flag is written even when Error is returned.
            flag = (flagUint == 1) ? true : false;
            if (result)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        public override MotionControllerResult ResetEzLatchFlag (int axis)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (Client.ResetEzLatchFlag(ToAxisIndex(axis)))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// The latched value is read straight into the caller's int. ResetEzLatchFlag above clears
        /// the flag that GetEzLatchFlag reports.
        /// </summary>
        public override MotionControllerResult GetEzLatchValue (int axis, ref int value)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (Client.GetEzLatchValue(ToAxisIndex(axis), ref value))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// EZ signal logic and mode go to the mapped axis unchanged. GetEzMode reads both back by
        /// ref.
        /// </summary>
        public override MotionControllerResult SetEzMode (int axis, bool ez_logic, ushort ez_mode)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (Client.SetEzMode(ToAxisIndex(axis), ez_logic, ez_mode))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        public override MotionControllerResult GetEzMode (int axis, ref bool ez_logic, ref ushort ez_mode)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (Client.GetEzMode(ToAxisIndex(axis), ref ez_logic, ref ez_mode))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        public override MotionControllerResult PttTableUnit (int axis, double[] timelist,double[] poslist)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            // The point count sent to the controller comes from timelist alone, so poslist is
            // expected to hold at least as many entries.
            if (Client.PttTableUnit(ToAxisIndex(axis), (UInt32)timelist.Length, timelist,poslist))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Like PttTableUnit, with an extra percent list. The count is again taken from timelist
        /// only, so the position and percent lists must hold at least that many entries.
        /// </summary>
        public override MotionControllerResult PtsTableUnit (int axis, double[] timelist,double[] poslist,double[] percentlist)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (Client.PtsTableUnit(ToAxisIndex(axis), (UInt32)timelist.Length, timelist,poslist,percentlist))
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        #endregion funNewAdd
    }
}
