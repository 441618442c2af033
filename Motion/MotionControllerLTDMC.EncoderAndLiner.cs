/*
 * Wraps the motion card client for axis run modes, speed and target changes, stop reasons, encoder
 * positions and modes, and continuous interpolation queues, translating the card's numeric codes
 * into this library's enums and its boolean results into MotionControllerResult. The axis and
 * encoder methods first check IsConnected and then, where units matter, pick the unit-based or
 * pulse-based Client call from AxisFeature, with Unit taking precedence. Each interpolation queue
 * has a LinerDataItem in LinerDatas whose flags and item list are shared between the caller's
 * thread and a thread-pool worker, LinerHander. The expected order is SetLinerProfile to store the
 * speed profile, then LinerBegin to open the card list, apply the profile and start the worker,
 * then LinerEnd to mark the end and wait for completion. LinerPause, LinerStart and LinerStop only
 * change flags the worker polls and send the matching card command.
 */
using System;
using System.Threading;

namespace Evmenex.DMC.IDE.Motion
{
    public partial class MotionControllerLTDMC : MotionControllerBase
    {
        /// <summary>
        /// 获得轴运行模式
        /// </summary>
        /// <param name="axis">轴号(从1开始)</param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public override MotionControllerResult GetAxisRunMode(int axis, ref AxisRunModes mode)
        {
            // NoConnect is returned before any card call; the ref mode is only written when the
            // card read succeeds, so on NoConnect or Error the caller's value is left as it was.
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool ret = false;
            // Holds the raw run-mode code from the card; it is only translated when the call
            // reports success.
            ushort umode = 0;
            ret = Client.GetAxisRunMode(ToAxisIndex(axis), ref umode);
            if (ret)
            {
                // Codes 0 to 29 are mapped one by one to named AxisRunModes members; for example a
                // card value of 2 yields VMove and 9 yields Line.
                switch (umode)
                {
                    case 0:
                        mode = AxisRunModes.Idle;
                        break;
                    case 1:
                        mode = AxisRunModes.PMove;
                        break;
                    case 2:
                        mode = AxisRunModes.VMove;
                        break;
                    case 3:
                        mode = AxisRunModes.HMove;
                        break;
                    case 4:
                        mode = AxisRunModes.Handwheel;
                        break;
                    case 5:
                        mode = AxisRunModes.Ptt_Pts;
                        break;
                    case 6:
                        mode = AxisRunModes.Pvt_Pvts;
                        break;
                    case 7:
                        mode = AxisRunModes.Gear;
                        break;
                    case 8:
                        mode = AxisRunModes.Cam;
                        break;
                    case 9:
                        mode = AxisRunModes.Line;
                        break;
                    case 10:
                        mode = AxisRunModes.Continue;
                        break;
                    case 11:
                        mode = AxisRunModes.Stoping;
                        break;
                    case 12:
                        mode = AxisRunModes.Limit;
                        break;
                    case 13:
                        mode = AxisRunModes.PP_MODE;
                        break;
                    case 14:
                        mode = AxisRunModes.E_GANTRY_MODE;
                        break;
                    case 15:
                        mode = AxisRunModes.ETC_BUS_ERROR_MODE;
                        break;
                    case 16:
                        mode = AxisRunModes.RTEX_BUS_ERROR_MODE;
                        break;
                    case 17:
                        mode = AxisRunModes.E_GANTRY_MODE_OUT;
                        break;
                    case 18:
                        mode = AxisRunModes.UMove;
                        break;
                    case 19:
                        mode = AxisRunModes.FollowMove;
                        break;
                    case 20:
                        mode = AxisRunModes.SineAscillateMode;
                        break;
                    case 21:
                        mode = AxisRunModes.FollowLinerVelMode;
                        break;
                    case 22:
                        mode = AxisRunModes.TorqueMode;
                        break;
                    case 23:
                        mode = AxisRunModes.BufferMode;
                        break;
                    case 24:
                        mode = AxisRunModes.PvMode;
                        break;
                    case 25:
                        mode = AxisRunModes.PMoveCrdPause;
                        break;
                    case 26:
                        mode = AxisRunModes.FOLLOW_SEG_TANGENT_MODE;
                        break;
                    case 27:
                        mode = AxisRunModes.FOLLOW_TANGENT_MODE;
                        break;
                    case 28:
                        mode = AxisRunModes.MOTION_MODE_TRAJ_DISP_FOLLOW;
                        break;
                    case 29:
                        mode = AxisRunModes.MOTION_MODE_TRAJ_NORM_FOLLOW;
                        break;
                    // Codes above 29 are cast straight into the enum, so a value such as 30 comes
                    // back as (AxisRunModes)30 rather than failing; code comparing the result
                    // against named members must allow for unnamed values.
                    default:
                        mode = (AxisRunModes)umode;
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
        /// 运动中改变速度
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="speed"></param>
        /// <param name="acc"></param>
        /// <returns></returns>
        public override MotionControllerResult ChangeMoveSpeed(int axis, double speed, double acc)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool ret = false;
            // Unit is checked before Pulse, so a controller advertising both always takes the
            // unit-based call, with speed and acc in the card's user units; otherwise they are
            // passed as pulse-based values.
            if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
            {
                ret = Client.ChangeSpeedUnit(ToAxisIndex(axis), speed, acc);
            }
            else if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Pulse))
            {
                ret = Client.ChangeSpeed(ToAxisIndex(axis), speed, acc);
            }
            else
            {
                // Neither position mode advertised means no card call at all and NoSupport is
                // returned.
                return MotionControllerResult.NoSupport;
            }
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
        /// 改变目标位置
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        public override MotionControllerResult ResetTargetPosition(int axis, double position)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool ret = false;
            // Same Unit-before-Pulse precedence as ChangeMoveSpeed; the unit call keeps the full
            // double position.
            if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
            {
                ret = Client.ResetTargetPositionUnit(ToAxisIndex(axis), position);
            }
            else if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Pulse))
            {
                // In pulse mode the position is truncated toward zero by the cast, e.g. 1234.9
                // becomes 1234 and -3.7 becomes -3; the trailing 0 is a fixed third argument.
                ret = Client.ResetTargetPosition(ToAxisIndex(axis), (int)(position), 0);
            }
            else
            {
                return MotionControllerResult.NoSupport;
            }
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
        /// 修改目标位置
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        public override MotionControllerResult UpdateTargetPosition(int axis, double position)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool ret = false;
            // Follows the same mode choice and conversion as ResetTargetPosition, only calling the
            // Update variants of the card functions.
            if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
            {
                ret = Client.UpdateTargetPositionUnit(ToAxisIndex(axis), position);
            }
            else if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Pulse))
            {
                // The cast drops the fraction exactly as in ResetTargetPosition, so 99.99 is sent
                // as 99 pulses.
                ret = Client.UpdateTargetPosition(ToAxisIndex(axis), (int)(position), 0);
            }
            else
            {
                return MotionControllerResult.NoSupport;
            }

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
        /// 获得停住原因
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="reason">0表示正常运行停止,下面为bit位标记;
        /// bit0基本伺服报警引起的停止;
        /// bit1主设备模块触发停止;
        /// bit2 设备模块主动停止或者回原点方式5主动停止;
        /// bit3负限位触发停止;
        /// bit4正限位触发停止;
        /// bit5立即急停;
        /// bit6减速急停;
        /// bit7外部asynaxisb 触发正限位急停或者回原点方式5触发停止
        /// bit8回原点限位触发停止(例如搜索HOME使用限位时触发停止);
        /// bit9EZ 信号触发停止;
        /// bit10EMG 信号触发停止;
        /// bit11 超出硬件限位位置停止的长度
        /// （软限位最大长度不超过原点位置到硬限位位置减1）</param>
        /// <returns></returns>
        public override MotionControllerResult GetStopReason(int axis, ref int reason)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool ret = false;
            // The card writes the bit mask straight into reason; for example a value of 24 has
            // bits 3 and 4 set, the two limit bits listed in the summary.
            ret = Client.GetStopReason(ToAxisIndex(axis), ref reason);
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
        /// 清除停住原因
        /// </summary>
        /// <param name="axis"></param>
        /// <returns></returns>
        public override MotionControllerResult ClearStopReason(int axis)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool ret = false;
            // Clears the card's stored stop reason for the axis; the result reflects only whether
            // the Client call succeeded.
            ret = Client.ClearStopReason(ToAxisIndex(axis));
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
        /// 获得当前编码器位置
        /// </summary>
        /// <param name="axis">轴号(从1开始)</param>
        /// <param name="pos"></param>
        /// <returns></returns>
        public override MotionControllerResult GetEncoderPosition(int axis, ref double pos)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool ret = false;
            // Unit mode reads a double position directly; pulse mode reads an integer count
            // instead.
            if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
            {
                ret = Client.GetEncoderUnit(ToAxisIndex(axis), ref pos);
            }
            else if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Pulse))
            {
                // The integer pulse count is widened into the double pos without loss, e.g. -5000
                // becomes -5000.0; pos is assigned even when the call fails, taking whatever pos0
                // then holds.
                int pos0 = 0;
                ret = Client.GetEncoder(ToAxisIndex(axis), ref pos0);
                pos = pos0;
            }
            else
            {
                return MotionControllerResult.NoSupport;
            }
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
        /// 设置当前编码器位置
        /// </summary>
        /// <param name="axis">轴号(从1开始)</param>
        /// <param name="pos"></param>
        /// <returns></returns>
        public override MotionControllerResult SetEncoderPosition(int axis, double pos)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool ret = false;
            if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
            {
                // With EtherCAT or RTEX enabled the write is skipped and Success is reported
                // without contacting the card, so a Success result here does not show whether the
                // encoder value changed.
                if (EtherCATFeature.Enabled || RTEXFeature.Enabled)
                    return MotionControllerResult.Success;

                ret = Client.SetEncoderUnit(ToAxisIndex(axis), pos);
            }
            else if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Pulse))
            {
                // The same bus check is repeated in the pulse branch so neither mode writes the
                // encoder while a bus is enabled.
                if (EtherCATFeature.Enabled || RTEXFeature.Enabled)
                    return MotionControllerResult.Success;

                // The double is truncated to whole pulses, e.g. 10.8 is written as 10.
                ret = Client.SetEncoder(ToAxisIndex(axis), (int)(pos));
            }
            else
            {
                return MotionControllerResult.NoSupport;
            }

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
        /// 获得轴额外的编码器位置
        /// </summary>
        /// <param name="enc">编码器号(从1开始)</param>
        /// <param name="pos"></param>
        /// <returns></returns>
        public override MotionControllerResult GetEncoderPositionEx(int enc, ref int pos)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool ret = false;
            // The encoder number is cast to ushort and passed as given, without the ToAxisIndex
            // step used for axis numbers.
            ret = Client.GetExtraEncoder((ushort)enc, ref pos);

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
        /// 设置轴额外的编码器位置
        /// </summary>
        /// <param name="enc">编码器号(从1开始)</param>
        /// <param name="pos"></param>
        /// <returns></returns>
        public override MotionControllerResult SetEncoderPositionEx(int enc, int pos)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool ret = false;
            // Mirrors GetEncoderPositionEx: the same direct ushort cast of enc, with an integer
            // position written unchanged.
            ret = Client.SetExtraEncoder((ushort)enc, pos);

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
        /// 获取编码器模式
        /// </summary>
        /// <param name="enc"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public override MotionControllerResult GetEncoderModeEx(int enc, ref EncodeModes mode)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool ret = false;
            int fmode = 0;
            int fpulse = 0;
            // The card reports the counting method in fmode and the multiplication factor in
            // fpulse; enc is passed as an int without conversion.
            ret = Client.GetExtraEncoderMode(enc,ref fmode, ref fpulse);
            if (ret)
            {
                // fmode 0 yields PulseDir whatever fpulse holds; fmode 1 selects an AB mode by the
                // factor, e.g. fpulse 2 gives ABx2.
                switch (fmode)
                {
                    case 0:
                        mode = EncodeModes.PulseDir;
                        break;
                    case 1:
                        switch (fpulse)
                        {
                            case 1:
                                mode = EncodeModes.ABx1;
                                break;
                            case 2:
                                mode = EncodeModes.ABx2;
                                break;
                            case 4:
                                mode = EncodeModes.ABx4;
                                break;
                            // Any other factor under fmode 1, such as 3, is reported as ABx4.
                            default:
                                mode = EncodeModes.ABx4;
                                break;
                        }
                        break;
                    // For any other fmode the caller's mode is left untouched, yet Success is
                    // still returned because the card read itself worked.
                    default:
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
        /// 设置编码器模式
        /// </summary>
        /// <param name="enc"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public override MotionControllerResult SetEncoderModeEx(int enc, EncodeModes mode)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool ret = false;

            int fmode = 0;
            int fpulse = 0;
            // Inverse of the mapping in GetEncoderModeEx: PulseDir is sent as fmode 0 with factor
            // 1, and ABx1, ABx2 and ABx4 as fmode 1 with factor 1, 2 or 4.
            switch (mode)
            {
                case EncodeModes.PulseDir:
                    fmode = 0;
                    fpulse = 1;
                    break;
                case EncodeModes.ABx1:
                    fmode = 1;
                    fpulse = 1;
                    break;
                case EncodeModes.ABx2:
                    fmode = 1;
                    fpulse = 2;
                    break;
                case EncodeModes.ABx4:
                    fmode = 1;
                    fpulse = 4;
                    break;
                // DirPulse and any unlisted mode leave both values at their initial 0, so the card
                // receives fmode 0 and fpulse 0.
                case EncodeModes.DirPulse:
                    break;
                default:
                    break;
            }
            ret = Client.SetExtraEncoderMode(enc, fmode, fpulse);
            if (ret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }


#region 连续插补相关

        /// <summary>
        /// 设置某插补控制模式的插补速度规划
        /// 必须插补运行结束后设置
        /// </summary>
        /// <param name="liner"></param>
        /// <param name="profile"></param>
        /// <returns></returns>
        public override MotionControllerResult SetLinerProfile(int liner, LinerProfile profile)
        {
            // The profile is stored on the queue before any card call, so LinerBegin uses it even
            // when the card rejects the values. A rejected card call is reported as Error.
            LinerDataItem data = LinerDatas[liner];
            data.LinerProfile = profile;
            bool ret = false;
            // Single mode picks the unit or multi-coordinate vector profile call from the Unit
            // feature and then sends the S-curve separately; a failing speed call returns before
            // the S-curve is sent.
            if (data.LinerMode == LinerModes.Single)
            {
                if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
                {
                    ret = Client.SetVectorProfileUnit((ushort)liner, profile.StartSpeed,
                        profile.Speed, profile.Acc, profile.Dec, profile.EndSpeed);
                    if (!ret)
                    { return MotionControllerResult.Error; }
                }
                else
                {
                    ret = Client.SetVectorProfileMulticoor((ushort)liner, profile.StartSpeed,
                        profile.Speed, profile.Acc, profile.Dec, profile.EndSpeed);
                    if (!ret)
                    { return MotionControllerResult.Error; }
                }
                ret = Client.SetVectorSProfile((ushort)liner, profile.SCurve);
                if (!ret)
                { return MotionControllerResult.Error; }
            }
            else if (data.LinerMode == LinerModes.Buffer)
            {
                // Buffer mode always uses the unit-based call and does not send SCurve here;
                // LinerBegin sends it after the list is opened. A queue in any other mode makes no
                // card call but still returns Success with the profile stored.
                ret = Client.SetVectorProfileUnit((ushort)liner, profile.StartSpeed,
                    profile.Speed, profile.Acc, profile.Dec, profile.EndSpeed);

                if (!ret)
                { return MotionControllerResult.Error; }
            }
            return MotionControllerResult.Success;
        }

        /// <summary>
        /// 获取某插补控制模式的插补速度规划
        /// </summary>
        /// <param name="liner"></param>
        /// <param name="profile"></param>
        /// <returns></returns>
        public override MotionControllerResult GetLinerProfile(int liner, LinerProfile profile)
        {
            // Fills the caller's profile object in place and returns Success on every path; each
            // field is overwritten only when its own card read succeeds, so failed reads leave the
            // object's earlier values.
            bool ret = false;
            LinerDataItem data = LinerDatas[liner];
            double vs = 0;
            double vel = 0;
            double acc = 0;
            double dec = 0;
            double ve = 0;
            // The read uses the same call family SetLinerProfile chose for writing: Single follows
            // the Unit feature, Buffer always uses the unit variant.
            if (data.LinerMode == LinerModes.Single)
            {
                if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
                {
                    ret = Client.GetVectorProfileUnit((ushort)liner, ref vs,
                        ref vel, ref acc, ref dec, ref ve);
                    if (ret)
                    {
                        profile.StartSpeed = vs;
                        profile.Speed = vel;
                        profile.EndSpeed = ve;
                        profile.Acc = acc;
                        profile.Dec = dec;
                    }
                }
                else
                {
                    ret = Client.GetVectorProfileMulticoor((ushort)liner, ref vs,
                        ref vel, ref acc, ref dec, ref ve);
                    if (ret)
                    {
                        profile.StartSpeed = vs;
                        profile.Speed = vel;
                        profile.EndSpeed = ve;
                        profile.Acc = acc;
                        profile.Dec = dec;
                    }
                }
            }
            else if (data.LinerMode == LinerModes.Buffer)
            {
                ret = Client.GetVectorProfileUnit((ushort)liner, ref vs,
                    ref vel, ref acc, ref dec, ref ve);
                if (ret)
                {
                    profile.StartSpeed = vs;
                    profile.Speed = vel;
                    profile.EndSpeed = ve;
                    profile.Acc = acc;
                    profile.Dec = dec;
                }
            }

            // The S-curve value is read for every queue mode, including modes that match neither
            // branch above.
            double sValue = 0;
            ret = Client.GetVectorSProfile((ushort)liner, ref sValue);
            if (ret)
            {
                profile.SCurve = sValue;
            }

            // The extra settings below are read only for Buffer queues, each guarded by its own
            // feature flag so unsupported card functions are never called.
            if (data.LinerMode == LinerModes.Buffer)
            {
                ushort enable = 0;
                double s = 0;
                double tol = 0;
                
                //圆弧走直线
                if (LinerFeature.LinerArcLimit)
                {
                    enable = 0;
                    s = 0;
                    tol = 0;
                    // The card returns enable, tolerance and a second value; only the enable flag
                    // is kept, turned into a bool where any non-zero value means true.
                    ret = Client.GetArcLimit((ushort)liner, ref enable, ref tol, ref s);
                    if (ret)
                    {
                        profile.ArcLimit = (enable == 0 ? false : true);
                    }
                }

                //前瞻预处理
                int num = 0;
                if (LinerFeature.LinerBufferLookAhead)
                {
                    enable = 0;
                    num = 0;
                    s = 0;
                    tol = 0;
                    // Reference order is enable, count, then two doubles; the first double lands
                    // in LookAheadTolerance and the second in LookAheadAcc, the same positional
                    // order LinerBegin passes to ContiSetLookaheadMode.
                    ret = Client.ContiGetLookaheadMode((ushort)liner,
                        ref enable, ref num, ref s, ref tol);
                    if (ret)
                    {
                        profile.LookAheadMode = (MotionControllerLookAheadModes)enable;
                        profile.LookAheadSegments = num;
                        profile.LookAheadTolerance = s;
                        profile.LookAheadAcc = tol;
                    }
                }

                //PWM                
                int pwm_num = 0;
                if (PWMFeature.Enabled)
                {
                    enable = 0;
                    ret = Client.GetPwmEnable(ref enable);
                    if (ret)
                    {
                        profile.PWMEnable = (enable == 0 ? false : true);
                    }
                    
                    // PWM arrays are reallocated to PWMFeature.Num entries on every call,
                    // replacing earlier arrays in the profile; a channel whose read fails keeps 0
                    // in that slot.
                    pwm_num = PWMFeature.Num;
                    profile.PWMOnDuty = new double[pwm_num];
                    profile.PWMOffDuty = new double[pwm_num];
                    profile.PWMFre = new double[pwm_num];
                    profile.PWMFollowMode = new PWMFollowModes[pwm_num];
                    profile.PWMFollowMaxVel = new double[pwm_num];
                    profile.PWMFollowDuty = new double[pwm_num];
                    profile.PWMFollowFre = new double[pwm_num];
                    for (int i = 0; i < pwm_num; i++)
                    {
                        double onDuty = 0;
                        double offDuty = 0;
                        ret = Client.GetPwmOnoffDuty((ushort)i, ref onDuty, ref offDuty);
                        if (ret)
                        {
                            profile.PWMOnDuty[i] = onDuty;
                            profile.PWMOffDuty[i] = offDuty;
                        }   

                        double duty = 0;
                        double fre = 0;
                        // Only the frequency from the output read is kept; the duty value is
                        // discarded.
                        ret = Client.GetPwmOutput((ushort)i, ref duty, ref fre);
                        if (ret)
                        {
                            profile.PWMFre[i] = fre;
                        }

                        ushort mode = 0;
                        double vel2 = 0;
                        double param = 0;
                        double param1 = 0;
                        ret = Client.ContiGetPwmFollowSpeed((ushort)liner, (ushort)i,
                            ref mode, ref vel2, ref param, ref param1);
                        if (ret)
                        {
                            // The card's numeric follow mode is converted by PWMFollowModeFromInt
                            // before it decides which parameter is duty and which is frequency.
                            profile.PWMFollowMode[i] = PWMFollowModeFromInt(mode);
                            profile.PWMFollowMaxVel[i] = vel2;
                            // FollowDuty stores the first parameter as duty and the second as
                            // frequency, FollowFre the reverse; LinerBegin applies the same swap
                            // when writing, and any other mode leaves both slots at 0.
                            switch (profile.PWMFollowMode[i])
                            {

                                case PWMFollowModes.FollowDuty:
                                    profile.PWMFollowDuty[i] = param;
                                    profile.PWMFollowFre[i] = param1;
                                    break;
                                case PWMFollowModes.FollowFre:
                                    profile.PWMFollowDuty[i] = param1;
                                    profile.PWMFollowFre[i] = param;
                                    break;
                            }                            
                        }
                    }
                }

                //DA


                if (LinerFeature.LinerBufferActionsHas(LinerActions.DA))
                {
                    // DA follow-enable flags are read per axis index from 0 to AxisNum - 1,
                    // passing the raw loop index rather than a ToAxisIndex result, so the array
                    // lines up with LinerBegin's write loop.
                    int daAxisNum = AxisFeature.AxisNum;
                    profile.DAEncoderEnabled = new bool[daAxisNum];
                    bool bl = false;
                    for (int i = 0; i < daAxisNum; i++)
                    {
                        Client.GetEncoderDAFollowEnable(i, ref bl);
                        profile.DAEncoderEnabled[i] = bl;
                    }

                    int da_num = DAFeature.Num;
                    profile.DAMaxVel = new double[da_num];
                    profile.DAMaxValue = new double[da_num];
                    profile.DAAccOffset = new double[da_num];
                    profile.DADecOffset = new double[da_num];
                    profile.DAAccDist = new double[da_num];
                    profile.DADecDist = new double[da_num];
                    double maxVel = 0;
                    double maxValue = 0;
                    double accOffset = 0;
                    double decOffset = 0;
                    double accDist = 0;
                    double decDist = 0;
                    // One set of DA follow parameters is read per DA channel from 0 to
                    // DAFeature.Num - 1, reusing the same locals for every channel.
                    for (int i = 0; i < da_num; i++)
                    {
                        Client.ContiGetDAFollowSpeed((ushort)liner, (ushort)i, ref maxVel,
                            ref maxValue, ref accOffset, ref decOffset, ref accDist, ref decDist);
                        profile.DAMaxVel[i] = maxVel;
                        profile.DAMaxValue[i] = maxValue;
                        profile.DAAccOffset[i] = accOffset;
                        profile.DADecOffset[i] = decOffset;
                        profile.DAAccDist[i] = accDist;
                        profile.DADecDist[i] = decDist;
                    }
                }
            }

            return MotionControllerResult.Success;
        }

        /// <summary>
        /// 启动插补队列()
        /// </summary>
        /// <param name="liner"></param>
        /// <returns></returns>
        public override MotionControllerResult LinerStart(int liner)
        {
            bool ret = false;
            LinerDataItem data = LinerDatas[liner];
            // The pause flag is cleared before the card restarts the list so that LinerHander,
            // which spins while IsLinerPause is set, resumes feeding items.
            if (data.IsLinerPause)
            {
                data.IsLinerPause = false;
            }
            //恢复插补运动，显示运动中状态
            ret = Client.ContiStartList((ushort)liner);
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
        /// 暂停插补队列
        /// </summary>
        /// <param name="liner"></param>
        /// <returns></returns>
        public override MotionControllerResult LinerPause(int liner)
        {
            bool ret = false;
            LinerDataItem data = LinerDatas[liner];
            // The flag is set before the card command so the worker stops sending new items, and
            // it stays set even if the card call fails.
            data.IsLinerPause = true;
            //暂停插补运动，显示暂停状态
            if (data.LinerMode == LinerModes.Single)
                ret = Client.StopMulticoor((ushort)liner, (ushort)0);
            else
                ret = Client.ContiPauseList((ushort)liner);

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
        /// 中止队列 
        /// </summary>
        /// <param name="liner">插补队列号(从1开始)</param>
        /// <param name="slow">是否减速停止 否--立即停止</param>
        /// <returns></returns>
        public override MotionControllerResult LinerStop(int liner, bool slow)
        {
            bool ret = false;
            LinerDataItem data = LinerDatas[liner];
            // IsLinerStop makes LinerHander return at its next check and releases LinerEnd's first
            // wait loop; the pause flag is cleared as well because the worker's pause loop tests
            // only IsLinerPause and would otherwise keep spinning.
            data.IsLinerStop = true;
            data.IsLinerPause = false;
            //结束插补运动，显示伺服锁定状态
            if (data.LinerMode == LinerModes.Single)
                ret = Client.StopMulticoor((ushort)liner, (ushort)(slow ? 0 : 1));
            else
                ret = Client.ContiStopList((ushort)liner, (ushort)(slow ? 0 : 1));
            // slow true is sent as 0 and false as 1; LinerPause's Single branch sends the same 0,
            // so pausing a Single queue is a decelerating stop of the coordinate system.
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
        /// 返回当前已经完成的曲线段表号
        /// </summary>
        /// <param name="liner"></param>
        /// <param name="mark">窗口标记</param>
        /// <returns></returns>
        public override MotionControllerResult LinerGetCurrentMark(int liner, ref int mark)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool ret = false;
            // The card writes the mark of the latest completed segment straight into the ref
            // argument.
            ret = Client.ContiReadCurrentMark((ushort)liner, ref mark);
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
        /// 返回当前插补缓冲区的剩余空间
        /// </summary>
        /// <param name="liner"></param>
        /// <param name="count">数量</param>
        /// <returns></returns>
        public override MotionControllerResult LinerGetRemainBuffer(int liner, ref int count)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool ret = false;
            // count receives the number of free slots in the card's interpolation buffer, the same
            // value LinerHander polls before each send.
            ret = Client.ContiRemainSpace((ushort)liner, ref count);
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
        /// 获得连续插补缓冲区状态
        /// 曲线缓冲区位空时，说明曲线插补段缓存为空，不能继续设置连续插补数据
        /// </summary>
        /// <param name="liner"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public override MotionControllerResult LinerGetBufferState(int liner, ref LinerBufferStates state)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool ret = false;
            short sta = 0;
            ret = Client.ContiGetRunState((ushort)liner, ref sta);
            if (ret)
            {
                // Codes 0 to 4 map to named states, e.g. 3 gives Unrun; any other code is cast
                // directly into LinerBufferStates.
                switch (sta)
                {
                    case 0:
                        state = LinerBufferStates.Running;
                        break;
                    case 1:
                        state = LinerBufferStates.Pause;
                        break;
                    case 2:
                        state = LinerBufferStates.Stop;
                        break;
                    case 3:
                        state = LinerBufferStates.Unrun;
                        break;
                    case 4:
                        state = LinerBufferStates.Idle;
                        break;
                    default:
                        state = (LinerBufferStates)sta;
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
        /// 获得指定插补队列运动状态
        /// </summary>
        /// <param name="liner"></param>
        /// <param name="state">状态值。=0正常停止;第1位为1时正在规划中,此时不能改变各轴位置;第2位为1插补运动未停止,此时插补速度等状态不能改变；</param>
        /// <returns></returns>
        public override MotionControllerResult LinerGetState(int liner, ref LinerStates state)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool ret = false;
            LinerDataItem data = LinerDatas[liner];
            short s = 0;
            // The completion check follows the queue mode, as LinerPause and LinerStop do: the
            // multi-coordinate check for Single, the list check for Buffer.
            if (data.LinerMode == LinerModes.Single)
                ret = Client.CheckDoneMulticoor((ushort)liner, ref s);
            else
                ret = Client.ContiCheckDone((ushort)liner, ref s);

            if (ret)
            {
                // 0 means the coordinate system is still running, as in IsMoving and LinerEnd.
                state = (s == 0 ? LinerStates.Busy : LinerStates.Done);
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// 实时修改插补速度倍率
        /// 缓冲区处于Stop和Unrun状态才可以设置速度倍率
        /// </summary>
        /// <param name="liner"></param>
        /// <param name="ratio"></param>
        /// <returns></returns>
        public override MotionControllerResult LinerChangeSpeedRatio(int liner, double ratio)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool ret = false;
            LinerDataItem data = LinerDatas[liner];
            LinerBufferStates linerBufferState = LinerBufferStates.Idle;
            MotionControllerResult rt = MotionControllerResult.Error;
            // The buffer state is read first; the ratio is recorded on the queue data only when
            // the buffer reports Idle, while the card call below runs in every state and its
            // result alone decides the return value.
            rt = LinerGetBufferState(liner,ref linerBufferState);
            if(rt == MotionControllerResult.Success)
            {
                if(linerBufferState == LinerBufferStates.Idle)
                {
                    data.LinerSpeedRatio = ratio;
                }
            }
            ret = Client.ContiChangeSpeedRatio((ushort)liner, ratio);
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
        /// 初始化连续插补队列
        /// 
        /// 初始化队列，队列之间可以同时为单维、二维或三维插补
        /// 可以设置说速度规划、SCurve等
        /// </summary>
        /// <param name="liner">插补队列号(从1开始)</param>
        /// <param name="axises">单维枚举(逻辑轴号,从1开始)</param>
        /// <returns></returns>
        public override MotionControllerResult LinerBegin(int liner, int[] axises)
        {
            bool ret = false;
            LinerDataItem data = LinerDatas[liner];
            // A queue that was begun and not yet ended is refused, so a second LinerBegin cannot
            // start another worker on the same LinerDataItem.
            if (data.IsLinerBegin)
            {
                OutputErrorMessage("连续插补已进行.");
                return MotionControllerResult.Error;
            }
            // Flags are reset before the worker starts; LastDataSend is false so LinerEnd waits
            // for a fresh final send, and clearing Liners discards any items left from an earlier
            // run.
            data.IsLinerBegin = true;
            data.IsLinerEnd = false;
            data.IsLinerRunning = true;
            data.IsLinerStop = false;
            data.IsLinerPause = false;
            data.LastDataSend = false;
            data.Liners.Clear();

            ushort[] uaxises;
            // Single queues skip all card setup here; only the worker is started, and it feeds
            // items as each multi-coordinate move completes.
            if (data.LinerMode == LinerModes.Buffer)
            {
                //对缓冲区运动的多个属性进行设置
                //需要控制器支持
                LinerProfile lp = data.LinerProfile;
                // Look-ahead is the only setting sent before the list is opened; the remaining
                // profile settings are applied after ContiOpenList below.
                if (lp != null)
                {
                    //前瞻设置
                    if (LinerFeature.LinerBufferLookAhead)
                    {
                        ret = Client.ContiSetLookaheadMode((ushort)liner,
                            (ushort)lp.LookAheadMode,
                            lp.LookAheadSegments,
                            lp.LookAheadTolerance,
                            lp.LookAheadAcc);
                    }
                }

                //插补轴列表
                uaxises = new ushort[axises.Length];
                // Each logical axis number is converted through ToAxisIndex into the card's axis
                // list, keeping the caller's order.
                for (int i = 0; i < uaxises.Length; i++)
                {
                    uaxises[i] = ToAxisIndex(axises[i]);
                }
                ret = Client.ContiOpenList((ushort)liner, (ushort)uaxises.Length, uaxises);
                // On open failure only the begin and running flags are rolled back and the worker
                // is not started, so LinerBegin may be called again.
                if (!ret)
                {
                    data.IsLinerBegin = false;
                    data.IsLinerRunning = false;
                    return MotionControllerResult.Error;
                }

                if (lp != null)
                {
                    // The S-curve is sent now that the list is open; its result is not used.
                    ret = Client.SetVectorSProfile((ushort)liner, lp.SCurve);
                    if (!ret)
                    { }
                    // This branch is already known to be Buffer, so the blocks below depend only
                    // on the feature flags and the profile contents.
                    if (data.LinerMode == LinerModes.Buffer)
                    {
                        if (LinerFeature.LinerBufferBlend)
                        {
                            //混合功能设置
                            ret = Client.ContiSetBlend((ushort)liner, (ushort)(lp.BlendEnabled ? 1 : 0));
                        }

                        if (LinerFeature.LinerArcLimit)
                        {
                            //圆弧限制使能
                            ret = Client.SetArcLimit((ushort)liner, (ushort)(lp.ArcLimit ? 1 : 0), 0, 0);
                        }
                    }

                    if (data.LinerMode == LinerModes.Buffer)
                    {
                        // The PWM enable is always sent when the feature exists; per-channel
                        // settings are sent only when enabled and index the profile arrays from 0
                        // to PWMFeature.Num - 1, the size GetLinerProfile allocates.
                        if (PWMFeature.Enabled)
                        {
                            //PWM属性
                            ret = Client.SetPwmEnable((ushort)(lp.PWMEnable ? 1 : 0));
                            if (lp.PWMEnable)
                            {
                                int pwm_num = PWMFeature.Num;
                                for (int i = 0; i < pwm_num; i++)
                                {
                                    ret = Client.SetPwmOnoffDuty((ushort)i, lp.PWMOnDuty[i], lp.PWMOffDuty[i]);
                                    // The output is set on the queue with a fixed 0 as its third
                                    // argument, using only the stored frequency.
                                    ret = Client.ContiSetPwmOutput((ushort)liner, (ushort)i, 0, lp.PWMFre[i]);
                                    double prm = 0;
                                    double prm1 = 0;
                                    // Parameter order follows the mode exactly as GetLinerProfile
                                    // reads it back; any other follow mode sends 0 for both.
                                    switch (lp.PWMFollowMode[i])
                                    {

                                        case PWMFollowModes.FollowDuty:
                                            prm = lp.PWMFollowDuty[i];
                                            prm1 = lp.PWMFollowFre[i];
                                            break;
                                        case PWMFollowModes.FollowFre:
                                            prm = lp.PWMFollowFre[i];
                                            prm1 = lp.PWMFollowDuty[i];
                                            break;
                                    }
                                    ret = Client.ContiSetPwmFollowSpeed((ushort)liner, (ushort)i,
                                        (ushort)PWMFollowModeToInt(lp.PWMFollowMode[i]),
                                        lp.PWMFollowMaxVel[i],
                                        prm,
                                        prm1);
                                }
                            }
                        }

                        //DA属性
                        if (LinerFeature.LinerBufferActionsHas(LinerActions.DA))
                        {
                            //具体某轴需要输出插补速度对应的模拟量
                            if (lp.DAEncoderEnabled != null)
                            {
                                // Per-axis DA enable flags are written with the raw index i,
                                // matching GetLinerProfile's read loop over axes.
                                for (int i = 0; i < lp.DAEncoderEnabled.Length; i++)
                                {
                                    Client.SetEncoderDAFollowEnable(i, lp.DAEncoderEnabled[i]);
                                }
                            }

                            // The DA parameter arrays are indexed up to DAFeature.Num - 1, so the
                            // profile needs at least that many entries in each.
                            int da_num = DAFeature.Num;
                            for (int i = 0; i < da_num; i++)
                            {
                                //运动开始命令之前，设置该插补队列的DA输出通道的规划参数
                                Client.ContiSetDAFollowSpeed((ushort)liner, (ushort)i, lp.DAMaxVel[i],
                                    lp.DAMaxValue[i], lp.DAAccOffset[i], lp.DADecOffset[i], lp.DAAccDist[i], lp.DADecDist[i]);
                            }
                        }
                    }
                }
            }

            // The worker runs on the thread pool and this method returns at once; items are sent
            // to the card only by LinerHander.
            ThreadPool.QueueUserWorkItem(delegate { LinerHander(liner); });
            return MotionControllerResult.Success;
        }

        /// <summary>
        /// 队列插补轨迹规划结束
        /// </summary>
        /// <param name="liner"></param>
        /// <returns></returns>
        public override MotionControllerResult LinerEnd(int liner)
        {
            LinerDataItem data = LinerDatas[liner];
            // Setting IsLinerEnd lets LinerHander return once Liners is exhausted; this method
            // blocks the caller, polling every 10 ms until the last item has been sent or a stop
            // was requested.
            data.IsLinerEnd = true;
            Thread.Sleep(10);
            while (true)
            {
                if (data.Liners.IsEnd && data.LastDataSend
                    || data.IsLinerStop)
                {
                    break;
                }
                Thread.Sleep(10);
            }

            // For Single queues, after a 100 ms delay the coordinate system is polled until its
            // check reports non-zero, the value LinerGetState treats as Done.
            if (data.LinerMode == LinerModes.Single)
            {
                Thread.Sleep(100);
                while (true)
                {
                    bool bl = false;
                    short sta = 0;
                    Client.CheckDoneMulticoor((ushort)liner, ref sta);
                    bl = (sta == 0 ? true : false);

                    if (!bl)
                        break;
                    Thread.Sleep(10);
                }
            }
            else if (data.LinerMode == LinerModes.Buffer)
            {
                // For Buffer queues the card list is started here, after all items are queued; if
                // starting fails the list is closed and the flags are rolled back before returning
                // Error.
                bool ret = false;
                ret = Client.ContiStartList((ushort)liner);
                if (!ret)
                {
                    Client.ContiCloseList((ushort)liner);
                    data.IsLinerBegin = false;
                    data.IsLinerRunning = false;
                    return MotionControllerResult.Error;
                }

                // After a successful start the list is closed and the buffer state is polled until
                // it is neither Running nor Pause, e.g. Stop or Idle ends the wait.
                Client.ContiCloseList((ushort)liner);

                LinerBufferStates linerBufferState = LinerBufferStates.Running;
                MotionControllerResult rt = MotionControllerResult.Error;
                while (true)
                {
                    rt = LinerGetBufferState(liner, ref linerBufferState);
                    if (rt == MotionControllerResult.Success)
                    {
                        if (linerBufferState == LinerBufferStates.Running || linerBufferState == LinerBufferStates.Pause)
                        {
                            Thread.Sleep(10);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            // Clearing both flags lets LinerBegin be called again; IsLinerStop is left as it is
            // until the next LinerBegin resets it.
            data.IsLinerRunning = false;
            data.IsLinerBegin = false;
            return MotionControllerResult.Success;
        }

        /// <summary>
        /// Worker started by LinerBegin that sends queued items one at a time: it waits for the
        /// card to accept another item, waits out any pause, then hands the next LinerItem with its
        /// index to LinerAddData. It returns when a stop is flagged or when no items remain after
        /// LinerEnd has set IsLinerEnd; i and j are both 1 ms poll intervals.
        /// </summary>
        private void LinerHander(int liner)
        {
            int i = 1;
            int j = 1;
            bool ret = false;
            LinerDataItem data = LinerDatas[liner];
            while (true)
            {
                // Stop is checked first on every pass so LinerStop ends the worker even while
                // items remain.
                if (data.IsLinerStop)
                {
                    return;
                }
                // With no pending item the worker returns only if the end was signalled; otherwise
                // it sleeps 1 ms and checks again, so items added later are still sent.
                if (data.Liners.IsEnd)        //没有下一挡了，判断插补缓冲是否可以结束
                {
                    if (data.IsLinerEnd || data.IsLinerStop)      //插补运动段结束标志, 插补轨迹规划函数，需要延时结束
                    {
                        return;
                    }
                    Thread.Sleep(j);
                    continue;
                }

                // Single mode waits while the multi-coordinate check reports 0, so each item is
                // sent only after the previous move has finished.
                if (data.LinerMode == LinerModes.Single)
                {
                    //单维插补
                    for (int k = 0; ; k++)
                    {
                        if (data.IsLinerStop)
                        {
                            break;
                        }
                        bool bl = false;
                        short s = 0;
                        ret = Client.CheckDoneMulticoor((ushort)liner, ref s);
                        bl = (s == 0 ? true : false);
                        if (!bl)
                        {
                            break;
                        }
                        Thread.Sleep(i);
                    }

                    if (data.IsLinerStop)
                    {
                        return;
                    }
                }
                else if (data.LinerMode == LinerModes.Buffer)
                {
                    // Buffer mode polls free space until at least one slot is reported; the 1 ms
                    // sleep comes before the check, so every item waits at least 1 ms, and a
                    // failed read leaves the wait and continues to the send.
                    int num = 0;
                    for (int k = 0; ; k++)
                    {
                        if (data.IsLinerStop)
                        {
                            break;
                        }
                        //插补缓冲区的剩余空间
                        ret = Client.ContiRemainSpace((ushort)liner, ref num);
                        if(!ret)
                        {
                            break;
                        }
                        Thread.Sleep(i);
                        if (num > 0)
                        {
                            break;
                        }
                    }

                    if (data.IsLinerStop)
                    {
                        return;
                    }
                }

                // While paused the worker holds the next item; this loop tests only the pause
                // flag, which LinerStart and LinerStop both clear.
                while (data.IsLinerPause)
                {
                    Thread.Sleep(j);
                }

                // Stop is checked again after the pause wait so a stop issued during a pause sends
                // nothing further.
                if (data.IsLinerStop)
                {
                    return;
                }

                // The next item is taken from Liners and its position in the list is looked up so
                // LinerAddData receives both.
                LinerItem item = data.Liners.GetNext();
                int index = data.Liners.IndexOf(item);
                LinerAddData(liner, item, index);
                // Once the item just sent was the last, LastDataSend is raised; LinerEnd's first
                // wait loop needs it together with IsEnd before it moves on.
                if (data.Liners.IsEnd)        //最后一挡,需要延时结束
                {
                    data.LastDataSend = true;
                }
            }
        }
#endregion

    }

}
