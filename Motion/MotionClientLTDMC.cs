/*
 * Wraps the static LTDMC card API for one motion control card. The constructor fixes a card number
 * in _CardId, and almost every instance method passes its arguments plus that number to one LTDMC
 * function, reports the call through OutputMethodCall and turns the return code into a bool with
 * IsOk. A few static methods (board initialisation, card enumeration, release version, reset of
 * card 0) can run before any instance exists; they log through
 * MotionControllerContext.OutputMessage and judge success themselves, BoardInit on a positive
 * return and the others on 0. Getters that receive flags as numbers convert them to bool, and
 * methods whose native function returns the data itself copy it out and report true without
 * checking anything. Apart from the card number, the class keeps no state of its own between
 * calls.
 */
using System;
using System.Text;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// LTDMC运动控制卡运动控制接口实现类。
    /// </summary>
    public class MotionClientLTDMC : MotionClientBase
    {
        /// <summary>
        /// Card number passed as the first argument to nearly every LTDMC call in this class. It is
        /// set once in the constructor and never changed, so each instance addresses exactly one
        /// card. The static methods do not use it: they take a card number explicitly, or none at
        /// all.
        /// </summary>
        private ushort _CardId = 0;

        /// <summary>
        /// Only stores the card number and sends nothing to the hardware, so the board must already
        /// be initialised (see BoardInit) before the instance methods can do anything useful.
        /// base() runs MotionClientBase's parameterless constructor first.
        /// </summary>
        public MotionClientLTDMC(ushort cardid)
            : base()
        {
            this._CardId = cardid;
        }

        /// <summary>
        /// Fills the caller's struct_Axis_Slave_Info in place through the ref parameter. Unlike
        /// most methods here it never calls OutputMethodCall, so neither success nor failure is
        /// reported.
        /// </summary>
        public bool NmcGetAxisSlaveInfo(ushort axis, ref struct_Axis_Slave_Info axis_slave_info)
        {
            try
            {
                short rtn = LTDMC.nmc_get_slave_info(_CardId, axis, ref axis_slave_info);
                return IsOk(rtn);
            }
            catch (Exception ex)
            {
                // An exception thrown by the native call is caught and replaced by the fixed code
                // 24 passed through IsOk. The caller therefore always gets a bool and never sees
                // the exception, and ex itself is not used.
                return IsOk(24);
            }
        }

        /// <summary>
        /// portnum (int) and alias_address (uint) are cast to ushort, so values above 65535 wrap
        /// without warning: an alias of 65537 reaches the card as 1. The report still shows the
        /// caller's unconverted values, which can differ from what was actually sent.
        /// </summary>
        public bool NmcSetSlaveAlias(int portnum, ushort auto_address, uint alias_address)
        {
            short rtn = LTDMC.nmc_set_slave_alias(_CardId, (ushort)portnum, auto_address, (ushort)alias_address);
            OutputMethodCall("nmc_set_slave_alias", rtn, _CardId, portnum, auto_address, alias_address);
            return IsOk(rtn);
        }

        public bool NmcGetSlaveAlias(int portnum, ushort auto_address, ref uint alias_address)
        {
            // The native function writes a ushort, so the alias is read into temp and then widened
            // into the uint ref parameter.
            ushort temp = 0; 
            short rtn = LTDMC.nmc_get_slave_alias(_CardId, (ushort)portnum, auto_address, ref temp);
            // alias_address is overwritten whether or not the call succeeded. After a failure it
            // holds whatever ended up in temp, which starts as 0.
            alias_address = temp;
            OutputMethodCall("nmc_get_slave_alias", rtn, _CardId, portnum, auto_address, temp);
            return IsOk(rtn);
        }
    
        #region "底层函数实现"
      
        /// <summary>
        /// Tries dmc_board_init first and falls back to dmc8801_board_init when that returns zero
        /// or less. The method succeeds only if the value it ends with is positive. An exception
        /// from either native call makes it return false instead of propagating.
        /// </summary>
        public static bool BoardInit()
        {
            short rtn = 0;
            try 
            {
                rtn = LTDMC.dmc_board_init();
                // The second OutputMessage argument is true when the return is 0 or below, which
                // is the same condition that triggers the fallback just below.
                MotionControllerContext.OutputMessage(string.Format("dmc_board_init() = {0}", rtn), rtn<=0?true:false);
                if (rtn <= 0)
                {
                    // The fallback has its own try block, so an exception from dmc8801_board_init
                    // resets rtn to 0 here rather than reaching the outer handler. Either way the
                    // method then returns false.
                    try
                    {
                        rtn = LTDMC.dmc8801_board_init();
                        MotionControllerContext.OutputMessage(string.Format("dmc8801_board_init() = {0}", rtn), rtn <= 0 ? true : false); 
                    }
                    catch (Exception ex)
                    {
                        rtn = 0;
                    }
                }
            }
            catch(Exception ex)
            {
                rtn = 0; 
            }
            // Worked example: dmc_board_init returns 0 and the fallback returns 2, giving true. If
            // both return 0, or the first throws, the result is false.
            return rtn>0;
        }

        /// <summary>
        /// Static, so it can run before any instance exists. It reads the card list into fixed
        /// eight-entry buffers and reports the full call as one text line. On a 0 return it
        /// replaces the caller's arrays with exact-length copies of the first count entries. On any
        /// other return num and both arrays are left exactly as the caller passed them.
        /// </summary>
        public static bool GetCardList(ref int num, ref uint[] cardtypelist, ref ushort[] cardidlist)
        {
            ushort count = 0;
            // Two zeroed eight-slot buffers are handed to the native call, which reports in count
            // how many entries it used. The copy loop further down reads only the first count
            // slots.
            uint[] CardTypes = new uint[8]{0,0,0,0,0,0,0,0};
            ushort[] CardIds = new ushort[8]{0,0,0,0,0,0,0,0};
            short rtn = LTDMC.dmc_get_CardInfList(ref count, CardTypes, CardIds);

            StringBuilder callmsg = new StringBuilder();
            // Builds a log line shaped like dmc_get_CardInfList(2,[A1,B2],[0,1]) = 0. Card types
            // are printed in hexadecimal through ToString("X"), and card ids in decimal.
            callmsg.AppendFormat("dmc_get_CardInfList({0},",count);
            callmsg.Append("[");
            // Writes the first count-1 entries, each followed by a comma; the last entry is
            // appended below without one, so the list never ends in a comma. count is a ushort, so
            // count-1 is computed as an int: with count 0 it is -1 and the loop does not run.
            for(int i=0;i<count-1;i++)
            {
                callmsg.AppendFormat("{0},",CardTypes[i].ToString("X"));
            }
            // Guards the empty case. With count 0 there is no last element, and CardTypes[count -
            // 1] would index -1.
            if (count > 0)
            {
                callmsg.AppendFormat("{0}", CardTypes[count - 1].ToString("X"));
            }
            callmsg.Append("],");
            callmsg.Append("[");
            // Same comma-separated pattern as the type list, applied to the card ids in decimal.
            for (int i = 0; i < count - 1; i++)
            {
                callmsg.AppendFormat("{0},", CardIds[i].ToString());
            }
            if (count > 0)
            {
                callmsg.AppendFormat("{0}", CardIds[count - 1].ToString());
            }
            callmsg.Append("]");
            callmsg.AppendFormat(") = {0}", rtn);
            // The message flag is true exactly when the enumeration returned non-zero, matching
            // the false result returned below.
            MotionControllerContext.OutputMessage(callmsg.ToString(),rtn==0?false:true);
            if (rtn == 0)
            {
                // Example: count 2 with CardIds {0,1,0,0,0,0,0,0} gives num 2 and cardidlist
                // {0,1}. The unused zero slots are dropped.
                num =count;
                cardtypelist=new uint[num];
                cardidlist=new ushort[num];
                for(int i=0;i<num;i++)
                {
                    cardtypelist[i]=CardTypes[i];
                    cardidlist[i]=CardIds[i];
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Static counterpart of the instance GetReleaseVersion. It takes the card number as an int
        /// and casts it to ushort, so it can be called without constructing a client.
        /// </summary>
        public static bool GetReleaseVersion(int cardid, ref String version)
        {
            // A 1024-byte buffer that the native call writes text into. Every byte it does not
            // write stays 0.
            byte[] temp = new byte[1024];
                
            short rtn = LTDMC.dmc_get_release_version((ushort)cardid, temp);
            // Decodes the whole buffer as UTF-8, which yields the text followed by many '\0'
            // characters. Trim('\0') then removes them from both ends; for example bytes
            // 'V','1',0,0,… become "V1". version is assigned even when the call fails, and becomes
            // an empty string if nothing was written.
            version = Encoding.UTF8.GetString(temp);
            version = version.Trim('\0');
            StringBuilder callmsg = new StringBuilder();
                    callmsg.AppendFormat("dmc_get_release_version({0},", cardid);
                    callmsg.AppendFormat("{0}", version);
                    callmsg.AppendFormat(")={0}", rtn);
                    MotionControllerContext.OutputMessage(callmsg.ToString(), rtn == 0 ? false : true);
            // Success means exactly 0 here, and the message flag is true for any other value.
            return rtn == 0;
        }

        /// <summary>
        /// Always passes card number 0 to dmc_original_reset, whichever card an instance may hold,
        /// and returns true only on 0. The instance method OriginalReset makes the same call for
        /// _CardId and judges the result with IsOk.
        /// </summary>
        public static bool OriginalResetAll()
        {
            short rtn = LTDMC.dmc_original_reset(0);
                    MotionControllerContext.OutputMessage(String.Format("dmc_original_reset()={0}", rtn), rtn == 0 ? false : true);
            return rtn == 0;
        }

        /// <summary>
        /// CheckTimeout uses this override to decide whether a return code means the card stopped
        /// answering. Only the four listed codes qualify; every other code, including ordinary
        /// errors, gives false.
        /// </summary>
        protected override Boolean IsTimeoutCode(int code)
        {
            if (code == 258  //E_RETURN_TIME_OUT  256+2=258 通讯超时
                || code == 3  //E_COM_TIMEOUT /*0x03*/ 通讯超时
                || code == 9  //E_BUS_WR_ERROR /*0x09*/ 总线错误
                || code == 10 //E_BUS_RD_ERROR /*0x0a*/ 总线错误
                )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 检查控制卡是否已经掉线。
        /// </summary>
        /// <returns>已经掉线时候返回true，否则返回false。</returns>
        public override Boolean CheckTimeout()
        {
            // A client that is not marked connected is reported as dropped straight away, without
            // touching the hardware.
            if (!this.IsConnected) return true;

            UInt32 firmid = 0;
            UInt32 subfirmid = 0;
            // Reading the firmware version serves only as a probe; firmid and subfirmid are
            // discarded. An error code that IsTimeoutCode does not list still leads to false, so
            // only communication failures count as offline.
            short rtnTimeout = LTDMC.dmc_get_card_soft_version(_CardId, ref firmid, ref subfirmid);
            if (IsTimeoutCode(rtnTimeout))
            {
                // Reported only on a timeout, so a healthy card produces no output however often
                // it is checked.
                OutputMethodCall("timeoutcheck", rtnTimeout, _CardId);
                return true;
            }

            return false;
        }
        #endregion

        #region "封装函数实现"
        /// <summary>卡软复位</summary>
        public bool SoftReset()
        {
            // Resets only the card held in _CardId. The call is reported whatever the result, and
            // success is decided by IsOk.
            short rtn = LTDMC.dmc_soft_reset(_CardId);
            OutputMethodCall("dmc_soft_reset", rtn, _CardId);
            return IsOk(rtn);
        }
        /// <summary>卡冷复位</summary>
        public bool ColdReset()
        {
            // Calls dmc_cool_reset, while the method is named ColdReset. Search for both spellings
            // when matching log lines to code.
            short rtn = LTDMC.dmc_cool_reset(_CardId);
            OutputMethodCall("dmc_cool_reset", rtn, _CardId);
            return IsOk(rtn);
        }
        /// <summary>板卡模块复位</summary>
        public bool BoardReset()
        {
            // dmc_board_reset takes no card number, so its effect is not tied to _CardId even
            // though the method is called on a per-card instance.
            short rtn = LTDMC.dmc_board_reset();
            OutputMethodCall("dmc_board_reset", rtn);
            return IsOk(rtn);
        }
        /// <summary>获取板卡信息</summary>
        public bool GetCardVersion(ref UInt32 version)
        {
            // version is both filled by the card and included in the report after the call, so the
            // log shows the value that came back.
            short rtn = LTDMC.dmc_get_card_version(_CardId, ref version);
            OutputMethodCall("dmc_get_card_version", rtn, _CardId, version);
            return IsOk(rtn);
        }
        /// <summary>读取固件版本。</summary>
        public bool GetCardSoftVersion(ref UInt32 firmid, ref UInt32 subfirmid)
        {
            short rtn = LTDMC.dmc_get_card_soft_version(_CardId, ref firmid, ref subfirmid);
            OutputMethodCall("dmc_get_card_soft_version", rtn, _CardId, firmid, subfirmid);
            return IsOk(rtn);
        }

        public bool GetCardLibVersion(ref UInt32 version)
        {
            short rtn;
            // dmc_get_card_lib_version takes no card number, so the value read does not depend on
            // which card this instance holds.
            rtn = LTDMC.dmc_get_card_lib_version(ref version);
            OutputMethodCall("dmc_get_card_lib_version", rtn, version);
            return IsOk(rtn);

        }

        /// <summary>读取DLL发行版本。</summary>
        public bool GetReleaseVersion(ref String version)
        {
            // Same decoding as the static overload (1024 NUL-padded bytes, UTF-8, Trim('\0')), but
            // it uses _CardId, reports through OutputMethodCall and decides success with IsOk.
            byte[] temp = new byte[1024];
            short rtn;

            rtn = LTDMC.dmc_get_release_version(_CardId, temp);
            version = Encoding.UTF8.GetString(temp);
            version = version.Trim('\0');
            OutputMethodCall("dmc_get_release_version", rtn, _CardId, version);
            return IsOk(rtn);

        }

        public bool GetFirmwareBootType(ref UInt16 type)
        {
            short rtn;

            rtn = LTDMC.dmc_get_firmware_boot_type(_CardId,ref type);
            // The call is reported only when it returns 0, the opposite of the polled reads
            // elsewhere that report only failures. A failing call leaves no output, though IsOk
            // still decides the result.
            if (rtn == 0)
                OutputMethodCall("dmc_get_firmware_boot_type", rtn, _CardId,type);
            return IsOk(rtn);
        }

        /// <summary>获取总轴数。</summary>
        public bool GetTotalAxisNum(ref uint num)
        {
            // num is passed to the card by ref and reported afterwards, so the log shows the axis
            // count the card returned.
            short rtn = LTDMC.dmc_get_total_axes(_CardId, ref num);
            OutputMethodCall("dmc_get_total_axes", rtn, _CardId, num);
            return IsOk(rtn);
        }

        /// <summary>获取总线性机构数。</summary>
        public bool GetTotalLinerNum(ref uint num)
        {
            // No OutputMethodCall here, so this count read leaves no trace whether it succeeds or
            // fails.
            short rtn = LTDMC.dmc_get_total_liners(_CardId, ref num);
            return IsOk(rtn);
        }

        /// <summary>获取总通用IO数</summary>
        public bool GetTotalIONum(ref int innum, ref int outnum)
        {
            ushort intemp = 0;
            ushort outtemp = 0;
            // The native call writes ushort counts into temporaries, which are widened to int only
            // after IsOk accepts the return code.
            short rtn = LTDMC.dmc_get_total_ionum(_CardId, ref intemp, ref outtemp);
            OutputMethodCall("dmc_get_total_ionum", rtn, _CardId, intemp,outtemp);
            // On failure innum and outnum keep the caller's values, even though the temporaries
            // have already been reported.
            if (IsOk(rtn))
            {
                innum = intemp;
                outnum = outtemp;
                return true;
            }
            return false;
        }

        /// <summary>轴重定义</summary>
        public bool SetAxisIOMap(ushort Axis, ushort IoType, ushort MapIoType, ushort MapIoIndex, double Filter)
        {
            // Passes the mapping unchanged and without range checks, so any rejection comes from
            // the card's return code. GetAxisIOMap reads back the same MapIoType, MapIoIndex and
            // Filter for a given Axis and IoType, which lets a set be verified.
            short rtn = LTDMC.dmc_set_axis_io_map(_CardId, Axis, IoType, MapIoType, MapIoIndex, Filter);
            OutputMethodCall("dmc_set_axis_io_map", rtn, _CardId, Axis, IoType, MapIoType, MapIoIndex, Filter);
            return IsOk(rtn);
        }

        /// <summary>轴重定义</summary>
        public bool GetAxisIOMap(ushort Axis, ushort IoType, ref ushort MapIoType, ref ushort MapIoIndex, ref double Filter)
        {
            // The three ref outputs are written by the card and reported after the call. They are
            // not reset on failure.
            short rtn = LTDMC.dmc_get_axis_io_map(_CardId, Axis, IoType, ref MapIoType, ref MapIoIndex, ref Filter);
            OutputMethodCall("dmc_get_axis_io_map", rtn, _CardId, Axis, IoType, MapIoType, MapIoIndex, Filter);
            return IsOk(rtn);
        }

        /// <summary>设置专用输入信号的滤波</summary>
        public bool SetSpecialInputFilter(double Filter)
        {
            short rtn = LTDMC.dmc_set_special_input_filter(_CardId, Filter);
            OutputMethodCall("dmc_set_special_input_filter", rtn, _CardId, Filter);
            return IsOk(rtn);
        }

        /// <summary>虚拟IO重定义</summary>
        public bool SetIoMapVirtual(ushort Bitno, ushort MapIoType, ushort MapIoIndex, double Filter)
        {
            // Bitno selects the virtual input. Like SetAxisIOMap, it forwards MapIoType,
            // MapIoIndex and Filter without checking them.
            short rtn = LTDMC.dmc_set_io_map_virtual(_CardId, Bitno, MapIoType, MapIoIndex, Filter);
            OutputMethodCall("dmc_set_io_map_virtual", rtn, _CardId, Bitno, MapIoType,MapIoIndex,Filter);
            return IsOk(rtn);
        }

        /// <summary>虚拟IO重定义</summary>
        public bool GetIoMapVirtual(ushort Bitno, ref ushort MapIoType, ref ushort MapIoIndex, ref double Filter)
        {
            short rtn = LTDMC.dmc_get_io_map_virtual(_CardId, Bitno, ref MapIoType, ref MapIoIndex, ref Filter);
            OutputMethodCall("dmc_get_io_map_virtual", rtn, _CardId, Bitno, MapIoType, MapIoIndex, Filter);
            return IsOk(rtn);
        }

        public bool ReadInbitVirtual(ushort Bitno, ref bool status)
        {
            // The native return value is the bit state itself, not a status code, so
            // OutputMethodCallNoReuslt is used instead of the usual reporting.
            short rtn = LTDMC.dmc_read_inbit_virtual(_CardId, Bitno);
            OutputMethodCallNoReuslt("dmc_read_inbit_virtual", rtn, _CardId, Bitno);
            // Any non-zero value reads as true. The method returns true in every case, so an error
            // code cannot be told apart from a set bit.
            status = rtn == 0 ? false : true;
            return true;
        }

        /// <summary>下载参数配置文件</summary>
        public bool DownloadConfigfile(String FileName)
        {
            // FileName is handed to the native call as a managed string. The report includes the
            // path, which helps tell which configuration was loaded.
            short rtn = LTDMC.dmc_download_configfile(_CardId, FileName);
            OutputMethodCall("dmc_download_configfile", rtn, _CardId, FileName);
            return IsOk(rtn);
        }
        /// <summary>下载固件文件</summary>
        public bool DownloadFirmware(String FileName)
        {
            // Same pattern as DownloadConfigfile: one native call with the file name, reported
            // every time, with the result judged by IsOk.
            short rtn = LTDMC.dmc_download_firmware(_CardId, FileName);
            OutputMethodCall("dmc_download_firmware", rtn, _CardId, FileName);
            return IsOk(rtn);
        }
        #endregion

        #region "配置函数实现"

        /// <summary>设置伺服软限位</summary>
        public bool SetSoftlimit(UInt16 Axis, Boolean enable, Boolean source_enc,
                            Boolean stop_dec, Int32 N_limit, Int32 P_limit)
        {
            // The native API takes UInt16 flags, so each Boolean becomes 1 or 0 before the call.
            // The report shows these converted numbers, not true/false.
            UInt16 en_temp = (UInt16)(enable ? 1 : 0);
            UInt16 enc_temp = (UInt16)(source_enc ? 1 : 0);
            UInt16 stop_temp = (UInt16)(stop_dec ? 1 : 0);

            // N_limit and P_limit are raw Int32 positions. SetSoftlimitUnit below takes the same
            // limits as doubles and calls the _unit native variant.
            short rtn = LTDMC.dmc_set_softlimit(_CardId, Axis, en_temp, enc_temp, stop_temp, N_limit, P_limit);
            OutputMethodCall("dmc_set_softlimit", rtn, _CardId, Axis, en_temp, enc_temp, stop_temp, N_limit, P_limit);
            return IsOk(rtn);
        }

        /// <summary>设置伺服软限位</summary>
        public bool SetSoftlimitUnit(UInt16 Axis, Boolean enable, Boolean source_enc,
                            Boolean stop_dec, double N_limit, double P_limit)
        {
            UInt16 en_temp = (UInt16)(enable ? 1 : 0);
            UInt16 enc_temp = (UInt16)(source_enc ? 1 : 0);
            UInt16 stop_temp = (UInt16)(stop_dec ? 1 : 0);

            // Uses the same 1/0 conversion as SetSoftlimit, but the limits are doubles passed to
            // dmc_set_softlimit_unit.
            short rtn = LTDMC.dmc_set_softlimit_unit(_CardId, Axis, en_temp, enc_temp, stop_temp, N_limit, P_limit);
            OutputMethodCall("dmc_set_softlimit_unit", rtn, _CardId, Axis, en_temp, enc_temp, stop_temp, N_limit, P_limit);
            return IsOk(rtn);
        }

        /// <summary>读取伺服软限位配置</summary>
        public bool GetSoftlimit(UInt16 Axis, ref Boolean enable, ref Boolean source_enc,
                            ref Boolean stop_dec, ref Int32 N_limit, ref Int32 P_limit)
        {
            UInt16 en_temp = 0;
            UInt16 enc_temp = 0;
            UInt16 stop_temp = 0;

            // The card writes the flags into UInt16 temporaries, while N_limit and P_limit are
            // filled directly through the caller's refs.
            short rtn = LTDMC.dmc_get_softlimit(_CardId, Axis, ref en_temp, ref enc_temp, ref stop_temp, ref N_limit,
                               ref P_limit);
            OutputMethodCall("dmc_get_softlimit", rtn, _CardId, Axis, en_temp, enc_temp, stop_temp, N_limit, P_limit);

            // The flags are assigned even after a failure, from whatever the temporaries hold
            // (initially 0). enable and source_enc treat any non-zero value as true, but stop_dec
            // is true only for exactly 1: a stop_temp of 2 reads as false while an en_temp of 2
            // reads as true.
            enable = (en_temp == 0 ? false : true);
            source_enc = (enc_temp == 0 ? false : true);
            stop_dec = (stop_temp == 1 ? true : false);
            return IsOk(rtn);
        }

        /// <summary>读取伺服软限位配置</summary>
        public bool GetSoftlimitUnit(UInt16 Axis, ref Boolean enable, ref Boolean source_enc,
                            ref Boolean stop_dec, ref double N_limit, ref double P_limit)
        {
            UInt16 en_temp = 0;
            UInt16 enc_temp = 0;
            UInt16 stop_temp = 0;

            // Double-limit read of the same settings, through dmc_get_softlimit_unit.
            short rtn = LTDMC.dmc_get_softlimit_unit(_CardId, Axis, ref en_temp, ref enc_temp, ref stop_temp, ref N_limit,
                               ref P_limit);
            OutputMethodCall("dmc_get_softlimit_unit", rtn, _CardId, Axis, en_temp, enc_temp, stop_temp, N_limit, P_limit);

            // Same conversion rules as GetSoftlimit, including stop_dec being true only for the
            // value 1.
            enable = (en_temp == 0 ? false : true);
            source_enc = (enc_temp == 0 ? false : true);
            stop_dec = (stop_temp == 1 ? true : false);
            return IsOk(rtn);
        }

        /// <summary>设置EL信号有效模式</summary>
        public bool SetELMode(UInt16 Axis, UInt16 EL_enable, UInt16 EL_logic, UInt16 EL_mode)
        {
            // All three EL settings are forwarded as raw UInt16 codes without conversion, unlike
            // SetEMGMode and SetIODstpMode, which take booleans.
            short rtn = LTDMC.dmc_set_el_mode(_CardId, Axis, EL_enable, EL_logic, EL_mode);
            OutputMethodCall("dmc_set_el_mode", rtn, _CardId, Axis, EL_enable, EL_logic, EL_mode);
            return IsOk(rtn);
        }

        /// <summary>读取EL信号有效模式</summary>
        public bool GetELMode(UInt16 Axis, ref UInt16 EL_enable, ref UInt16 EL_logic,
                            ref UInt16 EL_mode)
        {
            // The three ref codes are filled directly by the card and reported as received.
            short rtn = LTDMC.dmc_get_el_mode(_CardId, Axis, ref EL_enable, ref EL_logic,
                              ref EL_mode);
            OutputMethodCall("dmc_get_el_mode", rtn, _CardId, Axis, EL_enable, EL_logic, EL_mode);
            return IsOk(rtn);
        }

        ///<summary>设置急停(有效)模式配置接口。</summary>
        public bool SetEMGMode(UInt16 Axis, Boolean enable, Boolean emg_logic)
        {
            // Each Boolean becomes 1 or 0. GetEMGMode maps them back, treating any non-zero value
            // as true.
            UInt16 ac_temp = (UInt16)(enable ? 1 : 0);
            UInt16 logic_temp = (UInt16)(emg_logic ? 1 : 0);

            short rtn = LTDMC.dmc_set_emg_mode(_CardId, Axis, ac_temp, logic_temp);
            OutputMethodCall("dmc_set_emg_mode", rtn, _CardId, Axis, ac_temp, logic_temp);
            return IsOk(rtn);
        }

        ///<summary>读取急停(有效)模式配置接口。</summary>
        public bool GetEMGMode(UInt16 Axis, ref Boolean enable, ref Boolean emg_logic)
        {
            UInt16 ac_temp = 0;
            UInt16 logic_temp = 0;

            // The card writes into UInt16 temporaries, which are converted to Boolean after the
            // report.
            short rtn = LTDMC.dmc_get_emg_mode(_CardId, Axis, ref ac_temp, ref logic_temp);
            OutputMethodCall("dmc_get_emg_mode", rtn, _CardId, Axis, ac_temp, logic_temp);

            // Both outputs are assigned whether or not the call succeeded; after a failure they
            // reflect the temporaries' initial 0 unless the card wrote to them.
            enable = (ac_temp == 0 ? false : true);
            emg_logic = (logic_temp == 0 ? false : true);
            return IsOk(rtn);

        }

        /// <summary>设置IO外部立即减速停止模式有效</summary>
        public bool SetIODstpMode(UInt16 Axis, Boolean enable, Boolean logic)
        {
            // Same 1/0 conversion as SetEMGMode; GetIODstpMode below reverses it.
            UInt16 en_temp = (UInt16)(enable ? 1 : 0);
            UInt16 log_temp = (UInt16)(logic ? 1 : 0);

            short rtn = LTDMC.dmc_set_io_dstp_mode(_CardId, Axis, en_temp, log_temp);
            OutputMethodCall("dmc_set_io_dstp_mode", rtn, _CardId, Axis, en_temp, log_temp);
            return IsOk(rtn);
        }

        /// <summary>读取IO立即减速停止模式的配置</summary>
        public bool GetIODstpMode(UInt16 Axis, ref Boolean enable, ref Boolean logic)
        {
            UInt16 en_temp = 0;
            UInt16 log_temp = 0;

            short rtn = LTDMC.dmc_get_io_dstp_mode(_CardId, Axis, ref en_temp, ref log_temp);
            OutputMethodCall("dmc_get_io_dstp_mode", rtn, _CardId, Axis, en_temp, log_temp);
            // Any non-zero value becomes true. Both flags are assigned before IsOk is consulted.
            enable = (en_temp == 0 ? false : true);
            logic = (log_temp == 0 ? false : true);
            return IsOk(rtn);
        }

        /// <summary>设置轴点位"立即减速停止"的制动时间</summary>
        public bool SetDecStopTime(UInt16 Axis, double Stop_time)
        {
            // Stop_time is a double forwarded unchanged. GetDecStopTime reads the value for the
            // same Axis back.
            short rtn = LTDMC.dmc_set_dec_stop_time(_CardId, Axis, Stop_time);
            OutputMethodCall("dmc_set_dec_stop_time", rtn, _CardId, Axis, Stop_time);
            return IsOk(rtn);
        }

        /// <summary>读轴点位"立即减速停止"的制动时间</summary>
        public bool GetDecStopTime(UInt16 Axis, ref double Stop_time)
        {
            // Stop_time is filled by the card through the ref parameter and reported after the
            // call.
            short rtn = LTDMC.dmc_get_dec_stop_time(_CardId, Axis, ref Stop_time);
            OutputMethodCall("dmc_get_dec_stop_time", rtn, _CardId, Axis, Stop_time);
            return IsOk(rtn);
        }

        /// <summary>设置插补运动"立即减速停止"制动时间</summary>
        public bool SetVectorDecStopTime(UInt16 Axis, double Stop_time)
        {
            // The vector variant of SetDecStopTime. It uses the same pattern but a separate native
            // function, so setting one does not change the other as far as this class is
            // concerned.
            short rtn = LTDMC.dmc_set_vector_dec_stop_time(_CardId, Axis, Stop_time);
            OutputMethodCall("dmc_set_vector_dec_stop_time", rtn, _CardId, Axis, Stop_time);
            return IsOk(rtn);
        }

        /// <summary>读取插补运动"立即减速停止"制动时间</summary>
        public bool GetVectorDecStopTime(UInt16 Axis, ref double Stop_time)
        {
            // Reads back the value written by SetVectorDecStopTime for the same Axis argument.
            short rtn = LTDMC.dmc_get_vector_dec_stop_time(_CardId, Axis, ref Stop_time);
            OutputMethodCall("dmc_get_vector_dec_stop_time", rtn, _CardId, Axis, Stop_time);
            return IsOk(rtn);
        }

        
        ///<summary>设置单轴速度参数</summary>
        public bool SetProfile(UInt16 Axis, double Min_Vel, double Max_Vel, double Tacc, double Tdec, double Stop_vel)
        {
            // Sends all five profile values in one call. GetProfile returns them in the same
            // order: Min_Vel, Max_Vel, Tacc, Tdec, Stop_vel.
            short rtn = LTDMC.dmc_set_profile(_CardId, Axis, Min_Vel, Max_Vel, Tacc, Tdec, Stop_vel);
            OutputMethodCall("dmc_set_profile", rtn, _CardId, Axis, Min_Vel, Max_Vel, Tacc, Tdec, Stop_vel);
            return IsOk(rtn);
        }

        ///<summary>读取单轴速度参数</summary>
        public bool GetProfile(UInt16 Axis, ref double Min_Vel, ref double Max_Vel, ref double Tacc, ref double Tdec, ref double Stop_vel)
        {
            // All five values are filled in place by the card and reported as received.
            short rtn = LTDMC.dmc_get_profile(_CardId, Axis, ref Min_Vel, ref Max_Vel,
                              ref Tacc, ref Tdec, ref Stop_vel);
            OutputMethodCall("dmc_get_profile", rtn, _CardId, Axis, Min_Vel, Max_Vel, Tacc, Tdec, Stop_vel);
            return IsOk(rtn);
        }

        /// <summary>设置S曲线系数</summary>
        public bool SetSProfile(UInt16 Axis, double para)
        {
            // s_mode is fixed at 0, so only that one S-curve slot is written. GetSProfile reads
            // the same slot back.
            UInt16 s_mode = 0;
            short rtn = LTDMC.dmc_set_s_profile(_CardId, Axis, s_mode, para);
            OutputMethodCall("dmc_set_s_profile", rtn, _CardId, Axis, s_mode,para);
            return IsOk(rtn);
        }

        /// <summary>读取S曲线系数</summary>
        public bool GetSProfile(UInt16 Axis, ref double para)
        {
            UInt16 s_mode = 0;
            // Reads slot 0 only, matching SetSProfile. para is overwritten by the card.
            short rtn = LTDMC.dmc_get_s_profile(_CardId, Axis, s_mode, ref para);
            OutputMethodCall("dmc_get_s_profile", rtn, _CardId, Axis, s_mode, para);
            return IsOk(rtn);
        }

        ///<summary>设置多轴直线插补速度参数</summary>
        public bool SetVectorProfileMulticoor(UInt16 Crd, double Min_Vel,
                    double Max_Vel, double Tacc, double Tdec, double Stop_Vel)
        {
            // Crd selects the coordinate system rather than an axis. The five values follow the
            // same order as SetProfile.
            short rtn = LTDMC.dmc_set_vector_profile_multicoor(_CardId, Crd, Min_Vel,
                                  Max_Vel, Tacc, Tdec, Stop_Vel);
            OutputMethodCall("dmc_set_vector_profile_multicoor", rtn, _CardId, Crd, Min_Vel, Max_Vel, Tacc, Tdec, Stop_Vel);
            return IsOk(rtn);

        }

        ///<summary>读取多轴直线插补速度参数</summary>
        public bool GetVectorProfileMulticoor(UInt16 Crd, ref double Min_Vel,
                    ref double Max_Vel, ref double Tacc, ref double Tdec, ref double Stop_Vel)
        {
            // Fills the five values for coordinate system Crd, in the same order as the set call.
            short rtn = LTDMC.dmc_get_vector_profile_multicoor(_CardId, Crd, ref Min_Vel,
                                  ref Max_Vel, ref Tacc, ref Tdec, ref Stop_Vel);
            OutputMethodCall("dmc_get_vector_profile_multicoor", rtn, _CardId, Crd, Min_Vel, Max_Vel, Tacc, Tdec, Stop_Vel);
            return IsOk(rtn);

        }

        public bool SetPulseOutMode(ushort Axis, ushort Outmode)
        {
            // Outmode is forwarded without a range check, so any rejection shows up only in the
            // return code.
            short rtn = LTDMC.dmc_set_pulse_outmode(_CardId, Axis, Outmode);
            OutputMethodCall("dmc_set_pulse_outmode", rtn, _CardId, Axis, Outmode);
            return IsOk(rtn);
        }

        public bool GetPulseOutMode(ushort Axis, ref ushort Outmode)
        {
            // Outmode is written by the card and reported after the call.
            short rtn = LTDMC.dmc_get_pulse_outmode(_CardId, Axis, ref Outmode);
            OutputMethodCall("dmc_get_pulse_outmode", rtn, _CardId, Axis, Outmode);
            return IsOk(rtn);
        }

        /// <summary>单轴定长运动</summary>
        public bool Pmove(UInt16 Axis, Int32 Dist, UInt16 Posi_mode)
        {
            // Dist is a raw Int32 pulse distance, and Posi_mode decides how the card interprets
            // it. The result reflects only the return code of this start command; whether the
            // motion has finished is read separately, for example with CheckDone.
            short rtn = LTDMC.dmc_pmove(_CardId, Axis, Dist, Posi_mode);
            OutputMethodCall("dmc_pmove", rtn, _CardId, Axis, Dist, Posi_mode);
            return IsOk(rtn);
        }

        /// <summary>改变目标位置函数-目标位置修正</summary>
        public bool ResetTargetPosition(UInt16 Axis, Int32 Dist, UInt16 Posi_mode)
        {

            // Changes the target of a move on Axis. Dist and Posi_mode mean the same as in Pmove.
            short rtn = LTDMC.dmc_reset_target_position(_CardId, Axis, Dist, Posi_mode);
            OutputMethodCall("dmc_reset_target_position", rtn, _CardId, Axis, Dist, Posi_mode);
            return IsOk(rtn);

        }

        public bool ChangeSpeed(ushort Axis, double Curr_Vel, double Taccdec)
        {

            // Curr_Vel and Taccdec are forwarded unchanged. ChangeSpeedUnit further down is the
            // _unit variant of the same operation.
            short rtn = LTDMC.dmc_change_speed(_CardId, Axis, Curr_Vel, Taccdec);
            OutputMethodCall("dmc_change_speed", rtn, _CardId, Axis, Curr_Vel, Taccdec);
            return IsOk(rtn);
        }

        public bool UpdateTargetPosition(ushort Axis, Int32 Dist, UInt16 Posi_mode)
        {
            // Takes the same Dist and Posi_mode pair as Pmove, but calls
            // dmc_update_target_position.
            short rtn = LTDMC.dmc_update_target_position(_CardId, Axis, Dist, Posi_mode);
            OutputMethodCall("dmc_update_target_position", rtn, _CardId, Axis, Dist, Posi_mode);
            return IsOk(rtn);
        }

        public bool PvtTable(ushort Axis, uint Count, double[] pTime, int[] pPos, double[] pVel)
        {
            // Count is passed separately from the arrays, and the arrays are handed over as they
            // are, so each must hold at least Count entries or the native side reads past them.
            // The array references are also passed to OutputMethodCall.
            short rtn = LTDMC.dmc_PvtTable(_CardId, Axis, Count, pTime, pPos, pVel);
            OutputMethodCall("dmc_PvtTable", rtn, _CardId, Axis, Count, pTime, pPos, pVel);
            return IsOk(rtn);
        }

        public bool PtsTable(ushort Axis, uint Count, double[] pTime, int[] pPos, double[] pPercent)
        {
            // Same layout as PvtTable, with a percent array in place of velocities. All three
            // arrays need at least Count entries.
            short rtn = LTDMC.dmc_PtsTable(_CardId, Axis, Count, pTime, pPos, pPercent);
            OutputMethodCall("dmc_PtsTable", rtn, _CardId, Axis, Count, pTime, pPos, pPercent);
            return IsOk(rtn);
        }

        public bool PvtsTable(ushort Axis, uint Count, double[] pTime, int[] pPos, double velBegin, double velEnd)
        {
            // Only time and position arrays are passed here; velocity is given as the two scalars
            // velBegin and velEnd.
            short rtn = LTDMC.dmc_PvtsTable(_CardId, Axis, Count, pTime, pPos, velBegin, velEnd);
            OutputMethodCall("dmc_PvtsTable", rtn, _CardId, Axis, Count, pTime, pPos, velBegin, velEnd);
            return IsOk(rtn);
        }

        public bool PttTable(ushort Axis, uint Count, double[] pTime, int[] pPos)
        {
            // Needs just the time and position arrays, each with at least Count entries.
            short rtn = LTDMC.dmc_PttTable(_CardId, Axis, Count, pTime, pPos);
            OutputMethodCall("dmc_PttTable", rtn, _CardId, Axis, Count, pTime, pPos);
            return IsOk(rtn);
        }

        public bool PvtMove(ushort AxisNum, ushort[] AxisList)
        {
            // AxisNum is passed separately from AxisList, so the list must hold at least AxisNum
            // axis numbers.
            short rtn = LTDMC.dmc_PvtMove(_CardId, AxisNum, AxisList);
            OutputMethodCall("dmc_PvtMove", rtn, _CardId, AxisNum, AxisList);
            return IsOk(rtn);
        }

        
        public bool Vmove(ushort Axis, ushort Dir)
        {
            // Dir is forwarded as a raw code. The command reports only whether the start was
            // accepted.
            short rtn = LTDMC.dmc_vmove(_CardId, Axis, Dir);
            OutputMethodCall("dmc_vmove", rtn, _CardId, Axis, Dir);
            return IsOk(rtn);
        }
        #endregion

        #region "多轴直线插补函数"
        /// <summary>多轴直线运动(相对位置)。</summary>
        public bool LineMulticoor(UInt16 Crd, UInt16 AxisNum, UInt16[] AxisList,
                    Int32[] DistList, UInt16 Posi_mode)
        {
            // AxisList and DistList are paired by index, with AxisNum entries each. Posi_mode
            // decides how the card reads DistList. No length check is made on the managed side.
            short rtn = LTDMC.dmc_line_multicoor(_CardId, Crd, AxisNum, AxisList, DistList,
                             Posi_mode);
            OutputMethodCall("dmc_line_multicoor", rtn, _CardId, Crd, AxisNum, AxisList, DistList, Posi_mode);
            return IsOk(rtn);
        }

        ///<summary>两轴圆弧插补。</summary>
        public bool ArcMoveMulticoor(UInt16 Crd, UInt16[] AxisList, Int32[] Target_Pos,
                    Int32[] Cen_Pos, UInt16 Arc_Dir, UInt16 Posi_mode)
        {
            // No axis count is passed: AxisList, Target_Pos and Cen_Pos are handed over as they
            // are, one entry per arc axis. Arc_Dir and Posi_mode are raw codes.
            short rtn = LTDMC.dmc_arc_move_multicoor(_CardId, Crd, AxisList, Target_Pos, Cen_Pos,
                                 Arc_Dir, Posi_mode);
            OutputMethodCall("dmc_arc_move_multicoor", rtn, _CardId, Crd, AxisList, Target_Pos, Cen_Pos, Arc_Dir, Posi_mode);
            return IsOk(rtn);

        }
        #endregion

        #region "原点回归函数"

        /// <summary>设置回零等原点信号参数</summary>
        public bool SetHomePinLogic(UInt16 Axis, Boolean org_logic)
        {
            // filter is fixed at 0, so this setter cannot change the origin filter. Only the logic
            // level comes from the caller, converted to 1 or 0.
            UInt16 org = (UInt16)(org_logic ? 1 : 0);
            double filter = 0;

            short rtn = LTDMC.dmc_set_home_pin_logic(_CardId, Axis, org, filter);
            OutputMethodCall("dmc_set_home_pin_logic", rtn, _CardId, Axis, org, filter);
            return IsOk(rtn);
        }

        /// <summary>读取回零等原点信号参数</summary>
        public bool GetHomePinLogic(UInt16 Axis, ref Boolean org_logic)
        {
            UInt16 org = 0;
            double filter = 0;

            // The card returns both the logic level and the filter, but only the level is exposed
            // to the caller.
            short rtn = LTDMC.dmc_get_home_pin_logic(_CardId, Axis, ref org, ref filter);
            OutputMethodCall("dmc_get_home_pin_logic", rtn, _CardId, Axis, org, filter);
            // Any non-zero level reads as true. The conversion happens even when the call failed.
            org_logic = (org == 0 ? false : true);
            return IsOk(rtn);
        }

        /// <summary>设置回零模式</summary>
        public bool SetHomeMode(UInt16 Axis, Boolean home_dir, double Vel, UInt16 mode, Boolean latch_source_enc)
        {
            // Converts both Booleans to 1/0. Vel and mode are forwarded unchanged.
            UInt16 dir = (UInt16)(home_dir ? 1 : 0);
            UInt16 enc_temp = (UInt16)(latch_source_enc ? 1 : 0);

            short rtn = LTDMC.dmc_set_homemode(_CardId, Axis, dir, Vel, mode, enc_temp);
            OutputMethodCall("dmc_set_homemode", rtn, _CardId, Axis, dir, Vel, mode, enc_temp);
            return IsOk(rtn);
        }

        /// <summary>读取回零模式配置</summary>
        public bool GetHomeMode(UInt16 Axis, ref Boolean home_dir, ref double Vel, ref UInt16 mode, ref Boolean latch_source_enc)
        {
            UInt16 dir = 0;
            UInt16 enc_temp = 0;

            // dir and enc_temp come back as numbers, while Vel and mode are filled directly
            // through the caller's refs.
            short rtn = LTDMC.dmc_get_homemode(_CardId, Axis, ref dir, ref Vel, ref mode,
                               ref enc_temp);
            OutputMethodCall("dmc_get_homemode", rtn, _CardId, Axis, dir, Vel, mode, enc_temp);
            // Both Booleans treat any non-zero value as true and are assigned before IsOk is
            // consulted.
            home_dir = (dir == 0 ? false : true);
            latch_source_enc = (enc_temp == 0 ? false : true);
            return IsOk(rtn);
        }

        /// <summary>启动回零</summary>
        public bool HomeMove(UInt16 Axis)
        {
            // Starts homing and returns only whether the command was accepted. GetHomeResult
            // reports the outcome later.
            short rtn = LTDMC.dmc_home_move(_CardId, Axis);
            OutputMethodCall("dmc_home_move", rtn, _CardId, Axis);
            return IsOk(rtn);
        }

        /// <summary>设置原点坐标</summary>
        public bool SetHomePos(UInt16 axis, Boolean enable, double pos)
        {
            UInt16 home_enable = (UInt16)(enable ? 1 : 0);

            // Calls the _unit native variant, so pos is a double rather than a pulse count. enable
            // is converted to 1/0 as home_enable.
            short rtn = LTDMC.dmc_set_home_position_unit(_CardId, axis, home_enable, pos);
            OutputMethodCall("dmc_set_home_position_unit", rtn, _CardId, axis, home_enable, pos);
            return IsOk(rtn);
        }

        /// <summary>获取原点坐标</summary>
        public bool GetHomePos(UInt16 axis, ref Boolean enable, ref double pos)
        {
            UInt16 home_enable = 0;

            // Reads the same pair that SetHomePos writes. home_enable is converted back with any
            // non-zero value meaning true.
            short rtn = LTDMC.dmc_get_home_position_unit(_CardId, axis, ref home_enable, ref pos);
            OutputMethodCall("dmc_get_home_position_unit", rtn, _CardId, axis, home_enable, pos);
            enable = (home_enable == 0 ? false : true);
            return IsOk(rtn);
        }
                
        /// <summary>设置回零参数</summary>
        public bool SetHomeProfileUnit(UInt16 axis, double low_vel, double high_vel,
                                double tacc, double tdec)
        {
            // Four homing speed and ramp values are sent together. GetHomeProfileUnit returns them
            // in the same order.
            short rtn = LTDMC.dmc_set_home_profile_unit(_CardId, axis, low_vel, high_vel,
                                    tacc, tdec);
            OutputMethodCall("dmc_set_home_profile_unit", rtn, _CardId, axis, low_vel, high_vel, tacc, tdec);
            return IsOk(rtn);
        }

        /// <summary>获取回零参数</summary>
        public bool GetHomeProfileUnit(UInt16 axis, ref double low_vel, ref double high_vel,
                                ref double tacc, ref double tdec)
        {
            // All four values are filled by the card through the caller's refs and reported
            // afterwards.
            short rtn = LTDMC.dmc_get_home_profile_unit(_CardId, axis, ref low_vel, ref high_vel,
                                    ref tacc, ref tdec);
            OutputMethodCall("dmc_get_home_profile_unit", rtn, _CardId, axis, low_vel, high_vel, tacc, tdec);
            return IsOk(rtn);
        }

        /// <summary>原点回归结果</summary>
        public bool GetHomeResult(UInt16 axis, ref UInt16 state)
        {
            // state is written by the card. Only a failing call is reported, so polling a healthy
            // card repeatedly produces no output.
            short rtn = LTDMC.dmc_get_home_result(_CardId, axis, ref state);
            if (!IsOk(rtn))
            {
                OutputMethodCall("dmc_get_home_result", rtn, _CardId, axis, state);
                return false;
            }
            // true means only that the read succeeded; the homing outcome itself is in state.
            return true;

        }

        /// <summary>获取原点返回Elm的配置</summary>
        public bool GetHomeElReturn(UInt16 axis, ref Boolean enable)
        {
            UInt16 el_return = 0;

            // The card writes a UInt16 that becomes enable, where any non-zero value means true.
            short rtn = LTDMC.dmc_get_home_el_return(_CardId, axis, ref el_return);
            OutputMethodCall("dmc_get_home_el_return", rtn, _CardId, axis, el_return);
            enable = (el_return == 0 ? false : true);
            return IsOk(rtn);
        }

        /// <summary>设置原点返回Elm</summary>
        public bool SetHomeElReturn(UInt16 axis, Boolean enable)
        {
            // enable is sent as 1/0, the reverse of the conversion in GetHomeElReturn.
            UInt16 el_temp = (UInt16)(enable ? 1 : 0);

            short rtn = LTDMC.dmc_set_home_el_return(_CardId, axis, el_temp);
            OutputMethodCall("dmc_set_home_el_return", rtn, _CardId, axis, el_temp);
            return IsOk(rtn);
        }
        #endregion

        #region "硬件位置比较锁存函数"

        public bool SetSdMode(UInt16 Axis, UInt16 SD_logic, UInt16 SD_mode)
        {
            // SD_logic and SD_mode are forwarded as raw codes. GetSdMode reads the pair back for
            // the same Axis.
            short rtn = LTDMC.dmc_set_sd_mode(_CardId, Axis, SD_logic, SD_mode);
            OutputMethodCall("dmc_set_sd_mode", rtn, _CardId, Axis, SD_logic, SD_mode);
            return IsOk(rtn);
        }

        public bool GetSdMode(UInt16 Axis, ref UInt16 SD_logic, ref UInt16 SD_mode)
        {
            // Both codes are filled by the card and reported as received.
            short rtn = LTDMC.dmc_get_sd_mode(_CardId, Axis, ref SD_logic, ref SD_mode);
            OutputMethodCall("dmc_get_sd_mode", rtn, _CardId, Axis, SD_logic, SD_mode);
            return IsOk(rtn);
        }
        #endregion

        #region "回零锁存函数"
        /// <summary>设置轴回零锁存模式</summary>
        public bool SetHomelatchMode(UInt16 axis, UInt16 enable, UInt16 logic,
                            UInt16 source)
        {
            // enable, logic and source are raw UInt16 codes passed through unchanged, unlike most
            // Boolean setters in this class.
            short rtn = LTDMC.dmc_set_homelatch_mode(_CardId, axis, enable, logic, source);
            OutputMethodCall("dmc_set_homelatch_mode", rtn, _CardId, axis, enable, logic, source);
            return IsOk(rtn);
        }

        /// <summary>读取轴回零锁存模式</summary>
        public bool GetHomelatchMode(UInt16 axis, ref UInt16 enable, ref UInt16 logic,
                            ref UInt16 source)
        {
            // The three codes are written by the card through the caller's refs.
            short rtn = LTDMC.dmc_get_homelatch_mode(_CardId, axis, ref enable, ref logic,
                              ref source);
            OutputMethodCall("dmc_get_homelatch_mode", rtn, _CardId, axis, enable, logic, source);
            return IsOk(rtn);
        }

        /// <summary>读取轴回零锁存标志位</summary>
        public bool GetHomelatchFlag(UInt16 axis, ref Int16 value)
        {
            // The native return is the flag value itself and is copied unchanged. The method
            // cannot detect an error, always returns true and reports nothing.
            short rtn = LTDMC.dmc_get_homelatch_flag(_CardId, axis);
            value = rtn;
            return true;
        }

        /// <summary>清零回零锁存标志</summary>
        public bool ResetHomelatchFlag(UInt16 axis)
        {
            // Clears the flag that GetHomelatchFlag reads. The call is reported every time.
            short rtn = LTDMC.dmc_reset_homelatch_flag(_CardId, axis);
            OutputMethodCall("dmc_reset_homelatch_flag", rtn, _CardId, axis);
            return IsOk(rtn);
        }

        /// <summary>读取轴回零锁存值</summary>
        public bool GetHomelatchValue(UInt16 axis, ref Int32 value)
        {
            // The native return is the latched value itself, copied to value. There is no error
            // check and the method always returns true.
            Int32 rtn = LTDMC.dmc_get_homelatch_value(_CardId, axis);
            value = rtn;
            return true;
        }

        /// <summary>读取轴回零锁存值</summary>
        public bool GetHomelatchValue(UInt16 axis, ref double value)
        {
            // The double overload calls the _unit variant and fills value through a ref. Its
            // return code is stored but not checked, so the method returns true in every case.
            short rtn = LTDMC.dmc_get_homelatch_value_unit(_CardId, axis, ref value);
            return true;
        }
        #endregion

        #region "手轮控制函数"
        ///<summary>设置手轮通道配置接口。</summary>
        public bool SetHandwheelChannel(UInt16 index)
        {
            // index selects the handwheel input channel. GetHandwheelChannel reads it back.
            short rtn = LTDMC.dmc_set_handwheel_channel(_CardId, index);
            OutputMethodCall("dmc_set_handwheel_channel", rtn, _CardId, index);
            return IsOk(rtn);
        }

        ///<summary>读取手轮通道配置。</summary>
        public bool GetHandwheelChannel(ref UInt16 index)
        {
            // index is written by the card and reported after the call.
            short rtn = LTDMC.dmc_get_handwheel_channel(_CardId, ref index);
            OutputMethodCall("dmc_get_handwheel_channel", rtn, _CardId, index);
            return IsOk(rtn);
        }

        /// <summary>设置手轮输入模式。</summary>
        public bool SetHandwheelInmode(UInt16 axis, UInt16 inmode, Int32 multi, double vh)
        {
            // inmode, multi and vh are forwarded unchanged for the single-axis handwheel mode.
            short rtn = LTDMC.dmc_set_handwheel_inmode(_CardId, axis, inmode, multi, vh);
            OutputMethodCall("dmc_set_handwheel_inmode", rtn, _CardId, axis, inmode, multi, vh);
            return IsOk(rtn);
        }

        ///<summary>读取手轮输入模式</summary>
        public bool GetHandwheelInmode(UInt16 axis, ref UInt16 inmode, ref Int32 multi, ref double vh)
        {
            // The three values come back through the caller's refs, in the same order as
            // SetHandwheelInmode.
            short rtn = LTDMC.dmc_get_handwheel_inmode(_CardId, axis, ref inmode, ref multi, ref vh);
            OutputMethodCall("dmc_get_handwheel_inmode", rtn, _CardId, axis, inmode, multi, vh);
            return IsOk(rtn);
        }

        ///<summary>设置多轴手轮输入模式。</summary>
        public bool SetHandwheelInmodeExtern(UInt16 inmode, UInt16 AxisNum, UInt16[] AxisList, Int32[] multi)
        {
            // AxisList and multi are paired by index, with AxisNum entries each. No length check
            // is made here.
            short rtn = LTDMC.dmc_set_handwheel_inmode_extern(_CardId, inmode, AxisNum, AxisList, multi);
            OutputMethodCall("dmc_set_handwheel_inmode_extern", rtn, _CardId, inmode, AxisNum, AxisList, multi);
            return IsOk(rtn);
        }

        ///<summary>读取多轴手轮输入模式配置</summary>
        public bool GetHandwheelInmodeExtern(ref UInt16 inmode, ref UInt16 AxisNum, UInt16[] AxisList, Int32[] multi)
        {
            // AxisList and multi are caller-allocated arrays that the card fills. They must be
            // large enough for the axis count the card returns in AxisNum.
            short rtn = LTDMC.dmc_get_handwheel_inmode_extern(_CardId, ref inmode, ref AxisNum, AxisList, multi);
            OutputMethodCall("dmc_get_handwheel_inmode_extern", rtn, _CardId, inmode, AxisNum, AxisList, multi);
            return IsOk(rtn);
        }

        /// <summary>启动手轮运动。</summary>
        public bool HandwheelMove(UInt16 axis)
        {
            // Starts handwheel motion on the axis, using whatever mode was last set through
            // SetHandwheelInmode.
            short rtn = LTDMC.dmc_handwheel_move(_CardId, axis);
            OutputMethodCall("dmc_handwheel_move", rtn, _CardId, axis);
            return IsOk(rtn);
        }

        ///<summary>设置手轮位置。</summary>
        public bool SetHandwheelEncoder(UInt16 ch, Int32 pos)
        {
            // Sets the position register of handwheel channel ch to pos.
            short rtn = LTDMC.dmc_set_handwheel_encoder(_CardId, ch, pos);
            OutputMethodCall("dmc_set_handwheel_encoder", rtn, _CardId, ch, pos);
            return IsOk(rtn);
        }

        ///<summary>读取手轮通道位置</summary>
        public bool GetHandwheelEncoder(UInt16 ch, ref Int32 pos)
        {
            // Reported only on failure, so frequent polling stays quiet. pos is written by the
            // card through the ref.
            short rtn = LTDMC.dmc_get_handwheel_encoder(_CardId, ch, ref pos);
            if (!IsOk(rtn))
            {
                OutputMethodCall("dmc_get_handwheel_encoder", rtn, _CardId, ch, pos);
                return false;
            }
            return true;
        }
        #endregion

        #region "编码器(增量)设置"
        /// <summary>设置计数器输入方式</summary>
        public bool SetCounterInmode(UInt16 axis, UInt16 mode)
        {
            // mode is forwarded unchanged. GetCounterInmode reads it back.
            short rtn = LTDMC.dmc_set_counter_inmode(_CardId, axis, mode);
            OutputMethodCall("dmc_set_counter_inmode", rtn, _CardId, axis, mode);
            return IsOk(rtn);
        }

        /// <summary>读取计数器输入方式</summary>
        public bool GetCounterInmode(UInt16 axis, ref UInt16 mode)
        {
            // mode is filled by the card and reported after the call.
            short rtn = LTDMC.dmc_get_counter_inmode(_CardId, axis, ref mode);
            OutputMethodCall("dmc_get_counter_inmode", rtn, _CardId, axis, mode);
            return IsOk(rtn);
        }

        /// <summary>设置编码器值</summary>
        public bool SetEncoder(UInt16 axis, Int32 encoder_value)
        {
            // Overwrites the encoder count of the axis with encoder_value.
            short rtn = LTDMC.dmc_set_encoder(_CardId, axis, encoder_value);
            OutputMethodCall("dmc_set_encoder", rtn, _CardId, axis, encoder_value);
            return IsOk(rtn);
        }

        /// <summary>读取编码器的数值</summary>
        public bool GetEncoder(UInt16 axis, ref Int32 value)
        {
            // The native return is the encoder count itself. It is copied directly and the method
            // always returns true, so a failure cannot be detected here.
            Int32 rtn = LTDMC.dmc_get_encoder(_CardId, axis);
            value = rtn;
            return true;
        }

        /// <summary>设置EZ自动清零功能的配置</summary>
        public bool SetEzMode(UInt16 axis, Boolean ez_logic)
        {
            // source and filter are fixed at 0, so this overload sets only the EZ logic level. The
            // three-argument overload further down passes ez_mode where this one passes 0.
            UInt16 logic = (UInt16)(ez_logic ? 1 : 0);
            UInt16 source = 0;
            double filter = 0;

            short rtn = LTDMC.dmc_set_ez_mode(_CardId, axis, logic, source, filter);
            OutputMethodCall("dmc_set_ez_mode", rtn, _CardId, axis, logic, source, filter);
            return IsOk(rtn);
        }

        /// <summary>读取EZ自动清零功能的配置</summary>
        public bool GetEzMode(UInt16 axis, ref Boolean ez_logic)
        {
            UInt16 logic = 0;
            UInt16 source = 0;
            double filter = 0;

            // source and filter are read back but only ez_logic is returned; any non-zero logic
            // value counts as true.
            short rtn = LTDMC.dmc_get_ez_mode(_CardId, axis, ref logic, ref source, ref filter);
            OutputMethodCall("dmc_get_ez_mode", rtn, _CardId, axis, logic, source, filter);
            ez_logic = (logic == 0 ? false : true);
            return IsOk(rtn);
        }

        /// <summary>设置指定通道外部编码器模式与倍频</summary>
        public bool SetExtraEncoderMode(int ch, int mode, int multi)
        {
            // ch, mode and multi are narrowed from int to ushort both for the call and for the
            // report, so the log shows the values actually sent.
            short rtn = LTDMC.dmc_set_extra_encoder_mode(_CardId, (ushort)ch, (ushort)mode, (ushort)multi);
            OutputMethodCall("dmc_set_extra_encoder_mode", rtn, _CardId, (ushort)ch, (ushort)mode, (ushort)multi);
            return IsOk(rtn);
        }
        /// <summary>读取指定通道外部编码器模式与倍频</summary>
        public bool GetExtraEncoderMode(int ch, ref int mode, ref int multi)
        {
            ushort temp_mode = 0, temp_multi=0;
            // No report is made here. mode and multi are widened from ushort and assigned even
            // when the call fails.
            short rtn = LTDMC.dmc_get_extra_encoder_mode(_CardId, (ushort)ch, ref temp_mode, ref temp_multi);
            mode = temp_mode;
            multi = temp_multi;
            return IsOk(rtn);
        }
        /// <summary>设置指定通道外部编码器当前值</summary>
        public bool SetExtraEncoder(int ch, int pos)
        {
            // ch is cast from int to ushort; pos is passed as an int.
            short rtn = LTDMC.dmc_set_extra_encoder(_CardId, (ushort)ch, pos);
            OutputMethodCall("dmc_set_extra_encoder", rtn, _CardId, (ushort)ch, pos);
            return IsOk(rtn);
        }
        /// <summary>读取指定通道外部编码器当前值</summary>
        public bool GetExtraEncoder(int ch, ref int pos)
        {
            // pos is filled directly by the card. Nothing is reported either way.
            short rtn = LTDMC.dmc_get_extra_encoder(_CardId, (ushort)ch, ref pos);
            return IsOk(rtn);
        }
        #endregion

        #region "硬件锁存"

        //----------锁存器配置----------//

        public bool SetLtcMode(UInt16 axis, UInt16 ltc_logic, UInt16 ltc_mode, double filter)
        {
            // ltc_logic and ltc_mode are raw codes and filter is a double, all forwarded
            // unchanged.
            short rtn = LTDMC.dmc_set_ltc_mode(_CardId, axis, ltc_logic, ltc_mode, filter);
            OutputMethodCall("dmc_set_ltc_mode", rtn, _CardId, axis, ltc_logic, ltc_mode, filter);
            return IsOk(rtn);
        }

        public bool GetLtcMode(UInt16 axis, ref UInt16 ltc_logic, ref UInt16 ltc_mode,
                        ref double filter)
        {
            // The three settings are filled through the caller's refs and reported afterwards.
            short rtn = LTDMC.dmc_get_ltc_mode(_CardId, axis, ref ltc_logic, ref ltc_mode,
                           ref filter);
            OutputMethodCall("dmc_get_ltc_mode", rtn, _CardId, axis, ltc_logic, ltc_mode, filter);
            return IsOk(rtn);
        }

        public bool SetLatchMode(UInt16 axis, UInt16 all_enable,
                    UInt16 latch_source, UInt16 triger_chunnel)
        {
            // all_enable, latch_source and triger_chunnel are forwarded as raw UInt16 codes.
            short rtn = LTDMC.dmc_set_latch_mode(_CardId, axis, all_enable, latch_source,
                                 triger_chunnel);
            OutputMethodCall("dmc_set_latch_mode", rtn, _CardId, axis, all_enable, latch_source, triger_chunnel);
            return IsOk(rtn);
        }

        public bool GetLatchMode(UInt16 axis, ref UInt16 all_enable,
                    ref UInt16 latch_source, ref UInt16 triger_chunnel)
        {
            // Reads the same three settings that SetLatchMode writes, through the caller's refs.
            short rtn = LTDMC.dmc_get_latch_mode(_CardId, axis, ref all_enable, ref latch_source,
                           ref triger_chunnel);
            OutputMethodCall("dmc_get_latch_mode", rtn, _CardId, axis, all_enable, latch_source, triger_chunnel);
            return IsOk(rtn);

        }

        //-------锁存常规方式-------///

        /// <summary>用于读取指定轴的第0通道最新锁存值。</summary>
        public bool GetLatchValue(UInt16 axis, ref Int32 value)
        {
            // The native return is the latched value itself. The method always returns true and
            // cannot tell a failure apart from a value.
            Int32 rtn = LTDMC.dmc_get_latch_value(_CardId, axis);
            value = rtn;
            return true;
        }

        /// <summary>用于读取指定轴锁存标志。</summary>
        public bool GetLatchFlag(UInt16 axis, ref Int16 value)
        {
            // The native return is the flag value, copied without any check or report.
            short rtn = LTDMC.dmc_get_latch_flag(_CardId, axis);
            value = rtn;
            return true;
        }

        /// <summary>用于清除指定轴锁存标志。</summary>
        public bool ResetLatchFlag(UInt16 axis)
        {
            // Clears the flag read by GetLatchFlag. This call is reported, unlike the reads.
            short rtn = LTDMC.dmc_reset_latch_flag(_CardId, axis);
            OutputMethodCall("dmc_reset_latch_flag", rtn, _CardId, axis);
            return IsOk(rtn);
        }


        // ----------拓展机构锁存功能-----------//

        /// <summary>用于读取机构的锁存值。</summary>
        public bool GetLatchValueExtern(UInt16 axis, UInt16 Index, ref Int32 value)
        {
            // Index selects which latched value to read for the axis. The native return is the
            // value itself, so there is no error detection.
            Int32 rtn = LTDMC.dmc_get_latch_value_extern(_CardId, axis, Index);
            value = rtn;
            return true;
        }

        /// <summary>用于读取机构锁存标志。</summary>
        public bool GetLatchFlagExtern(UInt16 axis, ref Int16 value)
        {
            // The flag comes straight from the native return. The method always returns true.
            short rtn = LTDMC.dmc_get_latch_flag_extern(_CardId, axis);
            value = rtn;
            return true;
        }

        /// <summary>设置轴的锁存输出模式。</summary>
        public bool SetLtcOutMode(UInt16 axis, UInt16 enable, UInt16 bitno)
        {
            // enable and bitno are forwarded as raw codes.
            short rtn = LTDMC.dmc_SetLtcOutMode(_CardId, axis, enable, bitno);
            OutputMethodCall("dmc_SetLtcOutMode", rtn, _CardId, axis, enable, bitno);
            return IsOk(rtn);
        }

        /// <summary>读取轴的锁存输出模式。</summary>
        public bool GetLtcOutMode(UInt16 axis, ref UInt16 enable, ref UInt16 bitno)
        {
            // enable and bitno are filled by the card and reported after the call.
            short rtn = LTDMC.dmc_GetLtcOutMode(_CardId, axis, ref enable, ref bitno);
            OutputMethodCall("dmc_GetLtcOutMode", rtn, _CardId, axis, enable, bitno);
            return IsOk(rtn);
        }

        /// <summary>设置LTC锁存后立即停止等待时间(ms)。</summary>
        public bool SetLatchStopTime(UInt16 axis, Int32 time)
        {
            // time is forwarded unchanged. GetLatchStopTime reads it back for the same axis.
            short rtn = LTDMC.dmc_set_latch_stop_time(_CardId, axis, time);
            OutputMethodCall("dmc_set_latch_stop_time", rtn, _CardId, axis, time);
            return IsOk(rtn);
        }

        /// <summary>读取LTC锁存后立即停止等待时间(ms)。</summary>
        public bool GetLatchStopTime(UInt16 axis, ref Int32 time)
        {
            // time is filled by the card through the ref and reported.
            short rtn = LTDMC.dmc_get_latch_stop_time(_CardId, axis, ref time);
            OutputMethodCall("dmc_get_latch_stop_time", rtn, _CardId, axis, time);
            return IsOk(rtn);
        }

        public bool LatchSetMode(Int32 ltc, Int32 mode, Int32 logic, double filter)
        {
            // The three ints are cast to ushort, so values outside 0..65535 wrap; the report shows
            // the cast values.
            short rtn = LTDMC.dmc_ltc_set_mode(_CardId, (ushort)ltc, (ushort)mode, (ushort)logic, filter);
            OutputMethodCall("dmc_ltc_set_mode", rtn, _CardId, (ushort)ltc, (ushort)mode, (ushort)logic, filter);
            return IsOk(rtn);
        }

        public bool LatchGetMode(Int32 ltc, ref Int32 mode, ref Int32 logic, ref double filter)
        {
             ushort mode_temp=0, logic_temp=0;
             // The card writes ushort temporaries, which are widened into the int refs after the
             // report, even when the call failed.
             short rtn = LTDMC.dmc_ltc_get_mode(_CardId, (ushort)ltc, ref mode_temp, ref logic_temp, ref filter);
            OutputMethodCall("dmc_ltc_get_mode", rtn, _CardId, (ushort)ltc, mode_temp, logic_temp, filter);
            mode = mode_temp;
            logic = logic_temp;
            return IsOk(rtn);
        }

        public bool LatchSetSource(Int32 ltc, Int32 axis, Int32 source)
        {
            // ltc, axis and source are narrowed to ushort both in the call and in the report.
            short rtn = LTDMC.dmc_ltc_set_source(_CardId, (ushort)ltc, (ushort)axis, (ushort)source);
            OutputMethodCall("dmc_ltc_set_source", rtn, _CardId, (ushort)ltc, (ushort)axis, (ushort)source);
            return IsOk(rtn);
        }

        public bool LatchGetSource(Int32 ltc, Int32 axis, ref Int32 source)
        {
            ushort temp=0;
            // source is filled through a ushort temporary and then widened, whatever the return
            // code.
            short rtn = LTDMC.dmc_ltc_get_source(_CardId, (ushort)ltc, (ushort)axis, ref temp);
            OutputMethodCall("dmc_ltc_get_source", rtn, _CardId, (ushort)ltc, (ushort)axis, temp);
            source = temp;
            return IsOk(rtn);
        }

        public bool LatchReset(Int32 ltc)
        {
            // Resets latch channel ltc, narrowed to ushort.
            short rtn = LTDMC.dmc_ltc_reset(_CardId, (ushort)ltc);
            OutputMethodCall("dmc_ltc_reset", rtn, _CardId, (ushort)ltc);
            return IsOk(rtn);
        }

        public bool LatchGetNumber(Int32 ltc, Int32 axis, ref Int32 num)
        {
            // num is filled by the card. Only failures are reported, so polling the count stays
            // quiet.
            short rtn = LTDMC.dmc_ltc_get_number(_CardId, (ushort)ltc, (ushort)axis, ref num);
            if (!IsOk(rtn))
            { 
                OutputMethodCall("dmc_ltc_get_number", rtn, _CardId, (ushort)ltc, (ushort)axis, num);
                return false;
            }
            return true;
        }

        public bool LatchGetValue(Int32 ltc, Int32 axis, ref double value)
        {
            // Reads the _unit latched value into value. Like LatchGetNumber, only failures are
            // reported.
            short rtn = LTDMC.dmc_ltc_get_value_unit(_CardId, (ushort)ltc, (ushort)axis, ref value);
            if (!IsOk(rtn))
            {
                OutputMethodCall("dmc_ltc_get_value_unit", rtn, _CardId, (ushort)ltc, (ushort)axis, value);
                return false;
            }
            return true;
        
        }


        // --------软件锁存功能--------- //

        /// <summary>设置软锁存配置。</summary>
        public bool SoftLatchSetMode(Int32 ltc, bool enable, Int32 mode, Int32 ioin, Int32 logic, double filter)
        {
            // enable becomes 1/0 and the int parameters are narrowed to ushort. The same
            // conversions are repeated for the report.
            short rtn = LTDMC.dmc_softltc_set_mode(_CardId, (ushort)ltc, (ushort)(enable?1:0), (ushort)mode, (ushort)ioin, (ushort)logic, filter);
            OutputMethodCall("dmc_softltc_set_mode", rtn, _CardId, (ushort)ltc, (ushort)(enable ? 1 : 0), (ushort)mode, (ushort)ioin, (ushort)logic, filter);
            return IsOk(rtn);
        }

        /// <summary>读取软锁存配置。</summary>
        public bool SoftLatchGetMode(Int32 ltc, ref bool enable, ref Int32 mode, ref Int32 ioin, ref Int32 logic, ref double filter)
        {
            
             ushort temp=0;
             ushort mode_temp=0;
             ushort io_temp=0 ;
             ushort logic_temp=0;
             // Four ushort temporaries receive the settings, while filter is written directly
             // through the caller's ref.
             short rtn = LTDMC.dmc_softltc_get_mode(_CardId,(ushort) ltc, ref temp, ref mode_temp, ref io_temp, ref logic_temp, ref filter);
            OutputMethodCall("dmc_softltc_get_mode", rtn, _CardId, (ushort)ltc, temp, mode_temp, io_temp, logic_temp, filter);
            
            // enable treats any non-zero value as true. All outputs are assigned before IsOk is
            // consulted.
            enable = (temp == 0 ? false : true);
            mode = mode_temp;
            ioin=io_temp;
            logic=logic_temp;
             return IsOk(rtn);
        }

        /// <summary>设置软锁存对应轴</summary>
        public bool SoftLatchSetSource(Int32 ltc, Int32 axis, Int32 source)
        {
             // The three ints are cast to ushort for both the call and the report.
             short rtn = LTDMC.dmc_softltc_set_source(_CardId,(ushort) ltc,(ushort)axis, (ushort)source);
            OutputMethodCall("dmc_softltc_set_source", rtn, _CardId, (ushort)ltc, (ushort)axis, (ushort)source);
            return IsOk(rtn);
        }

        /// <summary>读取软锁存对应轴</summary>
        public bool SoftLatchGetSource(Int32 ltc,Int32 axis, ref Int32 source)
        {
            ushort temp=0;

             // source is read as a ushort and widened after the report, whatever the return code.
             short rtn = LTDMC.dmc_softltc_get_source(_CardId, (ushort)ltc, (ushort)axis, ref temp);
            OutputMethodCall("dmc_softltc_get_source", rtn, _CardId, (ushort)ltc, (ushort)axis, temp);
            source = temp;
             return IsOk(rtn);
        }

        //// <summary>软锁存复位。</summary>
        public bool SoftLatchReset(Int32 ltc)
        {
             // Resets soft latch channel ltc. The call is reported every time.
             short rtn = LTDMC.dmc_softltc_reset(_CardId, (ushort)ltc);
            OutputMethodCall("dmc_softltc_reset", rtn, _CardId,(ushort) ltc);
             return IsOk(rtn);
        }

        /// <summary>软锁存锁存个数。</summary>
        public bool SoftLatchGetNumber(Int32 ltc, Int32 axis, ref Int32 num)
        {
             // num is filled directly. Only a failing call is reported.
             short rtn = LTDMC.dmc_softltc_get_number(_CardId, (ushort)ltc, (ushort)axis, ref num);
              if (!IsOk(rtn))
              {
                OutputMethodCall("dmc_softltc_get_number", rtn, _CardId, (ushort)ltc, (ushort)axis, num);   
                return false;                
             }
              return true;
        }

        /// <summary>获取软锁存值。</summary>
        public bool SoftLatchGetValue(Int32 ltc, Int32 axis, ref double value)
        {

             // value is filled directly by the _unit variant. Only a failing call is reported.
             short rtn = LTDMC.dmc_softltc_get_value_unit(_CardId, (ushort)ltc, (ushort)axis, ref value);
             if (!IsOk(rtn))
             {
                    OutputMethodCall("dmc_softltc_get_value_unit", rtn, _CardId, (ushort) ltc, (ushort)axis, value);
                    return false;
            }
             return true;
        }
        #endregion

        #region "固高比较函数"

        ///<summary>用于配置指定轴的比较输出通道状态。</summary>
        public bool CompareSetConfig(UInt16 axis, UInt16 enable, UInt16 cmp_source)
        {
            // enable and cmp_source are raw UInt16 codes. CompareGetConfig reads them back.
            short rtn = LTDMC.dmc_compare_set_config(_CardId, axis, enable, cmp_source);
            OutputMethodCall("dmc_compare_set_config", rtn, _CardId, axis, enable, cmp_source);
            return IsOk(rtn);
        }

        /// <summary>用于读取指定轴的比较输出通道状态。</summary>
        public bool CompareGetConfig(UInt16 axis, ref UInt16 enable, ref UInt16 cmp_source)
        {
            // Both codes are filled by the card through the caller's refs.
            short rtn = LTDMC.dmc_compare_get_config(_CardId, axis, ref enable, ref cmp_source);
            OutputMethodCall("dmc_compare_get_config", rtn, _CardId, axis, enable, cmp_source);
            return IsOk(rtn);
        }

        /// <summary>清除指定轴的比较缓冲区的所有数据。，该方法调用后将从比较点缓冲区中将之前所有添加的数据全部清除。</summary>
        public bool CompareClearPoints(UInt16 axis)
        {
            // Empties the point buffer of the axis; points are added with the CompareAddPoint
            // overloads.
            short rtn = LTDMC.dmc_compare_clear_points(_CardId, axis);
            OutputMethodCall("dmc_compare_clear_points", rtn, _CardId, axis);
            return IsOk(rtn);
        }

        /// <summary>向指定轴当前比较表的末尾添加一个新的位置点。</summary>
        public bool CompareAddPoint(UInt16 axis, Int32 pos, UInt16 dir, UInt16 action,UInt32 actpara)
        {
            // Overloads are told apart by parameter types and count. This five-parameter version
            // with an Int32 pos calls dmc_compare_add_point; the double version calls the _unit
            // variant.
            short rtn = LTDMC.dmc_compare_add_point(_CardId, axis, pos, dir, action, actpara);
            OutputMethodCall("dmc_compare_add_point", rtn, _CardId, axis, pos, dir, action, actpara);
            return IsOk(rtn);
        }

        /// <summary>向指定轴当前比较表的末尾添加一个新的位置点。</summary>
        public bool CompareAddPoint(UInt16 axis, double pos, UInt16 dir, UInt16 action,UInt32 actpara)
        {
            // Same five parameters as the Int32 overload, but pos is a double and the _unit native
            // call is used.
            short rtn = LTDMC.dmc_compare_add_point_unit(_CardId, axis, pos, dir, action, actpara);
            OutputMethodCall("dmc_compare_add_point_unit", rtn, _CardId, axis, pos, dir, action, actpara);
            return IsOk(rtn);
        }

        /// <summary>读取指定轴比较缓冲区的当前比较点位置。</summary>
        public bool CompareGetCurrentPoint(UInt16 axis, ref Int32 pos)
        {
            // pos is filled by the card. The early return on success means only failures are
            // reported.
            short rtn = LTDMC.dmc_compare_get_current_point(_CardId, axis, ref pos);
            if (IsOk(rtn))
                return true;
            OutputMethodCall("dmc_compare_get_current_point", rtn,_CardId, axis, pos);
            return false;

        }
        /// <summary>读取指定轴比较缓冲区的当前比较点位置。</summary>
        public bool CompareGetCurrentPoint(UInt16 axis, ref double pos)
        {
            // Double-position version of the same read, again reporting only failures.
            short rtn = LTDMC.dmc_compare_get_current_point_unit(_CardId, axis, ref pos);
            if (IsOk(rtn))
                return true;
            OutputMethodCall("dmc_compare_get_current_point_unit", rtn, _CardId, axis, pos);
            return false;

        }

        /// <summary>读取指定轴比较缓冲区已比较的位置点个数。</summary>
        public bool CompareGetPointsRunned(UInt16 axis, ref Int32 pointNum)
        {
            // pointNum is filled by the card. Only failures are reported.
            short rtn = LTDMC.dmc_compare_get_points_runned(_CardId, axis, ref pointNum);
            if (IsOk(rtn))
                return true;
            OutputMethodCall("dmc_compare_get_points_runned", rtn, _CardId, axis, pointNum);
            return false;
        }

        /// <summary>读取指定轴比较缓冲区剩余的位置点个数。</summary>
        public bool CompareGetPointsRemained(UInt16 axis, ref Int32 pointNum)
        {
            // Counts the remaining points rather than those already compared. Only failures are
            // reported.
            short rtn = LTDMC.dmc_compare_get_points_remained(_CardId, axis, ref pointNum);
            if (IsOk(rtn))
                return true;
            OutputMethodCall("dmc_compare_get_points_remained", rtn, _CardId, axis, pointNum);
            return false;
            
        }

        /// <summary>向指定轴当前比较表的末尾添加一个新的位置点(两路高速位置比较输出使用)。</summary>
        public bool CompareAddPoint(UInt16 axis, Int32 pos, UInt16 dir, UInt32 bit, UInt32 cycle, UInt16 level)
        {
            // The six-parameter overload (UInt32 bit, UInt32 cycle, UInt16 level after dir) calls
            // the _cycle native function instead of the action-based one.
            short rtn = LTDMC.dmc_compare_add_point_cycle(_CardId, axis, pos, dir, bit, cycle, level);
            OutputMethodCall("dmc_compare_add_point_cycle", rtn, _CardId, axis, pos, dir, bit, cycle, level);
            return IsOk(rtn);

        }

        /// <summary>向指定轴当前比较表的末尾添加一个新的位置点(两路高速位置比较输出使用)。</summary>
        public bool CompareAddPoint(UInt16 axis, double pos, UInt16 dir, UInt32 bit, UInt32 cycle, UInt16 level)
        {
            // Six-parameter double version. It calls the _cycle_unit variant.
            short rtn = LTDMC.dmc_compare_add_point_cycle_unit(_CardId, axis, pos, dir, bit, cycle, level);
            OutputMethodCall("dmc_compare_add_point_cycle_unit", rtn, _CardId, axis, pos, dir, bit, cycle, level);
            return IsOk(rtn);

        }
        #endregion

        #region "V系统升级版比较函数"
        /// <summary>用于配置多个轴比较输出通道状态。</summary>
        public bool CompareSetConfigExtern(UInt16 enable, UInt16 cmp_source)
        {
            // Card-wide configuration: no axis argument is passed, only enable and cmp_source.
            short rtn = LTDMC.dmc_compare_set_config_extern(_CardId, enable, cmp_source);
            OutputMethodCall("dmc_compare_set_config_extern", rtn, _CardId, enable, cmp_source);
            return IsOk(rtn);
        }

        /// <summary>用于读取指定轴的比较输出通道状态。</summary>
        public bool CompareGetConfigExtern(ref UInt16 enable, ref UInt16 cmp_source)
        {
            // Reads back the two values written by CompareSetConfigExtern.
            short rtn = LTDMC.dmc_compare_get_config_extern(_CardId, ref enable, ref cmp_source);
            OutputMethodCall("dmc_compare_get_config_extern", rtn, _CardId, enable, cmp_source);
            return IsOk(rtn);

        }

        /// <summary>清除指定轴的比较缓冲区的所有数据。</summary>
        public bool CompareClearPointsExtern()
        {
            // Takes no axis, so it clears the extern compare buffer of the whole card as addressed
            // by _CardId.
            short rtn = LTDMC.dmc_compare_clear_points_extern(_CardId);
            OutputMethodCall("dmc_compare_clear_points_extern", rtn, _CardId);
            return IsOk(rtn);
        }

        /// <summary>向指定轴当前比较表的末尾添加多个新的位置点。</summary>
        public bool CompareAddPointExtern(UInt16[] axis, Int32[] pos, UInt16[] dir, UInt16 action, UInt32 actpara)
        {
            // axis, pos and dir are separate arrays paired by index. No count is passed, so they
            // are handed over as they are.
            short rtn = LTDMC.dmc_compare_add_point_extern(_CardId, axis, pos, dir, action, actpara);
            OutputMethodCall("dmc_compare_add_point_extern", rtn, _CardId, axis, pos, dir, action, actpara);
            return IsOk(rtn);
        }

        /// <summary>向指定轴当前比较表的末尾添加多个新的位置点。</summary>
        public bool CompareAddPointExtern(UInt16[] axis, double[] pos, UInt16[] dir, UInt16 action, UInt32 actpara)
        {
            // Double-position version of the same call, using the _unit variant.
            short rtn = LTDMC.dmc_compare_add_point_extern_unit(_CardId, axis, pos, dir, action, actpara);
            OutputMethodCall("dmc_compare_add_point_extern_unit", rtn, _CardId, axis, pos, dir, action, actpara);
            return IsOk(rtn);
        }
        /// <summary>向指定轴当前比较表的末尾添加多个新的位置点(两路高速位置比较输出使用)。</summary>
        public bool CompareAddPointExtern(UInt16[] axis, double[] pos, UInt16[] dir, UInt32 bitno, UInt32 cycle, UInt16 level)
        {
            // This overload, with bitno, cycle and level, calls dmc_compare_add_point_cycle_2d
            // rather than an _extern function.
            short rtn = LTDMC.dmc_compare_add_point_cycle_2d(_CardId, axis, pos, dir, bitno, cycle, level);
            OutputMethodCall("dmc_compare_add_point_cycle_2d", rtn, _CardId, axis, pos, dir, bitno, cycle, level);
            return IsOk(rtn);
        }

        /// <summary>读取指定轴比较缓冲区的当前比较点位置。</summary>
        public bool CompareGetCurrentPointExtern(int[] pos)
        {
            // pos is a caller-allocated array that the card fills. Only failures are reported.
            short rtn = LTDMC.dmc_compare_get_current_point_extern(_CardId, pos);
            if (IsOk(rtn))
                return true;
            OutputMethodCall("dmc_compare_get_current_point_extern", rtn, _CardId, pos);
            return false;

        }

        /// <summary>读取指定轴比较缓冲区的当前比较点位置。</summary>
        public bool CompareGetCurrentPointExtern(double[] pos)
        {
            // Double-array version. The caller allocates pos, and only failures are reported.
            short rtn = LTDMC.dmc_compare_get_current_point_extern_unit(_CardId, pos);
            if (IsOk(rtn))
                return true;
            OutputMethodCall("dmc_compare_get_current_point_extern_unit", rtn, _CardId, pos);
            return false;

        }

       
        /// <summary>读取指定轴比较缓冲区已比较的位置点个数。</summary>
        public bool CompareGetPointsRunnedExtern(ref Int32 pointNum)
        {
            // pointNum is filled through the ref. The report is made only on failure.
            short rtn = LTDMC.dmc_compare_get_points_runned_extern(_CardId, ref pointNum);
            if (IsOk(rtn))
                return true;
            OutputMethodCall("dmc_compare_get_points_runned_extern", rtn, _CardId, pointNum);
            return false;

        }

        /// <summary>读取指定轴比较缓冲区剩余的位置点个数。</summary>
        public bool CompareGetPointsRemainedExtern(ref Int32 pointNum)
        {
            // Remaining-point count for the extern buffer. Only failures are reported.
            short rtn = LTDMC.dmc_compare_get_points_remained_extern(_CardId,  ref pointNum);
            if (IsOk(rtn))
                return true;
            OutputMethodCall("dmc_compare_get_points_remained_extern", rtn, _CardId, pointNum);
            return false;
        }
        #endregion

        #region "高速位置比较函数"

        ///<summary>设置高速比较输出模块状态。 </summary>
        public bool HcmpSetMode(UInt16 hcmp,UInt16 cmp_enable)
        {
            // cmp_enable is a raw code for module hcmp. HcmpGetMode reads it back.
            short rtn = LTDMC.dmc_hcmp_set_mode(_CardId, hcmp, cmp_enable);
            OutputMethodCall("dmc_hcmp_set_mode", rtn, _CardId, hcmp, cmp_enable);
            return IsOk(rtn);
        }

        ///<summary>读取高速比较输出模块状态。 </summary>
        public bool HcmpGetMode(UInt16 hcmp, ref UInt16 cmp_enable)
        {
            // cmp_enable is filled by the card and reported.
            short rtn = LTDMC.dmc_hcmp_get_mode(_CardId, hcmp, ref cmp_enable);
            OutputMethodCall("dmc_hcmp_get_mode", rtn, _CardId, hcmp, cmp_enable);
            return IsOk(rtn);
        }

        ///<summary>设置高速比较输出模块通道配置。 </summary>
        public bool HcmpSetConfig(UInt16 hcmp, UInt16 axis,UInt16 cmp_source, UInt16 cmp_logic, int time)
        {
            // axis, cmp_source and cmp_logic are raw UInt16 codes and time is an int, all
            // forwarded unchanged.
            short rtn = LTDMC.dmc_hcmp_set_config(_CardId, hcmp , axis, cmp_source,  cmp_logic, time);
            OutputMethodCall("dmc_hcmp_set_config", rtn, _CardId, hcmp, axis, cmp_source,  cmp_logic, time);
            return IsOk(rtn);
        }

        ///<summary>读取高速比较输出模块通道配置。 </summary>
        public bool HcmpGetConfig(UInt16 hcmp, ref UInt16 axis, ref UInt16 cmp_source, ref UInt16 cmp_logic, ref int time)
        {
            
            // All four configuration values come back through the caller's refs.
            short rtn = LTDMC.dmc_hcmp_get_config(_CardId, hcmp, ref axis, ref cmp_source, ref cmp_logic, ref time);
            OutputMethodCall("dmc_hcmp_get_config", rtn, _CardId, hcmp, axis, cmp_source, cmp_logic, time);
            return IsOk(rtn);
        }

        ///<summary>添加指定高速比较输出模块点。 </summary>
        public bool HcmpAddPoint(UInt16 hcmp, int cmp_pos)
        {
            // The int overload adds a pulse position; the double overload further down calls the
            // _unit variant.
            short rtn = LTDMC.dmc_hcmp_add_point(_CardId, hcmp, cmp_pos);
            OutputMethodCall("dmc_hcmp_add_point", rtn, _CardId, hcmp, cmp_pos);
            return IsOk(rtn);
        }

        ///<summary>添加指定高速比较输出模块线性规则。 </summary>
        public bool HcmpSetLiner(UInt16 hcmp, int Increment , int Count)
        {
            // Increment and Count are ints here; the double-Increment overload uses the _unit
            // native call.
            short rtn = LTDMC.dmc_hcmp_set_liner(_CardId, hcmp, Increment, Count);
            OutputMethodCall("dmc_hcmp_set_liner", rtn, _CardId, hcmp, Increment  ,Count);
            return IsOk(rtn);
        }

        ///<summary>读取指定高速比较输出模块线性规则。 </summary>
        public bool HcmpGetLiner(UInt16 hcmp,ref int Increment, ref int Count)
        {
            // Both values are filled by the card and reported.
            short rtn = LTDMC.dmc_hcmp_get_liner(_CardId, hcmp, ref Increment, ref Count);
            OutputMethodCall("dmc_hcmp_get_liner", rtn, _CardId, hcmp, Increment,Count);
            return IsOk(rtn);
        }

        ///<summary>读取指定高速比较输出模块状态。 </summary>
        public bool HcmpGetCurrentState(UInt16 hcmp,ref int remained_points, ref int current_point, ref int runned_points)
        {
            // The three counters are filled by the card. Only failures are reported, which keeps
            // polling quiet.
            short rtn = LTDMC.dmc_hcmp_get_current_state(_CardId, hcmp,ref remained_points,ref current_point, ref runned_points);
            if (!IsOk(rtn))
            {
                OutputMethodCall("dmc_hcmp_get_current_state", rtn, _CardId, hcmp, remained_points, current_point, runned_points);
                return false;
            }
            return true;
            
        }

        ///<summary>添加指定高速比较输出模块点。 </summary>
        public bool HcmpAddPoint(UInt16 hcmp, double cmp_pos)
        {
            // Same as the int overload but with a double position, sent through the _unit call.
            short rtn = LTDMC.dmc_hcmp_add_point_unit(_CardId, hcmp, cmp_pos);
            OutputMethodCall("dmc_hcmp_add_point_unit", rtn, _CardId,  hcmp, cmp_pos);
            return IsOk(rtn);
        }

        ///<summary>添加指定高速比较输出模块线性规则。 </summary>
        public bool HcmpSetLiner(UInt16 hcmp, double Increment, int Count)
        {
            // Same as the int overload but with a double Increment, through the _unit call.
            short rtn = LTDMC.dmc_hcmp_set_liner_unit(_CardId,  hcmp, Increment, Count);
            OutputMethodCall("dmc_hcmp_set_liner_unit", rtn, _CardId, hcmp, Increment, Count);
            return IsOk(rtn);
        }

        ///<summary>读取指定高速比较输出模块线性规则。 </summary>
        public bool HcmpGetLiner(UInt16 hcmp, ref double Increment, ref int Count)
        {
            // Reads back a double Increment and an int Count.
            short rtn = LTDMC.dmc_hcmp_get_liner_unit(_CardId,  hcmp, ref Increment, ref Count);
            OutputMethodCall("dmc_hcmp_get_liner_unit", rtn, _CardId, hcmp, Increment, Count);
            return IsOk(rtn);
        }

        ///<summary>读取指定高速比较输出模块状态。 </summary>
        public bool HcmpGetCurrentState(UInt16 hcmp, ref int remained_points, ref double current_point, ref int runned_points)
        {
            // current_point is a double here. Otherwise it behaves like the int overload,
            // reporting only failures.
            short rtn = LTDMC.dmc_hcmp_get_current_state_unit(_CardId, hcmp, ref remained_points, ref current_point, ref runned_points);
            if (!IsOk(rtn))
            {
                OutputMethodCall("dmc_hcmp_get_current_state_unit", rtn, _CardId, hcmp, remained_points, current_point, runned_points);
                return false;
            }
            return true;
        }

        ///<summary>清除高速比较输出模块比较点。</summary>
        public bool HcmpClearPoints(UInt16 hcmp)
        {
            // Clears the points queued with HcmpAddPoint for module hcmp.
            short rtn = LTDMC.dmc_hcmp_clear_points(_CardId, hcmp);
            OutputMethodCall("dmc_hcmp_clear_points", rtn, _CardId, hcmp);
            return IsOk(rtn);
        }

        ///<summary>读取高速比较输出模块用于比较输出的管脚状态。 </summary>
        public bool ReadCmpPin(UInt16 hcmp, ref Int16 value)
        {
            // The native return is the pin level itself, copied directly. The method always
            // returns true and reports nothing.
            short rtn = LTDMC.dmc_read_cmp_pin(_CardId, hcmp);
            value = rtn;
            return true;
        }

        ///<summary>控制高速比较管脚输出。 </summary>
        public bool WriteCmpPin(UInt16 hcmp, UInt16 on_off)
        {
            // on_off is forwarded as a raw level for the compare pin.
            short rtn = LTDMC.dmc_write_cmp_pin(_CardId, hcmp,  on_off);
            OutputMethodCall("dmc_write_cmp_pin", rtn, _CardId, hcmp,  on_off);
            return IsOk(rtn);
        }
        #endregion

        #region "高速位置比较(2D)函数"
        //----------高速位置比较(2D)函数----------//

        /// <summary>使能两路高速位置比较输出模块。 </summary>
        public bool CompareH2DSetEnable(int cmp, bool enable)
        {
            // enable becomes 1/0 and cmp is cast to ushort. The report shows cmp as the caller's
            // int.
            short rtn = LTDMC.dmc_hcmp_2d_set_enable(_CardId, (ushort)cmp, (ushort)(enable?1:0));
            OutputMethodCall("dmc_hcmp_2d_set_enable", rtn, _CardId, cmp, (ushort)(enable ? 1 : 0));
            return IsOk(rtn);
        }

        /// <summary>读取两路高速位置比较输出模块的使能状态。 </summary>
        public bool CompareH2DGetEnable(int cmp, ref bool enable)
        {
            ushort temp=0;
            // The card writes a ushort that becomes enable, where any non-zero value means true;
            // it is assigned whether or not the call succeeded.
            short rtn = LTDMC.dmc_hcmp_2d_get_enable(_CardId, (ushort)cmp, ref temp);
            OutputMethodCall("dmc_hcmp_2d_get_enable", rtn, _CardId, cmp, temp);
            enable = (temp == 0 ? false : true);
            return IsOk(rtn);
        }

        /// <summary>设置两路高速位置比较输出模块的基本配置。 </summary>
        public bool CompareH2DSetConfig(int cmp, int mode, int[] axis, int[] source, Double[]cmperror, bool logic, double time, bool pwm_enable, double duty, double freq, int port_sel, int pwm_number)
        {
            // Uses only elements 0 and 1 of axis and source, so both arrays need at least two
            // entries. Only cmperror[0] is sent, truncated to int. time and freq are truncated too
            // (2.9 becomes 2), and both Booleans become 1/0.
            short rtn = LTDMC.dmc_hcmp_2d_set_config(_CardId, (ushort)cmp, (ushort)mode, (ushort)axis[0], (ushort)source[0], (ushort)axis[1], (ushort)source[1], (int)cmperror[0], (ushort)(logic?1:0), (int)time, (ushort)(pwm_enable?1:0), duty, (int)freq, (ushort)port_sel, (ushort)pwm_number);
            OutputMethodCall("dmc_hcmp_2d_set_config", rtn, _CardId, (ushort)cmp, (ushort)mode, (ushort)axis[0], (ushort)source[0], (ushort)axis[1], (ushort)source[1], (int)cmperror[0], (ushort)(logic ? 1 : 0), (int)time, (ushort)(pwm_enable ? 1 : 0), duty, (int)freq, (ushort)port_sel, (ushort)pwm_number);
            return IsOk(rtn);
        }

        /// <summary>读取两路高速位置比较输出模块的基本配置。 </summary>
        public bool CompareH2DGetConfig(int cmp, ref int mode, int[] axis, int[] source, Double[] cmperror, ref bool logic, ref double time, ref bool enable, ref double duty, ref double freq, ref int port_sel, ref int num)
        {
             ushort mode_temp=0, logic_temp=0, enab_temp=0, num_temp=0, port_temp=0;
             // Temporaries are sized from the caller's arrays, and elements 0 and 1 are passed by
             // ref, so axis and source need at least two entries each.
             ushort[] axis_temp=new ushort[axis.Length],source_temp=new ushort[source.Length];
             int[] cmperror_temp=new int[cmperror.Length];
             int time_temp=0;
             int freq_temp=0;
            // The card fills fifteen values: ushort codes, ints for cmperror[0], time and freq,
            // and duty directly as a double.
            short rtn = LTDMC.dmc_hcmp_2d_get_config(_CardId, (ushort)cmp, ref mode_temp, ref axis_temp[0], ref source_temp[0], ref axis_temp[1], ref source_temp[1], ref cmperror_temp[0], ref logic_temp, ref time_temp, ref enab_temp, ref duty, ref freq_temp, ref port_temp, ref num_temp);
                        OutputMethodCall("dmc_hcmp_2d_get_config", rtn, _CardId, (ushort)cmp, mode_temp, axis_temp[0], source_temp[0], axis_temp[1], source_temp[1], cmperror_temp[0], logic_temp, time_temp, enab_temp, duty, freq_temp, port_temp, num_temp);
            mode = mode_temp;
            axis[0] = axis_temp[0];
            source[0] = source_temp[0];
            cmperror[0] = cmperror_temp[0];
            axis[1] = axis_temp[1];
            source[1] = source_temp[1];
            cmperror[1] =  cmperror_temp[1];
            logic = (logic_temp == 0 ? false : true);
            // time and freq come back as ints and are widened to double. logic and enable treat
            // any non-zero value as true.
            time = time_temp;
            enable = (enab_temp == 0 ? false : true);
            num = num_temp;
            port_sel = port_temp;
            freq = freq_temp;
            
            return IsOk(rtn);
        }

        /// <summary>设置两路高速位置比较输出模块的基本配置。 </summary>
        public bool CompareH2DSetConfigUnit(int cmp, int mode, int[] axis, int[] source, Double[] cmperror, bool logic, double time)
        {
            // Unlike CompareH2DSetConfig, both cmperror entries are sent as doubles without
            // truncation. Only time is truncated to int, and logic becomes 1/0.
            short rtn = LTDMC.dmc_hcmp_2d_set_config_unit(_CardId, (ushort)cmp, (ushort)mode, (ushort)axis[0], (ushort)source[0], cmperror[0], (ushort)axis[1], (ushort)source[1], cmperror[1], (ushort)(logic ? 1 : 0), (int)time);
            OutputMethodCall("dmc_hcmp_2d_set_config_unit", rtn, _CardId, (ushort)cmp, (ushort)mode, (ushort)axis[0], (ushort)source[0], cmperror[0], (ushort)axis[1], (ushort)source[1], cmperror[1], (ushort)(logic ? 1 : 0), (int)time);
            return IsOk(rtn);
        }

        /// <summary>读取两路高速位置比较输出模块的基本配置。 </summary>
        public bool CompareH2DGetConfigUnit(int cmp, ref int mode, int[] axis, int[] source, Double[] cmperror, ref bool logic, ref double time)
        {
            ushort mode_temp = 0, logic_temp = 0;
            // Temporaries are sized from the caller's arrays; elements 0 and 1 are used, so each
            // array needs length at least two.
            ushort[] axis_temp = new ushort[axis.Length], source_temp = new ushort[source.Length];
            double[] cmperror_temp = new double[cmperror.Length];
            int time_temp = 0;
            // Both cmperror values come back as doubles here, while time comes back as an int.
            short rtn = LTDMC.dmc_hcmp_2d_get_config_unit(_CardId, (ushort)cmp, ref mode_temp, ref axis_temp[0], ref source_temp[0], ref cmperror_temp[0], ref axis_temp[1], ref source_temp[1], ref cmperror_temp[1], ref logic_temp, ref time_temp);
            OutputMethodCall("dmc_hcmp_2d_get_config_unit", rtn, _CardId, (ushort)cmp, mode_temp, axis_temp[0], source_temp[0], cmperror_temp[0], axis_temp[1], source_temp[1], cmperror_temp[1], logic_temp, time_temp);
            mode = mode_temp;
            axis[0] = axis_temp[0];
            source[0] = source_temp[0];
            cmperror[0] = cmperror_temp[0];
            axis[1] = axis_temp[1];
            source[1] = source_temp[1];
            cmperror[1] = cmperror_temp[1];
            logic = (logic_temp == 0 ? false : true);
            // time is widened from int, and logic is true for any non-zero value.
            time = time_temp;
            return IsOk(rtn);
        }


        /// <summary>设置两路高速位置比较输出配置。 </summary>
        public bool CompareH2DSetPWM(int cmp, bool enable, double duty, double freq, int num)
        {
            // enable becomes 1/0 and num is narrowed to ushort. duty and freq are sent as doubles
            // without truncation.
            short rtn=LTDMC.dmc_hcmp_2d_set_pwmoutput(_CardId, (ushort)cmp, (ushort)(enable?1:0), duty, freq, (ushort)num);
            OutputMethodCall("dmc_hcmp_2d_set_pwmoutput", rtn, _CardId, cmp, (ushort)(enable ? 1 : 0), duty, freq, (ushort)num);
            return IsOk(rtn);
        }

        /// <summary>读取两路高速位置比较输出配置。 </summary>
        public bool CompareH2DGetPWM(int cmp,ref bool enable,ref double  duty,ref double freq, ref int num)
        {
            ushort temp=0;
            ushort num_temp=0;
            // duty and freq are filled directly, while enable and num go through ushort
            // temporaries.
            short rtn=LTDMC.dmc_hcmp_2d_get_pwmoutput(_CardId, (ushort)cmp,  ref temp , ref duty, ref freq, ref num_temp);
            OutputMethodCall("dmc_hcmp_2d_get_pwmoutput",rtn,_CardId, cmp, temp , duty, freq, num_temp);
            // Both conversions happen even after a failure.
            enable=(temp==0?false:true);
            num = num_temp;
            return IsOk(rtn);
        }

        /// <summary>向两路高速位置比较输出表添加新的位置比较点 </summary>
        public bool CompareH2DAddPoint(int cmp, Double[] pos)
        {
            // Both coordinates are truncated to int before sending: 10.9 becomes 10 and -3.7
            // becomes -3, because a cast truncates toward zero. The report shows the untruncated
            // doubles.
            short rtn=LTDMC.dmc_hcmp_2d_add_point(_CardId, (ushort)cmp, (int)pos[0], (int)pos[1]);
            OutputMethodCall("dmc_hcmp_2d_add_point",rtn,_CardId,  cmp, pos[0], pos[1]);
            return IsOk(rtn);
        }

        /// <summary>向两路高速位置比较输出表添加新的位置比较点(带电平输出功能) </summary>
        public bool CompareH2DAddPointUnit(int cmp, Double[] pos, int outbit)
        {
            // Sends both coordinates as doubles without truncation, plus outbit cast to ushort.
            short rtn=LTDMC.dmc_hcmp_2d_add_point_unit(_CardId, (ushort)cmp, pos[0], pos[1], (ushort)outbit);
            OutputMethodCall("dmc_hcmp_2d_add_point_unit",rtn, _CardId, cmp, pos[0], pos[1], outbit);
            return IsOk(rtn);


        }

        /// <summary>读取两路高速位置比较状态 </summary>
        public bool CompareH2DGetState(int cmp,ref int remained_num, Double[] pos,  ref int runed_num, ref int state)
        {
            ushort temp=0;
            // The card writes integer positions into pos_temp, which is sized from pos and uses
            // elements 0 and 1, so pos needs at least two entries.
            int[] pos_temp=new int[pos.Length];
            // remained_num and runed_num are written straight into the caller's refs, even on
            // failure.
            short rtn=LTDMC.dmc_hcmp_2d_get_current_state(_CardId, (ushort)cmp, ref remained_num, ref pos_temp[0], ref pos_temp[1], ref runed_num, ref temp);
            if (!IsOk(rtn))
            {
                OutputMethodCall("dmc_hcmp_2d_get_current_state", rtn, _CardId, cmp, remained_num, pos_temp[0], pos_temp[1], runed_num, temp); 
                return false;
            }
            // pos and state are updated only after a successful read; on failure they keep the
            // caller's values.
            pos[0]=pos_temp[0];
            pos[1]=pos_temp[1];
            state=temp;
            return true;
        }

        /// <summary>读取两路高速位置比较状态</summary>
        public bool CompareH2DGetStateUnit(int cmp,ref int remained_num,Double[] pos,  ref int runed_num,  ref int state,ref int outbit)
        {
            ushort temp=0;
            ushort outbit_temp=0;
            // This variant writes pos[0] and pos[1] directly as doubles. Only state and outbit
            // wait for a successful result.
            short rtn=LTDMC.dmc_hcmp_2d_get_current_state_unit(_CardId, (ushort)cmp, ref remained_num, ref pos[0], ref pos[1], ref runed_num, ref temp, ref outbit_temp);
            if (!IsOk(rtn))
            {
                OutputMethodCall("dmc_hcmp_2d_get_current_state_unit", rtn, _CardId, cmp, remained_num, pos[0], pos[1], runed_num, temp, outbit_temp); 
                return false;
            }
            // state and outbit are widened from ushort temporaries only on success.
            state=temp;
            outbit = outbit_temp;
            return true;

        }

        /// <summary>清空两路高速位置比较输出表中的数据。 </summary>
        public bool CompareH2DClearPoint(int cmp)
        {
            // Clears the table filled by CompareH2DAddPoint and CompareH2DAddPointUnit.
            short rtn=LTDMC.dmc_hcmp_2d_clear_points(_CardId, (ushort)cmp);
            OutputMethodCall("dmc_hcmp_2d_clear_points",rtn, _CardId, cmp);
            return IsOk(rtn);
        }

        /// <summary>设置两路高速位置比较通道的外部电平 </summary>
        public bool CompareH2DOutput(int cmp,int outbit)
        {
            // Forces the level of channel cmp; outbit is narrowed to ushort.
            short rtn=LTDMC.dmc_hcmp_2d_force_output(_CardId, (ushort)cmp, (ushort)outbit);
                        OutputMethodCall("dmc_hcmp_2d_force_output", rtn, _CardId, cmp, outbit);
            return IsOk(rtn);
        }
    #endregion

        #region "通用IO状态函数"

        /// <summary>读取指定驱动器输入信号状态接口。</summary>
        public bool ReadInbit(UInt16 bitno, ref Int16 value)
        {
            // The native return is the input level itself. It is copied unchanged, with no error
            // check and no report.
            Int16 rtn = LTDMC.dmc_read_inbit(_CardId, bitno);
            value = rtn;
            return true;
        }

        /// <summary>设置指定驱动器输出信号接口。</summary>
        public bool WriteOutbit(UInt16 bitno, UInt16 on_off)
        {
            // on_off is forwarded unchanged. This write is reported, unlike the reads around it.
            short rtn = LTDMC.dmc_write_outbit(_CardId, bitno, on_off);
            OutputMethodCall("dmc_write_outbit", rtn, _CardId, bitno, on_off);
            return IsOk(rtn);
        }

        /// <summary>读取指定驱动器输出信号状态接口。</summary>
        public bool ReadOutbit(UInt16 bitno, ref Int16 value)
        {

            // Returns the output level straight from the native return, and always true.
            Int16 rtn = LTDMC.dmc_read_outbit(_CardId, bitno);
            value = rtn;
            return true;

        }

        /// <summary>读取驱动器输入指定端口信号组。</summary>
        public bool ReadInport(UInt16 portno, ref UInt32 value)
        {
            // The whole port is returned as one UInt32 from the native return value, with no
            // status to check.
            UInt32 rtn = LTDMC.dmc_read_inport(_CardId, portno);
            value = rtn;
            return true;
        }

        ///<summary>读取指定驱动器输出端口信号组。</summary>
        public bool ReadOutport(UInt16 portno, ref UInt32 value)
        {
            // Same as ReadInport, but for outputs.
            UInt32 rtn = LTDMC.dmc_read_outport(_CardId, portno);
            value = rtn;
            return true;

        }

        ///<summary>设置指定驱动器输出端口信号组。</summary>
        public bool WriteOutport(UInt16 portno, UInt32 outport_val)
        {
            // outport_val sets the whole port in one call.
            short rtn = LTDMC.dmc_write_outport(_CardId, portno, outport_val);
            OutputMethodCall("dmc_write_outport", rtn, _CardId, portno, outport_val);
            return IsOk(rtn);
        }

        ///<summary>设置输出延时时间。</summary>
        public bool IOTurnOutDelay(UInt16 bitno,UInt32 DelayTime)
        {
            // DelayTime is forwarded unchanged for the given bit.
            short rtn=LTDMC.dmc_IO_TurnOutDelay(_CardId, bitno, DelayTime);
            OutputMethodCall("dmc_IO_TurnOutDelay", rtn, _CardId, bitno, DelayTime);
            return IsOk(rtn);

        }

        /// <summary>将指定IO取反一段时间后恢复。</summary>
        public bool ReverseOutbit(UInt16 bitno, double reverse_time)
        {
            // reverse_time is a double that sets how long the bit stays inverted before it is
            // restored.
            short rtn = LTDMC.dmc_reverse_outbit(_CardId, bitno, reverse_time);
            OutputMethodCall("dmc_reverse_outbit", rtn, _CardId, bitno,reverse_time);
            return IsOk(rtn);
        }

        /// <summary>设置通用IO的功能和滤波</summary>
        public bool SetIoCountMode(UInt16 bitno, UInt16 mode, double filter)
        {
            // mode and filter are forwarded unchanged for bit bitno.
            short rtn = LTDMC.dmc_set_io_count_mode(_CardId, bitno, mode, filter);
            OutputMethodCall("dmc_set_io_count_mode", rtn, _CardId, bitno, mode, filter);
            return IsOk(rtn);
        }

        /// <summary>读取通用IO的功能和滤波</summary>
        public bool GetIoCountMode(UInt16 bitno, ref UInt16 mode, ref double filter)
        {
            // mode and filter are filled by the card and reported.
            short rtn = LTDMC.dmc_get_io_count_mode(_CardId, bitno, ref mode, ref filter);
            OutputMethodCall("dmc_get_io_count_mode", rtn, _CardId, bitno, mode, filter);
            return IsOk(rtn);
        }

        /// <summary>设置计数键值</summary>
        public bool SetIoCountValue(UInt16 bitno, UInt32 CountValue)
        {
            // Presets the counter of input bitno to CountValue.
            short rtn = LTDMC.dmc_set_io_count_value(_CardId, bitno, CountValue);
            OutputMethodCall("dmc_set_io_count_value", rtn, _CardId, bitno, CountValue);
            return IsOk(rtn);
        }

        /// <summary>读取计数键值</summary>
        public bool GetIoCountValue(UInt16 bitno, ref UInt32 CountValue)
        {
            // CountValue is filled by the card and reported every time, including during polling.
            short rtn = LTDMC.dmc_get_io_count_value(_CardId, bitno, ref CountValue);
            OutputMethodCall("dmc_get_io_count_value", rtn, _CardId, bitno, CountValue);
            return IsOk(rtn);
        }
        #endregion

        #region "驱动器报警及使能设置"
        /// <summary>设置INP有效模式。</summary>
        public bool SetInpMode(UInt16 axis, Boolean enable, Boolean inp_logic)
        {
            // Both Booleans become 1/0. GetInpMode converts them back.
            UInt16 ac_temp = (UInt16)(enable ? 1 : 0);
            UInt16 logic_temp = (UInt16)(inp_logic ? 1 : 0);

            short rtn = LTDMC.dmc_set_inp_mode(_CardId, axis, ac_temp, logic_temp);
            OutputMethodCall("dmc_set_inp_mode", rtn, _CardId, axis, ac_temp, logic_temp);
            return IsOk(rtn);
        }

        /// <summary>读取INP有效模式。</summary>
        public bool GetInpMode(UInt16 axis, ref Boolean enable, ref Boolean inp_logic)
        {
            UInt16 ac_temp = 0;
            UInt16 logic_temp = 0;

            // Converted back from UInt16 temporaries, with any non-zero value meaning true.
            short rtn = LTDMC.dmc_get_inp_mode(_CardId, axis, ref ac_temp, ref logic_temp);
            OutputMethodCall("dmc_get_inp_mode", rtn, _CardId, axis, ac_temp, logic_temp);
            enable = (ac_temp == 0 ? false : true);
            inp_logic = (logic_temp == 0 ? false : true);
            return IsOk(rtn);
        }

        /// <summary>设置ERC输出(及Clear)参数。</summary>
        public bool SetErcMode(UInt16 axis, UInt16 enable, UInt16 erc_logic,
                        UInt16 erc_width, UInt16 erc_off_time)
        {
            // All four ERC settings are raw UInt16 codes forwarded unchanged.
            short rtn = LTDMC.dmc_set_erc_mode(_CardId, axis, enable, erc_logic, erc_width,
                               erc_off_time);
            OutputMethodCall("dmc_set_erc_mode", rtn, _CardId, axis, enable, erc_logic, erc_width, erc_off_time);
            return IsOk(rtn);
        }

        /// <summary>读取ERC输出(及Clear)参数。</summary>
        public bool GetErcMode(UInt16 axis, ref UInt16 enable, ref UInt16 erc_logic,
                        ref UInt16 erc_width, ref UInt16 erc_off_time)
        {
            // The four codes are filled by the card through the caller's refs.
            short rtn = LTDMC.dmc_get_erc_mode(_CardId, axis, ref enable, ref erc_logic, ref erc_width,
                               ref erc_off_time);
            OutputMethodCall("dmc_get_erc_mode", rtn, _CardId, axis, enable, erc_logic, erc_width, erc_off_time);
            return IsOk(rtn);
        }

        ///<summary>设置Alm报警有效模式</summary>
        public bool SetAlmMode(UInt16 axis, Boolean enable, Boolean alm_logic)
        {
            // almf_temp is fixed at 0, so only enable and logic can be set through this method.
            UInt16 ac_temp = (UInt16)(enable ? 1 : 0);
            UInt16 logic_temp = (UInt16)(alm_logic ? 1 : 0);
            UInt16 almf_temp = 0;

            short rtn = LTDMC.dmc_set_alm_mode(_CardId, axis, ac_temp, logic_temp, almf_temp);
            OutputMethodCall("dmc_set_alm_mode", rtn, _CardId, axis, ac_temp, logic_temp, almf_temp);
            return IsOk(rtn);
        }

        /// <summary>读取Alm报警有效模式</summary>
        public bool GetAlmMode(UInt16 axis, ref Boolean enable, ref Boolean alm_logic)
        {
            UInt16 ac_temp = 0;
            UInt16 logic_temp = 0;
            UInt16 almf_temp = 0;

            // The third value from the card, almf_temp, is reported but not returned.
            short rtn = LTDMC.dmc_get_alm_mode(_CardId, axis, ref ac_temp, ref logic_temp,
                               ref almf_temp);
            OutputMethodCall("dmc_get_alm_mode", rtn, _CardId, axis, ac_temp, logic_temp, almf_temp);
            // Both outputs are assigned even when the call failed.
            enable = (ac_temp == 0 ? false : true);
            alm_logic = (logic_temp == 0 ? false : true);
            return IsOk(rtn);
        }

        ///<summary>写SEVON引脚电平值。</summary>
        public bool WriteSevonPin(UInt16 axis, UInt16 on_off)
        {
            // Writes the raw pin level on_off. SetSevonPulse builds on the same native call.
            short rtn = LTDMC.dmc_write_sevon_pin(_CardId, axis, on_off);
            OutputMethodCall("dmc_write_sevon_pin", rtn, _CardId, axis, on_off);
            return IsOk(rtn);
        }

        ///<summary>读SEVON引脚电平值。</summary>
        public bool ReadSevonPin(UInt16 axis, ref Int16 value)
        {
            // The native return is the pin level itself. The method always returns true.
            Int16 rtn = LTDMC.dmc_read_sevon_pin(_CardId, axis);
            value = rtn;
            return true;
        }

        ///<summary>写ERC引脚电平值。</summary>
        public bool WriteErcPin(UInt16 axis, UInt16 sel)
        {
            // sel is forwarded unchanged as the ERC pin level.
            short rtn = LTDMC.dmc_write_erc_pin(_CardId, axis, sel);
            OutputMethodCall("dmc_write_erc_pin", rtn, _CardId, axis, sel);
            return IsOk(rtn);
        }

        ///<summary>读ERC引脚电平值。</summary>
        public bool ReadErcPin(UInt16 axis, ref Int16 value)
        {
            // The level comes from the native return, without a status check.
            short rtn = LTDMC.dmc_read_erc_pin(_CardId, axis);
            value = rtn;
            return true;
        }

        /// <summary>读RDY引脚电平值</summary>
        public bool ReadRdyPin(UInt16 axis, ref Int16 value)
        {
            // Reports every read, unlike the other pin reads, and then returns the native value as
            // the level.
            short rtn = LTDMC.dmc_read_rdy_pin(_CardId, axis);
            OutputMethodCall("dmc_read_rdy_pin", rtn, _CardId, axis);
            value = rtn;
            return true;
        }

        /// <summary>设置SEVON使能</summary>
        public bool SetSevon(UInt16 axis, UInt16 on_off)
        {
            short rtn = LTDMC.dmc_set_sevon_enable(_CardId, axis, on_off);
            // The report is labelled nmc_set_axis_enable when on_off is exactly 1 and
            // nmc_set_axis_disable for any other value, even though the native call is
            // dmc_set_sevon_enable in both cases.
            if (on_off == 1)
                OutputMethodCall("nmc_set_axis_enable", rtn, _CardId, axis);
            else
                OutputMethodCall("nmc_set_axis_disable", rtn, _CardId, axis);
            return IsOk(rtn);
        }

        ///<summary>脉冲方式设置SEVON使能。</summary>
        public bool SetSevonPulse(UInt16 axis, UInt16 on_off)
        {
            short rtn;
           
            ushort sonpin=0;
            // Inverts the request: on_off 0 drives the pin to 1, and any non-zero value drives it
            // to 0. For example SetSevonPulse(axis, 1) writes 0 to the pin.
            if (on_off == 0)
            {
                sonpin = 1;
            }
            else
            {
                sonpin = 0;
            }
            rtn = LTDMC.dmc_write_sevon_pin(_CardId, axis, sonpin);
            OutputMethodCall("dmc_write_sevon_pin", rtn, _CardId, axis, sonpin);   
          return IsOk(rtn);
        }

        /// <summary>获取SEVON使能</summary>
        public bool GetSevon(UInt16 axis, ref Int16 value)
        {
            // The native return is the enable state itself. The method always returns true.
            Int16 rtn = LTDMC.dmc_get_sevon_enable(_CardId, axis);
            value = rtn;
            return true;
        }
        #endregion

        #region "位置设置/读取"

        //----------基本运动控制函数----------//

        /// <summary>用于读取指定轴的当前实时速度(单位脉冲/毫秒)</summary>
        public bool ReadCurrentSpeed(UInt16 axis, ref double value)
        {
            // The native return is the speed itself, copied without any status check.
            double rtn = LTDMC.dmc_read_current_speed(_CardId, axis);
            value = rtn;
            return true;
        }


        /// <summary>读取指定轴当前位置的脉冲个数。</summary>
        public bool GetPosition(UInt16 axis, ref Int32 value)
        {
            // The native return is the position itself. The method always returns true.
            Int32 rtn = LTDMC.dmc_get_position(_CardId, axis);
            value = rtn;
            return true;
        }

        /// <summary>设置当前位置寄存器的数据。</summary>
        public bool SetPosition(UInt16 axis, Int32 current_position)
        {
            // Overwrites the position register; this write is reported, unlike the position reads.
            short rtn = LTDMC.dmc_set_position(_CardId, axis, current_position);
            OutputMethodCall("dmc_set_position", rtn, _CardId, axis,current_position);
            return IsOk(rtn);
        }

        /// <summary>读取指定轴目标位置寄存器的数据</summary>
        public bool GetTargetPosition(UInt16 axis, ref Int32 value)
        {
            // The target position comes straight from the native return.
            Int32 rtn = LTDMC.dmc_get_target_position(_CardId, axis);
            value = rtn;
            return true;
        }

        /// <summary>检测指定轴运动停止状态</summary>
        public bool CheckDone(UInt16 axis, ref Int16 value)
        {
            // The native return is the done state itself. Callers polling for the end of a move
            // read value and ignore the always-true result.
            Int16 rtn = LTDMC.dmc_check_done(_CardId, axis);
            value = rtn;
            return true;
        }

        /// <summary>检测坐标系状态是否"运动停止"。</summary>
        public bool CheckDoneMulticoor(UInt16 crd, ref Int16 value)
        {
            // Same as CheckDone, but for coordinate system crd.
            Int16 rtn = LTDMC.dmc_check_done_multicoor(_CardId, crd);
            value = rtn;
            return true;
        }

        /// <summary>用于获取运动状态信息</summary>
        public bool AxisIoStatus(UInt16 axis, ref UInt32 value)
        {
            // The native return is the status word itself, copied unchanged.
            UInt32 rtn = LTDMC.dmc_axis_io_status(_CardId, axis);
            value= rtn;
            return true;
        }

        /// <summary>用于停止单个轴运动</summary>
        public bool Stop(UInt16 axis, UInt16 stop_mode)
        {
            // stop_mode is forwarded unchanged for a single axis.
            short rtn = LTDMC.dmc_stop(_CardId, axis, stop_mode);
            OutputMethodCall("dmc_stop", rtn, _CardId, axis, stop_mode);
            return IsOk(rtn);
        }

        /// <summary>用于停止坐标系中所有轴的运动。</summary>
        public bool StopMulticoor(UInt16 crd, UInt16 stop_mode)
        {
            // Stops every axis of coordinate system crd with the given stop_mode.
            short rtn = LTDMC.dmc_stop_multicoor(_CardId, crd, stop_mode);
            OutputMethodCall("dmc_stop_multicoor", rtn, _CardId, crd, stop_mode);
            return IsOk(rtn);

        }

        /// <summary>控制器中所有轴立即停止。</summary>
        public bool EmgStop()
        {
            // Passes only the card number, so the stop applies to the whole card addressed by
            // _CardId.
            short rtn = LTDMC.dmc_emg_stop(_CardId);
            OutputMethodCall("dmc_emg_stop", rtn, _CardId);
            return IsOk(rtn);
        }

        /// <summary>设置任意轴别的编码器与脉冲的计数关系实际编码器数=预设编码器数*factor, 指令延迟计数=偏差*factor。  </summary>
        public bool SetFactorError(UInt16 axis, double factor, Int32 error)
        {
            // factor and error are forwarded unchanged. GetFactorError reads them back.
            short rtn = LTDMC.dmc_set_factor_error(_CardId, axis, factor, error);
            OutputMethodCall("dmc_set_factor_error", rtn, _CardId, axis,  factor, error);
            return IsOk(rtn);

        }

        /// <summary>读取控制器中任意轴别的编码器与脉冲的计数关系 </summary>
        public bool GetFactorError(UInt16 axis, ref double factor, ref Int32 error)
        {
            // Both values are filled by the card and reported.
            short rtn = LTDMC.dmc_get_factor_error(_CardId, axis,  ref factor, ref error);
            OutputMethodCall("dmc_get_factor_error", rtn, _CardId, axis,  factor, error);
            return IsOk(rtn);
        }

        /// <summary>检查单轴是否已经通过脉冲命令发送到伺服电机由伺服电机执行。 </summary>
        public bool CheckSuccessPulse(UInt16 axis, ref Int16 value)
        {
            // Reports every call and then copies the native return into value. The method returns
            // true regardless, so the state is in value.
            short rtn = LTDMC.dmc_check_success_pulse(_CardId, axis);
             OutputMethodCall("dmc_check_success_pulse", rtn, _CardId, axis);
            value = rtn;
            return true;
        }

        /// <summary>用于检查单轴是否已经反馈到编码器。</summary>
        public bool CheckSuccessEncoder(UInt16 axis, ref Int16 value)
        {
            // Same pattern as CheckSuccessPulse, for the encoder check.
            Int16 rtn = LTDMC.dmc_check_success_encoder(_CardId, axis);
            OutputMethodCall("dmc_check_success_encoder", rtn, _CardId, axis);
            value = rtn;
            return true;
        }
        #endregion

        #region "实时获取并行总线的状态"
        //---------实时获取并行总线的状态------//

        /// <summary>主站总线松动报警</summary>
        public bool LinkState(ref UInt16 State)
        {
            // State is filled through the ref. No report is made whatever the result.
            short rtn = LTDMC.dmc_LinkState(_CardId, ref State);
            return IsOk(rtn);
        }
        #endregion

        #region "CAN通用IO接口"
        //---------CAN通用IO接口------//

        /// <summary>设置CAN总线从站节点的启动方式和波特率。</summary>
        public bool SetCanState(UInt16 NodeNum, UInt16 state, UInt16 Baud)
        {
            // NodeNum, state and Baud are forwarded unchanged.
            short rtn = LTDMC.dmc_set_can_state(_CardId, NodeNum, state, Baud);
            OutputMethodCall("dmc_set_can_state", rtn, _CardId, NodeNum, state, Baud);
            return IsOk(rtn);

        }

        /// <summary>读取CAN总线下所有从站节点状态。</summary>
        public bool GetCanState(ref UInt16 NodeNum, ref UInt16 state)
        {
            // Reported only on failure, so polling stays quiet.
            short rtn = LTDMC.dmc_get_can_state(_CardId, ref NodeNum, ref state);
            if (!IsOk(rtn))
            {
                OutputMethodCall("dmc_get_can_state", rtn, _CardId, NodeNum, state);                              
                return false;
            }

            return true;
        }

        /// <summary>设置CAN总线下从站节点指定驱动器输出信号。  </summary>
        public bool WriteCanOutbit(UInt16 Node, UInt16 bitno, UInt16 on_off)
        {
            // Writes output bitno of CAN node Node.
            short rtn = LTDMC.dmc_write_can_outbit(_CardId, Node, bitno, on_off);
            OutputMethodCall("dmc_write_can_outbit", rtn, _CardId, Node, bitno, on_off);
            return IsOk(rtn);
        }

        /// <summary>控制器读取CAN总线下从站节点指定驱动器输出接口。</summary>
        public bool ReadCanOutbit(UInt16 Node, UInt16 bitno, ref Int16 value)
        {
            // The native return is the bit level itself. The method always returns true.
            Int16 rtn = LTDMC.dmc_read_can_outbit(_CardId, Node, bitno);
            value = rtn;
            return true;

        }

        ///<summary>控制器读取CAN总线下从站节点指定驱动器输入信号状态接口。</summary>
        public bool ReadCanInbit(UInt16 Node, UInt16 bitno, ref Int16 value)
        {
            // The input level comes straight from the native return.
            Int16 rtn = LTDMC.dmc_read_can_inbit(_CardId, Node, bitno);
            value = rtn;
            return true;
        }

        /// <summary>控制器设置CAN总线下从站节点指定驱动器输出端口信号组。</summary>
        public bool WriteCanOutport(UInt16 Node, UInt16 PortNo, UInt32 outport_val)
        {
            // Sets a whole port of node Node from outport_val.
            short rtn = LTDMC.dmc_write_can_outport(_CardId, Node, PortNo, outport_val);
            OutputMethodCall("dmc_write_can_outport", rtn, _CardId, Node, PortNo, outport_val);
            return IsOk(rtn);
        }

        /// <summary>控制器读取CAN总线下从站节点指定驱动器输出端口信号组。</summary>
        public bool ReadCanOutport(UInt16 Node, UInt16 bitno, ref UInt32 value)
        {
            // The parameter named bitno is passed in the port position of dmc_read_can_outport,
            // and the native return is the port value itself.
            UInt32 rtn = LTDMC.dmc_read_can_outport(_CardId, Node, bitno);
            value = rtn;
             return true;
        }

        /// <summary>控制器读取CAN总线下从站节点指定驱动器输入端口信号组。</summary>
        public bool ReadCanInport(UInt16 Node, UInt16 bitno, ref UInt32 value)
        {
            // As with ReadCanOutport, the parameter named bitno is the port argument.
            UInt32 rtn = LTDMC.dmc_read_can_inport(_CardId, Node, bitno);
            value = rtn;
            return true;
        }

        /// <summary>读取CAN总线通讯下的异常码。</summary>
        public bool GetCanErrCode(ref UInt16 Errcode)
        {
            // Errcode is filled by the card. Only failures are reported.
            short rtn = LTDMC.dmc_get_can_errcode(_CardId, ref Errcode);
            if (!IsOk(rtn))
            {
                OutputMethodCall("dmc_get_can_errcode", rtn, _CardId, Errcode);
                return false;
            }
            return true;
        }
        #endregion

        #region "多轴控制器"
        public bool NMCSetDAOutput(ushort nodeid, ushort channel, Double value)
        {
            // Sets DA channel channel on node nodeid. value is a double.
            short rtn = LTDMC.nmc_set_da_output(_CardId, nodeid, channel, value);
            OutputMethodCall("nmc_set_da_output", rtn, _CardId, nodeid ,channel, value);
            return IsOk(rtn);
        }

        public bool NMCGetDAOutput(ushort nodeid, ushort channel, ref double value)
        {
            // value is filled by the card. Only failures are reported.
            short rtn = LTDMC.nmc_get_da_output(_CardId, nodeid, channel,ref value);
            if (!IsOk(rtn))
            {
                OutputMethodCall("nmc_get_da_output", rtn, _CardId, nodeid, channel,value);
                return false;
            }
            return true;
        }

        public bool NMCGetADInput(ushort nodeid, ushort channel, ref Double value)
        {
            // Same pattern as NMCGetDAOutput, for the AD input.
            short rtn = LTDMC.nmc_get_ad_input(_CardId,nodeid,channel, ref value);
            if (!IsOk(rtn))
            {
                OutputMethodCall("nmc_get_ad_input", rtn, _CardId, nodeid, channel, value);
                return false;
            }
            return true;
        }

        public bool NMCSetADMode(ushort nodeid, ushort channel, ushort mode)
        {
            // The final argument is fixed at 0 in both NMCSetADMode and NMCGetADMode, so both
            // address the same single slot.
            short rtn=LTDMC.nmc_set_ad_mode(_CardId, nodeid, channel, mode, 0);  
            OutputMethodCall("nmc_set_ad_mode", rtn, _CardId, nodeid, channel, mode, 0);
            return IsOk(rtn);
        }

        public bool NMCGetADMode(ushort nodeid, ushort channel, ref ushort mode)
        {
            // mode is filled by the card; the trailing argument is the same fixed 0 as in the
            // setter.
            short rtn = LTDMC.nmc_get_ad_mode(_CardId, nodeid, channel, ref mode, 0);
            OutputMethodCall("nmc_get_ad_mode", rtn, _CardId, nodeid, channel, mode, 0);
            return IsOk(rtn);
        }

        ///<summary>多轴控制器保存数据到FLASH中</summary>
        public bool NMCWriteToFlash(ushort portnum,ushort nodenum)
        {
            // portnum and nodenum select the node whose data is saved.
            short rtn = LTDMC.nmc_write_to_flash(_CardId, portnum, nodenum);
            OutputMethodCall("nmc_write_to_flash", rtn, _CardId, portnum, nodenum);
            return IsOk(rtn);
        }
        #endregion

        #region "其他"
        /// <summary>写控制卡序列号</summary>
        public bool WriteSn(string new_sn)
        {
            // new_sn appears as written in the call report, so the serial number ends up in the
            // output.
            short rtn = LTDMC.dmc_write_sn(_CardId, new_sn);
            OutputMethodCall("dmc_write_sn", rtn, _CardId, new_sn);
            return IsOk(rtn);
        }

        /// <summary>校验控制卡序列号</summary>
        public bool CheckSn(string check_sn)
        {
            // check_sn also appears in the call report. The result comes from IsOk.
            short rtn = LTDMC.dmc_check_sn(_CardId, check_sn);
            OutputMethodCall("dmc_check_sn", rtn, _CardId, check_sn);
            return IsOk(rtn);
        }

        public bool SetDebugMode(ushort mode, String FileName)
        {
            // dmc_set_debug_mode takes no card number, so the mode does not depend on _CardId,
            // although _CardId is included in the report.
            short rtn = LTDMC.dmc_set_debug_mode(mode, FileName);
            OutputMethodCall("dmc_set_debug_mode", rtn, _CardId, mode, FileName);
            return IsOk(rtn);
        }

        public bool GetDebugMode(ref ushort mode, IntPtr FileName)
        {
            // FileName is a caller-owned native buffer passed as an IntPtr. This method neither
            // allocates nor frees it.
            short rtn = LTDMC.dmc_get_debug_mode(ref mode, FileName);
            OutputMethodCall("dmc_get_debug_mode", rtn, _CardId, mode, FileName);
            return IsOk(rtn);
        }

        /// <summary>获取指定轴的运动模式</summary>
        public bool GetAxisRunMode(UInt16 axis, ref UInt16 run_mode)
        {
            // run_mode is filled through the ref with no report.
            short rtn = LTDMC.dmc_get_axis_run_mode(_CardId, axis, ref run_mode);
            return IsOk(rtn);
        }

        /// <summary>设置轴运动数据记录配置接口。</summary>
        public bool SetTrace(UInt16 axis, UInt16 enable)
        {
            // enable is a raw code for trace recording on the axis.
            short rtn = LTDMC.dmc_set_trace(_CardId, axis, enable);
            OutputMethodCall("dmc_set_trace", rtn, _CardId, axis, enable);
            return IsOk(rtn);

        }

        /// <summary>读取轴运动数据记录配置接口。</summary>
        public bool GetTrace(UInt16 axis, ref UInt16 enable)
        {
            // enable is filled by the card and reported.
            short rtn = LTDMC.dmc_get_trace(_CardId, axis, ref enable);
            OutputMethodCall("dmc_get_trace", rtn, _CardId, axis, enable);
            return IsOk(rtn);
        }

        /// <summary>读取轴运动数据接口。</summary>
        public bool ReadTraceData(UInt16 axis, UInt16 data_option, ref int ReceiveSize, Double[] time, Double[] data, ref int remain_num)
        {
            // time and data are caller-allocated arrays that the card fills. ReceiveSize and
            // remain_num come back through refs, so the caller can read again while remain_num is
            // non-zero.
            short rtn = LTDMC.dmc_read_trace_data(_CardId, axis, data_option, ref ReceiveSize, time, data, ref remain_num);
            OutputMethodCall("dmc_read_trace_data", rtn, _CardId, axis, data_option, ReceiveSize, time, data, remain_num);
            return IsOk(rtn);
        }

        /// <summary>设置脉冲当量  </summary>
        public bool SetEquiv(UInt16 axis, double equiv)
        {
            // equiv is forwarded unchanged. GetEquiv reads the value back.
            short rtn = LTDMC.dmc_set_equiv(_CardId, axis, equiv);
            OutputMethodCall("dmc_set_equiv", rtn, _CardId, axis, equiv);
            return IsOk(rtn);
        }

        /// <summary>获取脉冲当量  </summary>
        public bool GetEquiv(UInt16 axis, ref double equiv)
        {
            // equiv is filled by the card and reported.
            short rtn = LTDMC.dmc_get_equiv(_CardId, axis, ref equiv);
            OutputMethodCall("dmc_get_equiv", rtn, _CardId, axis, equiv);
            return IsOk(rtn);
        }

        /// <summary>设置轴反向间隙补偿值  </summary>
        public bool SetBacklashUnit(UInt16 axis, double backlash)
        {
            // backlash is a double forwarded unchanged.
            short rtn = LTDMC.dmc_set_backlash_unit(_CardId,axis,backlash);
            OutputMethodCall("dmc_set_backlash_unit", rtn, _CardId, axis, backlash);
            return IsOk(rtn);
        }

        /// <summary> 获取轴反向间隙补偿值  </summary>
        public bool GetBacklashUnit(UInt16 axis, ref double backlash)
        {
            // backlash is filled by the card and reported.
            short rtn = LTDMC.dmc_get_backlash_unit(_CardId,axis,ref backlash);
            OutputMethodCall("dmc_get_backlash_unit", rtn, _CardId, axis, backlash);
            return IsOk(rtn);
        }

        /// <summary>设置当前位置  </summary>
        public bool SetPositionUnit(UInt16 axis, double pos)
        {
            // Double-valued counterpart of SetPosition, through the _unit call.
            short rtn = LTDMC.dmc_set_position_unit(_CardId,axis, pos);
            OutputMethodCall("dmc_set_position_unit", rtn, _CardId, axis, pos);
            return IsOk(rtn);
        }

        /// <summary>读取位置  </summary>
        public bool GetPositionUnit(UInt16 axis, ref double pos)
        {
            // No report is made, so frequent position polling stays quiet.
            short rtn = LTDMC.dmc_get_position_unit(_CardId, axis,ref pos);
            return IsOk(rtn);
        }

        /// <summary> 设置编码器值  </summary>
        public bool SetEncoderUnit(UInt16 axis, double pos)
        {
            // Double-valued counterpart of SetEncoder.
            short rtn= LTDMC.dmc_set_encoder_unit(_CardId,axis,pos);
            OutputMethodCall("dmc_set_encoder_unit", rtn, _CardId, axis,  pos);
            return IsOk(rtn);
        }

        /// <summary>读取编码器当前值</summary>
        public bool GetEncoderUnit(UInt16 axis, ref double pos)
        {
            // Read with no report, like GetPositionUnit.
            short rtn = LTDMC.dmc_get_encoder_unit(_CardId,axis,ref pos);
            return IsOk(rtn);
        }

        /// <summary>定长运动  </summary>
        public bool PmoveUnit(UInt16 axis, double Dist, UInt16 posi_mode)
        {
            // Double-valued counterpart of Pmove. posi_mode is forwarded unchanged.
            short rtn = LTDMC.dmc_pmove_unit(_CardId, axis, Dist, posi_mode);
            OutputMethodCall("dmc_pmove_unit", rtn, _CardId, axis, Dist, posi_mode);
            return IsOk(rtn);
        }

        /// <summary>定长运动 </summary>
        public bool TPmoveUnit(UInt16 axis, double Dist, UInt16 posi_mode)
        {
            // Same arguments as PmoveUnit, but calls dmc_t_pmove_unit.
            short rtn = LTDMC.dmc_t_pmove_unit(_CardId, axis, Dist, posi_mode);
            OutputMethodCall("dmc_t_pmove_unit", rtn, _CardId, axis, Dist, posi_mode);
            return IsOk(rtn);
        }

        /// <summary>定长运动(T形加速) </summary>
        public bool ExTPmoveUnit(UInt16 axis, double Dist, UInt16 posi_mode)
        {
            // Same arguments again, calling the ex_t native variant.
            short rtn = LTDMC.dmc_ex_t_pmove_unit(_CardId, axis, Dist, posi_mode);
            OutputMethodCall("dmc_ex_t_pmove_unit", rtn, _CardId, axis, Dist, posi_mode);
            return IsOk(rtn);
        }

        /// <summary> 定长运动 </summary>
        public bool SPmoveUnit(UInt16 axis, double Dist, UInt16 posi_mode)
        {
            // Same arguments, calling dmc_s_pmove_unit.
            short rtn = LTDMC.dmc_s_pmove_unit(_CardId, axis, Dist, posi_mode);
            OutputMethodCall("dmc_s_pmove_unit", rtn, _CardId, axis, Dist, posi_mode);
            return IsOk(rtn);
        }

        /// <summary>定长运动(S形加速)</summary>
        public bool ExSPmoveUnit(UInt16 axis, double Dist, UInt16 posi_mode)
        {
            // Same arguments, calling the ex_s native variant.
            short rtn = LTDMC.dmc_ex_s_pmove_unit(_CardId, axis, Dist, posi_mode);
            OutputMethodCall("dmc_ex_s_pmove_unit", rtn, _CardId, axis, Dist, posi_mode);
            return IsOk(rtn);
        }

        /// <summary>多轴直线运动  </summary>
        public bool LineUnit(UInt16 Crd, UInt16 AxisNum, UInt16[] AxisList, Double[] Target_Pos, UInt16 posi_mode)
        {
             // AxisList and Target_Pos are paired by index, with AxisNum entries each.
             short rtn = LTDMC.dmc_line_unit(_CardId, Crd, AxisNum, AxisList, Target_Pos, posi_mode);
             OutputMethodCall("dmc_line_unit", rtn, _CardId, Crd, AxisNum, AxisList, Target_Pos, posi_mode);
            return IsOk(rtn);
        }

        /// <summary> 圆弧插补运动(圆心坐标)  </summary>
        public bool ArcMoveCenterUnit(UInt16 Crd, UInt16 AxisNum, UInt16[] AxisList, Double[] Target_Pos, Double[] Cen_Pos, UInt16 Arc_Dir, Int32 Circle, UInt16 posi_mode)
        {
            // AxisNum entries of AxisList, Target_Pos and Cen_Pos are used. Circle and Arc_Dir are
            // forwarded unchanged.
            short rtn = LTDMC.dmc_arc_move_center_unit(_CardId, Crd, AxisNum, AxisList, Target_Pos, Cen_Pos, Arc_Dir, Circle, posi_mode);
            OutputMethodCall("dmc_arc_move_center_unit", rtn, _CardId, Crd, AxisNum, AxisList, Target_Pos, Cen_Pos, Arc_Dir, Circle, posi_mode);
            return IsOk(rtn);
        }

        /// <summary> 圆弧插补运动(圆半径)  </summary>
        public bool ArcMoveRadiusUnit(UInt16 Crd, UInt16 AxisNum, UInt16[] AxisList, Double[] Target_Pos,
                    Double Arc_Radius, UInt16 Arc_Dir, Int32 Circle, UInt16 posi_mode)
        {
            // Same as ArcMoveCenterUnit, but the arc is given by Arc_Radius instead of a center
            // array.
            short rtn = LTDMC.dmc_arc_move_radius_unit(_CardId, Crd, AxisNum, AxisList, Target_Pos, Arc_Radius, Arc_Dir, Circle, posi_mode);
            OutputMethodCall("dmc_arc_move_radius_unit", rtn, _CardId, Crd, AxisNum, AxisList, Target_Pos, Arc_Radius, Arc_Dir, Circle, posi_mode);
            return IsOk(rtn);
        }

        /// <summary> 用三点方式进行圆弧插补  </summary>
        public bool ArcMove3pointsUnit(UInt16 Crd, UInt16 AxisNum, UInt16[] AxisList, Double[] Target_Pos, Double[] Mid_Pos, Int32 Circle, UInt16 posi_mode)
        {
            // Mid_Pos takes the place of a center or radius, giving a third point on the arc.
            short rtn = LTDMC.dmc_arc_move_3points_unit(_CardId, Crd, AxisNum, AxisList, Target_Pos, Mid_Pos, Circle, posi_mode);
            OutputMethodCall("dmc_arc_move_3points_unit", rtn, _CardId, Crd, AxisNum, AxisList, Target_Pos, Mid_Pos, Circle, posi_mode);
            return IsOk(rtn);
        }

        public bool ReadCurrentSpeedUnit(UInt16 Axis, ref Double current_speed)
        {
            // current_speed is filled through the ref. Only failures are reported.
            short rtn = LTDMC.dmc_read_current_speed_unit(_CardId, Axis, ref current_speed);
            if (IsOk(rtn))
                return true;
            OutputMethodCall("dmc_read_current_speed_unit", rtn, _CardId,Axis, current_speed);
            return false;
        }

        /// <summary> 设置多轴直线插补速度参数  </summary>
        public bool SetVectorProfileUnit(UInt16 Crd, double Min_Vel, double Max_Vel, double Tacc, double Tdec, double Stop_Vel)
        {
            // Five values for coordinate system Crd. GetVectorProfileUnit returns them in the same
            // order.
            short rtn = LTDMC.dmc_set_vector_profile_unit(_CardId, Crd, Min_Vel, Max_Vel, Tacc, Tdec, Stop_Vel);
            OutputMethodCall("dmc_set_vector_profile_unit", rtn, _CardId, Crd, Min_Vel, Max_Vel, Tacc, Tdec, Stop_Vel);
            return IsOk(rtn);
        }

        /// <summary> 读取多轴直线速度参数  </summary>
        public bool GetVectorProfileUnit(UInt16 Crd, ref Double Min_Vel, ref Double Max_Vel, ref Double Tacc, ref Double Tdec, ref Double Stop_Vel)
        {
            // All five values are filled by the card through the refs.
            short rtn = LTDMC.dmc_get_vector_profile_unit(_CardId, Crd, ref Min_Vel, ref Max_Vel, ref Tacc, ref Tdec, ref Stop_Vel);
            OutputMethodCall("dmc_get_vector_profile_unit", rtn, _CardId, Crd, Min_Vel, Max_Vel, Tacc, Tdec, Stop_Vel);
            return IsOk(rtn);
        }

        /// <summary> 设置单轴运动速度参数  </summary>
        public bool SetProfileUnit(UInt16 Axis, double Min_Vel, double Max_Vel, double Tacc, double Tdec, double Stop_Vel)
        {
            // Double-valued single-axis profile, in the same order as SetProfile.
            short rtn = LTDMC.dmc_set_profile_unit(_CardId, Axis, Min_Vel, Max_Vel, Tacc, Tdec, Stop_Vel);
            OutputMethodCall("dmc_set_profile_unit", rtn, _CardId, Axis, Min_Vel, Max_Vel, Tacc, Tdec, Stop_Vel);
            return IsOk(rtn);
        }

        /// <summary> 读取单轴运动速度参数  </summary>
        public bool GetProfileUnit(UInt16 Axis, ref Double Min_Vel, ref Double Max_Vel, ref Double Tacc, ref Double Tdec, ref Double Stop_Vel)
        {
            // Returns the five values in the same order as SetProfileUnit.
            short rtn = LTDMC.dmc_get_profile_unit(_CardId, Axis, ref Min_Vel, ref Max_Vel, ref Tacc, ref Tdec, ref Stop_Vel);
            OutputMethodCall("dmc_get_profile_unit", rtn, _CardId, Axis, Min_Vel, Max_Vel, Tacc, Tdec, Stop_Vel);
            return IsOk(rtn);
        }

        /// <summary> 改变目标位置函数-目标位置修正  </summary>
        public bool ResetTargetPositionUnit(UInt16 Axis, Double New_Pos)
        {
            // Takes one absolute New_Pos instead of the Dist and Posi_mode pair of
            // ResetTargetPosition.
            short rtn = LTDMC.dmc_reset_target_position_unit(_CardId, Axis, New_Pos);
            OutputMethodCall("dmc_reset_target_position_unit", rtn, _CardId, Axis, New_Pos);
            return IsOk(rtn);
        }

        /// <summary> 改变目标位置函数-当前速度修正  </summary>
        public bool UpdateTargetPositionUnit(UInt16 Axis, Double New_Pos)
        {
            // Same single-value form as ResetTargetPositionUnit, but calls the update variant.
            short rtn = LTDMC.dmc_update_target_position_unit(_CardId, Axis, New_Pos);
            OutputMethodCall("dmc_update_target_position_unit", rtn, _CardId, Axis, New_Pos);
            return IsOk(rtn);
        }

        /// <summary> 改变目标速度函数  </summary>
        public bool ChangeSpeedUnit(UInt16 Axis, Double New_Vel, Double Taccdec)
        {
            // New_Vel and Taccdec are forwarded unchanged.
            short rtn = LTDMC.dmc_change_speed_unit(_CardId, Axis, New_Vel, Taccdec);
            OutputMethodCall("dmc_change_speed_unit", rtn, _CardId, Axis, New_Vel, Taccdec);
            return IsOk(rtn);
        }

        /// <summary> 连续插补缓冲区设定  </summary>
        public bool ContiOpenList(UInt16 Crd, UInt16 AxisNum, UInt16[] AxisList)
        {
            // Opens the continuous-interpolation list for coordinate system Crd over AxisNum axes
            // from AxisList. The other Conti* methods take the same Crd, and this class enforces
            // no order among ContiOpenList, ContiStartList, ContiPauseList, ContiStopList and
            // ContiCloseList.
            short rtn = LTDMC.dmc_conti_open_list(_CardId, Crd, AxisNum, AxisList);
            OutputMethodCall("dmc_conti_open_list", rtn, _CardId, Crd, AxisNum, AxisList);
            return IsOk(rtn);
        }

        /// <summary> 连续插补缓冲区列表关闭  </summary>
        public bool ContiCloseList(UInt16 Crd)
        {
            // Closes the list opened by ContiOpenList for Crd.
            short rtn = LTDMC.dmc_conti_close_list(_CardId, Crd);
            OutputMethodCall("dmc_conti_close_list", rtn, _CardId, Crd);
            return IsOk(rtn);
        }

        /// <summary> 连续插补缓冲区停止  </summary>
        public bool ContiStopList(UInt16 Crd, UInt16 stop_mode)
        {
            // stop_mode is forwarded unchanged.
            short rtn = LTDMC.dmc_conti_stop_list(_CardId, Crd, stop_mode);
            OutputMethodCall("dmc_conti_stop_list", rtn, _CardId, Crd, stop_mode);
            return IsOk(rtn);
        }

        /// <summary>连续插补缓冲区暂停</summary>
        public bool ContiPauseList(UInt16 Crd)
        {
            // Pauses the list of Crd.
            short rtn = LTDMC.dmc_conti_pause_list(_CardId, Crd);
            OutputMethodCall("dmc_conti_pause_list", rtn, _CardId, Crd);
            return IsOk(rtn);
        }

        /// <summary>连续插补缓冲区启动</summary>
        public bool ContiStartList(UInt16 Crd)
        {
            // Starts executing the list of Crd.
            short rtn = LTDMC.dmc_conti_start_list(_CardId, Crd);
            OutputMethodCall("dmc_conti_start_list", rtn, _CardId, Crd);
            return IsOk(rtn);
        }

        /// <summary>连续插补缓冲区剩余空间查询</summary>
        public bool ContiRemainSpace(UInt16 Crd, ref int value)
        {
            // The native return is the free space itself. The method always returns true.
            int rtn= LTDMC.dmc_conti_remain_space(_CardId, Crd);
            value = rtn;
            return true;
        }

        /// <summary>获取连续插补缓冲区当前正在运行点的标识值</summary>
        public bool ContiReadCurrentMark(UInt16 Crd, ref int value)
        {
            // The native return is the current mark, matching the mark values passed to the Conti*
            // segment methods.
            int rtn = LTDMC.dmc_conti_read_current_mark(_CardId, Crd);
            value = rtn;
            return true;
        }

        /// <summary>设置连续插补缓冲区运行下一条后的速度规划是否即刻开始</summary>
        public bool ContiSetBlend(UInt16 Crd, UInt16 enable)
        {
            // enable is a raw code. ContiGetBlend reads it back.
            short rtn = LTDMC.dmc_conti_set_blend(_CardId, Crd, enable);
            OutputMethodCall("dmc_conti_set_blend", rtn, _CardId, Crd, enable);
            return IsOk(rtn);

        }

        /// <summary>获取连续插补缓冲区运行下一条后的速度规划是否即刻开始</summary>
        public bool ContiGetBlend(UInt16 Crd, ref UInt16 enable)
        {
            // enable is filled by the card and reported.
            short rtn = LTDMC.dmc_conti_get_blend(_CardId, Crd, ref enable);
            OutputMethodCall("dmc_conti_get_blend", rtn, _CardId, Crd, enable);
            return IsOk(rtn);
        }

        /// <summary>设置连续插补模式下是否强制每一段终点速度为0</summary>
        public bool ContiSetLookaheadEndVelZero(UInt16 Crd, UInt16 enable)
        {
            // enable is forwarded unchanged for coordinate system Crd.
            short rtn = LTDMC.dmc_conti_set_lookahead_end_vel_zero(_CardId, Crd, enable);
            OutputMethodCall("dmc_conti_set_lookahead_end_vel_zero", rtn, _CardId, Crd, enable);
            return IsOk(rtn);
        }

        /// <summary> 设置连续插补直线速度规划参数  </summary>
        public bool ContiSetProfileUnit(UInt16 Crd, double Min_Vel, double Max_vel, double Tacc,
                    double Tdec, double Stop_Vel)
        {
            // Profile values for the continuous list of Crd, in the same order as
            // SetVectorProfileUnit.
            short rtn = LTDMC.dmc_conti_set_profile_unit(_CardId, Crd, Min_Vel, Max_vel, Tacc,
                                 Tdec, Stop_Vel);
            OutputMethodCall("dmc_conti_set_profile_unit", rtn, _CardId, Crd, Min_Vel, Max_vel, Tacc,
                                 Tdec, Stop_Vel);
            return IsOk(rtn);
        }

        /// <summary> 设置轴速度曲线平滑系数  </summary>
        public bool ContiSetSprofile(UInt16 Crd, UInt16 s_mode, double s_para)
        {
            // s_mode selects the slot here, unlike SetSProfile, where it is fixed at 0.
            short rtn = LTDMC.dmc_conti_set_s_profile(_CardId, Crd, s_mode, s_para);
            OutputMethodCall("dmc_conti_set_s_profile", rtn, _CardId, Crd, s_mode, s_para);
            return IsOk(rtn);
        }

        /// <summary> 读取轴速度曲线平滑系数  </summary>
        public bool ContiGetSprofile(UInt16 Crd, UInt16 s_mode, ref double s_para)
        {
            // s_mode is an input that selects which slot is read into s_para.
            short rtn = LTDMC.dmc_conti_get_s_profile(_CardId, Crd, s_mode, ref s_para);
            OutputMethodCall("dmc_conti_get_s_profile", rtn, _CardId, Crd, s_mode, s_para);
            return IsOk(rtn);
        }

        /// <summary> 设置缓冲区指令暂停时的输出配置 </summary>
        public bool ContiSetPauseOutput(UInt16 Crd, UInt16 action, Int32 mask, Int32 state)
        {
            // action, mask and state are forwarded unchanged.
            short rtn = LTDMC.dmc_conti_set_pause_output(_CardId, Crd, action, mask, state);
            OutputMethodCall("dmc_conti_set_pause_output", rtn, _CardId, Crd, action, mask, state);
            return IsOk(rtn);
        }

        /// <summary> 读取缓冲区指令暂停时的输出配置  </summary>
        public bool ContiGetPauseOutput(UInt16 Crd, ref UInt16 action, ref Int32 mask, ref Int32 state)
        {
            // The three values are filled by the card through the refs.
            short rtn = LTDMC.dmc_conti_get_pause_output(_CardId, Crd, ref action, ref mask, ref state);
            OutputMethodCall("dmc_conti_get_pause_output", rtn, _CardId, Crd, action, mask, state);
            return IsOk(rtn);
        }

        /// <summary> 设置缓冲区速度比例  </summary>
        public bool ContiSetOverride(UInt16 Crd, Double Percent)
        {
            // Percent is sent as given; no range check is made here.
            short rtn = LTDMC.dmc_conti_set_override(_CardId, Crd, Percent);
            OutputMethodCall("dmc_conti_set_override", rtn, _CardId, Crd, Percent);
            return IsOk(rtn);
        }

        /// <summary> 改变缓冲区速度比例 </summary>
        public bool ContiChangeSpeedRatio(UInt16 Crd, Double Percent)
        {
            // Percent is forwarded unchanged, as in ContiSetOverride.
            short rtn = LTDMC.dmc_conti_change_speed_ratio(_CardId, Crd, Percent);
            OutputMethodCall("dmc_conti_change_speed_ratio", rtn, _CardId, Crd, Percent);
            return IsOk(rtn);
        }

        /// <summary> 获取缓冲区工作状态  </summary>
        public bool ContiGetRunState(UInt16 Crd, ref Int16 value)
        {
            // The native return is the run state itself. The method always returns true.
            Int16 rtn = LTDMC.dmc_conti_get_run_state(_CardId, Crd);
            value = rtn;
            return true;
        }

        /// <summary>检测缓冲区状态是否"运动停止"。  </summary>
        public bool ContiCheckDone(UInt16 Crd, ref Int16 value)
        {
            // Same pattern as CheckDone, for the list of Crd.
            Int16 rtn = LTDMC.dmc_conti_check_done(_CardId, Crd);
            value = rtn;
            return true;
        }

        /// <summary> 缓冲区等待指令-读取指定IO的状态  </summary>
        public bool ContiWaitInput(UInt16 Crd, UInt16 bitno, UInt16 on_off, double TimeOut, int mark)
        {
            // TimeOut and mark are forwarded unchanged.
            short rtn = LTDMC.dmc_conti_wait_input(_CardId, Crd, bitno, on_off, TimeOut, mark);
            OutputMethodCall("dmc_conti_wait_input", rtn, _CardId, Crd, bitno, on_off, TimeOut, mark);
            return IsOk(rtn);
        }

        /// <summary> 缓冲区指令setio->startprofil之前延时输出  </summary>
        public bool ContiDelayOutbitToStart(UInt16 Crd, UInt16 bitno, UInt16 on_off, double delay_value,
                    UInt16 delay_mode, double ReverseTime)
        {
            // delay_value, delay_mode and ReverseTime are forwarded unchanged.
            short rtn = LTDMC.dmc_conti_delay_outbit_to_start(_CardId, Crd, bitno, on_off,
                                  delay_value, delay_mode, ReverseTime);
            OutputMethodCall("dmc_conti_delay_outbit_to_start", rtn, _CardId, Crd, bitno, on_off,
                                  delay_value, delay_mode, ReverseTime);
            return IsOk(rtn);
        }

        /// <summary> 缓冲区指令setio->stopprofie之后延时输出  </summary>
        public bool ContiDelayOutbitToStop(UInt16 Crd, UInt16 bitno, UInt16 on_off, double delay_time, double ReverseTime)
        {
            // delay_time and ReverseTime are forwarded unchanged.
            short rtn = LTDMC.dmc_conti_delay_outbit_to_stop(_CardId, Crd, bitno, on_off, delay_time, ReverseTime);
            OutputMethodCall("dmc_conti_delay_outbit_to_stop", rtn, _CardId, Crd, bitno, on_off, delay_time, ReverseTime);
            return IsOk(rtn);
        }

        /// <summary> 缓冲区指令动作中位置提前输出  </summary>
        public bool ContiAheadOutbitToStop(UInt16 Crd, UInt16 bitno, UInt16 on_off, double ahead_value,
                    UInt16 ahead_mode, double ReverseTime)
        {
            // ahead_value, ahead_mode and ReverseTime are forwarded unchanged.
            short rtn = LTDMC.dmc_conti_ahead_outbit_to_stop(_CardId, Crd, bitno, on_off, ahead_value,
                                 ahead_mode, ReverseTime);
            OutputMethodCall("dmc_conti_ahead_outbit_to_stop", rtn, _CardId, Crd, bitno, on_off, ahead_value,
                                 ahead_mode, ReverseTime);
            return IsOk(rtn);
        }

        /// <summary> 缓冲区指令动作中轴的定位坐标前提前输出 </summary>
        public bool ContiAccurateOutbitUnit(UInt16 Crd, UInt16 cmp_no, UInt16 on_off, UInt16 map_axis,
                                            double abs_pos, UInt16 pos_source, double ReverseTime)
        {
            // map_axis, abs_pos and pos_source are forwarded unchanged.
            short rtn = LTDMC.dmc_conti_accurate_outbit_unit(_CardId, Crd, cmp_no, on_off,
                                  map_axis, abs_pos, pos_source, ReverseTime);
            OutputMethodCall("dmc_conti_accurate_outbit_unit", rtn, _CardId, Crd, cmp_no, on_off,
                                  map_axis, abs_pos, pos_source, ReverseTime);
            return IsOk(rtn);
        }

        /// <summary> 缓冲区指令时使用该指令的输出状态  </summary>
        public bool ContiWriteOutbit(UInt16 Crd, UInt16 bitno, UInt16 on_off, double ReverseTime)
        {
            // ReverseTime is forwarded with the bit state.
            short rtn = LTDMC.dmc_conti_write_outbit(_CardId, Crd, bitno, on_off, ReverseTime);
            OutputMethodCall("dmc_conti_write_outbit", rtn, _CardId, Crd, bitno, on_off, ReverseTime);
            return IsOk(rtn);
        }

        /// <summary>缓冲区指令延时  </summary>
        public bool ContiDelay(UInt16 Crd, double delay_time, int mark)
        {
            // mark tags the segment so that ContiReadCurrentMark can report it later.
            short rtn = LTDMC.dmc_conti_delay(_CardId, Crd, delay_time, mark);
             OutputMethodCall("dmc_conti_delay", rtn, _CardId, Crd, delay_time, mark);
            return IsOk(rtn);
        }

        /// <summary>缓冲区指令定长运动中含有标识 </summary>
        public bool ContiPmoveUnit(UInt16 Crd, UInt16 Axis, double dist, UInt16 posi_mode, UInt16 mode, int mark)
        {
            // mark is passed as in ContiDelay.
            short rtn = LTDMC.dmc_conti_pmove_unit(_CardId, Crd, Axis, dist, posi_mode, mode, mark);
            OutputMethodCall("dmc_conti_pmove_unit", rtn, _CardId, Crd, Axis, dist, posi_mode, mode, mark);
            return IsOk(rtn);
        }

        /// <summary>缓冲区指令直线运动中含有标识  </summary>
        public bool ContiLineUnit(UInt16 Crd, UInt16 AxisNum, UInt16[] AxisList, double[] Target_Pos,
                    UInt16 posi_mode, int mark)
        {
            // AxisList and Target_Pos are paired by index, with AxisNum entries each. mark tags
            // the segment.
            short rtn = LTDMC.dmc_conti_line_unit(_CardId, Crd, AxisNum, AxisList, Target_Pos,
                                 posi_mode, mark);
            OutputMethodCall("dmc_conti_line_unit", rtn, _CardId, Crd, AxisNum, AxisList, Target_Pos,
                                 posi_mode, mark);
            return IsOk(rtn);
        }

        /// <summary>缓冲区指令圆弧运动中含有标识 </summary>
        public bool ContiArcMoveCenterUnit(UInt16 Crd, UInt16 AxisNum, UInt16[] AxisList, double[] Target_Pos,
                    double[] Cen_Pos, UInt16 Arc_Dir, Int32 Circle, UInt16 posi_mode, int mark)
        {
            // Same arrays as ArcMoveCenterUnit, plus mark.
            short rtn = LTDMC.dmc_conti_arc_move_center_unit(_CardId, Crd, AxisNum, AxisList, Target_Pos,
                                 Cen_Pos, Arc_Dir, Circle, posi_mode, mark);
            OutputMethodCall("dmc_conti_arc_move_center_unit", rtn, _CardId, Crd, AxisNum, AxisList, Target_Pos,
                                 Cen_Pos, Arc_Dir, Circle, posi_mode, mark);
            return IsOk(rtn);
        }

        /// <summary>缓冲区指令圆弧运动中含有标识  </summary>
        public bool ContiArcMoveRadiusUnit(UInt16 Crd, UInt16 AxisNum, UInt16[] AxisList, double[] Target_Pos,
                    double Arc_Radius, UInt16 Arc_Dir, Int32 Circle, UInt16 posi_mode, int mark)
        {
            // Same as ArcMoveRadiusUnit, plus mark.
            short rtn = LTDMC.dmc_conti_arc_move_radius_unit(_CardId, Crd, AxisNum, AxisList, Target_Pos,
                                 Arc_Radius, Arc_Dir, Circle, posi_mode, mark);
            OutputMethodCall("dmc_conti_arc_move_radius_unit", rtn, _CardId, Crd, AxisNum, AxisList, Target_Pos,
                                 Arc_Radius, Arc_Dir, Circle, posi_mode, mark);
            return IsOk(rtn);
        }

        /// <summary>缓冲区指令三点圆弧运动中含有标识  </summary>
        public bool ContiArcMove3pointsUnit(UInt16 Crd, UInt16 AxisNum, UInt16[] AxisList, double[] Target_Pos,
                    double[] Mid_Pos, Int32 Circle, UInt16 posi_mode, int mark)
        {
            // Same as ArcMove3pointsUnit, plus mark.
            short rtn = LTDMC.dmc_conti_arc_move_3points_unit(_CardId, Crd, AxisNum, AxisList, Target_Pos,
                                 Mid_Pos, Circle, posi_mode, mark);
            OutputMethodCall("dmc_conti_arc_move_3points_unit", rtn, _CardId, Crd, AxisNum, AxisList, Target_Pos,
                                 Mid_Pos, Circle, posi_mode, mark);
            return IsOk(rtn);
        }

        /// <summary>连续缓冲模式下关闭控制器预设IO指令。</summary>
        public bool ContiClearIoAction(UInt16 Crd, UInt32 IoMask)
        {
            // IoMask is forwarded unchanged.
            short rtn = LTDMC.dmc_conti_clear_io_action(_CardId, Crd, IoMask);
            OutputMethodCall("dmc_conti_clear_io_action", rtn, _CardId, Crd, IoMask);
            return IsOk(rtn);
        }

        /// <summary>获取轴停止原因</summary>
        public bool GetStopReason(ushort axis, ref int StopReason)
        {
            // StopReason is filled with no report.
            short rtn = LTDMC.dmc_get_stop_reason(_CardId, axis, ref StopReason);
            return IsOk(rtn);
        }

        /// <summary>清除轴停止原因</summary>
        public bool ClearStopReason(ushort axis)
        {
            // Clears the value read by GetStopReason.
            short rtn = LTDMC.dmc_clear_stop_reason(_CardId, axis);
            OutputMethodCall("dmc_clear_stop_reason", rtn, _CardId, axis);
            return IsOk(rtn);
        }

        /// <summary>设置坐标系渐开线插补模式</summary>
        public bool ContiSetInvoluteMode(ushort Crd, ushort mode)
        {
            // mode is forwarded unchanged.
            short rtn = LTDMC.dmc_conti_set_involute_mode(_CardId, Crd, mode);
            OutputMethodCall("dmc_conti_set_involute_mode", rtn, _CardId, Crd, mode);
            return IsOk(rtn);
        }

        /// <summary>获取设置坐标系渐开线插补模式</summary>
        public bool ContiGetInvoluteMode(ushort Crd, ref ushort mode)
        {
            // mode is filled by the card and reported.
            short rtn = LTDMC.dmc_conti_get_involute_mode(_CardId, Crd, ref mode);
             OutputMethodCall("dmc_conti_get_involute_mode", rtn, _CardId, Crd, mode);
            return IsOk(rtn);
        }

        /// <summary>多轴运动(矩形扩展插补)</summary>
        public bool ContiRectangleMoveUnit(UInt16 Crd, UInt16 AxisNum, UInt16[] AxisList, Double[] TargetPos,
            Double[] MaskPos, Int32 Count, UInt16 rect_mode, UInt16 posi_mode, Int32 mark)
        {
            // Count and rect_mode are forwarded unchanged; mark tags the segment in the list.
            short rtn = LTDMC.dmc_conti_rectangle_move_unit(_CardId, Crd, AxisNum, AxisList, TargetPos, MaskPos, Count, rect_mode, posi_mode, mark);
            OutputMethodCall("dmc_conti_rectangle_move_unit", rtn, _CardId, Crd, AxisNum, AxisList, TargetPos, MaskPos, Count, rect_mode, posi_mode, mark);
            return IsOk(rtn);
        }

        /// <summary>多轴运动(矩形扩展插补)</summary>
        public bool RectangleMoveUnit(UInt16 Crd, UInt16 AxisNum, UInt16[] AxisList, Double[] TargetPos,
            Double[] MaskPos, Int32 Count, UInt16 rect_mode, UInt16 posi_mode)
        {
            // Same arguments as ContiRectangleMoveUnit, without mark.
            short rtn = LTDMC.dmc_rectangle_move_unit(_CardId, Crd, AxisNum, AxisList, TargetPos, MaskPos, Count, rect_mode, posi_mode);
            OutputMethodCall("dmc_rectangle_move_unit", rtn, _CardId, Crd, AxisNum, AxisList, TargetPos, MaskPos, Count, rect_mode, posi_mode);
             return IsOk(rtn);
        }

        /// <summary>使能DA输出功能开关接口。</summary>
        public bool SetDaEnable(UInt16 enable)
        {
            // enable is forwarded as a raw code.
            short rtn=LTDMC.dmc_set_da_enable(_CardId, enable);
             OutputMethodCall("dmc_set_da_enable", rtn, _CardId, enable);
            return IsOk(rtn);
        }

        /// <summary>读取DA输出使能开关 </summary>
        public bool GetDaEnable(ref UInt16 enable)
        {
            // enable is filled by the card and reported.
            short rtn=LTDMC.dmc_get_da_enable(_CardId, ref enable);
             OutputMethodCall("dmc_get_da_enable", rtn, _CardId, enable);
            return IsOk(rtn);
        }

        /// <summary>设置指定DA输出模拟电压值。 </summary>
        public bool SetDaOutput(UInt16 channel, Double Vout)
        {
            // Vout is a double forwarded unchanged.
            short rtn=LTDMC.dmc_set_da_output(_CardId, channel, Vout);
             OutputMethodCall("dmc_set_da_output", rtn, _CardId, channel, Vout);
            return IsOk(rtn);
        }

        /// <summary>读取DA输出模拟电压值</summary>
        public bool GetDaOutput(ushort channel, ref double Vout)
        {
            // Vout is filled by the card. Only failures are reported.
            short rtn=LTDMC.dmc_get_da_output(_CardId, channel, ref Vout);
            if (!IsOk(rtn))
            {
                OutputMethodCall("dmc_get_da_output", rtn, _CardId, channel, Vout); 
                return false;
            }
            return true;
        }

        /// <summary>缓冲区指令使能DA输出功能开关接口 </summary>
        public bool ContiSetDAEnable(UInt16 crd, UInt16 channel,  bool enable, int mark)
        {
            // enable becomes 1/0, and mark tags the command.
            short rtn=LTDMC.dmc_conti_set_da_enable(_CardId, crd, channel,(UInt16)(enable?1:0), mark);
            OutputMethodCall("dmc_conti_set_da_enable", rtn, _CardId, crd, channel, (UInt16)(enable ? 1 : 0), mark);
            return IsOk(rtn);
        }

        /// <summary>设置编码器跟随使能开关配置接口,测试接口 </summary>
        public bool SetEncoderDAFollowEnable(int axis, bool enable)
         {
            // axis is narrowed to ushort and enable becomes 1/0.
            short rtn=LTDMC.dmc_set_encoder_da_follow_enable(_CardId, (ushort)axis, (ushort)(enable?1:0));
            OutputMethodCall("dmc_set_encoder_da_follow_enable", rtn, _CardId, (ushort)axis, (ushort)(enable ? 1 : 0));
            return IsOk(rtn);
        }
        /// <summary>设置编码器跟随使能开关配置接口,测试接口,读取 </summary>
        public bool GetEncoderDAFollowEnable(int axis, ref bool enable)
        {
            ushort temp=0;
            // Any non-zero value becomes true. enable is assigned even on failure.
            short rtn=LTDMC.dmc_get_encoder_da_follow_enable(_CardId, (ushort)axis, ref temp);
            OutputMethodCall("dmc_get_encoder_da_follow_enable", rtn, _CardId, (ushort)axis, temp);
            enable = (temp == 0 ? false : true);
            return IsOk(rtn);
        }

        /// <summary>缓冲区指令设置插补运动速度曲线状态配置接口</summary>
        public bool ContiSetDAFollowSpeed(UInt16 crd, UInt16 channel, double maxvel, double maxvalue, double acc_offset, double dec_offset, double acc_dist, double dec_dist)
        {
            // Six double parameters are forwarded unchanged.
            short rtn=LTDMC.dmc_conti_set_da_follow_speed(_CardId, crd, channel, maxvel, maxvalue, acc_offset, dec_offset, acc_dist, dec_dist);
            OutputMethodCall("dmc_conti_set_da_follow_speed", rtn, _CardId, crd, channel, maxvel, maxvalue, acc_offset, dec_offset, acc_dist, dec_dist);
            return IsOk(rtn);
        }

        /// <summary>缓冲区指令读取插补运动速度曲线状态配置接口 </summary>
        public bool ContiGetDAFollowSpeed(UInt16 crd, UInt16 channel, ref double maxvel, ref double maxvalue, ref double acc_offset, ref double dec_offset, ref double acc_dist, ref double dec_dist)
        {
            // The six values are filled through the refs.
            short rtn=LTDMC.dmc_conti_get_da_follow_speed(_CardId, crd, channel, ref maxvel, ref maxvalue, ref acc_offset, ref dec_offset, ref acc_dist, ref dec_dist);
            OutputMethodCall("dmc_conti_get_da_follow_speed", rtn, _CardId, crd, channel, maxvel, maxvalue, acc_offset, dec_offset, acc_dist, dec_dist);
            return IsOk(rtn);
        }

        /// <summary>读取AD输入模拟电压值。 </summary>
        public bool GetADInput(UInt16 channel, ref double vout)
        {
            // vout is filled by the card. Only failures are reported.
            short rtn=LTDMC.dmc_get_ad_input(_CardId, channel, ref vout);
            if (!IsOk(rtn))
            {
                OutputMethodCall("dmc_get_ad_input", rtn, _CardId, channel, vout); 
                return false;
            }
            return true;
        }

        /// <summary>用于设置插补运动速度曲线平滑系数。</summary>
        public bool SetVectorSProfile(UInt16 Crd, double para)
        {
             // s_mode is fixed at 0, as in SetSProfile.
             UInt16 s_mode=0;
             short rtn=LTDMC.dmc_set_vector_s_profile(_CardId, Crd, s_mode,para);
             OutputMethodCall("dmc_set_vector_s_profile", rtn, _CardId, Crd, s_mode, para);
             return IsOk(rtn);
        }


        /// <summary>用于读取插补运动速度曲线平滑系数。</summary>
        public bool GetVectorSProfile(UInt16 Crd, ref double para)
        {
             // Reads slot 0, matching SetVectorSProfile.
             UInt16 s_mode=0;
             short rtn=LTDMC.dmc_get_vector_s_profile(_CardId, Crd, s_mode, ref para);
             OutputMethodCall("dmc_get_vector_s_profile", rtn, _CardId, Crd, s_mode, para);
             return IsOk(rtn);
        }

        /// <summary>设置连续插补的速度前瞻参数。</summary>
        public bool ContiSetLookaheadMode(UInt16 Crd, UInt16 enable, int LookaheadSegments, double PathError, double LookaheadAcc)
        {
            // LookaheadSegments, PathError and LookaheadAcc are forwarded unchanged.
            short rtn=LTDMC.dmc_conti_set_lookahead_mode(_CardId, Crd, enable, LookaheadSegments, PathError, LookaheadAcc);
            OutputMethodCall("dmc_conti_set_lookahead_mode", rtn, _CardId, Crd, enable, LookaheadSegments, PathError, LookaheadAcc);
            return IsOk(rtn);
        }

        /// <summary>获取连续插补的速度前瞻参数。</summary>
        public bool ContiGetLookaheadMode(UInt16 Crd, ref UInt16 enable, ref int LookaheadSegments, ref double PathError, ref double LookaheadAcc)
        {
            // The four values are filled by the card.
            short rtn=LTDMC.dmc_conti_get_lookahead_mode(_CardId, Crd, ref enable, ref LookaheadSegments, ref PathError, ref LookaheadAcc);
            OutputMethodCall("dmc_conti_get_lookahead_mode", rtn, _CardId, Crd, enable, LookaheadSegments, PathError, LookaheadAcc);
            return IsOk(rtn);
        }

        /// <summary>使能PWM输出功能开关。 </summary>
        public bool SetPwmEnable(UInt16 enable)
        {
            // enable is forwarded as a raw code.
            short rtn=LTDMC.dmc_set_pwm_enable(_CardId, enable);
            OutputMethodCall("dmc_set_pwm_enable", rtn, _CardId, enable);
            return IsOk(rtn);
        }

        /// <summary>读取PWM输出功能开关。 </summary>
        public bool GetPwmEnable(ref UInt16 enable)
        {
            // enable is filled by the card and reported.
            short rtn=LTDMC.dmc_get_pwm_enable(_CardId, ref enable);
             OutputMethodCall("dmc_get_pwm_enable", rtn, _CardId, enable);
             return IsOk(rtn);

        }

        /// <summary>设置PWM输出频率和占空比。</summary>
        public bool SetPwmOutput(UInt16 pwm_no, double fDuty, double fFre)
        {
            // fDuty and fFre are forwarded unchanged.
            short rtn=LTDMC.dmc_set_pwm_output(_CardId, pwm_no, fDuty, fFre);
            OutputMethodCall("dmc_set_pwm_output", rtn, _CardId, pwm_no, fDuty, fFre);
            return IsOk(rtn);
        }

        /// <summary>读取PWM输出频率和占空比的设置值。 </summary>
        public bool GetPwmOutput(UInt16 pwm_no, ref double fDuty, ref double fFre)
        {
            // Both values are filled by the card.
            short rtn=LTDMC.dmc_get_pwm_output(_CardId, pwm_no, ref fDuty, ref fFre);
             OutputMethodCall("dmc_get_pwm_output", rtn, _CardId, pwm_no, fDuty, fFre);
             return IsOk(rtn);
        }

        /// <summary>使能PWM输出功能开关接口(下部机构) </summary>
        public bool SetPwmEnableExtern(UInt16 Channel, UInt16 enable)
        {
            // Channel selects the PWM; enable is a raw code.
            short rtn=LTDMC.dmc_set_pwm_enable_extern(_CardId, Channel, enable);
            OutputMethodCall("dmc_set_pwm_enable_extern", rtn, _CardId, Channel, enable);
            return IsOk(rtn);
        }

        /// <summary>读取PWM输出功能开关接口(下部机构)。 </summary>
        public bool GetPwmEnableExtern(UInt16 Channel, ref UInt16 enable)
        {
            // enable is filled by the card for Channel.
            short rtn=LTDMC.dmc_get_pwm_enable_extern(_CardId, Channel,ref enable);
            OutputMethodCall("dmc_get_pwm_enable_extern", rtn, _CardId, Channel, enable);
             return IsOk(rtn);
        }

        /// <summary>设置PWM两个占空比 </summary>
        public bool SetPwmOnoffDuty(UInt16 PwmNo, double fOnDuty, double fOffDuty)
        {
            // fOnDuty and fOffDuty are forwarded unchanged.
            short rtn=LTDMC.dmc_set_pwm_onoff_duty(_CardId, PwmNo, fOnDuty, fOffDuty);
            OutputMethodCall("dmc_set_pwm_onoff_duty", rtn, _CardId, PwmNo, fOnDuty, fOffDuty);
            return IsOk(rtn);

        }

        /// <summary>读取两个占空比的设置值。 </summary>
        public bool GetPwmOnoffDuty(UInt16 PwmNo, ref double fOnDuty, ref double fOffDuty)
        {
            // Both duties are filled by the card.
            short rtn=LTDMC.dmc_get_pwm_onoff_duty(_CardId, PwmNo, ref fOnDuty, ref fOffDuty);
            OutputMethodCall("dmc_get_pwm_onoff_duty", rtn, _CardId, PwmNo, fOnDuty, fOffDuty);
             return IsOk(rtn);
        }

        /// <summary>缓冲区指令设置PWM频率和占空比。 </summary>
        public bool ContiSetPwmOutput(UInt16 Crd, UInt16 pwm_no, double fDuty, double fFre)
        {
            // Same as SetPwmOutput, but queued in the list of Crd.
            short rtn=LTDMC.dmc_conti_set_pwm_output(_CardId, Crd, pwm_no, fDuty, fFre);
             OutputMethodCall("dmc_conti_set_pwm_output", rtn, _CardId, Crd, pwm_no, fDuty, fFre);
            return IsOk(rtn);
        }

        /// <summary>缓冲区指令设置PWM跟随速度的配置参数接口 </summary>
        public bool ContiSetPwmFollowSpeed(UInt16 Crd, UInt16 pwm_no, UInt16 mode, double MaxVel, double MaxValue, double OutValue)
        {
            // mode, MaxVel, MaxValue and OutValue are forwarded unchanged.
            short rtn=LTDMC.dmc_conti_set_pwm_follow_speed(_CardId, Crd, pwm_no, mode, MaxVel, MaxValue, OutValue);
            OutputMethodCall("dmc_conti_set_pwm_follow_speed", rtn, _CardId, Crd, pwm_no, mode, MaxVel, MaxValue, OutValue);
            return IsOk(rtn);
        }

        /// <summary>缓冲区指令读取PWM跟随速度的配置参数接口 </summary>
        public bool ContiGetPwmFollowSpeed(UInt16 Crd, UInt16 pwm_no, ref UInt16 mode, ref double MaxVel, ref double MaxValue, ref double OutValue)
        {
            // The four values are filled by the card.
            short rtn=LTDMC.dmc_conti_get_pwm_follow_speed(_CardId, Crd, pwm_no, ref mode, ref MaxVel, ref MaxValue, ref OutValue);
            OutputMethodCall("dmc_conti_get_pwm_follow_speed", rtn, _CardId, Crd, pwm_no, mode, MaxVel, MaxValue, OutValue);
            return IsOk(rtn);
        }

        /// <summary>实现缓存区指令启动后延时输出控制PWM </summary>
        public bool ContiDelayPwmToStart(UInt16 Crd, UInt16 pwmno,  UInt16 on_off, double delay_value,UInt16 delay_mode, double ReverseTime)
        {
            // delay_value, delay_mode and ReverseTime are forwarded unchanged.
            short rtn=LTDMC.dmc_conti_delay_pwm_to_start(_CardId, Crd, pwmno,   on_off, delay_value,  delay_mode, ReverseTime);
             OutputMethodCall("dmc_conti_delay_pwm_to_start", rtn, _CardId, Crd, pwmno,   on_off, delay_value,  delay_mode, ReverseTime);
             return IsOk(rtn);
        }

        /// <summary>缓冲区指令运动中提前控制PWM </summary>
        public bool ContiAheadPwmToStop(UInt16 Crd, UInt16 pwmno, UInt16 on_off, double ahead_value, UInt16 ahead_mode, double ReverseTime)
        {
            // ahead_value, ahead_mode and ReverseTime are forwarded unchanged.
            short rtn=LTDMC.dmc_conti_ahead_pwm_to_stop(_CardId, Crd, pwmno, on_off, ahead_value, ahead_mode, ReverseTime);
            OutputMethodCall("dmc_conti_ahead_pwm_to_stop", rtn, _CardId, Crd, pwmno, on_off, ahead_value, ahead_mode, ReverseTime);
            return IsOk(rtn);
        }

        /// <summary>缓冲区指令设置PWM输出状态 </summary>
        public bool ContiWritePwm(UInt16 Crd, UInt16 pwmno, UInt16 on_off, double ReverseTime)
        {
            // on_off and ReverseTime are forwarded unchanged.
            short rtn=LTDMC.dmc_conti_write_pwm(_CardId, Crd, pwmno, on_off, ReverseTime);
            OutputMethodCall("dmc_conti_write_pwm", rtn, _CardId, Crd, pwmno, on_off, ReverseTime);
            return IsOk(rtn);
        }

        /// <summary>设置轴向最大向心加速度。 </summary>
        public bool SetArcLimit(UInt16 Crd, UInt16 Enable, double MaxCenAcc, double MaxArcError)
        {
             // Enable, MaxCenAcc and MaxArcError are forwarded unchanged.
             short rtn=LTDMC.dmc_set_arc_limit(_CardId, Crd, Enable, MaxCenAcc, MaxArcError);
             OutputMethodCall("dmc_set_arc_limit", rtn, _CardId, Crd, Enable, MaxCenAcc, MaxArcError);
            return IsOk(rtn);
        }

        /// <summary>读取设置轴向最大向心加速度。 </summary>
        public bool GetArcLimit(UInt16 Crd, ref UInt16 Enable, ref double MaxCenAcc, ref double MaxArcError)
        {
            // The three values are filled by the card.
            short rtn=LTDMC.dmc_get_arc_limit(_CardId, Crd, ref Enable, ref MaxCenAcc, ref MaxArcError);
             OutputMethodCall("dmc_get_arc_limit", rtn, _CardId, Crd, Enable, MaxCenAcc, MaxArcError);
             return IsOk(rtn);
        }
        #endregion

        #region 轴数据跟踪函数
        public bool TraceStart(int[] axises)
        {
            // Converts each int axis to ushort, so values outside 0..65535 wrap. For example
            // [0,1,2] gives a count of 3 and axisArr {0,1,2}.
            ushort[] axisArr=new ushort[axises.Length];
            for(int i=0;i<axises.Length;i++)
            {
                axisArr[i]=(ushort)axises[i];
            }
            // The count is taken from the array length, so the caller does not pass it.
            short rtn=LTDMC.dmc_trace_start(_CardId,(ushort)axisArr.Length, axisArr);
            OutputMethodCall("dmc_trace_start", rtn, _CardId, axisArr.Length, axisArr);
            return IsOk(rtn);
        }

        public bool TraceStop()
        {
            // Stops the trace started by TraceStart.
            short rtn=LTDMC.dmc_trace_stop(_CardId);
            OutputMethodCall("dmc_trace_stop", rtn, _CardId);
            return IsOk(rtn);
        }
        #endregion

        #region "文件传送函数"

        /// <summary>文件下载到控制器 </summary>
        public bool Downloadfile(String filename, String remotefilename, UInt16 filetype)
        {
            byte[] localbuf = System.Text.Encoding.UTF8.GetBytes(filename);
            // A null remotefilename becomes an empty byte array, so the native call always gets a
            // non-null buffer.
            byte[] remotebuf = new byte[0];
            if (remotefilename != null)
            {
                remotebuf = System.Text.Encoding.UTF8.GetBytes(remotefilename);
            }
            short rtn;
            // filename itself is passed as a string; only the remote name is passed as bytes.
            rtn = LTDMC.dmc_download_file(_CardId, filename, remotebuf, filetype);

            OutputMethodCall("dmc_download_file", rtn, _CardId, filename, remotefilename, filetype);
            return IsOk(rtn);
        }
        
        /// <summary>将内存缓冲的文件下载到控制器 </summary>
        public bool DownloadMemFile(byte[] buffer, String remotefilename, UInt16 filetype)
        {
            // As in Downloadfile, a null remote name becomes an empty array. buffer must not be
            // null, because its Length is read below.
            byte[] remotebuf = new byte[0];
            if (remotefilename != null)
            {
                remotebuf = System.Text.Encoding.UTF8.GetBytes(remotefilename);
            }
            short rtn;

            rtn = LTDMC.dmc_download_memfile(_CardId, buffer, (uint)buffer.Length, remotebuf, filetype);
            // For filetype 202 only failures are reported (see below); every other type is
            // reported whatever the result.
            if (filetype != 202)
            {
                OutputMethodCall("dmc_download_memfile", rtn, _CardId, buffer, buffer.Length, remotefilename, filetype);
            }

            if (IsOk(rtn))
                return true;

            // The failure-only report for filetype 202.
            if (filetype == 202)
            {
                OutputMethodCall("dmc_download_memfile", rtn, _CardId, buffer, buffer.Length, remotefilename, filetype);
            }
            return false;
        }

        /// <summary>从控制器上传文件 </summary>
        public bool UploadFile(String filename, String remotefilename, UInt16 filetype)
        {
            byte[] localbuf = System.Text.Encoding.UTF8.GetBytes(filename);
            // A null remotefilename becomes an empty array, as in Downloadfile.
            byte[] remotebuf = new byte[0];
            if (remotefilename != null)
            {
                remotebuf = System.Text.Encoding.UTF8.GetBytes(remotefilename);
            }
            short rtn;

            // filename is passed as a string, and the remote name as bytes.
            rtn = LTDMC.dmc_upload_file(_CardId, filename, remotebuf, filetype);
            OutputMethodCall("dmc_upload_file", rtn, _CardId, filename, remotefilename, filetype);
            return IsOk(rtn);
        }

        /// <summary>从控制器上传文件到内存 </summary>
        public bool UploadMemFile(ref byte[] buffer, String remotefilename, UInt16 filetype)
        {
            byte[] remotebuf = new byte[0];
            if (remotefilename != null)
            {
                remotebuf = System.Text.Encoding.UTF8.GetBytes(remotefilename);
            }
            UInt32 bytesize  = 0;
            // A fixed receive buffer of 1024*1024*10 = 10,485,760 bytes; the card reports in
            // bytesize how much it used.
            byte[] localbuf = new byte[1024 * 1024 * 10];
            short rtn = LTDMC.dmc_upload_memfile(_CardId, localbuf, (uint)localbuf.Length, remotebuf, ref bytesize, filetype);

            // Same reporting rule as DownloadMemFile: filetype 202 is reported only on failure.
            if (filetype != 202)
            {
                OutputMethodCall("dmc_upload_memfile", rtn, _CardId, localbuf, (uint)localbuf.Length, remotebuf, bytesize, filetype); 
            }

            if (IsOk(rtn))
            {
                //读取内存文件
                buffer = new byte[bytesize];
                // Copies exactly bytesize bytes, so buffer has the reported length. bytesize must
                // not exceed the 10 MiB buffer.
                Array.Copy(localbuf, buffer, bytesize);
                return true;
            }

            // Failure report for filetype 202. buffer is left unchanged on failure.
            if (filetype == 202)
            {
                OutputMethodCall("dmc_upload_memfile", rtn, _CardId, localbuf, (uint)localbuf.Length, remotebuf, bytesize, filetype);
            }
            return false;
        }

        /// <summary>读取配置下载/上传进度</summary>
        public bool GetProgress(ref double progress)
        {
            float prog= 0;

            // The card writes a float, which is widened to double only on success.
            short rtn= LTDMC.dmc_get_progress(_CardId,ref prog);
            
            if (IsOk(rtn))
            {
                progress = prog;
                return true;
            }
            // Reported only on failure, so progress polling stays quiet.
            OutputMethodCall("dmc_get_progress", rtn, _CardId, prog);
            return false;
            
        }
        #endregion

        #region "多轴控制器"
        ///<summary>获取总轴数。</summary>
        public bool NMCGetTotalAxisNum( ref int num)
        {
            UInt32 temp=0;
            short rtn = LTDMC.nmc_get_total_axes(_CardId, ref temp);
            // temp is cast from UInt32 to int, so counts above int.MaxValue would turn negative.
            // num is assigned before the return code is checked.
            num = (int)temp;
            OutputMethodCall("nmc_get_total_axes", rtn, _CardId,temp);
            return IsOk(rtn);
        }

        ///<summary>获取总IO数。</summary>
        public bool NMCGetTotalIONum(ref int innum, ref int outnum)
        {
            ushort intemp = 0;
            ushort outtemp = 0;
            // The counts are widened and assigned whether or not the call succeeded.
            short rtn = LTDMC.nmc_get_total_ionum(_CardId, ref intemp, ref outtemp);
            innum = intemp;
            outnum = outtemp;
            OutputMethodCall("nmc_get_total_ionum", rtn, _CardId, intemp, outtemp);
            return IsOk(rtn);

        }

        /// <summary>获取总AD/DA数。</summary>
        public bool NMCGetTotalADCNum(ref int innum, ref int outnum)
        {
            ushort intemp = 0;
            ushort outtemp = 0;
            // Same as NMCGetTotalIONum, for the AD and DA counts.
            short rtn = LTDMC.nmc_get_total_adcnum(_CardId, ref intemp, ref outtemp);
            OutputMethodCall("nmc_get_total_adcnum", rtn, _CardId, intemp, outtemp);
            innum = intemp;
            outnum = outtemp;
            return IsOk(rtn);

        }

        /// <summary>获取多轴控制卡对应端口错误码</summary>
        public bool NMCGetErrorCode(int port, ref int errcode)
        {
            ushort temp = 0;
            short rtn = LTDMC.nmc_get_errcode(_CardId, (ushort)port, ref temp);
            // errcode is assigned before the check, so it is overwritten even on failure.
            errcode = temp;
            if (!IsOk(rtn))
            {
                OutputMethodCall("nmc_get_errcode", rtn, _CardId, port, temp);
                return false;
            }
            return true;
        }

        /// <summary>清除多轴控制卡对应端口错误码</summary>
        public bool NMCClearErrorCode(int port)
        {
            // Clears the error code read by NMCGetErrorCode for the same port.
            short rtn = LTDMC.nmc_clear_errcode(_CardId, (ushort)port);
            OutputMethodCall("nmc_clear_errcode", rtn, _CardId, port);
            if (IsOk(rtn))
            {
                return true;
            }
            return false;
        }

        /// <summary>多轴控制器模式设置</summary>
        public bool NMCSetControllerWorkMode(UInt16 mode)
        {
            // mode is forwarded as a raw code.
            short rtn = LTDMC.nmc_set_controller_workmode(_CardId, mode);
            OutputMethodCall("nmc_set_controller_workmode", rtn, _CardId,mode);
            return IsOk(rtn);
        }

        /// <summary>获取多轴控制器模式</summary>
        public bool NMCGetControllerWorkMode(ref UInt16 mode)
        {
            // mode is filled by the card and reported.
            short rtn = LTDMC.nmc_get_controller_workmode(_CardId, ref mode);
            OutputMethodCall("nmc_get_controller_workmode", rtn,  _CardId, mode);
            return IsOk(rtn);
        }

        ///<summary>设置多轴控制器总线数据周期时间</summary>
        public bool NMCSetCycleTime(int us)
        {
            // The port argument is fixed at 1 here. The two-argument overload NMCSetCycleTime(int
            // port, uint time) further down takes the port from the caller.
            short rtn=LTDMC.nmc_set_cycletime(_CardId, 1,us);
            OutputMethodCall("nmc_set_cycletime", rtn,  _CardId, 1,us);
            return IsOk(rtn);
        }

        ///<summary>获取多轴控制器总线数据周期时间</summary>
        public bool NMCGetCycleTime(ref int us)
        {
            // Fixed port 1, as in the setter. The overload taking a port is further down.
            short rtn=LTDMC.nmc_get_cycletime(_CardId,1, ref us);
             OutputMethodCall("nmc_get_cycletime", rtn, _CardId, 1,us);
             return IsOk(rtn);

        }

        /// <summary>设置多轴控制器从站OD值</summary>
        public bool NMCSetSlaveOD(int port, int nodeid, int index, int subindex, int datasize,int value)
        {
            // All int parameters except value are narrowed to ushort, so values outside 0..65535
            // wrap.
            short rtn=LTDMC.nmc_set_node_od(_CardId, (ushort)port, (ushort)nodeid, (ushort)index, (ushort)subindex, (ushort)datasize, value);
            OutputMethodCall("nmc_set_node_od", rtn, _CardId, (ushort)port, (ushort)nodeid, (ushort)index, (ushort)subindex, (ushort)datasize, value);
            if (IsOk(rtn)) 
                return true;
            return false;
        }

        /// <summary>获取多轴控制器从站OD值</summary>
        public bool NMCGetSlaveOD(int port, int nodeid, int index, int subindex, int datasize, ref int value)
        {
            // value is filled by the card through the ref.
            short rtn=LTDMC.nmc_get_node_od(_CardId, (ushort)port, (ushort)nodeid, (ushort)index, (ushort)subindex, (ushort)datasize, ref value);
            OutputMethodCall("nmc_get_node_od", rtn, _CardId, (ushort)port, (ushort)nodeid, (ushort)index, (ushort)subindex, (ushort)datasize, value);
            if (IsOk(rtn))
                return true;
            return false;
        }

        /// <summary>获取多轴控制器从站寄存器</summary>
        public bool NMCGetSlaveReigster(int port, int nodeid, int RegisterAddr, int datasize, ref UInt32 value)
        {
            // RegisterAddr and datasize are narrowed to ushort.
            short rtn=LTDMC.nmc_get_slave_reigster(_CardId, (ushort)port, (ushort)nodeid, (ushort)RegisterAddr, (ushort)datasize, ref value);
            OutputMethodCall("nmc_get_slave_reigster", rtn, _CardId, (ushort)port, (ushort)nodeid, (ushort)RegisterAddr, (ushort)datasize, value);
            if (IsOk(rtn))
                return true;
            return false;
        }

        /// <summary>清除多轴控制器从站报警</summary>
        public bool NMCClearAlarm(int port,int nodeid)
        {
            // port and nodeid are narrowed to ushort.
            short rtn=LTDMC.nmc_set_alarm_clear(_CardId, (ushort)port, (ushort)nodeid);
            OutputMethodCall("nmc_set_alarm_clear", rtn, _CardId, (ushort)port, (ushort)nodeid);
            if (IsOk(rtn))
                return true;
            return false;
        }

        /// <summary>设置多轴控制器从站IO输出</summary>
        public bool NMCWriteIOOutExtern(int nodeid,int io,bool status)
        {
            // The second argument is fixed at 2 in every *Extern node I/O call in this region.
            short rtn=LTDMC.nmc_write_outbit_extern(_CardId, 2, (ushort)nodeid, (ushort)io, (ushort)(status?1:0));
            OutputMethodCall("nmc_write_outbit_extern", rtn, _CardId, 2, (ushort)nodeid, (ushort)io, (ushort)(status ? 1 : 0));
            return IsOk(rtn);
        }

        /// <summary>获取多轴控制器从站IO输出</summary>
        public bool NMCReadIOOutExtern(int nodeid, int io, ref bool status)
        {
            ushort temp=0;
            // Reported only on failure. status is converted only after a successful read.
            short rtn=LTDMC.nmc_read_outbit_extern(_CardId, 2, (ushort)nodeid, (ushort)io, ref temp);
            if (!IsOk(rtn))
            {
                OutputMethodCall("nmc_read_outbit_extern", rtn, _CardId, 2, (ushort)nodeid, (ushort)io,temp);
                return false;
            }
            status=(temp==0?false:true);
            return true;
        }

        /// <summary>获取多轴控制器从站IO输入</summary>
        public bool NMCReadIOInExtern(int nodeid, int io, ref bool status)
        {
            ushort temp=0;
            // Same as NMCReadIOOutExtern, for inputs.
            short rtn=LTDMC.nmc_read_inbit_extern(_CardId, 2, (ushort)nodeid, (ushort)io, ref temp);
            if (!IsOk(rtn))
            {
                OutputMethodCall("nmc_read_inbit_extern", rtn,_CardId, 2, (ushort)nodeid, (ushort)io,temp);
                return false;
            }
            status=(temp==0?false:true);
            return true;
        }

        ///<summary>设置多轴控制器从站端口输出</summary>
        public bool NMCWriteIOOutExtern(int nodeid, int port, int status)
        {
            // Whole-port write to node nodeid with the fixed 2 as the second argument.
            short rtn=LTDMC.nmc_write_outport_extern(_CardId, 2, (ushort)nodeid, (ushort)port,  status);
            OutputMethodCall("nmc_write_outport_extern", rtn, _CardId, 2, (ushort)nodeid, (ushort)port, status);
            return IsOk(rtn);
        }

        /// <summary>获取多轴控制器从站端口输出</summary>
        public bool NMCReadIOOutExtern(int nodeid, int port, ref int status)
        {
            // status is filled directly through the ref. Only failures are reported.
            short rtn=LTDMC.nmc_read_outport_extern(_CardId, 2 ,(ushort)nodeid, (ushort)port, ref status);
            if (!IsOk(rtn))
            {
                OutputMethodCall("nmc_read_outport_extern",rtn,_CardId, 2, (ushort)nodeid, (ushort)port, status); 
                return false;
            }
            return true;
        }

        /// <summary>获取多轴控制器从站端口输入</summary>
        public bool NMCReadIOInExtern(int nodeid, int port,ref int status)
        {
            // Same as the output port read, for inputs.
            short rtn=LTDMC.nmc_read_inport_extern(_CardId,2,(ushort)nodeid, (ushort)port, ref status);
            if (!IsOk(rtn))
            {
                OutputMethodCall("nmc_read_inport_extern",rtn,_CardId,2, (ushort)nodeid, (ushort)port,status); 
                return false;}
            return true;
        }

        /// <summary>获取多轴控制器轴状态机状态</summary>
        public bool NMCGetAxisStateMachine(int axis, ref UInt16 state)
        {
            // state is filled by the card. Only failures are reported.
            short rtn=LTDMC.nmc_get_axis_state_machine(_CardId, (ushort)axis, ref state);
             if (!IsOk(rtn))
             {
                OutputMethodCall("nmc_get_axis_state_machine",rtn ,  _CardId,(ushort)axis,state); 
                return false;}
             return true;
        }

        /// <summary>获取多轴控制器状态字</summary>
        public bool NMCGetAxisStatusWord(int axis, ref int word)
        {
            // Reported on every call, unlike the neighbouring polled reads.
            short rtn=LTDMC.nmc_get_axis_statusword(_CardId, (ushort)axis, ref word);
            OutputMethodCall("nmc_get_axis_statusword", rtn, _CardId, (ushort)axis, word);
            if (!IsOk(rtn)) 
                return false;
            return true;
        }

        ///<summary>获取多轴控制器设置控制模式</summary>
        public bool NMCGetAxisSettingControlMode(int axis, ref int mode)
        {
            // Reported on every call.
            short rtn=LTDMC.nmc_get_axis_setting_contrlmode(_CardId, (ushort)axis, ref mode);
            OutputMethodCall("nmc_get_axis_setting_contrlmode", rtn, _CardId, (ushort)axis, mode);
            if (!IsOk(rtn)) return false;
            return true;
        }

        /// <summary>获取多轴控制器控制字</summary>
        public bool NMCGetAxisControlWord(int axis, ref int word)
        {
            // Reported on every call.
            short rtn=LTDMC.nmc_get_axis_contrlword(_CardId, (ushort)axis, ref word);
            OutputMethodCall("nmc_get_axis_contrlword", rtn, _CardId, (ushort)axis, word);
            if (!IsOk(rtn)) return false;
            return true;
        }

        /// <summary>获取多轴控制器轴类型</summary>
        public bool NMCGetAxisType(int axis, ref UInt16 type)
        {
            // type is filled by the card. Only failures are reported.
            short rtn=LTDMC.nmc_get_axis_type(_CardId, (ushort)axis, ref type);
             if (!IsOk(rtn))
             {
                    OutputMethodCall("nmc_get_axis_type", rtn, _CardId, (ushort)axis, type);
                    return false;
             }
             return true;
        }

        ///<summary>获取总线数据读写平均耗时和最大耗时</summary>
        public bool NMCGetConsumeTime( ref UInt32 Average_time, ref UInt32 Max_time, ref UInt64 Cycles)
        {
            // The port argument is fixed at 1, and the three values are filled through the refs.
            short rtn = LTDMC.nmc_get_consume_time_fieldbus( this._CardId, 1, ref Average_time, ref Max_time, ref Cycles);
            if (!IsOk(rtn))
            {
                OutputMethodCall("nmcs_get_consume_time_fieldbus", rtn, _CardId, (ushort)1, Average_time, Max_time, Cycles);
                return false;
            }
            return true;
        }

        ///<summary>清除总线数据读写平均耗时和最大耗时</summary>
        public bool NMCClearConsumeTime()
        {
            // Uses the same fixed port 1 as NMCGetConsumeTime.
            short rtn = LTDMC.nmc_clear_consume_time_fieldbus(_CardId, 1);
            OutputMethodCall("nmc_clear_consume_time_fieldbus", rtn, _CardId, (ushort)1);
            if (!IsOk(rtn))
            {
                return false;
            }
            return true;

        }

        /// <summary>设置多轴控制器轴使能状态</summary>
        public bool NMCSetAxisEnable(int axis, bool enable)
        {
            // Chooses between two native functions depending on enable, and reports under the name
            // of the one actually called.
            short rtn = 0;
            if (enable)
            {
                rtn = LTDMC.nmc_set_axis_enable(_CardId, (ushort)axis);
                OutputMethodCall("nmc_set_axis_enable", rtn, _CardId,  axis);
            }
            else
            {
                rtn = LTDMC.nmc_set_axis_disable(_CardId, (ushort)axis);
                OutputMethodCall("nmc_set_axis_disable", rtn, _CardId,  axis);
            }
            return IsOk(rtn);
        }

        public bool NMCGetAxisNodeAddress(int axis, ref int slaveaddr, ref int subaddr)
        {
            ushort slaveTemp=0;
            ushort subTemp=0;
            // Reads into ushort temporaries, which are copied out only on success.
            short rtn=LTDMC.nmc_get_axis_node_address(_CardId, (ushort)axis, ref slaveTemp,ref subTemp);
            OutputMethodCall("nmc_get_axis_node_address", rtn, _CardId, (ushort)axis, slaveTemp, subTemp);
             if (!IsOk(rtn))
             {
                    return false;
             }
             slaveaddr = (int)slaveTemp;
             subaddr = (int)subTemp;
            return true; 
        }

        public bool NMCGetTotalSlaves(int port, ref int totalslaves)
        {
            ushort totaltemp=0;

            // totaltemp is copied to totalslaves only on success.
            short rtn=LTDMC.nmc_get_total_slaves(_CardId, (ushort)port, ref totaltemp);
            OutputMethodCall("nmc_get_total_slaves", rtn, _CardId, (ushort)port, totaltemp);
             if (!IsOk(rtn))
             {
                    return false;
             }
            totalslaves = totaltemp;
            return true;
        }


        public bool NMCSetHomeProfile(ushort axis, ushort home_mode, double low_vel, double high_vel, double tacc, double tdec, double offsetpos)
        {
             // home_mode and the five doubles are forwarded unchanged.
             short rtn=LTDMC.nmc_set_home_profile(_CardId, axis, home_mode, low_vel,  high_vel,  tacc,  tdec,  offsetpos);
             OutputMethodCall("nmc_set_home_profile", rtn, _CardId, axis, home_mode, low_vel, high_vel, tacc, tdec, offsetpos);
             return IsOk(rtn);
        }

        public bool NMCGetHomeProfile(ushort axis, ref ushort home_mode, ref double low_vel, ref double high_vel, ref double tacc, ref double tdec, ref double offsetpos)
        {
             // All six values are filled by the card through the refs.
             short rtn=LTDMC.nmc_get_home_profile(_CardId, axis,ref home_mode, ref low_vel,ref  high_vel, ref tacc, ref tdec, ref offsetpos);
            OutputMethodCall("nmc_get_home_profile", rtn, _CardId, axis, home_mode, low_vel, high_vel, tacc, tdec, offsetpos);
            return IsOk(rtn);
        }

        public bool NMCHomeMove(int axis)
        {
             // axis is narrowed to ushort. The report is made before the result is checked.
             short rtn= LTDMC.nmc_home_move(_CardId,(ushort)axis);
            OutputMethodCall("nmc_home_move", rtn, _CardId,  (ushort)axis);
            if (!IsOk(rtn))
            {
                return false;
            }
             return true;
        }
        #endregion

        /// <summary>设置轴本地急停</summary>    
        public bool SetSafeParam(ushort axis, ushort enable, int pos)
        {
            // Reported only on failure, so a successful set leaves no output.
            short rtn=LTDMC.dmc_set_safety_param(_CardId,axis,enable, pos);
            if (!IsOk(rtn))
            {
                OutputMethodCall("dmc_set_safety_param", rtn, _CardId, axis, enable, pos);    
                return false;
            }
            return true;
        }

        public bool GetSafeParam(ushort axis, ref ushort enable, ref int pos)
        {
            // enable and pos are filled through the refs. Only failures are reported.
            short rtn=LTDMC.dmc_get_safety_param(_CardId,axis,ref enable,ref pos);
            if (!IsOk(rtn))
            {
                OutputMethodCall("dmc_get_safety_param", rtn ,_CardId, axis, enable, pos); 
                return false;}
            return true;
        }

        #region "多轴控制器ethercat"
        public bool StartScanEtherCAT(int addr)
        {
            // addr is narrowed to ushort. StopScanEtherCAT ends the scan for the same addr.
            short rtn=LTDMC.nmc_start_scan_ethercat(_CardId,(ushort)addr);
            OutputMethodCall("nmc_start_scan_ethercat", rtn, _CardId, addr);
            return IsOk(rtn);
        }

        public bool StopScanEtherCAT(int addr)
        {
           // Stops the scan started by StartScanEtherCAT.
           short rtn=LTDMC.nmc_stop_scan_ethercat(_CardId, (ushort)addr);
            OutputMethodCall("nmc_stop_scan_ethercat", rtn, _CardId, addr);
             return IsOk(rtn);
        }
        #endregion

        #region "性能函数"

        ///<summary>获取平均周期</summary>
        public bool GetPerlineTime(int type, ref uint Averagetime, ref uint Maxtime, ref ulong Cycles)
        {
            UInt32 averagetemp=0;
            UInt32 maxtemp=0;
            ulong cyclestemp=0;
            // Reads into temporaries that are copied out only on success.
            short rtn = LTDMC.dmc_get_perline_time(_CardId, (ushort)type, ref averagetemp, ref maxtemp, ref cyclestemp );
            if (!IsOk(rtn))
            {
                OutputMethodCall("dmc_get_perline_time", rtn, _CardId, type, averagetemp, maxtemp, cyclestemp);    
                return false;
            }
            Averagetime = averagetemp;
            Maxtime = maxtemp;
            Cycles=cyclestemp;
            return true;
        }
        #endregion

        #region"运动网络化新增函数"
        ///<summary>设置轴的运动模式</summary>
        public bool NMCSetAxisRunMode(int axis, int mode)
        {
            // axis and mode are narrowed to ushort.
            short rtn=LTDMC.nmc_set_axis_run_mode(_CardId, (ushort)axis, (ushort)mode);
            OutputMethodCall("nmc_set_axis_run_mode", rtn, _CardId, (ushort)axis, (ushort)mode);
            if (!IsOk(rtn))
            {
                return false;
            }
            return true;
        }

        ///<summary>获取轴的错误码</summary>
        public bool NMCGetAxisErrCode(int axis, ref int errcode)
        {
            ushort temp = 0;
             // temp is copied to errcode only on success.
             short rtn=LTDMC.nmc_get_axis_errcode(_CardId, (ushort)axis, ref temp);
            if (!IsOk(rtn))
            {
                OutputMethodCall("nmc_get_axis_errcode", rtn, _CardId, (ushort)axis, temp);
                return false;
            }
            errcode = temp;
            return true;
        }

        ///<summary>清除轴的错误码</summary>
        public bool NMCClearAxisErrCode(int axis)
        {
            // Clears the code read by NMCGetAxisErrCode.
            short rtn=LTDMC.nmc_clear_axis_errcode(_CardId, (ushort)axis);
            OutputMethodCall("nmc_clear_axis_errcode", rtn, _CardId, (ushort)axis);
            if (!IsOk(rtn))
            {
                return false;}
            return true;
        }

        /// <summary>控制卡及总线恢复到出厂状态 </summary>
        public bool OriginalReset()
        {
            // Instance version of OriginalResetAll, for _CardId, with the result judged by IsOk.
            short rtn=LTDMC.dmc_original_reset(_CardId);
            OutputMethodCall("dmc_original_reset", rtn, _CardId);
            return IsOk(rtn);
        }

        /// <summary>写PDO数据</summary>
        public bool NMCWriteRXPDO(int port, int addr, int len, uint value)
        {
            // CheckConnect gates the PDO, axis I/O and log-related calls in this region; when it
            // fails the card is not called and nothing is reported.
            if (!CheckConnect())
            {
                return false;
            }
               // port, addr and len are narrowed to ushort.
               short rtn= LTDMC.nmc_write_rxpdo_extra(_CardId, (ushort)port, (ushort)addr, (ushort)len, value);
            OutputMethodCall("nmc_write_rxpdo_extra", rtn, _CardId, (ushort)port, (ushort)addr, (ushort)len, value);
               if (!IsOk(rtn))
               {
                        return false;
               }

                return true;
        }

        /// <summary>读PDO数据</summary>
        public bool NMCReadRXPDO(int port, int addr, int len, ref uint value)
        {
            if (!CheckConnect())
            {
                return false;
            }
            // value is filled through the ref and reported.
            short rtn=LTDMC.nmc_read_rxpdo_extra(_CardId, (ushort)port, (ushort)addr, (ushort)len, ref value);
            OutputMethodCall("nmc_read_rxpdo_extra", rtn, _CardId, (ushort)port, (ushort)addr, (ushort)len, value);
              if (!IsOk(rtn))
              {
                        return false;
              }
                return true;
        }

        ///<summary>读PDO数据</summary>
        public bool NMCReadTXPDO(int port, int addr, int len, ref uint value)
        {
            if (!CheckConnect())
            {
                return false;
            }
                // The TX counterpart of NMCReadRXPDO, with the same casts.
                short rtn= LTDMC.nmc_read_txpdo_extra(_CardId, (ushort)port, (ushort)addr, (ushort)len, ref value);
                OutputMethodCall("nmc_read_txpdo_extra", rtn, _CardId, (ushort)port, (ushort)addr, (ushort)len, value);
                if (!IsOk(rtn))
                {
                        return false;
                }
                 return true;
        }

        /// <summary>设置轴IO输出</summary>
        public bool NMCSetAxisIOOut(int axis, uint state)
        {
            if (!CheckConnect())
            {
                return false;
            }
           // state is forwarded unchanged.
           short rtn=LTDMC.nmc_set_axis_io_out(_CardId, (ushort)axis, state);
            OutputMethodCall("nmc_set_axis_io_out", rtn, _CardId, (ushort)axis, state);
           if (!IsOk(rtn))
           {
                   return false;
           }
             return true;
        }

        /// <summary>获取轴IO输出</summary>
        public bool NMCGetAxisIOOut(int axis, ref uint state)
        {
            if (!CheckConnect())
            {
                return false;
            }

            // The native return is the output state itself. After the connection check the method
            // always returns true.
            state=LTDMC.nmc_get_axis_io_out(_CardId, (ushort)axis);
            return true;
        }

        /// <summary>获取轴IO输入</summary>
        public bool NMCGetAxisIOIn(int axis, ref uint state)
        {
            if (!CheckConnect())
            {
                 return false; 
            }
            // Same as NMCGetAxisIOOut, for inputs.
            state=LTDMC.nmc_get_axis_io_in(_CardId, (ushort)axis);
            return true;
        }

        ///<summary>开始连接控制卡</summary>
        public bool NMCStartConnect(int ch, ref ushort[] info)
        {
            // A 1024-entry scratch buffer; the card reports in length how many entries it used.
            ushort[] infotemp=new ushort[1024];
            ushort length=0;
            short rtn=LTDMC.nmc_start_connect(_CardId, (ushort)ch, infotemp, ref length);
            OutputMethodCall("nmc_start_connect", rtn, _CardId, (ushort)ch, infotemp, length);
            if (!IsOk(rtn))
            {
                return false;
            }
            else
            {
                // info is replaced by an array of exactly length entries only on success.
                info = new ushort[length];
                for (int i = 0; i < length; i++)
                {
                    info[i] = infotemp[i];
                }
                return true;
            }
        }

        public int NMCStartConnect(ref ushort[] info, ref ushort nodenum)
        {
            // The channel is fixed at 2, and info is passed as is, so the caller must allocate it
            // large enough.
            short rtn=LTDMC.nmc_start_connect(_CardId, (ushort)2, info, ref nodenum);

            int times=100;
            // Retries while the code is 7, which the inline comment marks as busy, sleeping 1000
            // ms each time for up to 100 retries. That blocks the calling thread for up to about
            // 100 s and allows at most 101 calls in total.
            for(int i=0;i<times;i++)
            {
                 if (rtn == 7) //busy
                {
                    System.Threading.Thread.Sleep(1000);
                    rtn = LTDMC.nmc_start_connect(_CardId, (ushort)2, info, ref nodenum);
                }
                else
                {
                    break;
                }
            }
            // Reported once after the retry loop, with the final code.
            OutputMethodCall("nmc_start_connect", rtn, _CardId, 2, info, nodenum);
            
            // Returns the raw code rather than a bool, so the caller can inspect busy and other
            // results.
            return rtn;
        }

        ///<summary>获取从站厂商信息。</summary>
        public bool NMCGetVendorInfo(int axis, ref String info)
        {
            // A 1024-byte buffer; the card reports the valid length in lengthtemp.
            byte[] infotemp=new byte[1024];
            UInt16 lengthtemp=0;

            short rtn=LTDMC.nmc_get_vendor_info(_CardId, (ushort)axis, infotemp, ref lengthtemp);
            OutputMethodCall("nmc_get_vendor_info",rtn,_CardId,(ushort)axis, infotemp, lengthtemp);
              if (!IsOk(rtn))
              {
                    return false;
              }

             // Decodes only lengthtemp bytes as UTF-8, so any padding after the text is ignored.
             info=Encoding.UTF8.GetString(infotemp, 0, lengthtemp);
            return true;
        }

        ///<summary>获取从站设备类型。</summary>
        public bool NMCGetSlaveTypeInfo(int axis, ref String info)
        {
           byte[] infotemp=new byte[1024];
            UInt16 lengthtemp=0;

             short rtn=LTDMC.nmc_get_slave_type_info(_CardId, (ushort)axis, infotemp, ref lengthtemp);
            OutputMethodCall("nmc_get_slave_type_info",rtn, _CardId, (ushort)axis, infotemp, lengthtemp);
              if (!IsOk(rtn))
              {
                    return false;
              }

             // Same decoding as NMCGetVendorInfo.
             info=Encoding.UTF8.GetString(infotemp, 0, lengthtemp);
             return true;
        }

        public bool NMCGetSlaveNameInfo(int axis, ref String info)
        {
            byte[] infotemp=new byte[1024];
            UInt16 lengthtemp=0;

            short rtn=LTDMC.nmc_get_slave_name_info(_CardId, (ushort)axis, infotemp, ref lengthtemp);
            OutputMethodCall("nmc_get_slave_name_info",rtn, _CardId, (ushort)axis, infotemp, lengthtemp);
              if (!IsOk(rtn))
              {
                    return false;
              }

             // Same decoding, limited to lengthtemp bytes.
             info=Encoding.UTF8.GetString(infotemp, 0, lengthtemp);
             return true;
        }

        public bool NMCGetSlaveVersionInfo(int axis, ref String info)
        {
             byte[] infotemp=new byte[1024];
            UInt16 lengthtemp=0;

            short rtn=LTDMC.nmc_get_slave_version_info(_CardId, (ushort)axis, infotemp, ref lengthtemp);
            OutputMethodCall("nmc_get_slave_version_info",rtn, _CardId, (ushort)axis, infotemp, lengthtemp);
              if (!IsOk(rtn))
              {
                    return false;
              }

            // Same decoding, limited to lengthtemp bytes.
            info=Encoding.UTF8.GetString(infotemp, 0, lengthtemp);
             return true;
        }

         /// <summary>根据轴号，写CoE从站参数</summary>
        public bool NMCWriteParamter(int axis, int index, int subindex, UInt32 data)
        {
            // axis, index and subindex are narrowed to ushort; data is a UInt32.
            short rtn =LTDMC.nmc_write_parameter(_CardId, (ushort)axis, (ushort)index, (ushort)subindex, data);
             OutputMethodCall("nmc_write_parameter",rtn, _CardId, (ushort)axis, (ushort)index, (ushort)subindex, data);
               if (!IsOk(rtn))
               {
                    return false; 
               }
             return true;
        }

        ///<summary>根据轴号，读CoE从站参数</summary>
        public bool NMCReadParamter(int axis, int index, int subindex, ref UInt32 data)
        {
           short rtn = LTDMC.nmc_read_parameter(_CardId, (ushort)axis, (ushort)index, (ushort)subindex, ref data);
           // The code 250, which the inline comment marks as busy, is not reported. Every other
           // code is reported, and the result still comes from IsOk.
           if (rtn == 250)//busy
           { 

           }
           else
           {
                OutputMethodCall("nmc_read_parameter", rtn,_CardId, (ushort)axis, (ushort)index,(ushort)subindex, data);
           }
           if (!IsOk(rtn))
           {
                    return false;
           }
            return true;
        }

        ///<summary>读取从站参数属性值</summary>
        public bool NMCReadParamterAttr(int axis, int index, int subindex, ref UInt32 data)
        {
            // Same arguments as NMCReadParamter, but it reads the parameter attributes and reports
            // every code.
            short rtn = LTDMC.nmc_read_parameter_attributes(_CardId, (ushort)axis, (ushort)index, (ushort)subindex, ref data);
            OutputMethodCall("nmc_read_parameter_attributes", rtn, _CardId, (ushort)axis, (ushort)index, (ushort)subindex, data);
            if (!IsOk(rtn))
           {
                    return false;
           }
           return true;
        }

        ///<summary>保存从站参数到从站EEPROM中 </summary>
        public bool NMCWriteSlaveEEPROM(int axis)
        {
            // axis is narrowed to ushort.
            short rtn = LTDMC.nmc_write_slave_eeprom(_CardId, (ushort)axis);
            OutputMethodCall("nmc_write_slave_eeprom", rtn, _CardId, (ushort)axis);
            if (!IsOk(rtn))
            {
                return false;
            }
            return true;
        }

        ///<summary>获取当前CMD周期 </summary>
        public bool NMCGetCmdCycleTime(int port, ref uint cmdtime)
        {
            // cmdtime is filled through the ref and reported.
            short rtn= LTDMC.nmc_get_cmdcycletime(_CardId, (ushort)port, ref cmdtime);
            OutputMethodCall("nmc_get_cmdcycletime", rtn, _CardId, port, cmdtime);
             if (!IsOk(rtn))
             {
                 return false;
             }
             return true;
        }

         ///<summary>获取当前周期</summary>
        public bool NMCGetCycleTime(int port, ref uint time)
        {
           // The overload with an explicit port and a uint time, unlike NMCGetCycleTime(ref int),
           // which fixes port 1.
           short rtn= LTDMC.nmc_get_cycletime(_CardId, (ushort)port, ref time);
           OutputMethodCall("nmc_get_cycletime", rtn, _CardId,port, time);
             if (!IsOk(rtn))
             {
                 return false;
             }
             return true;
        }

        ///<summary>设置CMD周期</summary>
        public bool NMCSetCmdCycleTime(int port, uint cmdtime)
        {
            // cmdtime is forwarded unchanged.
            short rtn=LTDMC.nmc_set_cmdcycletime(_CardId, (ushort)port, cmdtime);
           OutputMethodCall("nmc_set_cmdcycletime", rtn, _CardId,port, cmdtime);
            if (!IsOk(rtn))
            {
                return false;
            }
             return true;
        }

        ///<summary>设置周期</summary>
        public bool NMCSetCycleTime(int port, uint time)
        {
            // Explicit-port overload of NMCSetCycleTime; the int-only version fixes port 1.
            short rtn=LTDMC.nmc_set_cycletime(_CardId, (ushort)port, time);
           OutputMethodCall("nmc_set_cycletime", rtn,  _CardId,port, time);
            if (!IsOk(rtn))
            {
                return false;
            }
             return true;
        }

        /// <summary>开始记录时间log </summary>
        public bool NMCStartLog(int port, ushort node, bool enable)
        {
            // enable becomes 1/0.
            short rtn=LTDMC.nmc_start_log(_CardId, (ushort)port, node, (ushort)(enable?1:0));
            OutputMethodCall("nmc_start_log",rtn, _CardId,port, node, (ushort)(enable?1:0));
              if (!IsOk(rtn))
              {
                    return false;
              }
               return true;
        }

        ///<summary>获取记录时间log数据</summary>
        public bool NMCGetLog(int port, ushort node, uint[] data)
        {
            // data is a caller-allocated array that the card fills.
            short rtn= LTDMC.nmc_get_log(_CardId, (ushort)port, node, data);
            OutputMethodCall("nmc_get_log", rtn, _CardId, port, node, data);
              if (!IsOk(rtn))
              {
                    return false;
              }
               return true;
        }

        ///<summary>设置自动log记录状态</summary>
        public bool NMCConfigAutoLog(bool enable, ushort dir, ushort byte_index, ushort mask, ushort condition, ushort counter)
        {
          // enable becomes 1/0. The other five values are forwarded unchanged.
          short rtn=LTDMC.nmc_config_atuo_log(_CardId, (ushort)(enable?1:0), dir, byte_index, mask, condition, counter);
            OutputMethodCall("nmc_config_atuo_log",rtn,_CardId,(ushort)(enable?1:0), dir, byte_index, mask, condition, counter);
              if (!IsOk(rtn))
              {
                    return false;
              }
              return true;
        }

        ///<summary>获取log记录状态及当前参数</summary>
        public bool NMCGetLogState(int port, ref uint state)
        {
            // state is filled by the card. Only failures are reported.
            short rtn=LTDMC.nmc_get_log_state(_CardId, (ushort)port, ref state);
             if (!IsOk(rtn))
             {
                    OutputMethodCall("nmc_get_log_state",rtn, _CardId,  port, state);
                    return false;
             }
             return true;
        }

        ///<summary>从站复位接口</summary>
        public bool NMCDriverReset(ushort axis)
        {
             // Reported on both paths with the same arguments.
             short rtn=LTDMC.nmc_driver_reset(_CardId,axis);
             if (!IsOk(rtn))
             {
                OutputMethodCall("nmc_driver_reset",rtn,_CardId, axis);
                return false;
             }
            OutputMethodCall("nmc_driver_reset",rtn,_CardId, axis);
             return true;
        }

        ///<summary>获取当前现场总线状态信息</summary>
        public bool GetCurrentFieldbusStateInfo(ushort channel, ref ushort axis, ref ushort errorType, ref ushort slaveAddr, ref uint errorFieldbusCode)
        {
            // The four outputs are filled through the refs and reported.
            short rtn = LTDMC.nmc_get_current_fieldbus_state_info(_CardId, channel, ref axis, ref errorType, ref slaveAddr, ref errorFieldbusCode);
            OutputMethodCall("nmc_get_current_fieldbus_state_info", rtn, _CardId, channel, axis, errorType, slaveAddr, errorFieldbusCode);
            return IsOk(rtn);
        }

        ///<summary>获取现场总线状态详细信息</summary>
        public bool GetDetailFieldbusStateInfo(ushort channel, uint readErrorNum, ref uint totalNum, ref uint actualNum, ref ushort[] axisList, ref ushort[] errorTypeList, ref ushort[] slaveAddrList, ref uint[] errorFieldbusCodeList)
        {
            // Each buffer holds readErrorNum entries. A readErrorNum of 0 gives empty arrays.
            ushort[] axisListTemp = new ushort[readErrorNum];
            ushort[] errorTypeListTemp = new ushort[readErrorNum];
            ushort[] slaveAddrListTemp = new ushort[readErrorNum];
            uint[] errorFieldbusCodeListTemp = new uint[readErrorNum];
            short rtn = LTDMC.nmc_get_detail_fieldbus_state_info(_CardId, channel,  readErrorNum, ref totalNum, ref actualNum,axisListTemp, errorTypeListTemp, slaveAddrListTemp, errorFieldbusCodeListTemp);
            OutputMethodCall("nmc_get_detail_fieldbus_state_info", rtn, _CardId, channel,  readErrorNum, totalNum, actualNum, axisListTemp, errorTypeListTemp, slaveAddrListTemp, errorFieldbusCodeListTemp);
            if (!IsOk(rtn))
            {
                return false;
            }
            // New arrays of readErrorNum entries are made, and all of them are copied even if
            // actualNum is smaller.
            axisList = new ushort[readErrorNum];
            errorTypeList = new ushort[readErrorNum];
            slaveAddrList = new ushort[readErrorNum];
            errorFieldbusCodeList = new uint[readErrorNum];
            Array.Copy(axisListTemp, axisList, readErrorNum);
            Array.Copy(errorTypeListTemp, errorTypeList, readErrorNum);
            Array.Copy(slaveAddrListTemp, slaveAddrList, readErrorNum);
            Array.Copy(errorFieldbusCodeListTemp, errorFieldbusCodeList, readErrorNum);
            return true;
        }
        #endregion

        /// <summary>使能消息队列(消息队列大小推荐设置1M) </summary>
        public bool MessageBufferEnable(ushort index, UInt32 bufferSize, byte consoleEnable)
        {
            // bufferSize and consoleEnable are forwarded unchanged for queue index.
            short rtn = LTDMC.dmc_message_buffer_enable(_CardId, index, bufferSize, consoleEnable);
            OutputMethodCall("dmc_message_buffer_enable", rtn, _CardId, index, bufferSize, consoleEnable);
            return IsOk(rtn);
        }

        ///<summary>关闭消息队列</summary>
        public bool MessageBufferDisable(ushort index)
        {
            // Disables the queue enabled by MessageBufferEnable for the same index.
            short rtn = LTDMC.dmc_message_buffer_disable(_CardId, index);
            OutputMethodCall("dmc_message_buffer_disable", rtn, _CardId, index);
            return IsOk(rtn);
        }

        ///<summary>获取缓存中的数据</summary>
        public bool MessageBufferGetData(ushort index, int bufsize, ref string data)
        {
            // The card writes into this buffer, which holds at least 1024 bytes and at least
            // bufsize bytes.
            byte[] rbuf = new byte[Math.Max(bufsize, 1024)];
            // realsize is written by the card and tells how many bytes in rbuf are valid.
            UInt32 realsize=0;
            short rtn = LTDMC.dmc_message_buffer_get_data(_CardId, index, bufsize, rbuf, ref realsize);
            // A realsize of 0 yields an empty string. data is set whatever the return code, and
            // nothing is reported.
            if (realsize == 0)
            {
                data = "";
            }
            else
            {
                // Copies exactly realsize bytes, so realsize must not exceed rbuf's length.
                byte[] buf = new byte[realsize];
                Array.Copy(rbuf, buf, realsize);
                data = Encoding.UTF8.GetString(buf);
                // Trims NULs first and then whitespace, so padding of either kind is removed from
                // both ends.
                data=data.Trim('\0');
            
                data=data.Trim();
            }
            return IsOk(rtn);
        }

        #region "实时监控函数"
        ///<summary> 重置跟踪配置对象 </summary>
        public bool TraceResetConfigObject()
        {
            // Clears the objects added with TraceAddConfigObject.
            short rtn=LTDMC.dmc_trace_reset_config_object(_CardId);
            OutputMethodCall("dmc_trace_reset_config_object", rtn, _CardId);
            return IsOk(rtn);
        }

        ///<summary> 设置跟踪基本配置 </summary>
        public bool TraceSetConfig(
			short traceCycle            //跟踪数据的周期
			,short lostHandle           //存储空间满时是否继续跟踪
			,short traceType            //跟踪类型
			,short triggerObjectIndex   //触发事件对象索引0 - 31
			,short triggerType          //触发事件类型
			,Int32 triggerMask          //触发事件掩码
			,Int64 triggerCondition     //触发事件条件值
			)
        {
            // All values are forwarded unchanged.
            short rtn = LTDMC.dmc_trace_set_config(_CardId, traceCycle, lostHandle, traceType, triggerObjectIndex, triggerType, triggerMask, triggerCondition);
            OutputMethodCall("dmc_trace_set_config", rtn, _CardId, traceCycle, lostHandle, traceType, triggerObjectIndex, triggerType, triggerMask, triggerCondition);
            return IsOk(rtn);
        }

        ///<summary> 获取跟踪基本配置 </summary>
        public bool TraceGetConfig(
			ref short traceCycle            //跟踪数据的周期
			,ref short lostHandle           //存储空间满时是否继续跟踪
			,ref short traceType            //跟踪类型
			,ref short triggerObjectIndex   //触发事件对象索引0 - 31
			,ref short triggerType          //触发事件类型
			,ref Int32 triggerMask          //触发事件掩码
			,ref Int64 triggerCondition     //触发事件条件值
			)
        {
            // The seven values are filled by the card through the refs.
            short rtn = LTDMC.dmc_trace_get_config(_CardId, ref traceCycle, ref lostHandle, ref traceType, ref triggerObjectIndex, ref triggerType, ref triggerMask, ref triggerCondition);
            OutputMethodCall("dmc_trace_get_config", rtn, _CardId, traceCycle, lostHandle, traceType, triggerObjectIndex, triggerType, triggerMask, triggerCondition);
            return IsOk(rtn);
        }

        ///<summary> 添加跟踪事件对象，数据类型跟对象索引存储要跟踪的数据对象。dataType确认跟踪事件对象类型dataIndex为CoE的索引，SoE的添加方式数据类型跟对象索引存储要跟踪的数据对象 </summary>
        public bool TraceAddConfigObject(
			short dataType              //跟踪事件对象数据类型
			,short dataIndex            //CoE:存储对象的索引
			,short dataSubIndex         //CoE:存储对象的子索引
			,short slaveId              //Soe:驱动器ID
			,short dataBytes            //对象数据占用字节数 1-8 bytes
			)
        {
            // Each call adds one object. TraceGetConfigObject reads an object back by index.
            short rtn = LTDMC.dmc_trace_add_config_object(_CardId, dataType, dataIndex, dataSubIndex, slaveId, dataBytes);
            OutputMethodCall("dmc_trace_add_config_object", rtn, _CardId, dataType, dataIndex, dataSubIndex, slaveId, dataBytes);
            return IsOk(rtn);
        }

        ///<summary> 读取跟踪事件对象 </summary>
        public bool TraceGetConfigObject(
			short objectIndex           //跟踪事件对象数组索引    0 - 31
			,ref short dataType         //跟踪事件对象类型
			,ref short dataIndex        //对象索引
			,ref short dataSubIndex     //对象子索引
			,ref short slaveId          //Soe:驱动器ID
			,ref short dataBytes        //对象数据占用字节数 1-8 bytes
			)
        {
            // objectIndex selects the object to read.
            short rtn = LTDMC.dmc_trace_get_config_object(_CardId, objectIndex, ref dataType, ref dataIndex, ref dataSubIndex, ref slaveId, ref dataBytes);
            OutputMethodCall("dmc_trace_get_config_object", rtn, _CardId, objectIndex, dataType, dataIndex, dataSubIndex, slaveId, dataBytes);
            return IsOk(rtn);
        }
        
        ///<summary> 开始跟踪 </summary>
        public bool TraceDataStart()
        {
            // Starts the trace configured by TraceSetConfig and TraceAddConfigObject.
            short rtn=LTDMC.dmc_trace_data_start(_CardId);
             OutputMethodCall("dmc_trace_data_start", rtn, _CardId);
            return IsOk(rtn);
        }

        ///<summary> 停止跟踪 </summary>
        public bool TraceDataStop()
        {
            // Stops the trace started by TraceDataStart.
            short rtn=LTDMC.dmc_trace_data_stop(_CardId);
             OutputMethodCall("dmc_trace_data_stop", rtn, _CardId);
            return IsOk(rtn);
        }

        ///<summary> 重置 </summary>
        public bool TraceDataReset()
        {
            // Resets the trace data; nothing else is changed here.
            short rtn=LTDMC.dmc_trace_data_reset(_CardId);
            OutputMethodCall("dmc_trace_data_reset", rtn, _CardId);
            return IsOk(rtn);
        }

        ///<summary> 获取监听重要状态 </summary>
        public bool TraceGetFlag(
			ref short startFlag         //跟踪标志
			,ref short triggeredFlag    //触发器触发标志
			,ref short lostFlag         //存储空间数据满时是否丢失数据的标志
			)
        {
            // The three flags are filled by the card and reported.
            short rtn = LTDMC.dmc_trace_get_flag(_CardId, ref startFlag, ref triggeredFlag, ref lostFlag);
            OutputMethodCall("dmc_trace_get_flag", rtn, _CardId, startFlag, triggeredFlag, lostFlag);
            return IsOk(rtn);
        }

        ///<summary> 获取存储空间状态 </summary>
        public bool TraceGetState(
			ref int validNum                //存储空间中有效数据组数
			,ref int freeNum                //存储空间中空余数据组数
			,ref int objectTotalBytes       //跟踪事件记录总字节数 <= 255
			,ref int objectTotalNum         //事件对象总数 <= 32
			)
        {
            // The four counters are filled by the card and reported.
            short rtn = LTDMC.dmc_trace_get_state(_CardId, ref validNum, ref freeNum, ref objectTotalBytes, ref objectTotalNum);
            OutputMethodCall("dmc_trace_get_state", rtn, _CardId, validNum, freeNum, objectTotalBytes, objectTotalNum);
            return IsOk(rtn);
        }

        ///<summary> 一次性读取存储空间中所有数据组，读取到的数据存储到 data 中，长度是 buf_size lostFlag丢失数据，一次请求，不需要多次读取 </summary>
        public bool TraceGetData(
			int bufSize                 //存储空间大小 <= 256KB
			,byte[] data                //数据缓存区
			,ref int byteSize           //返回有效数据长度
			)
        {
            // data is caller-allocated with bufSize bytes, and byteSize receives the valid length.
            // No report is made.
            short rtn = LTDMC.dmc_trace_get_data(_CardId, bufSize, data, ref byteSize);
            return IsOk(rtn);
        }

        public bool TraceResetLostFlag()
        {
            // Clears the lost flag read by TraceGetFlag.
            short rtn=LTDMC.dmc_trace_reset_lost_flag(_CardId);
             OutputMethodCall("dmc_trace_reset_lost_flag", rtn, _CardId);
            return IsOk(rtn);
        }
        #endregion

        #region "EZ位置锁存"
        public bool SetEzLatchMode(ushort axis, ushort enable, ushort logic, ushort source)
        {
            // enable, logic and source are raw codes.
            short rtn=LTDMC.dmc_set_ezlatch_mode(_CardId,axis,enable,logic,source);
            OutputMethodCall("dmc_set_ezlatch_mode", rtn, _CardId, axis, enable, logic, source);   
             return IsOk(rtn);
        }

        public bool GetEzLatchMode(ushort axis, ref ushort enable, ref ushort logic, ref ushort source)
        {
            // The three codes are filled by the card.
            short rtn=LTDMC.dmc_get_ezlatch_mode(_CardId, axis, ref enable, ref logic, ref source);
            OutputMethodCall("dmc_get_ezlatch_mode", rtn, _CardId, axis, enable, logic, source);   
             return IsOk(rtn);
        }

        public bool GetEzLatchFlag(ushort axis, ref short flag)
        {
           // The native return is the flag itself. The method always returns true.
           flag=LTDMC.dmc_get_ezlatch_flag(_CardId, axis);
             return true;
        }

        public bool ResetEzLatchFlag(ushort axis)
        {
            // Clears the flag read by GetEzLatchFlag.
            short rtn=LTDMC.dmc_reset_ezlatch_flag(_CardId, axis);
             OutputMethodCall("dmc_reset_ezlatch_flag", rtn, _CardId, axis);
            return IsOk(rtn);
        }

        public bool GetEzLatchValue(ushort axis, ref int value)
        {
           // The native return is the latched value itself, with no error check.
           value=LTDMC.dmc_get_ezlatch_value(_CardId, axis);
             return true;
        }
        #endregion

        #region "多次回零的新增EZ信号设置"

        /// <summary>设置EZ信号触发模式</summary>
        public bool SetEzMode(ushort axis, Boolean ez_logic, ushort ez_mode)
        {
            // ez_mode goes in the argument position where the two-argument SetEzMode passes a
            // fixed 0; filter is still fixed at 0.
            UInt16 logic = (UInt16)(ez_logic ? 1 : 0);
            double filter = 0;
            short rtn = LTDMC.dmc_set_ez_mode(_CardId, axis, logic, ez_mode, filter);
            OutputMethodCall("dmc_set_ez_mode", rtn, _CardId, axis, logic, ez_mode, filter);
            return IsOk(rtn);
        }

        /// <summary>读取EZ信号触发模式</summary>
        public bool GetEzMode(ushort axis, ref Boolean ez_logic, ref ushort ez_mode)
        {
            UInt16 logic = 0;
            double filter = 0;
            // ez_mode is filled directly and filter is discarded. ez_logic is true for any
            // non-zero value.
            short rtn = LTDMC.dmc_get_ez_mode(_CardId, axis, ref logic, ref ez_mode, ref filter);
            OutputMethodCall("dmc_get_ez_mode", rtn, _CardId, axis, logic, ez_mode, filter);
            ez_logic = (logic == 0 ? false : true);
            return IsOk(rtn);

        }
        #endregion

        #region "连续插补等距离时间表格"

        /// <summary>PT等距离表格</summary>
        public bool PttTableUnit(ushort axis, uint count, double[] timelist, double[] poslist)
        {
            // timelist and poslist need at least count entries each.
            short rtn = LTDMC.dmc_ptt_table_unit(_CardId, axis, count, timelist, poslist);
            OutputMethodCall("dmc_ptt_table_unit", rtn, _CardId, axis, count, timelist, poslist);
            return IsOk(rtn);
        }

        /// <summary>PTS等距离表格</summary>
        public bool PtsTableUnit(ushort axis, uint count, double[] timelist, double[] poslist, double[] percentlist)
        {
            // All three arrays need at least count entries.
            short rtn = LTDMC.dmc_pts_table_unit(_CardId, axis, count, timelist, poslist, percentlist);
            OutputMethodCall("dmc_pts_table_unit", rtn, _CardId, axis, count, timelist, poslist, percentlist);
            return IsOk(rtn);
        }

        /// <summary>PVT等距离表格</summary>
        public bool PvtTableUnit(ushort axis, uint count, double[] timelist, double[] poslist, double[] vellist)
        {
            // All three arrays need at least count entries.
            short rtn = LTDMC.dmc_pvt_table_unit(_CardId, axis, count, timelist, poslist, vellist);
            OutputMethodCall("dmc_pvt_table_unit", rtn, _CardId, axis, count, timelist, poslist, vellist);
            return IsOk(rtn);
        }

        /// <summary>PVTS等距离表格</summary>
        public bool PvtsTableUnit(ushort axis, uint count, double[] timelist, double[] poslist, double velbegin, double velend)
        {
            // Velocities are given as the scalars velbegin and velend.
            short rtn = LTDMC.dmc_pvts_table_unit(_CardId, axis, count, timelist, poslist, velbegin, velend);
            OutputMethodCall("dmc_pvts_table_unit", rtn, _CardId, axis, count, timelist, poslist, velbegin,velend);
            return IsOk(rtn);
        }
        #endregion

        #region "远程IO"
        public bool NMCWriteIOOut(int nodeid, int io, bool status)
        {
            // status becomes 1/0, and nodeid and io are narrowed to ushort.
            short rtn = LTDMC.nmc_write_outbit(_CardId, (ushort)nodeid, (ushort)io, (ushort)(status ? 1 : 0));
            OutputMethodCall("nmc_write_outbit", rtn, _CardId, (ushort)nodeid, (ushort)io, (ushort)(status ? 1 : 0));
            return IsOk(rtn);
        }

        public bool NMCReadIOOut(int nodeid, int io, ref bool status)
        {
            ushort temp = 0;
            // status is converted only after a successful read. Only failures are reported.
            short rtn = LTDMC.nmc_read_outbit(_CardId, (ushort)(nodeid), (ushort)io, ref temp);
            if (!IsOk(rtn))
            {
                OutputMethodCall("nmc_read_outbit", rtn, _CardId, (ushort)(nodeid), (ushort)io, temp);
                return false;
            }
            status = (temp == 0 ? false : true);
            return true;
        }

        public bool NMCReadIOIn(int nodeid, int io, ref bool status)
        {
            ushort temp = 0;
            // Same as NMCReadIOOut, for inputs.
            short rtn = LTDMC.nmc_read_inbit(_CardId, (ushort)(nodeid), (ushort)io, ref temp);
            if (!IsOk(rtn))
            {
                OutputMethodCall("nmc_read_inbit", rtn, _CardId, (ushort)(nodeid), (ushort)io, temp);
                return false;
            }
            status = (temp == 0 ? false : true);
            return true;
        }

        public bool NMCWriteIOOut(int nodeid, int port, uint status)
        {
            // Port overload, selected by its uint status argument.
            short rtn = LTDMC.nmc_write_outport(_CardId, (ushort)nodeid, (ushort)port, status);
            OutputMethodCall("nmc_write_outport", rtn, _CardId, (ushort)nodeid, (ushort)port, status);
            return IsOk(rtn);
        }

        public bool NMCReadIOOut(int nodeid, int port, ref uint status)
        {
            // status is filled directly. Only failures are reported.
            short rtn = LTDMC.nmc_read_outport(_CardId, (ushort)(nodeid), (ushort)port, ref status);
            if (!IsOk(rtn))
            {
                OutputMethodCall("nmc_read_outport", rtn, _CardId, (ushort)(nodeid), (ushort)port, status);
                return false;
            }
            return true;
        }

        public bool NMCReadIOIn(int nodeid, int port, ref uint status)
        {
            // Same as the output port read, for inputs.
            short rtn = LTDMC.nmc_read_inport(_CardId, (ushort)(nodeid), (ushort)port, ref status);
            if (!IsOk(rtn))
            {
                OutputMethodCall("nmc_read_inport", rtn, _CardId, (ushort)(nodeid), (ushort)port, status);
                return false;
            }
            return true;
        }

        #endregion
        #region "通讯程序函数实现"

        public bool DownloadConfigfile_ex(string FileName)
        {
            // The _ex variant of DownloadConfigfile, with the same pattern.
            short rtn = LTDMC.dmc_download_configfile_ex(_CardId, FileName);
            OutputMethodCall("dmc_download_configfile_ex", rtn, _CardId, FileName);
            return IsOk(rtn);
        }

        public bool GetConfigErrorInfo(ref int axis,ref int liner, ref int type, ref int errorcode)
        {
            // The four values are filled by the card through the refs.
            short rtn = LTDMC.dmc_get_config_error_info(_CardId, ref axis, ref liner, ref type, ref errorcode);
            OutputMethodCall("dmc_get_config_error_info", rtn, _CardId,  axis,  liner,  type,  errorcode);
            return IsOk(rtn);
        }

        public bool SetEncoderDir(ushort axis, ushort dir)
        {
            // dir is forwarded as a raw code.
            short rtn=LTDMC.dmc_set_encoder_dir(_CardId, axis,  dir);
            OutputMethodCall("dmc_set_encoder_dir",rtn, _CardId, axis, dir);
            return IsOk(rtn);

        }

        public bool GetEncoderDir(ushort axis, ref bool dir)
        {
            ushort temp=0;
           // Any non-zero direction reads as true. dir is assigned even on failure.
           short rtn=LTDMC.dmc_get_encoder_dir(_CardId, axis, ref temp);
            OutputMethodCall("dmc_get_encoder_dir",rtn,_CardId, axis, temp);
            dir=(temp==0?false:true);
            return IsOk(rtn);
        }
        #endregion
    }
}
