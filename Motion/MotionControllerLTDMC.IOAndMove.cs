/*
 * Maps the generic motion-controller operations onto calls of the Client object: settings import
 * and export, digital I/O, I/O counters, axis I/O, position and speed, move and home profiles, and
 * moves. Most methods follow one pattern. Some first check IsConnected and return NoConnect. Each
 * then converts the int index (axes through ToAxisIndex, plain I/O by a ushort cast), calls one or
 * more Client methods, and turns true or false into Success or Error. Position-related calls ask
 * AxisFeature which position mode is supported, preferring Unit over Pulse, and return NoSupport
 * when neither is. Home-profile reads and writes also branch on EtherCATFeature.Enabled and the
 * EtherCAT axis type.
 */
using DY.Core;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Evmenex.DMC.IDE.Motion
{
    #region MotionControllerDT
    public partial class MotionControllerLTDMC : MotionControllerBase
    {
        /// <summary>
        /// Sends the configuration file at path to the controller through
        /// Client.DownloadConfigfile. There is no IsConnected check here, so a missing connection
        /// shows up only as whatever failure the Client reports, mapped to Error.
        /// </summary>
        public override MotionControllerResult ImportSetting(string path)
        {
            bool res = false;
            res = Client.DownloadConfigfile(path);
            if(res)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// First refreshes MotionControllerSet from the controller with UploadSetting, so the saved
        /// ini holds the values just read rather than stale ones. It then writes them to path.
        /// Neither call's outcome is inspected, so this method returns Success in every case that
        /// does not throw.
        /// </summary>
        public override MotionControllerResult ExportSetting(string path)
        {
            UploadSetting(MotionControllerSet, MotionControllerSetTypes.None, -1);
            MotionControllerSet.SaveIni(path);
            return MotionControllerResult.Success;
        }
        #region ioIn
        /// <summary>
        /// Reads one input bit into status. Any nonzero short from ReadInbit counts as true. status
        /// is assigned only on success, so on Error the caller's previous value is left as it was.
        /// </summary>
        public override MotionControllerResult ReadIOIn(int io, ref bool status)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool res = false;
            short pstatus = 0;
            res = Client.ReadInbit((ushort)io, ref pstatus);
            if (res)
            {
                status = pstatus == 0 ? false : true;
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// Fills status from 32-bit input ports, where port i supplies entries i*32 to i*32+31.
        /// Example with length 70: maxPort is 2, so ports 0 and 1 fill entries 0 to 63; remain is
        /// 6, so port 2 supplies entries 64 to 69. A failing port returns Error with earlier
        /// entries already overwritten.
        /// </summary>
        public override MotionControllerResult ReadIOIn(bool[] status)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            uint pstatus;
            bool res;
            // Arrays of up to 32 entries, including exactly 32 or an empty array, are served by
            // port 0 alone. In that case UIntToBoolArray receives the caller's array directly.
            if (status.Length <= 32)
            {
                pstatus = 0;
                res = Client.ReadInport(0, ref pstatus);
                if (res)
                {
                    UIntToBoolArray(pstatus, status);
                    return MotionControllerResult.Success;
                }
                else
                {
                    return MotionControllerResult.Error;
                }
            }
            else
            {
                // maxPort counts the full 32-entry ports and is also the index of the port that
                // supplies any leftover entries.
                int maxPort = status.Length / 32;
                for (int i = 0; i < maxPort; i++)
                {
                    pstatus = 0;
                    res = Client.ReadInport((ushort)i, ref pstatus);
                    if (res)
                    {
                        // A fresh 32-element buffer is used for each port and then copied into
                        // place at offset i*32.
                        bool[] childStatus = new bool[32];
                        UIntToBoolArray(pstatus, childStatus);
                        for (int j = 0; j < 32; j++)
                        {
                            status[i * 32 + j] = childStatus[j];
                        }
                    }
                    else
                    {
                        return MotionControllerResult.Error;
                    }
                }
                // The leftover count after the full ports. When the length is a multiple of 32 it
                // is zero and no extra port is read.
                int remain = status.Length % 32;
                if (remain > 0)
                {
                    pstatus = 0;
                    res = Client.ReadInport((ushort)maxPort, ref pstatus);
                    if (res)
                    {
                        // The buffer is sized to remain, so only that many entries are copied into
                        // status and the copy never runs past its end.
                        bool[] childStatus = new bool[remain];
                        UIntToBoolArray(pstatus, childStatus);
                        for (int j = 0; j < remain; j++)
                        {
                            status[maxPort * 32 + j] = childStatus[j];
                        }
                    }
                    else
                    {
                        return MotionControllerResult.Error;
                    }
                }
                return MotionControllerResult.Success;
            }
        }
        #endregion
        #region ioOut
        /// <summary>
        /// Reads the state of one output bit. It works like the single-bit ReadIOIn: nonzero means
        /// true, and status is left untouched on failure.
        /// </summary>
        public override MotionControllerResult ReadIOOut(int io, ref bool status)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool res = false;
            short pstatus = 0;
            res = Client.ReadOutbit((ushort)io, ref pstatus);
            if (res)
            {
                status = pstatus == 0 ? false : true;
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// Mirrors the array form of ReadIOIn but reads output ports. The split is the same: port 0
        /// alone for 32 entries or fewer, otherwise full 32-entry ports followed by one partial
        /// port.
        /// </summary>
        public override MotionControllerResult ReadIOOut(bool[] status)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            uint pstatus;
            bool res;
            if (status.Length <= 32)
            {
                pstatus = 0;
                res = Client.ReadOutport(0, ref pstatus);
                if (res)
                {
                    UIntToBoolArray(pstatus, status);
                    return MotionControllerResult.Success;
                }
                else
                {
                    return MotionControllerResult.Error;
                }
            }
            else
            {
                int maxPort = status.Length / 32;
                for (int i = 0; i < maxPort; i++)
                {
                    pstatus = 0;
                    res = Client.ReadOutport((ushort)i, ref pstatus);
                    if (res)
                    {
                        bool[] childStatus = new bool[32];
                        UIntToBoolArray(pstatus, childStatus);
                        for (int j = 0; j < 32; j++)
                        {
                            status[i * 32 + j] = childStatus[j];
                        }
                    }
                    else
                    {
                        return MotionControllerResult.Error;
                    }
                }
                int remain = status.Length % 32;
                if (remain > 0)
                {
                    pstatus = 0;
                    res = Client.ReadOutport((ushort)maxPort, ref pstatus);
                    if (res)
                    {
                        bool[] childStatus = new bool[remain];
                        UIntToBoolArray(pstatus, childStatus);
                        for (int j = 0; j < remain; j++)
                        {
                            status[maxPort * 32 + j] = childStatus[j];
                        }
                    }
                    else
                    {
                        return MotionControllerResult.Error;
                    }
                }
                return MotionControllerResult.Success;
            }
        }
        /// <summary>
        /// Writes one output bit, sending 1 for true and 0 for false.
        /// </summary>
        public override MotionControllerResult WriteIOOut(int io, bool status)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool res = false;
            res = Client.WriteOutbit((ushort)io, (ushort)(status ? 1 : 0));
            if (res)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// Packs status into 32-bit words and writes one word per output port, using the same split
        /// as the array readers. Example with length 40: port 0 gets entries 0 to 31, and port 1
        /// gets entries 32 to 39 packed from an 8-element array. A failing port returns Error after
        /// earlier ports have already been written.
        /// </summary>
        public override MotionControllerResult WriteIOOut(bool[] status)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            uint pstatus;
            bool res;
            if (status.Length <= 32)
            {
                pstatus = 0;
                BoolArrayToUInt(status, ref pstatus);
                res = Client.WriteOutport(0, pstatus);
                if (res)
                {
                    return MotionControllerResult.Success;
                }
                else
                {
                    return MotionControllerResult.Error;
                }
            }
            else
            {
                pstatus = 0;
                int maxPort = status.Length / 32;
                for (int i = 0; i < maxPort; i++)
                {
                    // Copies the 32-entry slice for port i so that BoolArrayToUInt sees exactly
                    // one port's worth of bits.
                    bool[] childStatus = new bool[32];
                    for (var j = 0; j < childStatus.Length; j++)
                    {
                        childStatus[j] = status[i * 32 + j];
                    }
                    BoolArrayToUInt(childStatus, ref pstatus);
                    res = Client.WriteOutport((ushort)i, pstatus);
                    if (!res)
                    {
                        return MotionControllerResult.Error;
                    }
                }
                int remain = status.Length % 32;
                if (remain > 0)
                {
                    // The leftover slice is packed from an array of length remain. The word is
                    // cleared first, so only these entries contribute to it.
                    bool[] childStatus = new bool[remain];
                    for (var j = 0; j < childStatus.Length; j++)
                    {
                        childStatus[j] = status[maxPort * 32 + j];
                    }
                    pstatus = 0;
                    BoolArrayToUInt(childStatus, ref pstatus);
                    res = Client.WriteOutport((ushort)maxPort, pstatus);
                    if (!res)
                    {
                        return MotionControllerResult.Error;
                    }
                }
                return MotionControllerResult.Success;
            }
        }
        /// <summary>
        /// Passes time through to ReverseOutbit without any unit conversion, so its meaning is
        /// whatever the Client call defines.
        /// </summary>
        public override MotionControllerResult ReverseIOOut(int io, double time)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool res = false;
            res = Client.ReverseOutbit((ushort)io, time);
            if (res)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        #endregion
        #region ioCount
        /// <summary>
        /// Maps the mode to the Client's count type: Disable is 0, RisingEdge 1 and FallingEdge 2.
        /// Any other enum value leaves countType at 0, which has the same effect as Disable. filter
        /// is forwarded unchanged, and there is no IsConnected check.
        /// </summary>
        public override MotionControllerResult IOCountSetMode(int io, IOCountModes mode, double filter)
        {
            bool res = false;
            ushort countType = 0;
            switch (mode)
            {
                case IOCountModes.Disable: countType = 0; break;
                case IOCountModes.RisingEdge: countType = 1; break;
                case IOCountModes.FallingEdge: countType = 2; break;
            }
            res = Client.SetIoCountMode((ushort)io, countType, filter);
            if (res)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// Client writes filter directly through the ref. A countType outside 0 to 2 matches no
        /// case, so mode keeps the value the caller passed in while the method still returns
        /// Success.
        /// </summary>
        public override MotionControllerResult IOCountGetMode(int io, ref IOCountModes mode, ref double filter)
        {
            bool res = false;
            ushort countType = 0;
            res = Client.GetIoCountMode((ushort)io, ref countType, ref filter);
            if (res)
            {
                switch (countType)
                {
                    case 0: mode = IOCountModes.Disable; break;
                    case 1: mode = IOCountModes.RisingEdge; break;
                    case 2: mode = IOCountModes.FallingEdge; break;
                }
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// The int is cast to uint. In the default unchecked context a negative value wraps, for
        /// example -1 becomes 4294967295.
        /// </summary>
        public override MotionControllerResult IOCountSetValue(int io, int value)
        {
            bool res = false;
            res = Client.SetIoCountValue((ushort)io, (uint)value);
            return res ? MotionControllerResult.Success : MotionControllerResult.Error;
        }
        /// <summary>
        /// Converting uint back to int wraps counts above int.MaxValue to negatives, for example
        /// 4294967295 reads back as -1.
        /// </summary>
        public override MotionControllerResult IOCountGetValue(int io, ref int value)
        {
            bool res = false;
            uint pvalue = 0;
            res = Client.GetIoCountValue((ushort)io, ref pvalue);
            if (res)
            {
                value = (int)pvalue;
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        #endregion
        #region axis

        #region io
        /// <summary>
        /// Decodes the axis I/O status word into the flags of the caller's status object, which is
        /// filled in place. Bits 0x1 to 0x10 are ALM, ELP, ELN, EMG and ORG. 0x40 is SLP and 0x80
        /// is SLN, and 0x20 is not read. Example: 0x0104 sets ELN and INP and clears every other
        /// flag. On failure the object is left untouched.
        /// </summary>
        public override MotionControllerResult ReadAxisIOIn(int axis, MotionControllerBase.AxisIOInStatus status)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool res = false;
            uint pstatus = 0;
            res = Client.AxisIoStatus(ToAxisIndex(axis), ref pstatus);
            if (res)
            {
                status.ALM = ((pstatus & 0x0001) == 0x0001);
                status.ELP = ((pstatus & 0x0002) == 0x0002);
                status.ELN = ((pstatus & 0x0004) == 0x0004);
                status.EMG = ((pstatus & 0x0008) == 0x0008);
                status.ORG = ((pstatus & 0x0010) == 0x0010);
                status.SLN = ((pstatus & 0x0080) == 0x0080);
                status.SLP = ((pstatus & 0x0040) == 0x0040);
                status.INP = ((pstatus & 0x0100) == 0x0100);
                status.EZ = ((pstatus & 0x0200) == 0x0200);
                status.RDY = ((pstatus & 0x0400) == 0x0400);
                status.DSTP = ((pstatus & 0x0800) == 0x0800);
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Only ERC and SEVON can be read. Any other type returns NoSupport before any Client call
        /// is made. A nonzero pin value is reported as true.
        /// </summary>
        public override MotionControllerResult ReadAxisIOOut(int axis, MotionControllerAxisIOOutStatusTypes type, ref bool state)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool res = false;
            short pstatus = 0;
            switch (type)
            {
                case MotionControllerAxisIOOutStatusTypes.ERC:
                    res = Client.ReadErcPin(ToAxisIndex(axis), ref pstatus);
                    break;
                case MotionControllerAxisIOOutStatusTypes.SEVON:
                    res = Client.GetSevon(ToAxisIndex(axis), ref pstatus);
                    break;
                default: return MotionControllerResult.NoSupport;
            }
            if (res)
            {
                state = pstatus == 0 ? false : true;
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Writes ERC or SEVON as 1 or 0. Other types return NoSupport without touching the
        /// controller.
        /// </summary>
        public override MotionControllerResult WriteAxisIOOut(int axis, MotionControllerAxisIOOutStatusTypes type, bool state)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool res = false;
            ushort pstatus = (ushort)(state ? 1 : 0);
            switch (type)
            {
                case MotionControllerAxisIOOutStatusTypes.ERC:
                    res = Client.WriteErcPin(ToAxisIndex(axis), (ushort)pstatus);
                    break;
                case MotionControllerAxisIOOutStatusTypes.SEVON:
                    // On EtherCAT or RTEX buses servo-on goes through SetSevon; otherwise it goes
                    // through SetSevonPulse.
                    if(EtherCATFeature.Enabled || RTEXFeature.Enabled)
                    {
                        res = Client.SetSevon(ToAxisIndex(axis), (ushort)pstatus);
                    }
                    else
                    {
                        res = Client.SetSevonPulse(ToAxisIndex(axis), (ushort)pstatus);
                    }
                    break;
                default: return MotionControllerResult.NoSupport;
            }
            if (res)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        #endregion
        #region position
        /// <summary>
        /// Unit mode is checked first, so an axis supporting both modes reports unit positions. The
        /// pulse path reads an int count and widens it to double, so those positions are always
        /// whole numbers.
        /// </summary>
        public override MotionControllerResult GetPosition(int axis, ref double pos)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool res = false;
            if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
            {
                res = Client.GetPositionUnit(ToAxisIndex(axis), ref pos);
            }
            else if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Pulse))
            {
                int value = 0;
                res = Client.GetPosition(ToAxisIndex(axis), ref value);
                pos = value;
            }
            else
            {
                return MotionControllerResult.NoSupport;
            }
            if (res)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// Uses the same mode priority as GetPosition. On the pulse path the cast truncates toward
        /// zero: 12.7 becomes 12 and -12.7 becomes -12.
        /// </summary>
        public override MotionControllerResult SetPosition(int axis, double pos)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool res = false;
            if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
            {
                res = Client.SetPositionUnit(ToAxisIndex(axis), pos);
            }
            else if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Pulse))
            {
                res = Client.SetPosition(ToAxisIndex(axis), (int)pos);               
            }
            else
            {
                return MotionControllerResult.NoSupport;
            }
            if (res)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// Reads the current speed with the Unit variant when unit mode is supported, otherwise
        /// with the pulse variant. The Client writes into speed directly through the ref.
        /// </summary>
        public override MotionControllerResult GetSpeed(int axis, ref double speed)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool res = false;
            if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
            {
                res = Client.ReadCurrentSpeedUnit(ToAxisIndex(axis), ref speed);
            }
            else if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Pulse))
            {
                res = Client.ReadCurrentSpeed(ToAxisIndex(axis), ref speed);
            }
            else
            {
                return MotionControllerResult.NoSupport;
            }
            if (res)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// Reads speeds for axes 0 through Length-1, mapped via ToAxisIndex. A failed read leaves
        /// that element unchanged. The returned result reflects only the last axis read, so a
        /// failure on an earlier axis is not reported. An empty array never enters the loop, so res
        /// stays false and the method returns Error.
        /// </summary>
        public override MotionControllerResult GetSpeed(double[] speed)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool res = false;
            if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
            {
                for (int i = 0; i < speed.Length; i++)
                {
                    double value = 0;
                    res = Client.ReadCurrentSpeedUnit(ToAxisIndex(i), ref value);
                    if (res) speed[i] = value;
                }
            }
            else if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Pulse))
            {
                for (int i = 0; i < speed.Length; i++)
                {
                    double value = 0;
                    res = Client.ReadCurrentSpeed(ToAxisIndex(i), ref value);
                    if (res) speed[i] = value;
                }
            }
            else
            {
                return MotionControllerResult.NoSupport;
            }
            if (res)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        #endregion
        #region profile
        /// <summary>
        /// Reads the trapezoid parameters with the Unit or pulse call, then the S-curve value with
        /// a separate call. If the S-curve read fails, the speed fields of profile have already
        /// been overwritten even though Error is returned. There is no IsConnected check.
        /// </summary>
        public override MotionControllerResult GetMoveProfile(int axis, MotionControllerBase.AxisMoveProfile profile)
        {
            bool res = false;
            if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
            {
                double startSpeed = 0, speed = 0, acc = 0, dec = 0, endspeed = 0;
                res = Client.GetProfileUnit(ToAxisIndex(axis), ref startSpeed, ref speed, ref acc, ref dec, ref endspeed);
                if (!res)
                {
                    return MotionControllerResult.Error;
                }
                profile.StartSpeed = startSpeed;
                profile.Speed = speed;
                profile.EndSpeed = endspeed;
                profile.Acc = acc;
                profile.Dec = dec;
            }
            else if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Pulse))
            {
                double startSpeed = 0, speed = 0, acc = 0, dec = 0, endspeed = 0;
                res = Client.GetProfile(ToAxisIndex(axis), ref startSpeed, ref speed, ref acc, ref dec, ref endspeed);
                if (!res)
                {
                    return MotionControllerResult.Error;
                }
                profile.StartSpeed = startSpeed;
                profile.Speed = speed;
                profile.EndSpeed = endspeed;
                profile.Acc = acc;
                profile.Dec = dec;
            }
            else
            {
                return MotionControllerResult.NoSupport;
            }

            double scurve = 0;
            res = Client.GetSProfile(ToAxisIndex(axis), ref scurve);
            if (!res)
            {
                return MotionControllerResult.Error;
            }
            else
            {
                profile.SCurve = scurve;
                return MotionControllerResult.Success;
            }
        }
        /// <summary>
        /// Writes the speed profile first and the S-curve second. A failing S-curve write returns
        /// Error but leaves the new speed profile applied on the controller.
        /// </summary>
        public override MotionControllerResult SetMoveProfile(int axis, MotionControllerBase.AxisMoveProfile profile)
        {
            bool res = false;
            if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
            {
                res = Client.SetProfileUnit(ToAxisIndex(axis), profile.StartSpeed, profile.Speed, profile.Acc, profile.Dec, profile.EndSpeed);
                if (!res)
                {
                    return MotionControllerResult.Error;
                }
            }
            else if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Pulse))
            {
                res = Client.SetProfile(ToAxisIndex(axis), profile.StartSpeed, profile.Speed, profile.Acc, profile.Dec, profile.EndSpeed);
                if (!res)
                {
                    return MotionControllerResult.Error;
                }
            }
            else
            {
                return MotionControllerResult.NoSupport;
            }
            res = Client.SetSProfile(ToAxisIndex(axis), profile.SCurve);
            if (!res)
            {
                return MotionControllerResult.Error;
            }
            return MotionControllerResult.Success;
        }
        /// <summary>
        /// Takes one of three read paths. EtherCAT pulse-type axes (06DP or 02DP) use the unit home
        /// profile, home mode and home position. Other EtherCAT axes use the single
        /// NMCGetHomeProfile call. Without EtherCAT, the code reads the speed profile, S-curve,
        /// home mode and home position. Fields a path does not read keep their previous values in
        /// profile.
        /// </summary>
        public override MotionControllerResult GetHomeProfile(int axis, MotionControllerBase.AxisHomeProfile profile)
        {
            if (EtherCATFeature.Enabled)
            {
                ushort mode = 0;
                double startSpeed = 0, speed = 0, acc = 0, dec = 0, setHomePosValue = 0;
                MotionControllerAxisTypes axisType = MotionControllerAxisTypes.Unknown;
                // axisType starts as Unknown and changes only if EtherCATGetAxisType sets it.
                // Anything other than the two pulse types, including Unknown, leads to the NMC
                // branch.
                EtherCATGetAxisType((int)ToAxisIndex(axis), ref axisType);
                if (axisType == MotionControllerAxisTypes.Ect_Pulse_Type_06DP || axisType == MotionControllerAxisTypes.Ect_Pulse_Type_02DP)
                {
                    // The unit home-profile call has no end speed, so EndSpeed is always reported
                    // as 0 on this path.
                    double endspeed = 0;
                    bool res = Client.GetHomeProfileUnit(ToAxisIndex(axis), ref startSpeed, ref speed, ref acc, ref dec);
                    if (!res)
                    {
                        return MotionControllerResult.Error;
                    }
                    profile.StartSpeed = startSpeed;
                    profile.Speed = speed;
                    profile.EndSpeed = endspeed;
                    profile.Acc = acc;
                    profile.Dec = dec;

                    bool homeDir = false;
                    double HomeSpeedModeInput = 0;
                    ushort homemode = 0;
                    bool useLatch = false;
                    res = Client.GetHomeMode(ToAxisIndex(axis), ref homeDir, ref HomeSpeedModeInput, ref homemode, ref useLatch);
                    if (!res)
                    {
                        return MotionControllerResult.Error;
                    }
                    profile.HomeDir = homeDir;
                    // A raw value of 0 becomes enum value 1, and any nonzero value becomes 2.
                    // SetHomeProfile writes 1 only for HighSpeed and 0 for every other mode, which
                    // is the value this read pairs with.
                    profile.HomeSpeedMode = (HomeSpeedModes)(HomeSpeedModeInput == 0 ? 1 : 2);

                    bool homeSetPosEnable = false;
                    double homesetpos = 0;
                    res = Client.GetHomePos(ToAxisIndex(axis), ref homeSetPosEnable, ref homesetpos);
                    if (!res)
                    {
                        return MotionControllerResult.Error;
                    }
                    profile.SetHomePos = homesetpos;
                    profile.HomeSetPosEnable = homeSetPosEnable;
                    profile.HomeMode = HomeModeFromInt(homemode);
                    // A latching flag of false maps to the command position source and true maps
                    // to the encoder.
                    if (!useLatch) profile.LatchSource = PositionSources.Cmd;
                    else if (useLatch == true) profile.LatchSource = PositionSources.Encoder;
                }
                else
                {
                    // The NMC call returns the mode number together with the speeds and the home
                    // offset. The offset is stored as SetHomePos. EndSpeed, SCurve, HomeDir and
                    // LatchSource are not read on this path.
                    bool res = Client.NMCGetHomeProfile(ToAxisIndex(axis), ref mode, ref startSpeed, ref speed, ref acc, ref dec, ref setHomePosValue);
                    if (!res)
                    {
                        return MotionControllerResult.Error;
                    }
                    if (EtherCATFeature.Enabled)
                    {
                        profile.HomeModeInput = mode;
                    }
                    else
                    {
                        profile.HomeMode = HomeModeFromInt(mode);
                    }
                    profile.StartSpeed = startSpeed;
                    profile.Speed = speed;
                    profile.Acc = acc;
                    profile.Dec = dec;
                    profile.SetHomePos = setHomePosValue;
                }
            }
            else
            {
                // Without EtherCAT, the pulse path reads the axis's ordinary speed profile with
                // GetProfile, the same call GetMoveProfile uses. SetHomeProfile writes it back
                // with SetProfile, so on pulse-only axes the home and move speeds go through the
                // same calls.
                bool res = false;
                if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
                {
                    double startSpeed = 0, speed = 0, acc = 0, dec = 0, endspeed = 0;
                    res = Client.GetHomeProfileUnit(ToAxisIndex(axis), ref startSpeed, ref speed, ref acc, ref dec);
                    if (!res)
                    {
                        return MotionControllerResult.Error;
                    }
                    profile.StartSpeed = startSpeed;
                    profile.Speed = speed;
                    profile.EndSpeed = endspeed;
                    profile.Acc = acc;
                    profile.Dec = dec;
                }
                else if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Pulse))
                {
                    double startSpeed = 0, speed = 0, acc = 0, dec = 0, endspeed = 0;
                    res = Client.GetProfile(ToAxisIndex(axis), ref startSpeed, ref speed, ref acc, ref dec, ref endspeed);
                    if (!res)
                    {
                        return MotionControllerResult.Error;
                    }
                    profile.StartSpeed = startSpeed;
                    profile.Speed = speed;
                    profile.Acc = acc;
                    profile.Dec = dec;
                    profile.EndSpeed = endspeed;
                }
                else
                {
                    return MotionControllerResult.NoSupport;
                }

                double scurve = 0;
                res = Client.GetSProfile(ToAxisIndex(axis), ref scurve);
                if (!res)
                {
                    return MotionControllerResult.Error;
                }
                profile.SCurve = scurve;

                bool homeDir = false;
                double HomeSpeedModeInput = 0;
                ushort homemode = 0;
                bool homeSetPosEnable = false;
                double homesetpos = 0;
                bool useLatch = false;

                // Home direction, speed mode, mode number and latch flag all come from one
                // GetHomeMode call. They are converted the same way as in the EtherCAT pulse-axis
                // path.
                res = Client.GetHomeMode(ToAxisIndex(axis), ref homeDir, ref HomeSpeedModeInput, ref homemode, ref useLatch);
                if (!res)
                {
                    return MotionControllerResult.Error;
                }
                profile.HomeDir = homeDir;
                profile.HomeSpeedMode = (HomeSpeedModes)(HomeSpeedModeInput == 0 ? 1 : 2);

                res = Client.GetHomePos(ToAxisIndex(axis), ref homeSetPosEnable, ref homesetpos);
                if (!res)
                {
                    return MotionControllerResult.Error;
                }
                profile.SetHomePos = homesetpos;
                profile.HomeSetPosEnable = homeSetPosEnable;
                if (EtherCATFeature.Enabled)
                {
                    profile.HomeModeInput = homemode;
                }
                else
                {
                    profile.HomeMode = HomeModeFromInt(homemode);
                }
                if (!useLatch) profile.LatchSource = PositionSources.Cmd;
                else if (useLatch == true) profile.LatchSource = PositionSources.Encoder;
            }
            return MotionControllerResult.Success;
        }
        /// <summary>
        /// Mirrors GetHomeProfile's three paths, writing in the order speeds, then mode, then home
        /// position. Each step returns Error at the first failure, so the steps already written
        /// stay applied. There is no IsConnected check.
        /// </summary>
        public override MotionControllerResult SetHomeProfile(int axis, MotionControllerBase.AxisHomeProfile profile)
        {
            if (EtherCATFeature.Enabled)
            {
                // EtherCAT axes default to the raw HomeModeInput number. Only the 06DP and 02DP
                // pulse axes replace it with HomeMode converted by HomeModeToInt.
                ushort homeinputsetting = (ushort)profile.HomeModeInput;
                MotionControllerAxisTypes axisType = MotionControllerAxisTypes.Unknown;
                EtherCATGetAxisType((int)ToAxisIndex(axis), ref axisType);
                if (axisType == MotionControllerAxisTypes.Ect_Pulse_Type_06DP || axisType == MotionControllerAxisTypes.Ect_Pulse_Type_02DP)
                {
                    homeinputsetting = (ushort)HomeModeToInt(profile.HomeMode);
                    bool res = Client.SetHomeProfileUnit(ToAxisIndex(axis), profile.StartSpeed, profile.Speed, profile.Acc, profile.Dec);
                    if (!res)
                    {
                        return MotionControllerResult.Error;
                    }
                    // HighSpeed is sent as 1 and any other speed mode as 0. An Encoder latch
                    // source is sent as true and any other source as false. These are the
                    // encodings GetHomeProfile decodes.
                    res = Client.SetHomeMode(ToAxisIndex(axis), profile.HomeDir, (profile.HomeSpeedMode == HomeSpeedModes.HighSpeed) ? 1 : 0, homeinputsetting, (profile.LatchSource == PositionSources.Encoder) ? true : false);
                    if (!res)
                    {
                        return MotionControllerResult.Error;
                    }
                    res = Client.SetHomePos(ToAxisIndex(axis), profile.HomeSetPosEnable, profile.SetHomePos);
                    if (!res)
                    {
                        return MotionControllerResult.Error;
                    }
                }
                else
                {
                    // Other EtherCAT axes take the mode number, speeds and home offset in a single
                    // call. HomeDir, LatchSource, SCurve and HomeSetPosEnable from profile are not
                    // sent on this path.
                    bool res = Client.NMCSetHomeProfile(ToAxisIndex(axis), homeinputsetting, profile.StartSpeed, profile.Speed, profile.Acc, profile.Dec, profile.SetHomePos);
                    if (!res)
                    {
                        return MotionControllerResult.Error;
                    }
                }
            }
            else
            {
                bool res = false;
                if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
                {
                    res = Client.SetHomeProfileUnit(ToAxisIndex(axis), profile.StartSpeed, profile.Speed, profile.Acc, profile.Dec);
                    if (!res)
                    {
                        return MotionControllerResult.Error;
                    }
                }
                else if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Pulse))
                {
                    // Pulse-only axes store home speeds through SetProfile, which also carries
                    // EndSpeed. This overwrites the same parameters SetMoveProfile writes.
                    res = Client.SetProfile(ToAxisIndex(axis), profile.StartSpeed, profile.Speed, profile.Acc, profile.Dec, profile.EndSpeed);
                    if (!res)
                    {
                        return MotionControllerResult.Error;
                    }
                }
                else
                {
                    return MotionControllerResult.NoSupport;
                }

                // The S-curve is written after the speed profile. A failure here returns Error
                // before the home mode and home position are written.
                res = Client.SetSProfile(ToAxisIndex(axis), profile.SCurve);
                if (!res)
                {
                    return MotionControllerResult.Error;
                }
                
                ushort homeinputsetting = 0;
                
                if(EtherCATFeature.Enabled)
                {
                    homeinputsetting = (ushort)profile.HomeModeInput;
                }
                else
                {
                    homeinputsetting = (ushort)HomeModeToInt(profile.HomeMode);
                }
                
                res = Client.SetHomeMode(ToAxisIndex(axis), profile.HomeDir, (profile.HomeSpeedMode == HomeSpeedModes.HighSpeed) ? 1 : 0, homeinputsetting, (profile.LatchSource == PositionSources.Encoder) ? true : false);
                if (!res)
                {
                    return MotionControllerResult.Error;
                }
                res = Client.SetHomePos(ToAxisIndex(axis), profile.HomeSetPosEnable, profile.SetHomePos);
                if (!res)
                {
                    return MotionControllerResult.Error;
                }
            }
            return MotionControllerResult.Success;
        }

        #endregion
        #region move

        /// <summary>
        /// Starts a point move, with abs sent as 1 for absolute and 0 for relative. On pulse-only
        /// axes pos is truncated toward zero like SetPosition. There is no IsConnected check, so a
        /// dropped connection surfaces only as Error.
        /// </summary>
        public override MotionControllerResult PMove(int axis, double pos, bool abs)
        {
            bool res = false;
            if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
            {
                res = Client.PmoveUnit(ToAxisIndex(axis), pos, (ushort)(abs ? 1 : 0));
            }
            else if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Pulse))
            {
                res = Client.Pmove(ToAxisIndex(axis), (int)pos, (ushort)(abs ? 1 : 0));
            }
            else
            {
                return MotionControllerResult.NoSupport;
            }
            if (res)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// Starts continuous motion, with direction true sent as 1 and false as 0.
        /// </summary>
        public override MotionControllerResult VMove(int axis, bool dir)
        {
            bool res = false;
            res = Client.Vmove(ToAxisIndex(axis), (ushort)(dir ? 1 : 0));
            if (res)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// Starts homing with whatever home settings the controller currently holds. The outcome is
        /// read separately through GetHomeResult.
        /// </summary>
        public override MotionControllerResult HomeMove(int axis)
        {
            bool res = false;
            res = Client.HomeMove(ToAxisIndex(axis));
            if (res)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }


        /// <summary>
        /// Writes the home-position enable flag and value directly, without the other home-profile
        /// fields.
        /// </summary>
        public override MotionControllerResult SetHomePos(int axis, bool enable, double pos)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool res = false;
            res = Client.SetHomePos(ToAxisIndex(axis), enable, pos);
            if (res)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        public override MotionControllerResult GetHomePos(int axis, ref bool enable, ref double pos)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool res = false;
            res = Client.GetHomePos(ToAxisIndex(axis), ref enable, ref pos);
            if (res)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// The flag is sent inverted: slow true sends 0 and slow false sends 1.
        /// </summary>
        public override MotionControllerResult Stop(int axis, bool slow)
        {
            bool res = false;
            res = Client.Stop(ToAxisIndex(axis), (ushort)(slow ? 0 : 1));
            if (res)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// A raw 0 maps to HomeResult.Error and any nonzero value to HomeResult.Success. The
        /// returned MotionControllerResult only tells whether the query itself worked, so a
        /// completed query can still report a failed home.
        /// </summary>
        public override MotionControllerResult GetHomeResult(int axis, ref HomeResult result)
        {
            bool res = false;
            ushort hmres = 0;
            res = Client.GetHomeResult(ToAxisIndex(axis), ref hmres);
            if (res)
            {
                if (hmres == 0) result = HomeResult.Error;
                else result = HomeResult.Success;
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// CheckDone returning 0 means the axis has not finished, so ismoving becomes true. Any
        /// nonzero value means done and gives false. ismoving is assigned only when the query
        /// succeeds.
        /// </summary>
        public override MotionControllerResult IsMoving(int axis, ref bool ismoving)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool res = false;
            short resm = 0;
            res = Client.CheckDone(ToAxisIndex(axis), ref resm);
            if (res)
            {
                if (resm == 0)
                {
                    ismoving = true;
                }
                else
                {
                    ismoving = false;
                }
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        #endregion
        #endregion
    }
    #endregion
}
