/*
 * Translates the IDE's interpolation items and position-compare settings into calls on the device
 * client. LinerAddData picks a branch on the exact runtime type of a LinerItem and on the
 * channel's LinerMode: Single sends immediate motion calls, and Buffer sends queued "Conti" calls
 * tagged with the row mark. Motion kinds first push their speed profile through LinerSetProfile,
 * and failures are written to the error output rather than returned. The compare methods wrap the
 * per-axis table, the 2D table and the high-speed comparators. They turn bools and enums into 0/1
 * codes, map axes with ToAxisIndex, pick double or int overloads by PlatformId, and turn the
 * client's bool into a MotionControllerResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
namespace Evmenex.DMC.IDE.Motion
{
    public partial class MotionControllerLTDMC : MotionControllerBase
    {
        /// <summary>
        /// 添加插补缓冲数据
        /// </summary>
        /// <param name="liner">插补通道</param>
        /// <param name="lineritem">插补数据</param>
        /// <param name="mark">序号（用于错误输出）</param>
        private void LinerAddData(int liner, LinerItem lineritem,int mark)
        {
            // The channel's stored settings decide, through LinerMode, whether each item becomes
            // an immediate call (Single) or a queued call (Buffer); liner must be a valid index
            // into LinerDatas.
            LinerDataItem item = this.LinerDatas[liner];
            bool success = false;
            // notsupport only changes which message is printed at the end: kinds that exist only
            // for buffered mode set it when the channel is in Single mode.
            bool notsupport = false;
            // The checks compare the exact type, so a class derived from one of these item types
            // does not match any branch and falls through to the unknown-type message.
            Type type = lineritem.GetType();
            if (type == typeof(LinerMove))
            {
                LinerMove data = (lineritem as LinerMove);
                // A single-axis buffered move has no immediate form here, so Single mode only
                // flags it as unsupported.
                if (item.LinerMode == LinerModes.Single)
                {
                    notsupport = true;
                }
                else
                {
                    // IsAbs maps to 1 for absolute and 0 for relative. IsBlock is inverted: a
                    // blocking item sends 0 and a non-blocking one sends 1.
                    success = Client.ContiPmoveUnit((ushort)liner, (ushort)data.Axis, data.Pos, (ushort)(data.IsAbs ? 1 : 0), (ushort)(data.IsBlock ? 0 : 1), mark);
                }
            }
            else if (type == typeof(LinerLine))
            {
                LinerLine data = (lineritem as LinerLine);
                // The profile goes to the channel before the move so the vector speed applies to
                // this segment; the returned bool is not checked here, so only the move call's
                // result decides success.
                LinerSetProfile(liner, data.Profile);
                ushort[] axis = new ushort[data.Axis.Count];
                ushort[] axis_NoCnt = new ushort[data.Axis.Count];
                // Logical axis numbers are turned into controller indices one by one, keeping the
                // item's axis order so that Pos[i] pairs with axis[i].
                for (int i = 0; i < data.Axis.Count; i++)
                {
                    axis[i] = this.ToAxisIndex(data.Axis[i]);
                }
                // Pos is expected to hold one value per axis; the array length is not checked
                // against the axis count here.
                double[] d_pos = data.Pos.ToArray();
                if (item.LinerMode == LinerModes.Single)
                {
                    // In immediate mode, the unit-based call is preferred when the controller
                    // supports unit positions, and the pulse form is used only otherwise.
                    if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
                    {
                        success = Client.LineUnit((ushort)liner, (ushort)axis.Length, axis, d_pos, (ushort)(data.IsAbs ? 1 : 0));
                    }
                    else if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Pulse))
                    {
                        // Pulse mode takes whole counts, so each coordinate is truncated toward
                        // zero, for example 100.9 becomes 100 and -3.7 becomes -3.
                        int[] i_pos = new int[d_pos.Length];
                        for (int i = 0; i < i_pos.Length; i++)
                        {
                            i_pos[i] = (int)d_pos[i];
                        }
                        // If the controller supports neither unit nor pulse positions, no call is
                        // made, success stays false and the row error is reported.
                        success = Client.LineMulticoor((ushort)liner, (ushort)axis.Length, axis, i_pos, (ushort)(data.IsAbs ? 1 : 0));
                    }
                }
                else if (item.LinerMode == LinerModes.Buffer)
                {
                    // The buffered form carries mark so the controller can report which program
                    // row a queued segment came from.
                    success = Client.ContiLineUnit((ushort)liner, (ushort)axis.Length, axis, d_pos, (ushort)(data.IsAbs ? 1 : 0), mark);
                }
            }
            else if (type == typeof(LinerArcCenter))
            {
                LinerArcCenter data = (lineritem as LinerArcCenter);
                // Arc by centre: end point and centre both need one value per axis, and CCW maps
                // true to 1; Circle is passed unchanged as the dir argument.
                LinerSetProfile(liner, data.Profile);
                ushort[] axis = new ushort[data.Axis.Count];
                ushort[] axis_NoCnt = new ushort[data.Axis.Count];
                for (int i = 0; i < data.Axis.Count; i++)
                {
                    axis[i] = this.ToAxisIndex(data.Axis[i]);
                }
                double[] d_pos = data.Pos.ToArray();
                double[] d_center = data.Center.ToArray();
                int dir = data.Circle;
                if (item.LinerMode == LinerModes.Single)
                {
                    if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
                    {
                        success = Client.ArcMoveCenterUnit((ushort)liner, (ushort)axis.Length, axis, d_pos, d_center, (ushort)(data.CCW ? 1 : 0), dir, (ushort)(data.IsAbs ? 1 : 0));
                    }
                    else if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Pulse))
                    {
                        // The pulse form truncates end point and centre to integer counts in the
                        // same way as the line branch.
                        int[] i_p1 = new int[d_pos.Length];
                        int[] i_p2 = new int[d_center.Length];
                        for (int i = 0; i < i_p1.Length; i++)
                        {
                            i_p1[i] = (int)d_pos[i];
                            i_p2[i] = (int)d_center[i];
                        }
                        // The pulse-mode arc call takes no axis count; the controller gets the
                        // count from the axis array itself.
                        success = Client.ArcMoveMulticoor((ushort)liner, axis, i_p1, i_p2, (ushort)(data.CCW ? 1 : 0), (ushort)(data.IsAbs ? 1 : 0));
                    }
                }
                else if (item.LinerMode == LinerModes.Buffer)
                {
                    // Buffered arcs go through the same centre-based call shape as the immediate
                    // unit form, with mark appended.
                    success = Client.ContiArcMoveCenterUnit((ushort)liner, (ushort)axis.Length, axis, d_pos, d_center, (ushort)(data.CCW ? 1 : 0), dir, (ushort)(data.IsAbs ? 1 : 0), mark);
                }
            }
            else if (type == typeof(LinerArcRadius))
            {
                // Arc by radius has only a unit-based call here, so it is sent the same way
                // whatever position modes the controller reports.
                LinerArcRadius data = (lineritem as LinerArcRadius);
                LinerSetProfile(liner, data.Profile);
                ushort[] axis = new ushort[data.Axis.Count];
                ushort[] axis_NoCnt = new ushort[data.Axis.Count];
                for (int i = 0; i < data.Axis.Count; i++)
                {
                    axis[i] = this.ToAxisIndex(data.Axis[i]);
                }
                double[] d_pos = data.Pos.ToArray();
                int dir = data.Circle;
                if (item.LinerMode == LinerModes.Single)
                {
                    // Radius, direction flag and Circle value are sent together; the end point in
                    // d_pos comes from the item's Pos list.
                    success = Client.ArcMoveRadiusUnit((ushort)liner, (ushort)axis.Length, axis, d_pos,
                        data.Radius, (ushort)(data.CCW ? 1 : 0), dir, (ushort)(data.IsAbs ? 1 : 0));
                }
                else if (item.LinerMode == LinerModes.Buffer)
                {
                    success = Client.ContiArcMoveRadiusUnit((ushort)liner, (ushort)axis.Length, axis, d_pos,
                        data.Radius, (ushort)(data.CCW ? 1 : 0), dir, (ushort)(data.IsAbs ? 1 : 0), mark);
                }
            }
            else if (type == typeof(LinerArc3Points))
            {
                // Three-point arc: Mid supplies the intermediate point that, with the current
                // position and the end point, defines the arc, so no CCW flag is sent.
                LinerArc3Points data = (lineritem as LinerArc3Points);
                LinerSetProfile(liner, data.Profile);
                ushort[] axis = new ushort[data.Axis.Count];
                ushort[] axis_NoCnt = new ushort[data.Axis.Count];
                for (int i = 0; i < data.Axis.Count; i++)
                {
                    axis[i] = this.ToAxisIndex(data.Axis[i]);
                }
                double[] d_pos = data.Pos.ToArray();
                double[] d_mid = data.Mid.ToArray();
                int dir = data.Circle;
                if (item.LinerMode == LinerModes.Single)
                {
                    // Only the Circle value and the absolute/relative flag go with the two point
                    // arrays; there is no pulse-mode variant.
                    success = Client.ArcMove3pointsUnit((ushort)liner, (ushort)axis.Length, axis, d_pos, d_mid,
                        dir, (ushort)(data.IsAbs ? 1 : 0));
                }
                else if (item.LinerMode == LinerModes.Buffer)
                {
                    success = Client.ContiArcMove3pointsUnit((ushort)liner, (ushort)axis.Length, axis, d_pos, d_mid,
                        dir, (ushort)(data.IsAbs ? 1 : 0), mark);
                }
            }
            else if (type == typeof(LinerHelixCenter))
            {
                // The helix kinds reuse the arc calls of their matching arc kinds; any third axis
                // reaches the controller only as an extra entry in the axis, position and centre
                // arrays.
                LinerHelixCenter data = (lineritem as LinerHelixCenter);
                LinerSetProfile(liner, data.Profile);
                ushort[] axis = new ushort[data.Axis.Count];
                ushort[] axis_NoCnt = new ushort[data.Axis.Count];
                for (int i = 0; i < data.Axis.Count; i++)
                {
                    axis[i] = this.ToAxisIndex(data.Axis[i]);
                }
                double[] d_pos = data.Pos.ToArray();
                double[] d_center = data.Center.ToArray();
                int dir = data.Circle;
                if (item.LinerMode == LinerModes.Single)
                {
                    // Same immediate call as the unit branch of LinerArcCenter, but with no pulse
                    // fallback for controllers that lack unit support.
                    success = Client.ArcMoveCenterUnit((ushort)liner, (ushort)axis.Length, axis, d_pos, d_center, (ushort)(data.CCW ? 1 : 0), dir, (ushort)(data.IsAbs ? 1 : 0));
                }
                else if (item.LinerMode == LinerModes.Buffer)
                {
                    success = Client.ContiArcMoveCenterUnit((ushort)liner, (ushort)axis.Length, axis, d_pos, d_center, (ushort)(data.CCW ? 1 : 0), dir, (ushort)(data.IsAbs ? 1 : 0), mark);
                }
            }
            else if (type == typeof(LinerHelixRadius))
            {
                LinerHelixRadius data = (lineritem as LinerHelixRadius);
                LinerSetProfile(liner, data.Profile);
                ushort[] axis = new ushort[data.Axis.Count];
                ushort[] axis_NoCnt = new ushort[data.Axis.Count];
                for (int i = 0; i < data.Axis.Count; i++)
                {
                    axis[i] = this.ToAxisIndex(data.Axis[i]);
                }
                double[] d_pos = data.Pos.ToArray();
                int dir = data.Circle;
                if (item.LinerMode == LinerModes.Single)
                {
                    // Helix by radius uses the radius arc call unchanged, with the item's full
                    // axis list.
                    success = Client.ArcMoveRadiusUnit((ushort)liner, (ushort)axis.Length, axis, d_pos, data.Radius, (ushort)(data.CCW ? 1 : 0), dir, (ushort)(data.IsAbs ? 1 : 0));
                }
                else if (item.LinerMode == LinerModes.Buffer)
                {
                    success = Client.ContiArcMoveRadiusUnit((ushort)liner, (ushort)axis.Length, axis, d_pos, data.Radius, (ushort)(data.CCW ? 1 : 0), dir, (ushort)(data.IsAbs ? 1 : 0), mark);
                }
            }
            else if (type == typeof(LinerHelix3Points))
            {
                LinerHelix3Points data = (lineritem as LinerHelix3Points);
                LinerSetProfile(liner, data.Profile);
                ushort[] axis = new ushort[data.Axis.Count];
                ushort[] axis_NoCnt = new ushort[data.Axis.Count];
                for (int i = 0; i < data.Axis.Count; i++)
                {
                    axis[i] = this.ToAxisIndex(data.Axis[i]);
                }
                double[] d_pos = data.Pos.ToArray();
                double[] d_mid = data.Mid.ToArray();
                int dir = data.Circle;
                if (item.LinerMode == LinerModes.Single)
                {
                    // Helix by three points goes through the three-point arc call with the same
                    // arguments as LinerArc3Points.
                    success = Client.ArcMove3pointsUnit((ushort)liner, (ushort)axis.Length, axis, d_pos, d_mid, dir, (ushort)(data.IsAbs ? 1 : 0));
                }
                else if (item.LinerMode == LinerModes.Buffer)
                {
                    success = Client.ContiArcMove3pointsUnit((ushort)liner, (ushort)axis.Length, axis, d_pos, d_mid, dir, (ushort)(data.IsAbs ? 1 : 0), mark);
                }
            }
            else if (type == typeof(LinerDelay))
            {
                LinerDelay data = (lineritem as LinerDelay);
                // A delay only makes sense inside the buffered queue, so Single mode marks it
                // unsupported and makes no call.
                if (item.LinerMode == LinerModes.Single)
                {
                    notsupport = true;
                }
                else
                {
                    // Time is passed straight through, and mark ties the delay to its program row.
                    success = Client.ContiDelay((ushort)liner, data.Time, mark);
                }
            }
            else if (type == typeof(LinerWaitInput))
            {
                LinerWaitInput data = (lineritem as LinerWaitInput);
                if (item.LinerMode == LinerModes.Single)
                {
                    notsupport = true;
                }
                else
                {
                    // The queue waits on input IO for the level given by Status (true sends 1),
                    // with Time passed along as the wait limit value.
                    success = Client.ContiWaitInput((ushort)liner, (ushort)data.IO, (ushort)(data.Status ? 1 : 0), data.Time, mark);
                }
            }
            else if (type == typeof(LinerStartDelayOutput))
            {
                LinerStartDelayOutput data = (lineritem as LinerStartDelayOutput);
                if (item.LinerMode == LinerModes.Single)
                {
                    notsupport = true;
                }
                else
                {
                    // Output is switched relative to the start of the next segment. DelayMode Dist
                    // sends 0 and any other mode sends 1, and ReverseTime goes through unchanged.
                    // Unlike motion items, these output actions carry no mark.
                    success = Client.ContiDelayOutbitToStart((ushort)liner, (ushort)data.IO, (ushort)(data.Status ? 1 : 0), data.DelayValue, (ushort)(data.DelayMode == TimeDist.Dist ? 0 : 1), data.ReverseTime);
                }
            }
            else if (type == typeof(LinerEndDelayOutput))
            {
                LinerEndDelayOutput data = (lineritem as LinerEndDelayOutput);
                if (item.LinerMode == LinerModes.Single)
                {
                    notsupport = true;
                }
                else
                {
                    // The stop-relative delayed output takes no delay-mode code, only the delay
                    // value and reverse time.
                    success = Client.ContiDelayOutbitToStop((ushort)liner, (ushort)data.IO, (ushort)(data.Status ? 1 : 0), data.DelayValue, data.ReverseTime);
                }
            }
            else if (type == typeof(LinerEndAheadOutput))
            {
                LinerEndAheadOutput data = (lineritem as LinerEndAheadOutput);
                if (item.LinerMode == LinerModes.Single)
                {
                    notsupport = true;
                }
                else
                {
                    // The ahead-of-stop output uses the same Dist-to-0, otherwise-1 mapping as the
                    // start-delay output, but applied to AheadMode.
                    success = Client.ContiAheadOutbitToStop((ushort)liner, (ushort)data.IO, (ushort)(data.Status ? 1 : 0), data.AheadValue, (ushort)(data.AheadMode == TimeDist.Dist ? 0 : 1), data.ReverseTime);
                }
            }
            else if (type == typeof(LinerOutput))
            {
                LinerOutput data = (lineritem as LinerOutput);
                if (item.LinerMode == LinerModes.Single)
                {
                    notsupport = true;
                }
                else
                {
                    // Immediate bit write inside the queue: IO number, level (true sends 1) and
                    // ReverseTime.
                    success = Client.ContiWriteOutbit((ushort)liner, (ushort)data.IO, (ushort)(data.Status ? 1 : 0), data.ReverseTime);
                }
            }
            else if (type == typeof(LinerClearIOAction))
            {
                LinerClearIOAction data = (lineritem as LinerClearIOAction);
                if (item.LinerMode == LinerModes.Single)
                {
                    notsupport = true;
                }
                else
                {
                    // The mask starts at 0, so an empty Mask array clears no IO actions.
                    uint mask = 0;
                    // The loop walks Mask from the last entry to the first, shifting left between
                    // entries so that Mask[0] ends up in bit 0. For Mask {true,false,true}: i=2
                    // gives 1, then shifted to 2; i=1 gives 2, then shifted to 4; i=0 gives 5
                    // (bits 0 and 2).
                    for (int i = data.Mask.Length - 1; i >= 0; i--)
                    {
                        mask |= (uint)(data.Mask[i] ? 1 : 0);
                        // No shift after index 0, otherwise every bit would sit one place too
                        // high.
                        if (i > 0)
                        {
                            mask <<= 1;
                        }
                    }
                    success = Client.ContiClearIoAction((ushort)liner, mask);
                }
            }
            else if (type == typeof(LinerStartDelayPWM))
            {
                LinerStartDelayPWM data = (lineritem as LinerStartDelayPWM);
                if (item.LinerMode == LinerModes.Single)
                {
                    notsupport = true;
                }
                else
                {
                    // PWM start delay mirrors the digital-output start delay, including the
                    // Dist-to-0 mode code.
                    success = Client.ContiDelayPwmToStart((ushort)liner, (ushort)data.IO, (ushort)(data.Status ? 1 : 0), data.DelayValue,  (ushort)(data.DelayMode == TimeDist.Dist ? 0 : 1), data.ReverseTime);
                }
            }
            else if (type == typeof(LinerEndAheadPWM))
            {
                LinerEndAheadPWM data = (lineritem as LinerEndAheadPWM);
                if (item.LinerMode == LinerModes.Single)
                {
                    notsupport = true;
                }
                else
                {
                    // PWM ahead-of-stop mirrors LinerEndAheadOutput's argument mapping.
                    success = Client.ContiAheadPwmToStop((ushort)liner, (ushort)data.IO, (ushort)(data.Status ? 1 : 0), data.AheadValue, (ushort)(data.AheadMode == TimeDist.Dist ? 0 : 1), data.ReverseTime);
                }
            }
            else if (type == typeof(LinerPWM))
            {
                LinerPWM data = (lineritem as LinerPWM);
                if (item.LinerMode == LinerModes.Single)
                {
                    notsupport = true;
                }
                else
                {
                    // Queued PWM switch: Status true sends 1 and ReverseTime passes through
                    // unchanged.
                    success = Client.ContiWritePwm((ushort)liner, (ushort)data.IO, (ushort)(data.Status ? 1 : 0), data.ReverseTime);
                }
            }
            else if (type == typeof(LinerDA))
            {
                LinerDA data = (lineritem as LinerDA);
                if (item.LinerMode == LinerModes.Single)
                {
                    notsupport = true;
                }
                else
                {
                    // Turns the analogue output channel on or off inside the queue, tagged with
                    // mark.
                    success = Client.ContiSetDAEnable((ushort)liner, (ushort)data.Channel, data.Enable, mark);
                }
            }
            else if (type == typeof(LinerChangeSpeed))
            {
                LinerChangeSpeed data = (lineritem as LinerChangeSpeed);
                if (item.LinerMode == LinerModes.Single)
                {
                    notsupport = true;
                }
                else
                {
                    // Percent is passed as is, so the speed override takes effect from this point
                    // of the queue.
                    success = Client.ContiSetOverride((ushort)liner, data.Percent);
                }
            }
            else
            {
                // No call is made for an unrecognised kind, so success stays false and the row
                // error below is printed as well.
                this.OutputErrorMessage(string.Format("未知类型数据:{0}", lineritem.Name));
            }
            // Any path that leaves success false reports one message. Unsupported-in-Single kinds
            // name the item; all others, including device failures and unmatched modes, name the
            // row.
            if (!success)
            {
                if (notsupport)
                {
                    this.OutputErrorMessage(string.Format("不支持类型数据:{0}", lineritem.Name));
                }
                else
                {
                    // mark is zero-based, so row 0 is reported as row 1.
                    this.OutputErrorMessage(string.Format("第[{0}]行数据错误", mark + 1));
                }
            }
        }
        /// <summary>
        /// 设置插补速度曲线
        /// </summary>
        /// <param name="liner">插补通道</param>
        /// <param name="profile">速度曲线数据</param>
        /// <returns></returns>
        private bool LinerSetProfile(int liner, LinerPositionProfile profile)
        {
            // A null profile means the item keeps whatever speed profile the channel already has,
            // and this counts as success.
            if (profile == null)
            {
                return true;
            }
            bool success = false;
            // The unit form is chosen when the controller supports unit positions. Otherwise the
            // multi-coordinate form receives the same five values: start speed, vector speed,
            // acceleration, deceleration and end speed.
            if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
            {
                success = Client.SetVectorProfileUnit((ushort)liner, profile.StartSpeed, profile.LinerSpeed, profile.Acc, profile.Dec, profile.EndSpeed);
            }
            else
            {
                success = Client.SetVectorProfileMulticoor((ushort)liner, profile.StartSpeed, profile.LinerSpeed, profile.Acc, profile.Dec, profile.EndSpeed);
            }
            // A failed profile write returns false before the S-curve feature check is reached.
            if (!success)
            {
                return false;
            }
            if (this.LinerFeature.LinerBufferProfileTypeHas(MotionControllerLinerProfileTypes.SCurve))
            {

            }
            return true;
        }
        #region 位置比较
        /// <summary>
        /// 设置设备位置比较轴参数
        /// </summary>
        /// <param name="axis">轴</param>
        /// <param name="enabled">是否使能</param>
        /// <param name="source">使用位置反馈来源</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult CompareSet(int axis, bool enabled, PositionSources source)
        {
            bool success = false;
            // Enabled maps to 1. Cmd source sends 0 and every other PositionSources value sends 1.
            success = Client.CompareSetConfig(this.ToAxisIndex(axis), (ushort)(enabled ? 1 : 0), (ushort)(source == PositionSources.Cmd ? 0 : 1));
            if (success)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// 读取设备位置比较轴参数
        /// </summary>
        /// <param name="axis">轴</param>
        /// <param name="enabled">是否使能</param>
        /// <param name="source">使用位置反馈来源</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult CompareGet(int axis, ref bool enabled, ref PositionSources source)
        {
            bool success = false;
            ushort info_1 = 0;
            ushort info_2 = 0;
            // Both fields start at 0 and are read only on success, so on failure the caller's ref
            // values stay unchanged.
            success = Client.CompareGetConfig(this.ToAxisIndex(axis), ref info_1, ref info_2);
            if (success)
            {
                // Any non-zero enable code reads as enabled.
                enabled = (info_1 == 0 ? 0 : 1) == 1;
                // Only code 0 maps to Cmd; every other code, including ones with no known meaning,
                // reads as Fdb.
                source = info_2 == 0 ? PositionSources.Cmd : PositionSources.Fdb;
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// 清除设备位置比较表数据
        /// </summary>
        /// <param name="axis">轴</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult CompareClear(int axis)
        {
            bool success = false;
            // Clears the queued compare points for this axis only; the enable and source
            // configuration stays as set by CompareSet.
            success = Client.CompareClearPoints(this.ToAxisIndex(axis));
            if (success)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// 添加数据到设备
        /// </summary>
        /// <param name="axis">轴</param>
        /// <param name="pos">位置数据(mm)(圈)</param>
        /// <param name="dir">运动方向</param>
        /// <param name="action">到达位置点动作</param>
        /// <param name="param">动作参数</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult CompareAdd(int axis, double pos, bool dir, CompareActions action, int param)
        {
            bool success = false;
            // The action enum is converted by CompareActionToInt, then narrowed to the ushort the
            // client expects.
            ushort act = (ushort)CompareActionToInt(action);
            // When PlatformId is 20480 the position goes to the controller as a double. On every
            // other platform it is truncated to int, so 12.7 becomes 12.
            if (this.ControllerFeature.PlatformId == 20480)
            {
                // param is cast to uint, so in an unchecked context a negative value wraps around,
                // for example -1 becomes 4294967295.
                success = Client.CompareAddPoint(this.ToAxisIndex(axis), pos, (ushort)(dir ? 1 : 0), act, (uint)param);
            }
            else
            {
                success = Client.CompareAddPoint(this.ToAxisIndex(axis), (int)pos, (ushort)(dir ? 1 : 0), act, (uint)param);
            }
            if (success)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// 添加数据到设备
        /// </summary>
        /// <param name="axis">轴</param>
        /// <param name="pos">位置数据(mm)(圈)</param>
        /// <param name="dir">运动方向</param>
        /// <param name="io">控制io</param>
        /// <param name="cycle">控制时间(ms)</param>
        /// <param name="logic">控制电平</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult CompareAdd(int axis, double pos, bool dir,int io,int cycle,bool logic)
        {
            bool success = false;
            if (this.ControllerFeature.PlatformId == 20480)
            {
                // io is first narrowed to ushort and then widened, so only its low 16 bits
                // survive; 70000 becomes 4464. logic true sends 1.
                success = Client.CompareAddPoint(this.ToAxisIndex(axis), pos, (ushort)(dir ? 1 : 0), (uint)(ushort)io, (uint)cycle,(ushort)(logic?1:0));
            }
            else
            {
                // Same truncation of pos to int as the action-based overload on platforms other
                // than 20480.
                success = Client.CompareAddPoint(this.ToAxisIndex(axis), (int)pos, (ushort)(dir ? 1 : 0), (uint)(ushort)io, (uint)cycle, (ushort)(logic ? 1 : 0));
            }
            if (success)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// 读取比较点比较缓冲区中当前坐标值
        /// </summary>
        /// <param name="axis">轴</param>
        /// <param name="pos">坐标值</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult CompareGetCurrent(int axis, ref double pos)
        {
            // Status reads check the connection first and return NoConnect without touching the
            // client; the setters above call the client directly.
            if (!this.IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool success = false;
            int pos_i = 0;
            // On platform 20480 the device fills the caller's double directly; elsewhere an int is
            // read and widened.
            if (this.ControllerFeature.PlatformId == 20480)
            {
                success = Client.CompareGetCurrentPoint(this.ToAxisIndex(axis), ref pos);
                if (success)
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
                success = Client.CompareGetCurrentPoint(this.ToAxisIndex(axis), ref pos_i);
                if (success)
                {
                    // pos is written only after a successful int read, so a failed read leaves the
                    // caller's value unchanged.
                    pos = pos_i;
                    return MotionControllerResult.Success;
                }
                else
                {
                    return MotionControllerResult.Error;
                }
            }
        }
        /// <summary>
        /// 读取设备已比较点个数
        /// </summary>
        /// <param name="axis">轴</param>
        /// <param name="count">数量</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult CompareGetRunnedCount(int axis, ref int count)
        {
            if (!this.IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool success = false;
            // The client writes straight into the caller's count, so whatever it leaves there on
            // failure is what the caller sees.
            success = Client.CompareGetPointsRunned(this.ToAxisIndex(axis), ref count);
            if (success)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// 读取设备未比较点个数
        /// </summary>
        /// <param name="axis">轴</param>
        /// <param name="count">数量</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult CompareGetRemainCount(int axis, ref int count)
        {
            if (!this.IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool success = false;
            // Remaining points are the ones still queued; together with CompareGetRunnedCount this
            // tracks progress through the table built by CompareAdd.
            success = Client.CompareGetPointsRemained(this.ToAxisIndex(axis), ref count);
            if (success)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// 2D位置比较(非独立轴设备无效)
        /// </summary>
        /// <param name="enabled">设备是否使能</param>
        /// <param name="source">反馈位置来源</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult Compare2DSet(bool enabled, PositionSources source)
        {
            bool success = false;
            // The 2D compare unit is global, so there is no axis argument; the enable and source
            // codes follow the same 0/1 rules as CompareSet.
            success = Client.CompareSetConfigExtern((ushort)(enabled ? 1 : 0), (ushort)(source == PositionSources.Cmd ? 0 : 1));
            if (success)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// 2D位置比较(非独立轴设备无效)
        /// </summary>
        /// <param name="enabled">设备是否使能</param>
        /// <param name="source">反馈位置来源</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult Compare2DGet(ref bool enabled, ref PositionSources source)
        {
            bool success = false;
            ushort info_1 = 0;
            ushort info_2 = 0;
            // Decoded the same way as CompareGet: a non-zero enable code is true, and code 0 is
            // Cmd while anything else is Fdb.
            success = Client.CompareGetConfigExtern(ref info_1, ref info_2);
            if (success)
            {
                enabled = (info_1 == 0 ? 0 : 1) == 1;
                source = info_2 == 0 ? PositionSources.Cmd : PositionSources.Fdb;
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// 清除设备位置比较表数据
        /// </summary>
        /// <returns>操作结果</returns>
        public override MotionControllerResult Compare2DClear()
        {
            bool success = false;
            // Clears the whole 2D compare table in one call.
            success = Client.CompareClearPointsExtern();
            if (success)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// 添加数据到设备
        /// </summary>
        /// <param name="axis">轴</param>
        /// <param name="pos">位置数据(mm)(圈)</param>
        /// <param name="dir">运动方向</param>
        /// <param name="action">到达位置点动作</param>
        /// <param name="param">动作参数</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult Compare2DAdd(int[] axis, double[] pos, bool[] dir, CompareActions action, int param)
        {
            bool success = false;
            // Axis, position and direction arrays are converted index by index and are expected to
            // be the same length, with entry i of each describing the same coordinate.
            ushort[] axis_i = new ushort[axis.Length];
            for (int i = 0; i < axis_i.Length; i++)
            {
                axis_i[i] = this.ToAxisIndex(axis[i]);
            }
            // The truncated integer copy is always built, but it is sent only on platforms other
            // than 20480.
            int[] pos_i = new int[pos.Length];
            for (int i = 0; i < pos_i.Length; i++)
            {
                pos_i[i] = (int)pos[i];
            }
            ushort[] dir_i = new ushort[dir.Length];
            for (int i = 0; i < dir_i.Length; i++)
            {
                // Each direction flag becomes 1 for true and 0 for false.
                dir_i[i] = (ushort)(dir[i] ? 1 : 0);
            }
            ushort act = (ushort)CompareActionToInt(action);
            // The platform decides which array is sent: 20480 gets the original doubles, others
            // get the truncated ints.
            if (this.ControllerFeature.PlatformId == 20480)
            {
                // param is cast to uint here as in the single-axis overload.
                success = Client.CompareAddPointExtern(axis_i, pos, dir_i, act, (uint)param);
            }
            else
            {
                success = Client.CompareAddPointExtern(axis_i, pos_i, dir_i, act, (uint)param);
            }
            if (success)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// 添加数据到设备
        /// </summary>
        /// <param name="axis">轴</param>
        /// <param name="pos">位置数据(mm)(圈)</param>
        /// <param name="dir">运动方向</param>
        /// <param name="io">控制io</param>
        /// <param name="cycle">控制时间(ms)</param>
        /// <param name="logic">控制电平</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult Compare2DAdd(int[] axis, double[] pos, bool[] dir, int io, int cycle, bool logic)
        {
            bool success = false;
            ushort[] axis_i = new ushort[axis.Length];
            for (int i = 0; i < axis_i.Length; i++)
            {
                axis_i[i] = this.ToAxisIndex(axis[i]);
            }
            int[] pos_i = new int[pos.Length];
            for (int i = 0; i < pos_i.Length; i++)
            {
                pos_i[i] = (int)pos[i];
            }
            ushort[] dir_i = new ushort[dir.Length];
            for (int i = 0; i < dir_i.Length; i++)
            {
                dir_i[i] = (ushort)(dir[i] ? 1 : 0);
            }
            // This overload sends the double positions for every platform and takes io and cycle
            // as uint without narrowing io first.
            success = Client.CompareAddPointExtern(axis_i, pos, dir_i, (uint)io, (uint)cycle, (ushort)(logic ? 1 : 0));
            if (success)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// 读取比较点比较缓冲区中XY坐标值
        /// </summary>
        /// <param name="pos">坐标值</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult Compare2DGetCurrent(double[] pos)
        {
            if (!this.IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool success = false;
            // The int buffer matches the caller's array length so the copy-back loop fills exactly
            // the caller's entries.
            int[] pos_i = new int[pos.Length];
            if (this.ControllerFeature.PlatformId == 20480)
            {
                // The caller must pass an array already sized for the coordinates; on platform
                // 20480 the device writes into it directly.
                success = Client.CompareGetCurrentPointExtern(pos);
                if (success)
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
                success = Client.CompareGetCurrentPointExtern(pos_i);
                if (success)
                {
                    // Values are copied back only after a successful read, so on failure pos keeps
                    // its previous contents.
                    for (int i = 0; i < pos_i.Length; i++)
                    {
                        pos[i] = pos_i[i];
                    }
                    return MotionControllerResult.Success;
                }
                else
                {
                    return MotionControllerResult.Error;
                }
            }
        }
        /// <summary>
        /// 读取设备已比较点个数
        /// </summary>
        /// <param name="count">数量</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult Compare2DGetRunnedCount(ref int count)
        {
            if (!this.IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool success = false;
            // Runned count for the 2D table, written directly into the caller's variable.
            success = Client.CompareGetPointsRunnedExtern(ref count);
            if (success)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// 读取设备未比较点个数
        /// </summary>
        /// <param name="count">数量</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult Compare2DGetRemainCount(ref int count)
        {
            if (!this.IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool success = false;
            // Remaining count for the 2D table, read the same way.
            success= Client.CompareGetPointsRemainedExtern(ref count);
            if (success)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        #endregion
        #region 高速位置比较
        /// <summary>
        /// 设置高速比较器模式
        /// </summary>
        /// <param name="cmp">比较器通道(0-3)</param>
        /// <param name="mode">模式</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult CompareHSetMode(int cmp,CompareHModes mode)
        {
            bool success = false;
            // mmode starts at 0, so any mode value not listed below is sent as the Disabled code.
            ushort mmode = 0;
            // Codes 0 to 5 in enum order: Disabled, Equal, Less, Greater, Queue, Linear.
            switch (mode)
            {
                case CompareHModes.Disabled: mmode = 0; break;
                case CompareHModes.Equal: mmode = 1; break;
                case CompareHModes.Less: mmode = 2; break;
                case CompareHModes.Greater: mmode = 3; break;
                case CompareHModes.Queue: mmode = 4; break;
                case CompareHModes.Linear: mmode = 5; break;
            }
            // cmp is cast straight to ushort with no range check; the documented range is 0 to 3.
            success = Client.HcmpSetMode((ushort)cmp, mmode);
            if (success)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// 读取高速比较器模式
        /// </summary>
        /// <param name="cmp">比较器通道(0-3)</param>
        /// <param name="mode">模式</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult CompareHGetMode(int cmp,ref CompareHModes mode)
        {
            if (!this.IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool success = false;
            ushort mmode = 0;
            success = Client.HcmpGetMode((ushort)cmp, ref mmode);
            if (success)
            {
                // The reverse of the table in CompareHSetMode; a code outside 0 to 5 leaves mode
                // unchanged while still returning Success.
                switch (mmode)
                {
                    case 0: mode = CompareHModes.Disabled; break;
                    case 1: mode = CompareHModes.Equal; break;
                    case 2: mode = CompareHModes.Less; break;
                    case 3: mode = CompareHModes.Greater; break;
                    case 4: mode = CompareHModes.Queue; break;
                    case 5: mode = CompareHModes.Linear; break;
                }
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// 设置高速比较器参数
        /// </summary>
        /// <param name="cmp">比较器通道(0-3)</param>
        /// <param name="axis">轴(0-15)</param>
        /// <param name="source">比较来源</param>
        /// <param name="logic">输出电平反转</param>
        /// <param name="time">输出间隔时间(没使用)</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult CompareHSet(int cmp, int axis, PositionSources source, bool logic, int time)
        {
            bool success = false;
            // Comparator, axis index, source code (Cmd 0, otherwise 1), output logic (true 1) and
            // time are sent in one call.
            success = Client.HcmpSetConfig((ushort)cmp, this.ToAxisIndex(axis), (ushort)(source == PositionSources.Cmd ? 0 : 1), (ushort)(logic ? 1 : 0), time);
            if (success)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// 读取高速比较器参数
        /// </summary>
        /// <param name="cmp">比较器通道(0-3)</param>
        /// <param name="axis">轴(0-15)</param>
        /// <param name="source">比较来源</param>
        /// <param name="logic">输出电平反转</param>
        /// <param name="time">输出间隔时间(没使用)</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult CompareHGet(int cmp, ref int axis, ref PositionSources source, ref bool logic, ref int time)
        {
            bool success = false;
            ushort axis_i = 0;
            ushort source_i = 0;
            ushort logic_i = 0;
            // The time value is written straight into the caller's variable; the other fields go
            // through local ushorts and are converted only on success.
            success = Client.HcmpGetConfig((ushort)cmp, ref axis_i,ref source_i,ref logic_i, ref time);
            if (success)
            {
                // The axis number is returned as the raw controller index, without the reverse of
                // the ToAxisIndex mapping used when setting.
                axis = axis_i;
                source = source_i == 0 ? PositionSources.Cmd : PositionSources.Fdb;
                // Any non-zero logic code reads as true.
                logic = (logic_i == 0 ? 0 : 1) == 1;
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// 添加一个位置点到高速比较器
        /// </summary>
        /// <param name="cmp">比较器通道(0-3)</param>
        /// <param name="pos">添加的点(mm)(圈)</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult CompareHAdd(int cmp,double pos)
        {
            bool success = false;
            if (this.ControllerFeature.PlatformId == 20480)
            {
                // Platform 20480 takes a double compare point; others take the value truncated to
                // int.
                success = Client.HcmpAddPoint((ushort)cmp, pos);
            }
            else
            {
                success =Client.HcmpAddPoint((ushort)cmp, (int)pos);
            }
            if (success)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// 设置连续输出比较值
        /// </summary>
        /// <param name="cmp">比较器通道(0-3)</param>
        /// <param name="inc">等间距值(mm)(圈)</param>
        /// <param name="count">等间距值数量</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult CompareHSetLiner(int cmp, double inc, int count)
        {
            bool success = false;
            if (this.ControllerFeature.PlatformId == 20480)
            {
                // The spacing goes as a double on platform 20480 and truncated to int elsewhere,
                // so a spacing of 0.5 becomes 0 there; count passes through unchanged.
                success = Client.HcmpSetLiner((ushort)cmp, inc, count);
            }
            else
            {
                success = Client.HcmpSetLiner((ushort)cmp, (int)inc, count);
            }
            if (success)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// 读取设连续输出比较值
        /// </summary>
        /// <param name="cmp">比较器通道(0-3)</param>
        /// <param name="inc">等间距值(mm)(圈)</param>
        /// <param name="count">等间距值数量</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult CompareHGetLiner(int cmp, ref double inc, ref int count)
        {
            bool success = false;
            // Holds the integer spacing for platforms other than 20480 until it can be widened
            // into inc.
            int inc_i=0;
            if (this.ControllerFeature.PlatformId == 20480)
            {
                success = Client.HcmpGetLiner((ushort)cmp, ref inc, ref count);
                if (success)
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
                success = Client.HcmpGetLiner((ushort)cmp, ref inc_i, ref count);
                if (success)
                {
                    // inc is set only after a successful read; count is written by the client in
                    // either branch.
                    inc = inc_i;
                    return MotionControllerResult.Success;
                }
                else
                {
                    return MotionControllerResult.Error;
                }
            }
        }
        /// <summary>
        /// 读取比较状态
        /// </summary>
        /// <param name="cmp">比较器通道(0-3)</param>
        /// <param name="remaincount">剩余未比较的点数</param>
        /// <param name="currentpos">当前比较值(mm)(圈)</param>
        /// <param name="runnedcount">已经比较的点数</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult CompareHGetState(int cmp, ref int remaincount, ref double currentpos, ref int runnedcount)
        {
            if (!this.IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool success = false;
            // Integer buffer for the current compare value on platforms other than 20480; the two
            // counts are written directly in both branches.
            int currentpos_i = 0;
            if (this.ControllerFeature.PlatformId == 20480)
            {
                // On platform 20480 all three outputs are filled by the device in one call.
                success = Client.HcmpGetCurrentState((ushort)cmp, ref remaincount,ref currentpos, ref runnedcount);
                if (success)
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
                success = Client.HcmpGetCurrentState((ushort)cmp, ref remaincount, ref currentpos_i,ref runnedcount);
                if (success)
                {
                    // Widening the int reading gives a whole-number double, so 250 becomes 250.0.
                    currentpos = currentpos_i;
                    return MotionControllerResult.Success;
                }
                else
                {
                    return MotionControllerResult.Error;
                }
            }
        }
        /// <summary>
        /// 清除高速比较队列(连续比较除外)
        /// </summary>
        /// <param name="cmp">比较器通道(0-3)</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult CompareHClear(int cmp)
        {
            bool success = false;
            // Clears the point queue of this comparator; the linear spacing set by
            // CompareHSetLiner is not part of this call.
            success = Client.HcmpClearPoints((ushort)cmp);
            if (success)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// 读取高速比较器输出电平(只有具有对应功能的设备有效)
        /// </summary>
        /// <param name="cmp">高速比较器通道</param>
        /// <param name="status">电平状态</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult CompareHReadPin(int cmp, ref bool status)
        {
            if (!this.IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool success = false;
            // The pin level arrives as a short; any non-zero value reads as true.
            short value = 0;
            success = Client.ReadCmpPin((ushort)cmp,ref value);
            if (success)
            {
                status = (value == 0 ? 0 : 1) == 1;
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        /// <summary>
        /// 写入高速比较器输出电平(只有具有对应功能的设备有效)
        /// </summary>
        /// <param name="cmp">高速比较器通道</param>
        /// <param name="status">电平状态</param>
        /// <returns>操作结果</returns>
        public override MotionControllerResult CompareHWirtePin(int cmp, bool status)
        {
            if (!this.IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }
            bool success = false;
            // true writes level 1 and false writes 0, after the connection check.
            success= Client.WriteCmpPin((ushort)cmp, (ushort)(status ? 1 : 0));
            if (success)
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
