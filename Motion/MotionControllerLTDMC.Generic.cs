/*
 * Adapts the controller's generic operations to calls on Client, covering point comparison, PT and
 * PVT tables, latches, handwheel, PWM, DA and AD. Each method turns its arguments into Client's
 * integer or UInt16 codes, using ToAxisIndex for axis numbers and inline switches or helpers such
 * as LatchModeToInt for enums, then makes one Client call. Client's bool becomes Success or Error.
 * Readers convert codes back only on success. The methods share IsConnected, CompareH2DFeature,
 * ControllerFeature and Client. The compare group checks the connection and the feature before
 * calling; elsewhere only some readers check the connection.
 */
using System;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.Motion
{
    public partial class MotionControllerLTDMC : MotionControllerBase
    {
#region Comare
        /// <summary>
        /// Checks the connection before the feature flag, so a disconnected controller reports
        /// NoConnect even when the feature is also off. The cmp number goes to Client unchanged,
        /// and Client's bool is the only source of Success or Error.
        /// </summary>
        public override MotionControllerResult CompareH2DSetEnable(int cmp, bool enable)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.CompareH2DFeature.Enabled) return MotionControllerResult.NoSupport;

            bool ret = Client.CompareH2DSetEnable(cmp, enable);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// enable is passed by ref straight into Client, so this method converts nothing. On Error
        /// it holds whatever the call left in it.
        /// </summary>
        public override MotionControllerResult CompareH2DGetEnable(int cmp, ref bool enable)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.CompareH2DFeature.Enabled) return MotionControllerResult.NoSupport;

            bool ret = Client.CompareH2DGetEnable(cmp, ref enable);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Translates mode, both position sources and every axis number into Client's integer form
        /// before one configuration call. cmp, cmperror, logic and time pass through unchanged.
        /// </summary>
        public override MotionControllerResult CompareH2DSetConfigUnit(int cmp, CompareH2DModes mode, int[] axis,
            PositionSources[] source, double[] cmperror, bool logic, double time)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.CompareH2DFeature.Enabled) return MotionControllerResult.NoSupport;

            // Enter is sent as 0 and EnterAndEqual as 1. Any other enum value matches no case and
            // keeps the initial 0, so it goes out as Enter.
            int _mode = 0;
            switch (mode)
            {
                case CompareH2DModes.Enter:
                    _mode = 0;
                    break;
                case CompareH2DModes.EnterAndEqual:
                    _mode = 1;
                    break;
            }

            // Only the first two sources are read, so source needs at least two elements or
            // indexing throws before Client is called. Cmd becomes 0 and any other value becomes
            // 1; for example {Cmd, FB} is sent as {0, 1}.
            int[] _source = new int[2];
            _source[0] = (source[0] == PositionSources.Cmd ? 0 : 1);
            _source[1] = (source[1] == PositionSources.Cmd ? 0 : 1);

            // _axis matches axis in length and order. Each entry is ToAxisIndex of the caller's
            // entry, for example {a, b} becomes {ToAxisIndex(a), ToAxisIndex(b)}.
            int[] _axis = new int[axis.Length];
            for (int i = 0; i < _axis.Length; i++)
            {
                _axis[i] = ToAxisIndex(axis[i]);
            }

            bool ret = Client.CompareH2DSetConfigUnit(cmp, _mode, _axis, _source, cmperror, logic, time);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// axis and cmperror are caller-owned buffers that Client fills directly. Unlike the
        /// setter, the axis entries are not passed through ToAxisIndex here, so they come back
        /// exactly as Client wrote them.
        /// </summary>
        public override MotionControllerResult CompareH2DGetConfigUnit(int cmp, ref CompareH2DModes mode, int[] axis,
            PositionSources[] source, double[] cmperror, ref bool logic, ref double time)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.CompareH2DFeature.Enabled) return MotionControllerResult.NoSupport;

            int _mode = 0;
            // _source has room for exactly two codes, matching the two sources the setter sends.
            int[] _source = new int[2];

            bool ret = Client.CompareH2DGetConfigUnit(cmp, ref _mode, axis, _source, cmperror, ref logic, ref time);
            if (ret)
            {
                // A mode code other than 0 or 1 matches no case and leaves mode as the caller
                // passed it in.
                switch (_mode)
                {
                    case 0:
                        mode = CompareH2DModes.Enter;
                        break;
                    case 1:
                        mode = CompareH2DModes.EnterAndEqual;
                        break;
                }

                // Code 0 reads back as Cmd and any nonzero code as FB, which mirrors the setter's
                // encoding. source must have at least two slots. On Error neither mode nor source
                // is touched.
                source[0] = (_source[0] == 0 ? PositionSources.Cmd : PositionSources.FB);
                source[1] = (_source[1] == 0 ? PositionSources.Cmd : PositionSources.FB);

                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// duty, freq and num go to Client as given, with no range checks here, so any limits are
        /// applied only by Client.
        /// </summary>
        public override MotionControllerResult CompareH2DSetPWM(int cmp, bool enable, double duty, double freq, int num)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.CompareH2DFeature.Enabled) return MotionControllerResult.NoSupport;

            bool ret = Client.CompareH2DSetPWM(cmp, enable, duty, freq, num);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// All four outputs are ref parameters handed straight to Client. Nothing is converted, and
        /// on Error they keep whatever the call left.
        /// </summary>
        public override MotionControllerResult CompareH2DGetPWM(int cmp, ref bool enable, ref double duty, ref double freq, ref int num)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.CompareH2DFeature.Enabled) return MotionControllerResult.NoSupport;

            bool ret = Client.CompareH2DGetPWM(cmp, ref enable, ref duty, ref freq, ref num);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Adds one comparison point through Client.CompareH2DAddPointUnit. The caller's pos array
        /// and outbit are forwarded unchanged.
        /// </summary>
        public override MotionControllerResult CompareH2DAddUnit(int cmp, double[] pos, int outbit)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.CompareH2DFeature.Enabled) return MotionControllerResult.NoSupport;

            bool ret = Client.CompareH2DAddPointUnit(cmp, pos, outbit);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// pos is a caller buffer that Client fills. remained_num, runed_num and outbit are written
        /// by Client directly, while the state code is translated below only on success.
        /// </summary>
        public override MotionControllerResult CompareH2DGetStateUnit(int cmp, ref int remained_num, double[] pos,
            ref int runed_num, ref CompareH2DStates state, ref int outbit)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.CompareH2DFeature.Enabled) return MotionControllerResult.NoSupport;

            int _state = 0;
            bool ret = Client.CompareH2DGetStateUnit(cmp, ref remained_num, pos, ref runed_num, ref _state, ref outbit);
            if (ret)
            {
                // Code 0 becomes None and 1 becomes Output. Any other code leaves state at the
                // caller's value.
                switch (_state)
                {
                    case 0:
                        state = CompareH2DStates.None;
                        break;
                    case 1:
                        state = CompareH2DStates.Output;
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
        /// Maps to Client.CompareH2DClearPoint for the given comparator.
        /// </summary>
        public override MotionControllerResult CompareH2DClear(int cmp)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.CompareH2DFeature.Enabled) return MotionControllerResult.NoSupport;

            bool ret = Client.CompareH2DClearPoint(cmp);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Passes cmp and outbit through to Client.CompareH2DOutput.
        /// </summary>
        public override MotionControllerResult CompareH2DOutput(int cmp, int outbit)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            if (!this.CompareH2DFeature.Enabled) return MotionControllerResult.NoSupport;

            bool ret = Client.CompareH2DOutput(cmp, outbit);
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

#region Table
        /// <summary>
        /// Unlike the compare methods, the table methods check neither connection nor feature and
        /// rely only on Client's result.
        /// </summary>
        public override MotionControllerResult PttTable(int axis, double[] time, double[] pos)
        {
            bool ret = false;
            // Positions are cast to int, which truncates toward zero. For example 12.7 becomes 12
            // and -3.9 becomes -3, so any fractional part is lost before Client sees it.
            int[] _pos = new int[pos.Length];
            for (int i = 0; i < _pos.Length; i++)
            {
                _pos[i] = ((int)pos[i]);
            }

            // The point count sent is time.Length, while _pos holds pos.Length entries. With 5
            // times and 5 positions Client gets 5, time and _pos.
            ret = Client.PttTable(ToAxisIndex(axis), (uint)time.Length, time, _pos);

            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Same truncation and count rule as PttTable. The percent array is passed unchanged as
        /// doubles.
        /// </summary>
        public override MotionControllerResult PtsTable(int axis, double[] time, double[] pos, double[] percent)
        {
            bool ret = false;
            int[] _pos = new int[pos.Length];
            for (int i = 0; i < _pos.Length; i++)
            {
                _pos[i] = ((int)pos[i]);
            }

            // The count again comes from time.Length, and the axis goes through ToAxisIndex.
            ret = Client.PtsTable(ToAxisIndex(axis), (uint)time.Length, time, _pos, percent);

            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Only positions are truncated to int. The speed array is forwarded as doubles alongside
        /// time.
        /// </summary>
        public override MotionControllerResult PvtTable(int axis, double[] time, double[] pos, double[] speed)
        {
            bool ret = false;
            int[] _pos = new int[pos.Length];
            for (int i = 0; i < _pos.Length; i++)
            {
                _pos[i] = ((int)pos[i]);
            }

            ret = Client.PvtTable(ToAxisIndex(axis), (uint)time.Length, time, _pos, speed);

            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Takes only a start and an end speed instead of a per-point speed array. Positions are
        /// truncated the same way.
        /// </summary>
        public override MotionControllerResult PvtsTable(int axis, double[] time, double[] pos,
            double startspeed, double endspeed)
        {
            bool ret = false;
            int[] _pos = new int[pos.Length];
            for (int i = 0; i < _pos.Length; i++)
            {
                _pos[i] = ((int)pos[i]);
            }

            ret = Client.PvtsTable(ToAxisIndex(axis), (uint)time.Length, time, _pos, startspeed, endspeed);

            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Each axis is mapped through ToAxisIndex and then narrowed to UInt16. The count is
        /// axis.Length narrowed the same way, so an axis list {a, b, c} sends count 3 with three
        /// mapped indices.
        /// </summary>
        public override MotionControllerResult PvtMove(int[] axis)
        {
            bool ret = false;
            UInt16[] _axis = new UInt16[axis.Length];
            for (int i = 0; i < _axis.Length; i++)
            {
                _axis[i] = (UInt16)ToAxisIndex(axis[i]);
            }

            ret = Client.PvtMove((UInt16)axis.Length, _axis);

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

#region Latch
        /// <summary>
        /// enabled and logic are encoded as 1 or 0. source is 0 for Cmd and 1 for any other value,
        /// the same encoding the compare setter uses.
        /// </summary>
        public override MotionControllerResult HomeLatchSetMode(int axis, bool enabled, bool logic, PositionSources source)
        {
            bool ret = false;

            ret = Client.SetHomelatchMode(ToAxisIndex(axis), (UInt16)(enabled ? 1 : 0), (UInt16)(logic ? 1 : 0), (UInt16)(source == PositionSources.Cmd ? 0 : 1));
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Any nonzero enabled or logic code reads as true. A source code of 0 is Cmd and any other
        /// is FB. The outputs are written only when Client succeeds.
        /// </summary>
        public override MotionControllerResult HomeLatchGetMode(int axis, ref bool enabled, ref bool logic, ref PositionSources source)
        {
            bool ret = false;
            UInt16 _enabled = 0;
            UInt16 _logic = 0;
            UInt16 _source = 0;

            ret = Client.GetHomelatchMode(ToAxisIndex(axis), ref _enabled, ref _logic, ref _source);
            if (ret)
            {
                enabled = (_enabled == 0 ? false : true);
                logic = (_logic == 0 ? false : true);
                source = (_source == 0 ? PositionSources.Cmd : PositionSources.FB);

                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// No connection check; the reset result comes only from Client.
        /// </summary>
        public override MotionControllerResult HomeLatchResetFlag(int axis)
        {
            bool ret = false;

            ret = Client.ResetHomelatchFlag(ToAxisIndex(axis));
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Checks the connection first, unlike the latch setters. The flag arrives as Int16, and
        /// any nonzero value means latched.
        /// </summary>
        public override MotionControllerResult HomeLatchGetFlag(int axis, ref bool latch)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            bool ret = false;
            Int16 flag = 0;

            ret = Client.GetHomelatchFlag(ToAxisIndex(axis), ref flag);
            if (ret)
            {
                latch = (flag == 0 ? false : true);

                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// The value is read through one of two Client overloads, chosen by
        /// ControllerFeature.PlatformId.
        /// </summary>
        public override MotionControllerResult HomeLatchGetValue(int axis, ref double value)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            bool ret = false;

            // When PlatformId equals 20480, the double overload writes straight into value. Every
            // other platform takes the int branch below.
            if (ControllerFeature.PlatformId == 20480)
            {
                ret = Client.GetHomelatchValue(ToAxisIndex(axis), ref value);
                if (ret)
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
                // The int result is widened to double, so 1500 becomes 1500.0 with no fraction. On
                // Error value keeps its caller-supplied content.
                int _value = 0;
                ret = Client.GetHomelatchValue(ToAxisIndex(axis), ref _value);
                if (ret)
                {
                    value = _value;

                    return MotionControllerResult.Success;
                }
                else
                {
                    return MotionControllerResult.Error;
                }
            }
        }
#endregion

#region Simple or 16 Channels Latch
        public override MotionControllerResult LatchGetLTC(int axis, ref int ltc)
        {
            // The latch channel is the zero-based axis index divided by 4. For example, index 5 gives
            // channel 1 and index 8 gives channel 2. The controller is never touched, so this
            // always returns Success, even when disconnected.
            int _ltc = ToAxisIndex(axis) / 4;
            ltc = _ltc;

            return MotionControllerResult.Success;
        }

        /// <summary>
        /// Lists the four indices that share latch channel ltc, which is the inverse of the
        /// division in LatchGetLTC. It always allocates a new four-element array and always returns
        /// Success without touching Client. The entries are not mapped back through any axis
        /// conversion.
        /// </summary>
        public override MotionControllerResult LatchGetAxis(int ltc, ref int[] axises)
        {
            axises = new int[4];
            // i runs over the absolute indices ltc*4 to ltc*4+3, and subtracting ltc*4 shifts them
            // into slots 0 to 3. For example ltc 2 gives {8, 9, 10, 11}.
            for (int i = ltc * 4; i < (ltc + 1) * 4; i++)
            {
                axises[i - ltc * 4] = i;
            }

            return MotionControllerResult.Success;
        }
#endregion

#region Simple latch
        /// <summary>
        /// Only the logic bit is chosen by the caller. The last two arguments are always sent as 0
        /// and 0.0.
        /// </summary>
        public override MotionControllerResult LatchSetLTCMode(int axis, bool logic)
        {
            bool ret = false;

            ret = Client.SetLtcMode(ToAxisIndex(axis), (UInt16)(logic ? 1 : 0), 0, 0.0);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Client also reports _filter and _time, but only logic is returned to the caller, with
        /// any nonzero code read as true.
        /// </summary>
        public override MotionControllerResult LatchGetLTCMode(int axis, ref bool logic)
        {
            bool ret = false;
            UInt16 _logic = 0;
            UInt16 _filter = 0;
            double _time = 0.0;

            ret = Client.GetLtcMode(ToAxisIndex(axis), ref _logic, ref _filter, ref _time);
            if (ret)
            {
                logic = (_logic == 0 ? false : true);

                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// The mode code comes from LatchModeToInt and is narrowed to UInt16. source is 0 for Cmd
        /// and 1 otherwise, and the last argument is always 0.
        /// </summary>
        public override MotionControllerResult LatchSetMode(int axis, LatchModes mode, PositionSources source)
        {
            bool ret = false;
            UInt16 _mode = (UInt16)LatchModeToInt(mode);

            ret = Client.SetLatchMode(ToAxisIndex(axis), _mode, (UInt16)(source == PositionSources.Cmd ? 0 : 1), 0);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// LatchModeFromInt decodes the mode, and a source code of 0 is Cmd while any other is FB.
        /// _filter is read but dropped.
        /// </summary>
        public override MotionControllerResult LatchGetMode(int axis, ref LatchModes mode, ref PositionSources source)
        {
            bool ret = false;
            UInt16 _mode = 0;
            UInt16 _source = 0;
            UInt16 _filter = 0;

            ret = Client.GetLatchMode(ToAxisIndex(axis), ref _mode, ref _source, ref _filter);
            if (ret)
            {
                mode = LatchModeFromInt(_mode);
                source = (_source == 0 ? PositionSources.Cmd : PositionSources.FB);

                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// time is passed as an int with no unit conversion here.
        /// </summary>
        public override MotionControllerResult LatchSetStopTime(int axis, int time)
        {
            bool ret = false;

            ret = Client.SetLatchStopTime(ToAxisIndex(axis), time);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// time is a ref handed straight to Client and keeps whatever the call left, even on Error.
        /// </summary>
        public override MotionControllerResult LatchGetStopTime(int axis, ref int time)
        {
            bool ret = false;

            ret = Client.GetLatchStopTime(ToAxisIndex(axis), ref time);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// io is narrowed to UInt16, so values above 65535 or below zero wrap in an unchecked
        /// context. For example -1 becomes 65535.
        /// </summary>
        public override MotionControllerResult LatchSetOutMode(int axis, bool enabled, int io)
        {
            bool ret = false;

            ret = Client.SetLtcOutMode(ToAxisIndex(axis), (UInt16)(enabled ? 1 : 0), (UInt16)io);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// _io is widened back to int. enabled is true for any nonzero code, and both are set only
        /// on success.
        /// </summary>
        public override MotionControllerResult LatchGetOutMode(int axis, ref bool enabled, ref int io)
        {
            bool ret = false;
            UInt16 _enabled = 0;
            UInt16 _io = 0;

            ret = Client.GetLtcOutMode(ToAxisIndex(axis), ref _enabled, ref _io);
            if (ret)
            {
                enabled = (_enabled == 0 ? false : true);
                io = _io;

                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// No connection check; the result comes only from Client.
        /// </summary>
        public override MotionControllerResult LatchResetFlag(int axis)
        {
            bool ret = false;

            ret = Client.ResetLatchFlag(ToAxisIndex(axis));
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Checks the connection, then widens the Int16 flag to int without further decoding, so
        /// the caller sees the raw code.
        /// </summary>
        public override MotionControllerResult LatchGetFlag(int axis, ref int flag)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            bool ret = false;
            Int16 _flag = 0;

            ret = Client.GetLatchFlag(ToAxisIndex(axis), ref _flag);
            if (ret)
            {
                flag = _flag;

                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// The latch value comes from Client as int and is widened to double, so it never has a
        /// fractional part.
        /// </summary>
        public override MotionControllerResult LatchGetValue(int axis, ref double value)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            bool ret = false;
            int _value = 0;

            ret = Client.GetLatchValue(ToAxisIndex(axis), ref _value);

            if (ret)
            {
                value = _value;

                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// The count comes from Client.GetLatchFlagExtern as Int16 and is widened to int.
        /// </summary>
        public override MotionControllerResult LatchGetNum(int axis, ref int latchnum)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            bool ret = false;
            Int16 _latchnum = 0;

            ret = Client.GetLatchFlagExtern(ToAxisIndex(axis), ref _latchnum);
            if (ret)
            {
                latchnum = _latchnum;

                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads one stored latch value by position. index is narrowed to UInt16, and the int
        /// result is widened to double.
        /// </summary>
        public override MotionControllerResult LatchGetValue(int axis, int index, ref double value)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            bool ret = false;
            int _value = 0;

            ret = Client.GetLatchValueExtern(ToAxisIndex(axis), (UInt16)index, ref _value);
            if (ret)
            {
                value = _value;

                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
#endregion

#region 16 Channels Latch
        /// <summary>
        /// These 16-channel methods take a channel number ltc that goes to Client unchanged, not
        /// through ToAxisIndex. Single is sent as 0 and Continuous as 1; Down is 0, Up is 1 and
        /// Both is 2.
        /// </summary>
        public override MotionControllerResult LatchSetLTCMode(int ltc, LatchModes mode, LatchLogics logic,
            double filter)
        {
            int _mode = 0;
            switch (mode)
            {
                case LatchModes.Single:
                    _mode = 0;
                    break;
                case LatchModes.Continuous:
                    _mode = 1;
                    break;
            }

            // A mode or logic value outside the listed cases keeps its initial 0, so it is sent as
            // Single or Down.
            int _logic = 0;
            switch (logic)
            {
                case LatchLogics.Down:
                    _logic = 0;
                    break;
                case LatchLogics.Up:
                    _logic = 1;
                    break;
                case LatchLogics.Both:
                    _logic = 2;
                    break;
            }

            bool ret = Client.LatchSetMode(ltc, _mode, _logic, filter);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// filter is written directly by Client. The mode and logic codes are decoded only on
        /// success, using the same tables as the setter.
        /// </summary>
        public override MotionControllerResult LatchGetLTCMode(int ltc, ref LatchModes mode, ref LatchLogics logic,
            ref double filter)
        {
            int _mode = 0;
            int _logic = 0;

            bool ret = Client.LatchGetMode(ltc, ref _mode, ref _logic, ref filter);
            if (ret)
            {
                switch (_mode)
                {
                    case 0:
                        mode = LatchModes.Single;
                        break;
                    case 1:
                        mode = LatchModes.Continuous;
                        break;
                }

                // A code outside 0 to 2 leaves logic at the caller's value, and likewise an
                // unmatched mode code leaves mode unchanged.
                switch (_logic)
                {
                    case 0:
                        logic = LatchLogics.Down;
                        break;
                    case 1:
                        logic = LatchLogics.Up;
                        break;
                    case 2:
                        logic = LatchLogics.Both;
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
        /// Uses the PositionSourceToInt helper rather than the inline Cmd-to-0 encoding used by the
        /// simple-latch methods.
        /// </summary>
        public override MotionControllerResult LatchSetSource(int ltc, int axis, PositionSources source)
        {
            bool ret = Client.LatchSetSource(ltc, ToAxisIndex(axis), PositionSourceToInt(source));
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// PositionSourceFromInt decodes the code, and source is written only when Client succeeds.
        /// </summary>
        public override MotionControllerResult LatchGetSource(int ltc, int axis, ref PositionSources source)
        {
            int _source = 0;

            bool ret = Client.LatchGetSource(ltc, ToAxisIndex(axis), ref _source);
            if (ret)
            {
                source = PositionSourceFromInt(_source);

                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Resets a whole channel by number; the channel goes to Client as given.
        /// </summary>
        public override MotionControllerResult LatchReset(int ltc)
        {
            bool ret = Client.LatchReset(ltc);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Checks the connection, then lets Client write num directly for one axis on the channel.
        /// </summary>
        public override MotionControllerResult LatchGetAxisValueNum(int ltc, int axis, ref int num)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            bool ret = Client.LatchGetNumber(ltc, ToAxisIndex(axis), ref num);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// value is written by Client as a double, so no widening or truncation happens here.
        /// </summary>
        public override MotionControllerResult LatchGetAxisValue(int ltc, int axis, ref double value)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            bool ret = Client.LatchGetValue(ltc, ToAxisIndex(axis), ref value);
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
        /// Uses the same mode and logic code tables as the 16-channel LatchSetLTCMode, so unmatched
        /// values are again sent as 0. enable, ioin and filter pass through unchanged.
        /// </summary>
        public override MotionControllerResult SoftLatchSetLTCMode(int ltc, bool enable, LatchModes mode, int ioin,
            LatchLogics logic, double filter)
        {
            int _mode = 0;
            switch (mode)
            {
                case LatchModes.Single:
                    _mode = 0;
                    break;
                case LatchModes.Continuous:
                    _mode = 1;
                    break;
            }

            int _logic = 0;
            switch (logic)
            {
                case LatchLogics.Down:
                    _logic = 0;
                    break;
                case LatchLogics.Up:
                    _logic = 1;
                    break;
                case LatchLogics.Both:
                    _logic = 2;
                    break;
            }

            bool ret = Client.SoftLatchSetMode(ltc, enable, _mode, ioin, _logic, filter);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// enable, ioin and filter are written by Client directly. mode and logic are decoded
        /// afterwards only on success, and an unmatched code leaves the caller's value.
        /// </summary>
        public override MotionControllerResult SoftLatchGetLTCMode(int ltc, ref bool enable, ref LatchModes mode, ref int ioin,
            ref LatchLogics logic, ref double filter)
        {
            int _mode = 0;
            int _logic = 0;

            bool ret = Client.SoftLatchGetMode(ltc, ref enable, ref _mode, ref ioin, ref _logic, ref filter);
            if (ret)
            {
                switch (_mode)
                {
                    case 0:
                        mode = LatchModes.Single;
                        break;
                    case 1:
                        mode = LatchModes.Continuous;
                        break;
                }

                switch (_logic)
                {
                    case 0:
                        logic = LatchLogics.Down;
                        break;
                    case 1:
                        logic = LatchLogics.Up;
                        break;
                    case 2:
                        logic = LatchLogics.Both;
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
        /// Like LatchSetSource, it maps the axis through ToAxisIndex and the source through
        /// PositionSourceToInt.
        /// </summary>
        public override MotionControllerResult SoftLatchSetSource(int ltc, int axis, PositionSources source)
        {
            bool ret = Client.SoftLatchSetSource(ltc, ToAxisIndex(axis), PositionSourceToInt(source));
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// source is decoded with PositionSourceFromInt and only on success.
        /// </summary>
        public override MotionControllerResult SoftLatchGetSource(int ltc, int axis, ref PositionSources source)
        {
            int _source = 0;

            bool ret = Client.SoftLatchGetSource(ltc, ToAxisIndex(axis), ref _source);
            if (ret)
            {
                source = PositionSourceFromInt(_source);

                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Resets the channel by its raw number.
        /// </summary>
        public override MotionControllerResult SoftLatchReset(int ltc)
        {
            bool ret = Client.SoftLatchReset(ltc);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Checks the connection, then lets Client fill num directly.
        /// </summary>
        public override MotionControllerResult SoftLatchGetAxisValueNum(int ltc, int axis, ref int num)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            bool ret = Client.SoftLatchGetNumber(ltc, ToAxisIndex(axis), ref num);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Checks the connection, then lets Client write the double value directly.
        /// </summary>
        public override MotionControllerResult SoftLatchGetAxisValue(int ltc, int axis, ref double value)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            bool ret = Client.SoftLatchGetValue(ltc, ToAxisIndex(axis), ref value);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

#region Handwheeler
        /// <summary>
        /// High is sent as 0 and Low as 1. Any other enum value keeps the initial 0 and is sent as
        /// High.
        /// </summary>
        public override MotionControllerResult HandwheelSetChannel(HandwheelChannelTypes type)
        {
            bool ret = false;
            UInt16 _type = 0;

            switch (type)
            {
                case HandwheelChannelTypes.High:
                    _type = 0;
                    break;
                case HandwheelChannelTypes.Low:
                    _type = 1;
                    break;
            }

            ret = Client.SetHandwheelChannel(_type);

            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Code 0 reads as High and any nonzero code as Low.
        /// </summary>
        public override MotionControllerResult HandwheelGetChannel(ref HandwheelChannelTypes type)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            bool ret = false;
            UInt16 _type = 0;

            ret = Client.GetHandwheelChannel(ref _type);
            if (ret)
            {
                type = (_type == 0 ? HandwheelChannelTypes.High : HandwheelChannelTypes.Low);

                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// The mode code comes from HandwheelModeToInt and multi goes as given. The last argument
        /// is always 0.0.
        /// </summary>
        public override MotionControllerResult HandwheelSetMode(int axis, HandwheelModes mode, int multi)
        {
            bool ret = false;
            UInt16 _mode = (UInt16)HandwheelModeToInt(mode);

            ret = Client.SetHandwheelInmode(ToAxisIndex(axis), _mode, multi, 0.0);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Client also reports a filter value, but only mode and multi reach the caller. multi is
        /// written by Client directly.
        /// </summary>
        public override MotionControllerResult HandwheelGetMode(int axis, ref HandwheelModes mode, ref int multi)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            bool ret = false;
            UInt16 _mode = 0;
            double filter = 0;

            ret = Client.GetHandwheelInmode(ToAxisIndex(axis), ref _mode, ref multi, ref filter);
            if (ret)
            {
                mode = HandwheelModeFromInt(_mode);

                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Each axis is mapped through ToAxisIndex and narrowed to UInt16, and the count sent is
        /// _axis.Length. multi is forwarded as given, with no length check against axis.
        /// </summary>
        public override MotionControllerResult HandwheelSetMode(HandwheelModes mode, int[] axis, int[] multi)
        {
            bool ret = false;
            UInt16 _mode = (UInt16)HandwheelModeToInt(mode);
            UInt16[] _axis = new UInt16[axis.Length];
            for (int i = 0; i < axis.Length; i++)
            {
                _axis[i] = (UInt16)ToAxisIndex(axis[i]);
            }

            ret = Client.SetHandwheelInmodeExtern(_mode, (UInt16)_axis.Length, _axis, multi);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads the multi-axis handwheel setup into new arrays sized to the count Client reports.
        /// </summary>
        public override MotionControllerResult HandwheelGetMode(ref HandwheelModes mode, ref int[] axis, ref int[] multi)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            bool ret = false;
            UInt16 _mode = 0;
            // axisNum starts at 16 and is passed by ref. Going in, it matches the size of the
            // _axis and _multi buffers, and coming back it holds the count that sizes the outputs.
            UInt16 axisNum = (UInt16)16;
            UInt16[] _axis = new UInt16[(int)axisNum];
            int[] _multi = new int[(int)axisNum];

            ret = Client.GetHandwheelInmodeExtern(ref _mode, ref axisNum, _axis, _multi);
            if (ret)
            {
                // If Client reports axisNum 3, both outputs get three entries copied from the
                // start of the buffers. The axis entries are copied as returned and not mapped
                // back through any axis conversion.
                axis = new int[(int)axisNum];
                multi = new int[(int)axisNum];
                for (UInt16 i = 0; i < axisNum; i++)
                {
                    axis[i] = _axis[i];
                    multi[i] = _multi[i];
                }
                mode = HandwheelModeFromInt(_mode);

                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Maps the axis through ToAxisIndex and returns only Client's result.
        /// </summary>
        public override MotionControllerResult HandwheelMove(int axis)
        {
            bool ret = false;

            ret = Client.HandwheelMove(ToAxisIndex(axis));
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Delegates to SetEncoderPositionEx with ch and pos unchanged and returns its result as
        /// is.
        /// </summary>
        public override MotionControllerResult HandwheelSetEncoder(int ch, int pos)
        {
            return this.SetEncoderPositionEx(ch, pos);
        }

        /// <summary>
        /// Delegates to GetEncoderPositionEx, so any connection handling is whatever that method
        /// does.
        /// </summary>
        public override MotionControllerResult HandwheelGetEncoder(int ch, ref int pos)
        {
            return this.GetEncoderPositionEx(ch, ref pos);
        }
#endregion

#region 通用IO PWM
        /// <summary>
        /// Sends the global enable as 1 or 0, with no connection check.
        /// </summary>
        public override MotionControllerResult PWMSetEnable(bool enanble)
        {
            bool ret = false;

            ret = Client.SetPwmEnable((UInt16)(enanble ? 1 : 0));
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Checks the connection, then treats any nonzero enable code as true.
        /// </summary>
        public override MotionControllerResult PWMGetEnable(ref bool enable)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            bool ret = false;
            UInt16 _enable = 0;

            ret = Client.GetPwmEnable(ref _enable);
            if (ret)
            {
                enable = (_enable == 0 ? false : true);

                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// channel is narrowed to UInt16, while duty and freq pass through as doubles.
        /// </summary>
        public override MotionControllerResult PWMSetOutput(int channel, double duty, double freq)
        {
            bool ret = false;
            ret = Client.SetPwmOutput((UInt16)channel, duty, freq);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// duty and freq are refs filled by Client directly.
        /// </summary>
        public override MotionControllerResult PWMGetOutput(int channel, ref double duty, ref double freq)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            bool ret = false;
            ret = Client.GetPwmOutput((UInt16)channel, ref duty, ref freq);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Sets the per-channel enable. channel is narrowed to UInt16 and the flag is sent as 1 or
        /// 0.
        /// </summary>
        public override MotionControllerResult PWMSetEnableExtern(int channel, bool enanble)
        {
            bool ret = false;
            ret = Client.SetPwmEnableExtern((UInt16)channel, (UInt16)(enanble ? 1 : 0));
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        public override MotionControllerResult PWMGetEnableExtern(int channel, ref bool enable)
        {
            bool ret = false;
            UInt16 _enable = 0;
            ret = Client.GetPwmEnableExtern((UInt16)channel, ref _enable);
            // enable is assigned before ret is checked, so the caller receives a value on Error
            // too. That value comes from _enable, which starts at 0.
            enable = (_enable == 0 ? false : true);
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

#region 通用IO DA
        /// <summary>
        /// Sends the global DA enable as 1 or 0.
        /// </summary>
        public override MotionControllerResult DASetEnable(bool enable)
        {
            bool ret = false;

            ret = Client.SetDaEnable((UInt16)(enable ? 1 : 0));
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Checks the connection, then reads any nonzero code as enabled.
        /// </summary>
        public override MotionControllerResult DAGetEnable(ref bool enable)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            bool ret = false;
            UInt16 _enable = 0;

            ret = Client.GetDaEnable(ref _enable);
            if (ret)
            {
                enable = (_enable == 0 ? false : true);

                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// channel is narrowed to UInt16, and vout is sent unchanged.
        /// </summary>
        public override MotionControllerResult DASetOutput(int channel, double vout)
        {
            bool ret = false;
            ret = Client.SetDaOutput((UInt16)channel, vout);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// vout is filled by Client directly for the narrowed channel.
        /// </summary>
        public override MotionControllerResult DAGetOutput(int channel, ref double vout)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            bool ret = false;
            ret = Client.GetDaOutput((UInt16)channel, ref vout);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads an analog input into the ref named vout. Client writes it directly, and the
        /// channel is narrowed to UInt16.
        /// </summary>
        public override MotionControllerResult ADGetInput(int channel, ref double vout)
        {
            if (!this.IsConnected) return MotionControllerResult.NoConnect;
            bool ret = false;
            ret = Client.GetADInput((UInt16)channel, ref vout);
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
    }
}
