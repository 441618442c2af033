/*
 * Pushes one settings snapshot from a MotionControllerSetLTDMC to an LTDMC controller through its
 * client, one settings group at a time. Each group is gated by the Enabled flags of its fields.
 * The type, index and applyall arguments choose one of three modes through the IsSet helpers:
 * every axis or coordinate system gets its own entry, only entry index is sent, or entry index is
 * copied to all. In copy mode, the copied value is also written back into the other entries of the
 * settings arrays, so the in-memory settings match what the controller received. The result comes
 * from the client's error counter before and after the run, not from any single call's return
 * value.
 */
using Evmenex.DMC.IDE.Motion;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.Motion
{
    public partial class MotionControllerLTDMC : MotionControllerBase
    {
        /// <summary>
        /// 下载配置到控制器.
        /// </summary>
        /// <param name="motionset">配置数据.</param>
        /// <param name="type">类型.</param>
        /// <param name="index">索引.</param>
        /// <param name="applyall">是否应用全部.</param>
        /// <returns>结果.</returns>
        public override MotionControllerResult DownloadSetting(MotionControllerSetBase motionset, MotionControllerSetTypes type, int index, bool applyall)
        {
            // Settings groups are sent in a fixed order: INP, Equiv, ALM, EMG, EL, soft limits,
            // encoder mode, Z invert, homing, backlash, S-curve, speed profile, pulse mode, stop
            // time, coordinate profiles, IO maps, DSTP, INP again, and encoder direction. A null
            // argument is rejected before any hardware call.
            if (motionset == null) return MotionControllerResult.NoSupport;

            // Every per-axis Value array read below must hold at least axisNum entries, and index
            // must be a valid entry in single and copy modes. A shorter array throws
            // IndexOutOfRangeException. A Value of another array type makes its as-cast null,
            // which throws NullReferenceException.
            int axisNum = AxisFeature.AxisNum;
            // motionset must be a MotionControllerSetLTDMC. For any other type, the as-cast yields
            // null and the first member access below throws NullReferenceException instead of
            // returning NoSupport.
            MotionControllerSetLTDMC mset = motionset as MotionControllerSetLTDMC;
            // The client is read once and used for every call and for both error-count readings,
            // so the counter compared at the end belongs to the same object that made the calls.
            MotionClientLTDMC client = Client;           
            // success holds only the result of the latest call. A failure stops the current loop
            // over axes or coordinates, and later settings are still attempted; the client's error
            // count tells at the end whether any call failed.
            int errors = client.ErrorCount;
            // success is never read when the result is built. It only decides the break statements
            // inside loops. When no group is enabled, no call is made, ErrorCount does not move,
            // and the method returns Success.
            bool success = false;

            // The first INP pass passes false as the second argument of SetInpMode and the SetINP
            // entry as the third. The pass near the end passes the SetINP entry and the
            // SetINPInvert entry in those positions.
            if (mset.SetINP.Enabled)
            {
                // The modes are tested in the order all, single, copy, and only the first true one
                // runs. If none is true, the setting is skipped.
                if (IsSetAllAxis(type, index, applyall))
                {
                    // In all-axes mode, axis i receives entry i. A failed call leaves the later
                    // axes without this group, and execution moves on to the next group.
                    for (int i = 0; i < axisNum; i++)
                    {
                        // The (bool) cast requires GetValue to yield a boxed bool. Any other value
                        // makes the unboxing throw InvalidCastException.
                        success = client.SetInpMode(ToAxisIndex(i), false, (bool)mset.SetINP.GetValue(i));
                        if (!success) { break; }
                    }
                }
                else if (IsSetSingleAxis(type, index, applyall))
                {
                    // Single mode touches only axis index and reads only entry index, so the other
                    // entries are neither read nor changed.
                    success = client.SetInpMode(ToAxisIndex(index), false, (bool)mset.SetINP.GetValue(index));
                }
                else if (IsSetApplyAxis(type, index, applyall))
                {
                    // Unlike the other copy-mode blocks, this first INP pass does not write entry
                    // index back into the other entries. It only sends that value to every axis.
                    for (int i = 0; i < axisNum; i++)
                    {
                        // Every axis receives GetValue(index), not GetValue(i). With axisNum 3 and
                        // index 1, axes 0, 1 and 2 all get entry 1.
                        success = client.SetInpMode(ToAxisIndex(i), false, (bool)mset.SetINP.GetValue(index));
                        if (!success) { break; }
                    }
                }
            }

            // Equivalent values are doubles, one per axis. A Value array of another element type
            // makes the cast in the copy branch yield null.
            if (mset.SetEquiv.Enabled)
            {
                if (IsSetAllAxis(type, index, applyall))
                {
                    for (int i = 0; i < axisNum; i++)
                    {
                        // The (double) unboxing cast needs a boxed double. A boxed int or float
                        // here throws InvalidCastException rather than converting.
                        success = client.SetEquiv(ToAxisIndex(i), (double)mset.SetEquiv.GetValue(i));
                        if (!success) { break; }
                    }
                }
                else if (IsSetSingleAxis(type, index, applyall))
                {
                    // Only entry index is sent, to axis ToAxisIndex(index).
                    success = client.SetEquiv(ToAxisIndex(index), (double)mset.SetEquiv.GetValue(index));
                }
                else if (IsSetApplyAxis(type, index, applyall))
                {                
                    // In copy mode, each other axis's entry in the Value array is overwritten with
                    // the entry at index, and every axis is sent that same value. For example,
                    // with axisNum 4 and index 2, entries 0, 1 and 3 take entry 2's value, and all
                    // four axes receive it.
                    for (int i = 0; i < axisNum; i++)
                    {
                        if (i != index)
                        {
                            (mset.SetEquiv.Value as double[])[i] = (double)mset.SetEquiv.GetValue(index);
                        }
                        // Entry index itself is never overwritten, because the write above skips i
                        // == index, so every iteration sends the same value.
                        success = client.SetEquiv(ToAxisIndex(i), (double)mset.SetEquiv.GetValue(index));
                        if(!success){ break; }
                    }
                }
            }

            // Alarm enable and alarm invert go to the controller as one SetAlmMode call per axis.
            if (mset.SetALM.Enabled)
            {
                if (IsSetAllAxis(type, index, applyall))
                {
                    for (int i = 0; i < axisNum; i++)
                    {
                        // Only SetALM.Enabled gates this block. The SetALMInvert value goes in the
                        // same call regardless of its own flag.
                        success = client.SetAlmMode(ToAxisIndex(i), (mset.SetALM.Value as bool[])[i], (mset.SetALMInvert.Value as bool[])[i]);
                        if (!success) { break; }
                    }
                }
                else if (IsSetSingleAxis(type, index, applyall))
                {
                    // Both arrays are indexed with index, so both must hold at least index + 1
                    // entries.
                    success = client.SetAlmMode(ToAxisIndex(index), (mset.SetALM.Value as bool[])[index], (mset.SetALMInvert.Value as bool[])[index]);
                }
                else if (IsSetApplyAxis(type, index, applyall))
                {                
                    // Both the SetALM and SetALMInvert entries are copied to every other axis
                    // before any axis is sent, so the settings object ends with identical alarm
                    // entries on all axes.
                    for (int i = 0; i < axisNum; i++)
                    {
                        if (i != index)
                        {
                            (mset.SetALM.Value as bool[])[i] = (bool)mset.SetALM.GetValue(index);
                            (mset.SetALMInvert.Value as bool[])[i] = (bool)mset.SetALMInvert.GetValue(index);
                        }

                        // The arguments come from entry index, not entry i. After the copy above
                        // they hold the same values either way.
                        success = client.SetAlmMode(ToAxisIndex(i), (mset.SetALM.Value as bool[])[index], (mset.SetALMInvert.Value as bool[])[index]);
                        if(!success){ break; }
                    }
                }
            }

            // With EmgType OnlyOne, the emergency input is a single setting. It is read as scalar
            // bools, not per-axis arrays, and sent once through ToAxisIndex(0) whichever mode is
            // chosen. An EmgType other than OnlyOne or Axis sends no emergency setting at all.
            if (SystemFeature.EmgType == MotionControllerEmgTypes.OnlyOne)
            {
                // Either the enable flag or the invert flag is enough to send both stored values.
                if (mset.SetEMGEnabled.Enabled || mset.SetEMGInvert.Enabled)
                {                 
                     // All three modes lead to the same single call. If none of them matches,
                     // nothing is sent.
                     if (IsSetAllAxis(type, index, applyall) 
                        || IsSetSingleAxis(type, index, applyall)
                        || IsSetApplyAxis(type, index, applyall))
                    {
                        // The (bool) casts on Value need scalar bools here, while the Axis branch
                        // below reads the same kind of setting as bool arrays.
                        success = client.SetEMGMode(ToAxisIndex(0), (bool)mset.SetEMGEnabled.Value, (bool)mset.SetEMGInvert.Value);
                    }
                }
            }
            else if (SystemFeature.EmgType == MotionControllerEmgTypes.Axis)
            {
                // Per-axis emergency inputs use SetAxisEMG and SetAxisEMGInvert, which are
                // separate from the scalar SetEMGEnabled and SetEMGInvert used by the single-input
                // branch.
                if (mset.SetAxisEMG.Enabled || mset.SetAxisEMGInvert.Enabled)
                {
                    if (IsSetAllAxis(type, index, applyall))
                    {
                        for (int i = 0; i < axisNum; i++)
                        {
                            // In per-axis mode, each axis gets its own call with its own
                            // SetAxisEMG and SetAxisEMGInvert entries.
                            success = client.SetEMGMode(ToAxisIndex(i), (mset.SetAxisEMG.Value as bool[])[i], (mset.SetAxisEMGInvert.Value as bool[])[i]);
                            if (!success) { break; }
                        }
                    }
                    else if (IsSetSingleAxis(type, index, applyall))
                    {
                        // Only entry index of both arrays is read and sent.
                        success = client.SetEMGMode(ToAxisIndex(index), (mset.SetAxisEMG.Value as bool[])[index], (mset.SetAxisEMGInvert.Value as bool[])[index]);
                    }
                    else if (IsSetApplyAxis(type, index, applyall))
                    {                  
                        // Copy mode overwrites both emergency arrays on every other axis before
                        // sending entry index to each axis.
                        for (int i = 0; i < axisNum; i++)
                        {
                            if (i != index)
                            {
                                (mset.SetAxisEMG.Value as bool[])[i] = (bool)mset.SetAxisEMG.GetValue(index);
                                (mset.SetAxisEMGInvert.Value as bool[])[i] = (bool)mset.SetAxisEMGInvert.GetValue(index);
                            }

                            // Reading entry index on every pass sends the same pair to all axes.
                            success = client.SetEMGMode(ToAxisIndex(i), (mset.SetAxisEMG.Value as bool[])[index], (mset.SetAxisEMGInvert.Value as bool[])[index]);
                            if(!success){ break; }
                        }
                    }
                }
            }

            // SetELMode takes enable, logic and stop together, so any one of the three flags sends
            // all three stored values.
            if (mset.SetELEnabled.Enabled || mset.SetELLogic.Enabled || mset.SetELStop.Enabled)
            {
                // Each enum value goes through its conversion helper to an int and is then cast to
                // ushort for SetELMode.
                if (IsSetAllAxis(type, index, applyall))
                {
                    for (int i = 0; i < axisNum; i++)
                    {
                        // Argument order is enable, logic, stop. Each array must hold axisNum
                        // entries of its own enum type, or its cast yields null and indexing
                        // throws.
                        success = client.SetELMode(ToAxisIndex(i), 
                            (ushort)ELEnableTypeToInt((mset.SetELEnabled.Value as MotionControllerELEnableTypes[])[i]), 
                            (ushort)ELLogicTypeToInt((mset.SetELLogic.Value as MotionControllerELLogicTypes[])[i]),
                            (ushort)ELStopTypeToInt((mset.SetELStop.Value as MotionControllerELStopTypes[])[i]));

                        if (!success) { break; }
                    }
                }
                else if (IsSetSingleAxis(type, index, applyall))
                {
                    // Only entry index of each of the three enum arrays is read.
                    success = client.SetELMode(ToAxisIndex(index), 
                        (ushort)ELEnableTypeToInt((mset.SetELEnabled.Value as MotionControllerELEnableTypes[])[index]),
                        (ushort)ELLogicTypeToInt((mset.SetELLogic.Value as MotionControllerELLogicTypes[])[index]), 
                        (ushort)ELStopTypeToInt((mset.SetELStop.Value as MotionControllerELStopTypes[])[index]));
                }
                else if (IsSetApplyAxis(type, index, applyall))
                {                
                    // All three limit-switch enums are copied from entry index to the other axes
                    // in one step, so they always travel as a set.
                    for (int i = 0; i < axisNum; i++)
                    {
                        if (i != index)
                        {
                            (mset.SetELEnabled.Value as MotionControllerELEnableTypes[])[i] = (MotionControllerELEnableTypes)mset.SetELEnabled.GetValue(index);
                            (mset.SetELLogic.Value as MotionControllerELLogicTypes[])[i] = (MotionControllerELLogicTypes)mset.SetELLogic.GetValue(index);
                            (mset.SetELStop.Value as MotionControllerELStopTypes[])[i] = (MotionControllerELStopTypes)mset.SetELStop.GetValue(index);
                        }
                        // The converted values come from entry index, so every axis gets identical
                        // enable, logic and stop codes.
                        success = client.SetELMode(ToAxisIndex(i), 
                            (ushort)ELEnableTypeToInt((mset.SetELEnabled.Value as MotionControllerELEnableTypes[])[index]),
                            (ushort)ELLogicTypeToInt((mset.SetELLogic.Value as MotionControllerELLogicTypes[])[index]),
                            (ushort)ELStopTypeToInt((mset.SetELStop.Value as MotionControllerELStopTypes[])[index]));

                        if(!success){ break; }
                    }
                }
            }

            // When ControllerFeature.PlatformId equals 20480, soft limits go through
            // SetSoftlimitUnit with the stored double limits. Every other platform uses
            // SetSoftlimit, which takes ints.
            if (ControllerFeature.PlatformId == 20480)
            {
                // Any one of the five soft-limit flags triggers the call, and all five values
                // travel in that one call. A field whose own flag is off is still sent from its
                // stored value.
                if (mset.SetSoftEL.Enabled || mset.SetSoftELEncode.Enabled || mset.SetSoftELDec.Enabled || mset.SetSoftELREV.Enabled || mset.SetSoftELFWD.Enabled)
                {
                    // In this platform branch the all-axes loop has no break, so every axis is
                    // attempted even after a failure, and success ends as the result of the last
                    // axis.
                    if (IsSetAllAxis(type, index, applyall))
                    {
                        for (int i = 0; i < axisNum; i++)
                        {
                            // Arguments are three bools for enable, encoder source and decelerate
                            // stop, then the reverse and forward limits as doubles in the
                            // settings' own units.
                            success = client.SetSoftlimitUnit(ToAxisIndex(i),
                                    (mset.SetSoftEL.Value as bool[])[i],
                                    (mset.SetSoftELEncode.Value as bool[])[i],
                                    (mset.SetSoftELDec.Value as bool[])[i],
                                    (mset.SetSoftELREV.Value as double[])[i],
                                    (mset.SetSoftELFWD.Value as double[])[i]);
                        }
                    }
                    else if (IsSetSingleAxis(type, index, applyall))
                    {
                        // A single axis gets its five soft-limit values from entry index.
                        success = client.SetSoftlimitUnit(ToAxisIndex(index),
                                (mset.SetSoftEL.Value as bool[])[index],
                                (mset.SetSoftELEncode.Value as bool[])[index],
                                (mset.SetSoftELDec.Value as bool[])[index],
                                (mset.SetSoftELREV.Value as double[])[index],
                                (mset.SetSoftELFWD.Value as double[])[index]);
                    }
                    else if (IsSetApplyAxis(type, index, applyall))
                    {                 
                        // Copy mode writes all five soft-limit fields of entry index into every
                        // other axis. This loop also has no break, so each axis is attempted
                        // regardless of earlier results.
                        for (int i = 0; i < axisNum; i++)
                        {
                            if (i != index)
                            {
                                (mset.SetSoftEL.Value as bool[])[i] = (bool)mset.SetSoftEL.GetValue(index);
                                (mset.SetSoftELEncode.Value as bool[])[i] = (bool)mset.SetSoftELEncode.GetValue(index);
                                (mset.SetSoftELDec.Value as bool[])[i] = (bool)mset.SetSoftELDec.GetValue(index);
                                (mset.SetSoftELREV.Value as double[])[i] = (double)mset.SetSoftELREV.GetValue(index);
                                (mset.SetSoftELFWD.Value as double[])[i] = (double)mset.SetSoftELFWD.GetValue(index);
                            }
                            // Every axis receives entry index's five values.
                            success = client.SetSoftlimitUnit(ToAxisIndex(i),
                                    (mset.SetSoftEL.Value as bool[])[index],
                                    (mset.SetSoftELEncode.Value as bool[])[index],
                                    (mset.SetSoftELDec.Value as bool[])[index],
                                    (mset.SetSoftELREV.Value as double[])[index],
                                    (mset.SetSoftELFWD.Value as double[])[index]);
                        }
                    }
                }
            }
            else
            {
                // The gating matches the unit branch above, so the same five flags decide whether
                // integer soft limits are sent.
                if (mset.SetSoftEL.Enabled || mset.SetSoftELEncode.Enabled || mset.SetSoftELDec.Enabled || mset.SetSoftELREV.Enabled || mset.SetSoftELFWD.Enabled)
                {
                    if (IsSetAllAxis(type, index, applyall))
                    {
                        for (int i = 0; i < axisNum; i++)
                        {
                            // The (int) casts truncate toward zero, so fractional limits lose
                            // their fraction. A reverse limit of -10.7 is sent as -10 and a
                            // forward limit of 10.9 as 10. A double outside the int range gives an
                            // unspecified result in an unchecked context.
                            success = client.SetSoftlimit(ToAxisIndex(i),
                                    (mset.SetSoftEL.Value as bool[])[i],
                                    (mset.SetSoftELEncode.Value as bool[])[i],
                                    (mset.SetSoftELDec.Value as bool[])[i],
                                    (int)(mset.SetSoftELREV.Value as double[])[i],
                                    (int)(mset.SetSoftELFWD.Value as double[])[i]);
                        }
                    }
                    else if (IsSetSingleAxis(type, index, applyall))
                    {
                        // Entry index is sent with both limits truncated to int.
                        success = client.SetSoftlimit(ToAxisIndex(index),
                                (mset.SetSoftEL.Value as bool[])[index],
                                (mset.SetSoftELEncode.Value as bool[])[index],
                                (mset.SetSoftELDec.Value as bool[])[index],
                                (int)(mset.SetSoftELREV.Value as double[])[index],
                                (int)(mset.SetSoftELFWD.Value as double[])[index]);
                    }
                    else if (IsSetApplyAxis(type, index, applyall))
                    {                 
                        // The stored doubles are copied unchanged into the other entries.
                        // Truncation happens only in the values sent, so the settings object keeps
                        // the fractions.
                        for (int i = 0; i < axisNum; i++)
                        {
                            if (i != index)
                            {
                                (mset.SetSoftEL.Value as bool[])[i] = (bool)mset.SetSoftEL.GetValue(index);
                                (mset.SetSoftELEncode.Value as bool[])[i] = (bool)mset.SetSoftELEncode.GetValue(index);
                                (mset.SetSoftELDec.Value as bool[])[i] = (bool)mset.SetSoftELDec.GetValue(index);
                                (mset.SetSoftELREV.Value as double[])[i] = (double)mset.SetSoftELREV.GetValue(index);
                                (mset.SetSoftELFWD.Value as double[])[i] = (double)mset.SetSoftELFWD.GetValue(index);
                            }
                            // There is no break in this loop either, so a failed axis does not
                            // stop the remaining axes.
                            success = client.SetSoftlimit(ToAxisIndex(i),
                                    (mset.SetSoftEL.Value as bool[])[index],
                                    (mset.SetSoftELEncode.Value as bool[])[index],
                                    (mset.SetSoftELDec.Value as bool[])[index],
                                    (int)(mset.SetSoftELREV.Value as double[])[index], 
                                    (int)((mset.SetSoftELFWD.Value as double[])[index]));
                        }
                    }
                }
            }

            // Encoder counting mode is stored as EncodeModes values and reaches the controller as
            // the ushort form of EncodeModeToInt.
            if (mset.SetEncodeMode.Enabled)
            {
                if (IsSetAllAxis(type, index, applyall))
                {
                    for (int i = 0; i < axisNum; i++)
                    {
                        // If EncodeModeToInt returns a value outside 0 to 65535, the unchecked
                        // ushort cast keeps only the low 16 bits.
                        success = client.SetCounterInmode(ToAxisIndex(i), (ushort)EncodeModeToInt((mset.SetEncodeMode.Value as EncodeModes[])[i]));
                        if (!success) { break; }
                    }
                }
                else if (IsSetSingleAxis(type, index, applyall))
                {
                    // Only entry index is converted and sent.
                    success = client.SetCounterInmode(ToAxisIndex(index), (ushort)EncodeModeToInt((mset.SetEncodeMode.Value as EncodeModes[])[index]));
                }
                else if (IsSetApplyAxis(type, index, applyall))
                {                
                    // After copying, every other entry holds entry index's mode, and each axis is
                    // sent that one converted value.
                    for (int i = 0; i < axisNum; i++)
                    {
                        if (i != index)
                        {
                            (mset.SetEncodeMode.Value as EncodeModes[])[i] = (EncodeModes)mset.SetEncodeMode.GetValue(index);
                        }
                        success = client.SetCounterInmode(ToAxisIndex(i), (ushort)EncodeModeToInt((mset.SetEncodeMode.Value as EncodeModes[])[index]));
                        if(!success){ break; }
                    }
                }
            }

            if (mset.SetEncodeReverse.Enabled)
            {
            }

            // The Z-phase invert is a bool per axis, sent through SetEzMode.
            if (mset.SetEncodeZInvert.Enabled)
            {
                if (IsSetAllAxis(type, index, applyall))
                {
                    for (int i = 0; i < axisNum; i++)
                    {
                        // Axis i gets entry i. The first failure stops the loop.
                        success = client.SetEzMode(ToAxisIndex(i), (mset.SetEncodeZInvert.Value as bool[])[i]);
                        if (!success) { break; }
                    }
                }
                else if (IsSetSingleAxis(type, index, applyall))
                {
                    // Only the axis at index changes.
                    success = client.SetEzMode(ToAxisIndex(index), (mset.SetEncodeZInvert.Value as bool[])[index]);
                }
                else if (IsSetApplyAxis(type, index, applyall))
                {                
                    // The bool at entry index is copied to every other entry and sent to every
                    // axis.
                    for (int i = 0; i < axisNum; i++)
                    {
                        if (i != index)
                        {
                            (mset.SetEncodeZInvert.Value as bool[])[i] = (bool)mset.SetEncodeZInvert.GetValue(index);
                        }
                        success = client.SetEzMode(ToAxisIndex(i), (mset.SetEncodeZInvert.Value as bool[])[index]);
                        if(!success){ break; }
                    }
                }
            }

            // This loop runs exactly once. It exists so a break anywhere in the homing steps ends
            // the whole homing section, and execution carries on with backlash. A break inside an
            // inner j loop ends only that loop, and the single pass then finishes on its own.
            for (int i = 0; i < 1; i++)
            {
                // Neither branch checks an Enabled flag before its first call, so homing settings
                // are sent on every download in all three modes.
                if (EtherCATFeature.Enabled)
                {
                    // The EtherCAT all-axes loop does not query the axis type, so every axis goes
                    // through NMCSetHomeProfile. It also has no break, so each axis is attempted
                    // even after a failure.
                    if (IsSetAllAxis(type, index, applyall))
                    {
                        for (int j = 0; j < axisNum; j++)
                        {
                            // The int mode input is cast to ushort without a check, which keeps
                            // the low 16 bits in an unchecked context. For example, 65537 is sent
                            // as 1 and -1 as 65535.
                            success = client.NMCSetHomeProfile(ToAxisIndex(j),
                                    (ushort)(mset.SetHomeModeInput.Value as int[])[j],
                                    (mset.SetHomeLowSpeed.Value as double[])[j],
                                    (mset.SetHomeHighSpeed.Value as double[])[j],
                                    (mset.SetHomeAcc.Value as double[])[j],
                                    (mset.SetHomeDec.Value as double[])[j],
                                    (mset.SetHomePos.Value as double[])[j]);
                        }
                    }
                    else if (IsSetSingleAxis(type, index, applyall))
                    {
                        // The type query fills axisType through ref. It is made through the Client
                        // property rather than the client local captured at the start.
                        ushort axisType = 0;
                        // An axis gets the SetHomeMode, SetHomePinLogic and SetHomeProfileUnit
                        // sequence only when the type query succeeds and returns 11 or 12. If the
                        // query fails, the && short-circuits and the axis falls to
                        // NMCSetHomeProfile like any other type.
                        if (Client.NMCGetAxisType(ToAxisIndex(index), ref axisType)
                            && (axisType == 11 || axisType == 12))
                        {
                            // LowSpeed maps to 0 and every other HomeSpeedModes value maps to 1.
                            double speedMode = (HomeSpeedModes)mset.SetHomeSpeedMode.GetValue(index)
                                 == HomeSpeedModes.LowSpeed ? 0 : 1;

                            // Cmd maps to false and every other PositionSources value maps to
                            // true.
                            bool isLatchCmd = (mset.SetHomeLatchSource.Value as PositionSources[])[index] == PositionSources.Cmd ? false : true; 

                            // Argument order is axis, direction, speed mode, the ushort form of
                            // HomeModeToInt, and the latch flag.
                            success = client.SetHomeMode(ToAxisIndex(index),
                                     (mset.SetHomeDir.Value as bool[])[index],
                                     speedMode,
                                     (ushort)HomeModeToInt((mset.SetHomeMode.Value as HomeModes[])[index]),
                                     isLatchCmd);

                            // A failure here breaks out of the single-pass loop. That skips pin
                            // logic and the speed profile for this axis, and the rest of the
                            // homing section.
                            if (!success) { break; }

                            // Pin logic is sent only when SetHomeInvert is enabled. A failure
                            // breaks the single pass and skips the speed profile.
                            if (mset.SetHomeInvert.Enabled)
                            {
                                success = client.SetHomePinLogic(ToAxisIndex(index),
                                    (mset.SetHomeInvert.Value as bool[])[index]);
                                if (!success) { break; }
                            }

                            // SetHomeDec.Enabled can trigger this call, but the deceleration value
                            // is not among the arguments, and the last argument is the literal 0.
                            // In this typed-axis path the home position and ElReturn are not sent.
                            if (mset.SetHomeLowSpeed.Enabled || mset.SetHomeHighSpeed.Enabled
                                || mset.SetHomeAcc.Enabled || mset.SetHomeDec.Enabled)
                            {
                                success = client.SetHomeProfileUnit(ToAxisIndex(index),
                                     (mset.SetHomeLowSpeed.Value as double[])[index],
                                     (mset.SetHomeHighSpeed.Value as double[])[index],
                                     (mset.SetHomeAcc.Value as double[])[index],
                                     0);
                                if (!success) { break; }
                            }
                        }
                        else
                        {
                            // Axes of any other type, or whose type query failed, receive mode
                            // input, low and high speed, acceleration, deceleration and home
                            // position in one NMCSetHomeProfile call.
                            success = client.NMCSetHomeProfile(ToAxisIndex(index),
                                (ushort)(mset.SetHomeModeInput.Value as int[])[index],
                                (mset.SetHomeLowSpeed.Value as double[])[index],
                                (mset.SetHomeHighSpeed.Value as double[])[index],
                                (mset.SetHomeAcc.Value as double[])[index],
                                (mset.SetHomeDec.Value as double[])[index],
                                (mset.SetHomePos.Value as double[])[index]);
                        }
                    }
                    else if (IsSetApplyAxis(type, index, applyall))
                    {
                        // No break follows the call, so every axis receives the profile even if
                        // one call fails.
                        for (int j = 0; j < axisNum; j++)
                        {
                            // EtherCAT copy mode copies all six home-profile values with no
                            // per-field Enabled check.
                            if (j != index)
                            {
                                (mset.SetHomeModeInput.Value as int[])[j] = (int)mset.SetHomeModeInput.GetValue(index);
                                (mset.SetHomeLowSpeed.Value as double[])[j] = (double)mset.SetHomeLowSpeed.GetValue(index);
                                (mset.SetHomeHighSpeed.Value as double[])[j] = (double)mset.SetHomeHighSpeed.GetValue(index);
                                (mset.SetHomeAcc.Value as double[])[j] = (double)mset.SetHomeAcc.GetValue(index);
                                (mset.SetHomeDec.Value as double[])[j] = (double)mset.SetHomeDec.GetValue(index);
                                (mset.SetHomePos.Value as double[])[j] = (double)mset.SetHomePos.GetValue(index);
                            }
                            // The values come from entry index for every axis, with the mode input
                            // cast to ushort as in the all-axes branch.
                            success = client.NMCSetHomeProfile(ToAxisIndex(j),
                                    (ushort)(mset.SetHomeModeInput.Value as int[])[index],
                                    (mset.SetHomeLowSpeed.Value as double[])[index],
                                    (mset.SetHomeHighSpeed.Value as double[])[index],
                                    (mset.SetHomeAcc.Value as double[])[index],
                                    (mset.SetHomeDec.Value as double[])[index],
                                    (mset.SetHomePos.Value as double[])[index]);
                        }
                    }
                }
                else
                {
                    // Without EtherCAT, every mode sends SetHomeMode first and then the optional
                    // pin logic, speed profile and ElReturn steps.
                    if (IsSetAllAxis(type, index, applyall))
                    {
                        for (int j = 0; j < axisNum; j++)
                        {
                            // The speed mode is read through GetValue(j) and cast to
                            // HomeSpeedModes. The latch source on the next line is read by
                            // indexing the array, and both need an entry at j.
                            double speedMode = (HomeSpeedModes)mset.SetHomeSpeedMode.GetValue(j) 
                                == HomeSpeedModes.LowSpeed ? 0 : 1;

                            bool isLatchCmd = (mset.SetHomeLatchSource.Value as PositionSources[])[j] == PositionSources.Cmd ? false : true;

                            success = client.SetHomeMode(ToAxisIndex(j),
                                     (mset.SetHomeDir.Value as bool[])[j],
                                     speedMode,
                                     (ushort)HomeModeToInt((mset.SetHomeMode.Value as HomeModes[])[j]),                                    
                                     isLatchCmd);

                            // This break ends only the j loop, so the remaining axes are skipped
                            // and the outer single pass then finishes.
                            if (!success) { break; }

                            // Pin logic runs only when its flag is set. A failure breaks the j
                            // loop and leaves the later axes without any homing settings.
                            if (mset.SetHomeInvert.Enabled)
                            {
                                success = client.SetHomePinLogic(ToAxisIndex(j),
                                    (mset.SetHomeInvert.Value as bool[])[j]);
                                if (!success) { break; }
                            }

                            // Any of the four speed-related flags sends low speed, high speed and
                            // acceleration, with 0 as the last argument. The SetHomeDec value is
                            // not sent.
                            if (mset.SetHomeLowSpeed.Enabled || mset.SetHomeHighSpeed.Enabled 
                                || mset.SetHomeAcc.Enabled || mset.SetHomeDec.Enabled)
                            {
                                success = client.SetHomeProfileUnit(ToAxisIndex(j),
                                     (mset.SetHomeLowSpeed.Value as double[])[j],
                                     (mset.SetHomeHighSpeed.Value as double[])[j],
                                     (mset.SetHomeAcc.Value as double[])[j],
                                     0);
                                if (!success) { break; }
                            }

                            // The ElReturn result is stored in success, but no break follows it,
                            // so a failure here does not stop the next axis. The error count still
                            // records it.
                            if (mset.SetHomeElReturn.Enabled)
                            {                              
                                success = client.SetHomeElReturn(ToAxisIndex(j), (mset.SetHomeElReturn.Value as bool[])[j]);                           
                            }
                        }
                    }
                    else if (IsSetSingleAxis(type, index, applyall))
                    {
                        // Single-axis homing without EtherCAT uses the same sequence as one pass
                        // of the all-axes loop, applied to entry index.
                        double speedMode = (HomeSpeedModes)mset.SetHomeSpeedMode.GetValue(index)
                                     == HomeSpeedModes.LowSpeed ? 0 : 1;
                        bool isLatchCmd = (mset.SetHomeLatchSource.Value as PositionSources[])[index] == PositionSources.Cmd ? false : true; 

                        success = client.SetHomeMode(ToAxisIndex(index),
                                 (mset.SetHomeDir.Value as bool[])[index],
                                 speedMode,
                                 (ushort)HomeModeToInt((mset.SetHomeMode.Value as HomeModes[])[index]),
                                 isLatchCmd);

                        // A failure here leaves the single-pass loop, skipping pin logic, profile
                        // and ElReturn for this axis.
                        if (!success) { break; }

                        // A failed pin-logic call leaves the single pass, so the speed profile and
                        // ElReturn are skipped.
                        if (mset.SetHomeInvert.Enabled)
                        {
                            success = client.SetHomePinLogic(ToAxisIndex(index),
                                (mset.SetHomeInvert.Value as bool[])[index]);
                            if (!success) { break; }
                        }

                        if (mset.SetHomeLowSpeed.Enabled || mset.SetHomeHighSpeed.Enabled
                            || mset.SetHomeAcc.Enabled || mset.SetHomeDec.Enabled)
                        {
                            success = client.SetHomeProfileUnit(ToAxisIndex(index),
                                 (mset.SetHomeLowSpeed.Value as double[])[index],
                                 (mset.SetHomeHighSpeed.Value as double[])[index],
                                 (mset.SetHomeAcc.Value as double[])[index],
                                 0);
                            if (!success) { break; }
                        }

                        // ElReturn is the last homing step, and its result is not followed by a
                        // break.
                        if(mset.SetHomeElReturn.Enabled)
                        {                      
                            success = client.SetHomeElReturn(ToAxisIndex(index), (mset.SetHomeElReturn.Value as bool[])[index]);                   
                        }
                    }
                    else if (IsSetApplyAxis(type, index, applyall))
                    {
                        // Within the copy loop, each axis's sequence stops at its first failure,
                        // and that break also ends the whole loop.
                        for (int j = 0; j < axisNum; j++)
                        {
                            // Direction, speed mode, home mode and latch source are copied
                            // unconditionally. Invert, speeds and ElReturn are copied below only
                            // when their own group is enabled, so a disabled group leaves the
                            // other axes' entries as they were.
                            if (j != index)
                            {
                                (mset.SetHomeDir.Value as bool[])[j] = (bool)mset.SetHomeDir.GetValue(index);
                                (mset.SetHomeSpeedMode.Value as HomeSpeedModes[])[j] = (HomeSpeedModes)mset.SetHomeSpeedMode.GetValue(index);
                                (mset.SetHomeMode.Value as HomeModes[])[j] = (HomeModes)mset.SetHomeMode.GetValue(index);
                                (mset.SetHomeLatchSource.Value as PositionSources[])[j] = (PositionSources)mset.SetHomeLatchSource.GetValue(index);
                            }

                            // Read from entry index, which the copy above has already made equal
                            // for every axis.
                            double speedMode = (HomeSpeedModes)mset.SetHomeSpeedMode.GetValue(index)
                                     == HomeSpeedModes.LowSpeed ? 0 : 1;
                            // Cmd gives false, and any other source gives true.
                            bool isLatchCmd = (mset.SetHomeLatchSource.Value as PositionSources[])[index] == PositionSources.Cmd ? false : true; 

                            // The direction and home mode also come from entry index, so every
                            // axis is given identical homing parameters.
                            success = client.SetHomeMode(ToAxisIndex(j),
                                     (mset.SetHomeDir.Value as bool[])[index],
                                     speedMode,
                                     (ushort)HomeModeToInt((mset.SetHomeMode.Value as HomeModes[])[index]),
                                     isLatchCmd);

                            // Breaking here leaves the j loop, so this axis and all later axes
                            // skip their remaining homing steps.
                            if (!success) { break; }

                            // The invert entry is copied to the other axes only inside this
                            // enabled block, so a disabled invert group leaves their entries
                            // untouched.
                            if (mset.SetHomeInvert.Enabled)
                            {
                                if (j != index)
                                {
                                    (mset.SetHomeInvert.Value as bool[])[j] = (bool)mset.SetHomeInvert.GetValue(index);
                                }
                                success = client.SetHomePinLogic(ToAxisIndex(j),
                                    (mset.SetHomeInvert.Value as bool[])[index]);
                                if (!success) { break; }
                            }

                            if (mset.SetHomeLowSpeed.Enabled || mset.SetHomeHighSpeed.Enabled
                                || mset.SetHomeAcc.Enabled || mset.SetHomeDec.Enabled)
                            {
                                // Only low speed, high speed and acceleration are copied to the
                                // other entries. SetHomeDec entries keep their own values.
                                if (j != index)
                                {
                                    (mset.SetHomeLowSpeed.Value as double[])[j] = (double)mset.SetHomeLowSpeed.GetValue(index);
                                    (mset.SetHomeHighSpeed.Value as double[])[j] = (double)mset.SetHomeHighSpeed.GetValue(index);
                                    (mset.SetHomeAcc.Value as double[])[j] = (double)mset.SetHomeAcc.GetValue(index);
                                }
                                success = client.SetHomeProfileUnit(ToAxisIndex(j),
                                     (mset.SetHomeLowSpeed.Value as double[])[index],
                                     (mset.SetHomeHighSpeed.Value as double[])[index],
                                     (mset.SetHomeAcc.Value as double[])[index],
                                     0);
                                if (!success) { break; }
                            }

                            // ElReturn is copied and sent only when its flag is set, and there is
                            // no break after it.
                            if (mset.SetHomeElReturn.Enabled)
                            {
                                if (j != index)
                                {
                                    (mset.SetHomeElReturn.Value as bool[])[j] = (bool)mset.SetHomeElReturn.GetValue(index);
                                }
                                success = client.SetHomeElReturn(ToAxisIndex(j), (mset.SetHomeElReturn.Value as bool[])[index]);
                            }
                        }
                    }
                }
            }

            // Backlash is a double per axis, sent through SetBacklashUnit.
            if (mset.SetBacklash.Enabled)
            {
                if (IsSetAllAxis(type, index, applyall))
                {
                    for (int i = 0; i < axisNum; i++)
                    {
                        // A failed axis stops this loop, and the remaining axes keep their
                        // previous backlash on the controller.
                        success = client.SetBacklashUnit(ToAxisIndex(i), (mset.SetBacklash.Value as double[])[i]);
                        if (!success) { break; }
                    }
                }
                else if (IsSetSingleAxis(type, index, applyall))
                {
                    // Only entry index is sent.
                    success = client.SetBacklashUnit(ToAxisIndex(index), (mset.SetBacklash.Value as double[])[index]);
                }
                else if (IsSetApplyAxis(type, index, applyall))
                {                 
                    // Entry index is copied to every other entry and sent to all axes.
                    for (int i = 0; i < axisNum; i++)
                    {
                        if (i != index)
                        {
                            (mset.SetBacklash.Value as double[])[i] = (double)mset.SetBacklash.GetValue(index);
                        }
                        success = client.SetBacklashUnit(ToAxisIndex(i), (mset.SetBacklash.Value as double[])[index]);
                        if(!success){ break; }
                    }
                }
            }

            // The S-curve value is a double per axis, passed to SetSProfile.
            if (mset.SetSCurve.Enabled)
            {
                if (IsSetAllAxis(type, index, applyall))
                {
                    for (int i = 0; i < axisNum; i++)
                    {
                        // The first failure ends the loop.
                        success = client.SetSProfile(ToAxisIndex(i), (mset.SetSCurve.Value as double[])[i]);
                        if (!success) { break; }
                    }
                }
                else if (IsSetSingleAxis(type, index, applyall))
                {
                    // Only the axis at index gets an S-curve value.
                    success = client.SetSProfile(ToAxisIndex(index), (mset.SetSCurve.Value as double[])[index]);
                }
                else if (IsSetApplyAxis(type, index, applyall))
                {                 
                    // Copy mode leaves every entry equal to entry index and sends that value to
                    // each axis.
                    for (int i = 0; i < axisNum; i++)
                    {
                        if (i != index)
                        {
                            (mset.SetSCurve.Value as double[])[i] = (double)mset.SetSCurve.GetValue(index);
                        }
                        success = client.SetSProfile(ToAxisIndex(i), (mset.SetSCurve.Value as double[])[index]);
                        if(!success){ break; }
                    }
                }
            }

            // The speed profile has no single Enabled flag: any of the five enabled fields sends
            // all five values together. Pulse is tested before Unit, so a controller reporting
            // both uses SetProfile, and one reporting neither gets no profile.
            if (IsSetAllAxis(type, index, applyall))
            {
                // Both the support test and the five-flag test are repeated for every axis, so the
                // same branch is taken on each pass. The break inside ends this for loop.
                for (int i = 0; i < axisNum; i++)
                {
                    // The supported-mode test picks between SetProfile and SetProfileUnit. Both
                    // take start speed, speed, acceleration, deceleration and end speed, in that
                    // order.
                    if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Pulse))
                    {
                        if (mset.SetStartSpeed.Enabled
                        || mset.SetSpeed.Enabled
                        || mset.SetAcc.Enabled
                        || mset.SetDec.Enabled
                        || mset.SetEndSpeed.Enabled)
                        {
                            success = client.SetProfile(ToAxisIndex(i), (mset.SetStartSpeed.Value as double[])[i],
                            (mset.SetSpeed.Value as double[])[i],
                            (mset.SetAcc.Value as double[])[i],
                            (mset.SetDec.Value as double[])[i],
                            (mset.SetEndSpeed.Value as double[])[i]);
                            if (!success) { break; }
                        }
                    }
                    else if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
                    {
                        if (mset.SetStartSpeed.Enabled
                        || mset.SetSpeed.Enabled
                        || mset.SetAcc.Enabled
                        || mset.SetDec.Enabled
                        || mset.SetEndSpeed.Enabled)
                        {
                            success = client.SetProfileUnit(ToAxisIndex(i), (mset.SetStartSpeed.Value as double[])[i],
                            (mset.SetSpeed.Value as double[])[i],
                            (mset.SetAcc.Value as double[])[i],
                            (mset.SetDec.Value as double[])[i],
                            (mset.SetEndSpeed.Value as double[])[i]);
                            if (!success) { break; }
                        }
                    }
                }
            }
            else if (IsSetSingleAxis(type, index, applyall))
            {
                // Single mode uses the same Pulse-before-Unit order as the all-axes path, applied
                // to entry index.
                if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Pulse))
                {
                    if (mset.SetStartSpeed.Enabled
                    || mset.SetSpeed.Enabled
                    || mset.SetAcc.Enabled
                    || mset.SetDec.Enabled
                    || mset.SetEndSpeed.Enabled)
                    {
                        success = client.SetProfile(ToAxisIndex(index), (mset.SetStartSpeed.Value as double[])[index],
                        (mset.SetSpeed.Value as double[])[index],
                        (mset.SetAcc.Value as double[])[index],
                        (mset.SetDec.Value as double[])[index],
                        (mset.SetEndSpeed.Value as double[])[index]);
                    }
                }
                else if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
                {
                    if (mset.SetStartSpeed.Enabled
                    || mset.SetSpeed.Enabled
                    || mset.SetAcc.Enabled
                    || mset.SetDec.Enabled
                    || mset.SetEndSpeed.Enabled)
                    {
                        success = client.SetProfileUnit(ToAxisIndex(index), (mset.SetStartSpeed.Value as double[])[index],
                        (mset.SetSpeed.Value as double[])[index],
                        (mset.SetAcc.Value as double[])[index],
                        (mset.SetDec.Value as double[])[index],
                        (mset.SetEndSpeed.Value as double[])[index]);
                    }
                }
            }
            else if (IsSetApplyAxis(type, index, applyall))
            {         
                // In copy mode, entries are written back only inside the chosen branch and only
                // when one of the five flags is set, so with every flag off the arrays stay
                // unchanged.
                for (int i = 0; i < axisNum; i++)
                {
                    if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Pulse))
                    {
                        if (mset.SetStartSpeed.Enabled
                        || mset.SetSpeed.Enabled
                        || mset.SetAcc.Enabled
                        || mset.SetDec.Enabled
                        || mset.SetEndSpeed.Enabled)
                        {
                            if (i != index)
                            {
                                (mset.SetStartSpeed.Value as double[])[i] = (double)mset.SetStartSpeed.GetValue(index);
                                (mset.SetSpeed.Value as double[])[i] = (double)mset.SetSpeed.GetValue(index);
                                (mset.SetAcc.Value as double[])[i] = (double)mset.SetAcc.GetValue(index);
                                (mset.SetDec.Value as double[])[i] = (double)mset.SetDec.GetValue(index);
                                (mset.SetEndSpeed.Value as double[])[i] = (double)mset.SetEndSpeed.GetValue(index);
                            }
                            success = client.SetProfile(ToAxisIndex(i), (mset.SetStartSpeed.Value as double[])[index],
                            (mset.SetSpeed.Value as double[])[index],
                            (mset.SetAcc.Value as double[])[index],
                            (mset.SetDec.Value as double[])[index],
                            (mset.SetEndSpeed.Value as double[])[index]);
                            if(!success){ break; }
                        }
                    }
                    else if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
                    {
                        if (mset.SetStartSpeed.Enabled
                        || mset.SetSpeed.Enabled
                        || mset.SetAcc.Enabled
                        || mset.SetDec.Enabled
                        || mset.SetEndSpeed.Enabled)
                        {
                            if (i != index)
                            {
                                (mset.SetStartSpeed.Value as double[])[i] = (double)mset.SetStartSpeed.GetValue(index);
                                (mset.SetSpeed.Value as double[])[i] = (double)mset.SetSpeed.GetValue(index);
                                (mset.SetAcc.Value as double[])[i] = (double)mset.SetAcc.GetValue(index);
                                (mset.SetDec.Value as double[])[i] = (double)mset.SetDec.GetValue(index);
                                (mset.SetEndSpeed.Value as double[])[i] = (double)mset.SetEndSpeed.GetValue(index);
                            }
                            success = client.SetProfileUnit(ToAxisIndex(i), (mset.SetStartSpeed.Value as double[])[index],
                            (mset.SetSpeed.Value as double[])[index],
                            (mset.SetAcc.Value as double[])[index],
                            (mset.SetDec.Value as double[])[index],
                            (mset.SetEndSpeed.Value as double[])[index]);
                            if(!success){ break; }
                        }
                    }
                }
            }

            // The pulse output mode is stored as PulseModes per axis and is sent as the ushort
            // form of PulseModeToInt.
            if (mset.SetPulseMode.Enabled)
            {
                if (IsSetAllAxis(type, index, applyall))
                {
                    for (int i = 0; i < axisNum; i++)
                    {
                        // The first failure stops the loop over axes.
                        success = client.SetPulseOutMode(ToAxisIndex(i), (ushort)PulseModeToInt((mset.SetPulseMode.Value as PulseModes[])[i]));
                        if (!success) { break; }
                    }
                }
                else if (IsSetSingleAxis(type, index, applyall))
                {
                    // Only entry index is converted and sent.
                    success = client.SetPulseOutMode(ToAxisIndex(index), (ushort)PulseModeToInt((mset.SetPulseMode.Value as PulseModes[])[index]));
                }
                else if (IsSetApplyAxis(type, index, applyall))
                {        
                    // Entry index is copied to every other axis and sent to all of them.
                    for (int i = 0; i < axisNum; i++)
                    {
                        if (i != index)
                        {
                            (mset.SetPulseMode.Value as PulseModes[])[i] = (PulseModes)mset.SetPulseMode.GetValue(index);
                        }
                        success = client.SetPulseOutMode(ToAxisIndex(i), (ushort)PulseModeToInt((mset.SetPulseMode.Value as PulseModes[])[index]));
                        if(!success){ break; }
                    }
                }
            }

            // The deceleration stop time is a double per axis, passed to SetDecStopTime.
            if (mset.SetDecStopTime.Enabled)
            {
                if (IsSetAllAxis(type, index, applyall))
                {
                    for (int i = 0; i < axisNum; i++)
                    {
                        // A failed axis stops this loop.
                        success = client.SetDecStopTime(ToAxisIndex(i), (mset.SetDecStopTime.Value as double[])[i]);
                        if (!success) { break; }
                    }
                }
                else if (IsSetSingleAxis(type, index, applyall))
                {
                    // Only the axis at index is updated.
                    success = client.SetDecStopTime(ToAxisIndex(index), (mset.SetDecStopTime.Value as double[])[index]);
                }
                else if (IsSetApplyAxis(type, index, applyall))
                {                 
                    // Every entry becomes entry index, and each axis receives that value.
                    for (int i = 0; i < axisNum; i++)
                    {
                        if (i != index)
                        {
                            (mset.SetDecStopTime.Value as double[])[i] = (double)mset.SetDecStopTime.GetValue(index);
                        }
                        success = client.SetDecStopTime(ToAxisIndex(i), (mset.SetDecStopTime.Value as double[])[index]);
                        if(!success){ break; }
                    }
                }
            }

            // crdNum bounds the three coordinate blocks below. With zero coordinate systems, the
            // all and copy paths send nothing.
            int crdNum = LinerFeature.CoordinateNum;
            // Any of the five vector-profile flags sends all five vector values for the selected
            // coordinate systems.
            if (mset.SetVStartSpeed.Enabled
                    || mset.SetVSpeed.Enabled
                    || mset.SetVAcc.Enabled
                    || mset.SetVDec.Enabled
                    || mset.SetVEndSpeed.Enabled)
            {
                // Coordinate settings use the Crd helpers and loop up to crdNum, so here index
                // selects a coordinate system. It is passed as (ushort) directly rather than
                // through ToAxisIndex.
                if (IsSetAllCrd(type, index, applyall))
                {
                    // Each V array must hold at least crdNum entries. Coordinate system i gets
                    // entry i.
                    for (int i = 0; i < crdNum; i++)
                    {
                        if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Pulse))
                        {
                            success = client.SetVectorProfileMulticoor((ushort)i, (mset.SetVStartSpeed.Value as double[])[i],
                            (mset.SetVSpeed.Value as double[])[i],
                            (mset.SetVAcc.Value as double[])[i],
                            (mset.SetVDec.Value as double[])[i],
                            (mset.SetVEndSpeed.Value as double[])[i]);
                            if (!success) { break; }
                        }
                        else
                        {
                            // In the all and copy paths, any controller without Pulse support
                            // takes this branch, including one that also lacks Unit support.
                            success = client.SetVectorProfileUnit((ushort)i, (mset.SetVStartSpeed.Value as double[])[i],
                                (mset.SetVSpeed.Value as double[])[i],
                                (mset.SetVAcc.Value as double[])[i],
                                (mset.SetVDec.Value as double[])[i],
                                (mset.SetVEndSpeed.Value as double[])[i]);
                            if (!success) { break; }
                        }
                    }
                }
                else if (IsSetSingleCrd(type, index, applyall))
                {
                    // For a single coordinate system, Unit is tested first, while the all and copy
                    // paths test Pulse first. When both modes are supported, this path sends
                    // SetVectorProfileUnit and the others send SetVectorProfileMulticoor. When
                    // neither is supported, this path sends SetVectorProfileMulticoor and the
                    // others send SetVectorProfileUnit.
                    if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Unit))
                    {
                        // In single mode, index must be a valid entry of every V array and is sent
                        // as a coordinate system number.
                        success = client.SetVectorProfileUnit((ushort)index, (mset.SetVStartSpeed.Value as double[])[index],
                          (mset.SetVSpeed.Value as double[])[index],
                          (mset.SetVAcc.Value as double[])[index],
                          (mset.SetVDec.Value as double[])[index],
                          (mset.SetVEndSpeed.Value as double[])[index]);
                    }
                    else
                    {
                        success = client.SetVectorProfileMulticoor((ushort)index, (mset.SetVStartSpeed.Value as double[])[index],
                        (mset.SetVSpeed.Value as double[])[index],
                        (mset.SetVAcc.Value as double[])[index],
                        (mset.SetVDec.Value as double[])[index],
                        (mset.SetVEndSpeed.Value as double[])[index]);
                    }
                }
                else if (IsSetApplyCrd(type, index, applyall))
                {                  
                    // The copy-back into the other entries is written out in both branches, so it
                    // happens whichever profile call is used.
                    for (int i = 0; i < crdNum; i++)
                    {
                        if (AxisFeature.SupportPositionModeHas(MotionControllerPositionModes.Pulse))
                        {
                            if (i != index)
                            {
                                (mset.SetVStartSpeed.Value as double[])[i] = (double)mset.SetVStartSpeed.GetValue(index);
                                (mset.SetVSpeed.Value as double[])[i] = (double)mset.SetVSpeed.GetValue(index);
                                (mset.SetVAcc.Value as double[])[i] = (double)mset.SetVAcc.GetValue(index);
                                (mset.SetVDec.Value as double[])[i] = (double)mset.SetVDec.GetValue(index);
                                (mset.SetVEndSpeed.Value as double[])[i] = (double)mset.SetVEndSpeed.GetValue(index);
                            }
                            success = client.SetVectorProfileMulticoor((ushort)i, (mset.SetVStartSpeed.Value as double[])[index],
                            (mset.SetVSpeed.Value as double[])[index],
                            (mset.SetVAcc.Value as double[])[index],
                            (mset.SetVDec.Value as double[])[index],
                            (mset.SetVEndSpeed.Value as double[])[index]);
                            if (!success) { break; }
                        }
                        else
                        {
                            if (i != index)
                            {
                                (mset.SetVStartSpeed.Value as double[])[i] = (double)mset.SetVStartSpeed.GetValue(index);
                                (mset.SetVSpeed.Value as double[])[i] = (double)mset.SetVSpeed.GetValue(index);
                                (mset.SetVAcc.Value as double[])[i] = (double)mset.SetVAcc.GetValue(index);
                                (mset.SetVDec.Value as double[])[i] = (double)mset.SetVDec.GetValue(index);
                                (mset.SetVEndSpeed.Value as double[])[i] = (double)mset.SetVEndSpeed.GetValue(index);
                            }
                            success = client.SetVectorProfileUnit((ushort)i, (mset.SetVStartSpeed.Value as double[])[index],
                                (mset.SetVSpeed.Value as double[])[index],
                                (mset.SetVAcc.Value as double[])[index],
                                (mset.SetVDec.Value as double[])[index],
                                (mset.SetVEndSpeed.Value as double[])[index]);
                            if (!success) { break; }
                        }
                    }
                }
            }
            // The vector S-curve is a double per coordinate system, sent through
            // SetVectorSProfile.
            if (mset.SetVSCurve.Enabled)
            {
                if (IsSetAllCrd(type, index, applyall))
                {
                    for (int i = 0; i < crdNum; i++)
                    {
                        // Coordinate system i receives entry i, and the first failure stops the
                        // loop.
                        success = client.SetVectorSProfile((ushort)i, (mset.SetVSCurve.Value as double[])[i]);
                        if (!success) { break; }
                    }
                }
                else if (IsSetSingleCrd(type, index, applyall))
                {
                    // Only coordinate system index changes.
                    success = client.SetVectorSProfile((ushort)index, (mset.SetVSCurve.Value as double[])[index]);
                }
                else if (IsSetApplyCrd(type, index, applyall))
                {                  
                    // Entry index is copied to every other coordinate system and sent to all of
                    // them.
                    for (int i = 0; i < crdNum; i++)
                    {
                        if (i != index)
                        {
                            (mset.SetVSCurve.Value as double[])[i] = (double)mset.SetVSCurve.GetValue(index);
                        }
                        success = client.SetVectorSProfile((ushort)i, (mset.SetVSCurve.Value as double[])[index]);
                        if(!success){ break; }
                    }
                }
            }

            // The vector deceleration stop time follows the same three coordinate modes.
            if (mset.SetVDecStopTime.Enabled)
            {
                if (IsSetAllCrd(type, index, applyall))
                {
                    for (int i = 0; i < crdNum; i++)
                    {
                        // The first failed coordinate system stops the loop.
                        success = client.SetVectorDecStopTime((ushort)i, (mset.SetVDecStopTime.Value as double[])[i]);
                        if (!success) { break; }
                    }
                }
                else if (IsSetSingleCrd(type, index, applyall))
                {
                    // Only coordinate system index is sent.
                    success = client.SetVectorDecStopTime((ushort)index, (mset.SetVDecStopTime.Value as double[])[index]);
                }
                else if (IsSetApplyCrd(type, index, applyall))
                {                
                    // Every entry becomes entry index, and each coordinate system receives it.
                    for (int i = 0; i < crdNum; i++)
                    {
                        if (i != index)
                        {
                            (mset.SetVDecStopTime.Value as double[])[i] = (double)mset.SetVDecStopTime.GetValue(index);
                        }
                        success = client.SetVectorDecStopTime((ushort)i, (mset.SetVDecStopTime.Value as double[])[index]);
                        if(!success){ break; }
                    }
                }
            }

            // Each IO map entry holds a type, an index and a filter time, and one SetAxisIOMap
            // call sends all three for an axis.
            if (mset.SetAxisELPIOMap.Enabled)
            {
                if (IsSetAllAxis(type, index, applyall))
                {
                    for (int i = 0; i < axisNum; i++)
                    {
                        MotionControllerSetBase.AxisIOInMapItem map =  (mset.SetAxisELPIOMap.Value as MotionControllerSetBase.AxisIOInMapItem[])[i];
                        // The numeric value of the IOMapType member is what reaches the hardware,
                        // so renumbering that enum changes what is sent. Both casts to ushort keep
                        // only the low 16 bits in an unchecked context.
                        ushort mapIOType = (ushort)map.IOMapType;
                        ushort mapIO = (ushort)map.IOMapIndex;
                        // The filter time passes through unchanged as a double.
                        double filterIo = map.IOFilterTime;
                        // The second argument selects which axis signal is mapped. This block
                        // passes 0, and the ELN, ORG, EMG, DSTP, ALM and INP map blocks pass 1, 2,
                        // 3, 4, 5 and 7. Each code must stay paired with the array read beside it.
                        success = client.SetAxisIOMap(ToAxisIndex(i), 0, mapIOType, mapIO, filterIo);

                        if (!success) { break; }
                    }
                }
                else if (IsSetSingleAxis(type, index, applyall))
                {
                    MotionControllerSetBase.AxisIOInMapItem map
                        = (mset.SetAxisELPIOMap.Value as MotionControllerSetBase.AxisIOInMapItem[])[index];
                    ushort mapIOType = (ushort)map.IOMapType;
                    ushort mapIO = (ushort)map.IOMapIndex;
                    double filterIo = map.IOFilterTime;
                    // Single mode sends entry index's map for the ELP signal only.
                    success = client.SetAxisIOMap(ToAxisIndex(index), 0, mapIOType, mapIO, filterIo);
                }
                else if (IsSetApplyAxis(type, index, applyall))
                {
                 
                }
            }

            // This block has the same shape as the ELP block, with its own array and signal code.
            if (mset.SetAxisELNIOMap.Enabled)
            {
                if (IsSetAllAxis(type, index, applyall))
                {
                    for (int i = 0; i < axisNum; i++)
                    {
                        MotionControllerSetBase.AxisIOInMapItem map = (mset.SetAxisELNIOMap.Value as MotionControllerSetBase.AxisIOInMapItem[])[i];
                        ushort mapIOType = (ushort)map.IOMapType;
                        ushort mapIO = (ushort)map.IOMapIndex;
                        double filterIo = map.IOFilterTime;
                        // The first failure stops the loop.
                        success = client.SetAxisIOMap(ToAxisIndex(i), 1, mapIOType, mapIO, filterIo);

                        if (!success) { break; }
                    }
                }
                else if (IsSetSingleAxis(type, index, applyall))
                {
                    MotionControllerSetBase.AxisIOInMapItem map
                        = (mset.SetAxisELNIOMap.Value as MotionControllerSetBase.AxisIOInMapItem[])[index];
                    ushort mapIOType = (ushort)map.IOMapType;
                    ushort mapIO = (ushort)map.IOMapIndex;
                    double filterIo = map.IOFilterTime;
                    // Only the axis at index gets its ELN mapping.
                    success = client.SetAxisIOMap(ToAxisIndex(index), 1, mapIOType, mapIO, filterIo);
                }
                else if (IsSetApplyAxis(type, index, applyall))
                {
                    
                }
            }

            // The origin-signal mapping comes from SetAxisORGIOMap.
            if (mset.SetAxisORGIOMap.Enabled)
            {
                if (IsSetAllAxis(type, index, applyall))
                {
                    for (int i = 0; i < axisNum; i++)
                    {
                        MotionControllerSetBase.AxisIOInMapItem map = (mset.SetAxisORGIOMap.Value as MotionControllerSetBase.AxisIOInMapItem[])[i];
                        ushort mapIOType = (ushort)map.IOMapType;
                        ushort mapIO = (ushort)map.IOMapIndex;
                        double filterIo = map.IOFilterTime;
                        // Each axis maps its own entry, and the loop stops at the first failure.
                        success = client.SetAxisIOMap(ToAxisIndex(i), 2, mapIOType, mapIO, filterIo);

                        if (!success) { break; }
                    }
                }
                else if (IsSetSingleAxis(type, index, applyall))
                {
                    MotionControllerSetBase.AxisIOInMapItem map 
                        = (mset.SetAxisORGIOMap.Value as MotionControllerSetBase.AxisIOInMapItem[])[index];
                    ushort mapIOType = (ushort)map.IOMapType;
                    ushort mapIO = (ushort)map.IOMapIndex;
                    double filterIo = map.IOFilterTime;
                    success = client.SetAxisIOMap(ToAxisIndex(index), 2, mapIOType, mapIO, filterIo);
                }
                else if (IsSetApplyAxis(type, index, applyall))
                {
                 
                }
            }

            // The emergency-signal mapping comes from SetAxisEMGIOMap and is separate from the
            // SetEMGMode settings sent earlier.
            if (mset.SetAxisEMGIOMap.Enabled)
            {
                if (IsSetAllAxis(type, index, applyall))
                {
                    for (int i = 0; i < axisNum; i++)
                    {
                        MotionControllerSetBase.AxisIOInMapItem map = (mset.SetAxisEMGIOMap.Value as MotionControllerSetBase.AxisIOInMapItem[])[i];
                        ushort mapIOType = (ushort)map.IOMapType;
                        ushort mapIO = (ushort)map.IOMapIndex;
                        double filterIo = map.IOFilterTime;
                        // Each axis maps its own entry, and the first failure stops the loop.
                        success = client.SetAxisIOMap(ToAxisIndex(i), 3, mapIOType, mapIO, filterIo);

                        if (!success) { break; }
                    }
                }
                else if (IsSetSingleAxis(type, index, applyall))
                {
                    MotionControllerSetBase.AxisIOInMapItem map 
                        = (mset.SetAxisEMGIOMap.Value as MotionControllerSetBase.AxisIOInMapItem[])[index];
                    ushort mapIOType = (ushort)map.IOMapType;
                    ushort mapIO = (ushort)map.IOMapIndex;
                    double filterIo = map.IOFilterTime;
                    success = client.SetAxisIOMap(ToAxisIndex(index), 3, mapIOType, mapIO, filterIo);
                }
                else if (IsSetApplyAxis(type, index, applyall))
                {
                 
                }
            }

            // The DSTP signal mapping is sent before the DSTP enable and logic settings further
            // down.
            if (mset.SetAxisDSTPIOMap.Enabled)
            {
                if (IsSetAllAxis(type, index, applyall))
                {
                    for (int i = 0; i < axisNum; i++)
                    {
                        MotionControllerSetBase.AxisIOInMapItem map = (mset.SetAxisDSTPIOMap.Value as MotionControllerSetBase.AxisIOInMapItem[])[i];
                        ushort mapIOType = (ushort)map.IOMapType;
                        ushort mapIO = (ushort)map.IOMapIndex;
                        double filterIo = map.IOFilterTime;
                        // Each axis maps its own entry, and the first failure stops the loop.
                        success = client.SetAxisIOMap(ToAxisIndex(i), 4, mapIOType, mapIO, filterIo);

                        if (!success) { break; }
                    }
                }
                else if (IsSetSingleAxis(type, index, applyall))
                {
                    MotionControllerSetBase.AxisIOInMapItem map
                        = (mset.SetAxisDSTPIOMap.Value as MotionControllerSetBase.AxisIOInMapItem[])[index];
                    ushort mapIOType = (ushort)map.IOMapType;
                    ushort mapIO = (ushort)map.IOMapIndex;
                    double filterIo = map.IOFilterTime;
                    success = client.SetAxisIOMap(ToAxisIndex(index), 4, mapIOType, mapIO, filterIo);
                }
                else if (IsSetApplyAxis(type, index, applyall))
                {
                 
                }
            }

            // The alarm-signal mapping comes from SetAxisALMIOMap, apart from the alarm mode sent
            // through SetAlmMode.
            if (mset.SetAxisALMIOMap.Enabled)
            {
                if (IsSetAllAxis(type, index, applyall))
                {
                    for (int i = 0; i < axisNum; i++)
                    {
                        MotionControllerSetBase.AxisIOInMapItem map = (mset.SetAxisALMIOMap.Value as MotionControllerSetBase.AxisIOInMapItem[])[i];
                        ushort mapIOType = (ushort)map.IOMapType;
                        ushort mapIO = (ushort)map.IOMapIndex;
                        double filterIo = map.IOFilterTime;
                        // Each axis maps its own entry, and the first failure stops the loop.
                        success = client.SetAxisIOMap(ToAxisIndex(i), 5, mapIOType, mapIO, filterIo);

                        if (!success) { break; }
                    }
                }
                else if (IsSetSingleAxis(type, index, applyall))
                {
                    MotionControllerSetBase.AxisIOInMapItem map
                        = (mset.SetAxisALMIOMap.Value as MotionControllerSetBase.AxisIOInMapItem[])[index];
                    ushort mapIOType = (ushort)map.IOMapType;
                    ushort mapIO = (ushort)map.IOMapIndex;
                    double filterIo = map.IOFilterTime;
                    success = client.SetAxisIOMap(ToAxisIndex(index), 5, mapIOType, mapIO, filterIo);
                }
                else if (IsSetApplyAxis(type, index, applyall))
                {
                }
            }

            // The in-position mapping is sent before the second SetInpMode pass below.
            if (mset.SetAxisINPIOMap.Enabled)
            {
                if (IsSetAllAxis(type, index, applyall))
                {
                    for (int i = 0; i < axisNum; i++)
                    {
                        MotionControllerSetBase.AxisIOInMapItem map = (mset.SetAxisINPIOMap.Value as MotionControllerSetBase.AxisIOInMapItem[])[i];
                        ushort mapIOType = (ushort)map.IOMapType;
                        ushort mapIO = (ushort)map.IOMapIndex;
                        double filterIo = map.IOFilterTime;
                        // Each axis maps its own entry, and the first failure stops the loop.
                        success = client.SetAxisIOMap(ToAxisIndex(i), 7, mapIOType, mapIO, filterIo);

                        if (!success) { break; }
                    }
                }
                else if (IsSetSingleAxis(type, index, applyall))
                {
                    MotionControllerSetBase.AxisIOInMapItem map
                        = (mset.SetAxisINPIOMap.Value as MotionControllerSetBase.AxisIOInMapItem[])[index];
                    ushort mapIOType = (ushort)map.IOMapType;
                    ushort mapIO = (ushort)map.IOMapIndex;
                    double filterIo = map.IOFilterTime;
                    success = client.SetAxisIOMap(ToAxisIndex(index), 7, mapIOType, mapIO, filterIo);
                }
                else if (IsSetApplyAxis(type, index, applyall))
                {
                }
            }

            // Each call to SetIODstpMode sends an enable bool and a logic bool for one axis.
            if (mset.SetAxisDSTPEnabled.Enabled)
            {
                if (IsSetAllAxis(type, index, applyall))
                {
                    for (int i = 0; i < axisNum; i++)
                    {
                        // Only SetAxisDSTPEnabled.Enabled gates this block. The logic value is
                        // sent with it whether or not SetAxisDSTPLogic.Enabled is set.
                        bool enabled  = (mset.SetAxisDSTPEnabled.Value as bool[])[i];
                        bool logic = (mset.SetAxisDSTPLogic.Value as bool[])[i];
                        success = client.SetIODstpMode(ToAxisIndex(i), enabled, logic);

                        if (!success) { break; }
                    }
                }
                else if (IsSetSingleAxis(type, index, applyall))
                {
                        // Both values come from entry index, so both arrays need at least index +
                        // 1 entries.
                        bool enabled  = (mset.SetAxisDSTPEnabled.Value as bool[])[index];
                        bool logic = (mset.SetAxisDSTPLogic.Value as bool[])[index];
                    success = client.SetIODstpMode(ToAxisIndex(index), enabled, logic);
                }
                else if (IsSetApplyAxis(type, index, applyall))
                {
                    // Copy mode writes both DSTP arrays on every other axis and sends entry
                    // index's pair to all of them.
                    for (int i = 0; i < axisNum; i++)
                    {
                        if (i != index)
                        {
                            (mset.SetAxisDSTPEnabled.Value as bool[])[i] = (bool)mset.SetAxisDSTPEnabled.GetValue(index);
                            (mset.SetAxisDSTPLogic.Value as bool[])[i] = (bool)mset.SetAxisDSTPLogic.GetValue(index);
                        }
                        bool enabled  = (mset.SetAxisDSTPEnabled.Value as bool[])[index];
                        bool logic = (mset.SetAxisDSTPLogic.Value as bool[])[index];
                        success = client.SetIODstpMode(ToAxisIndex(i), enabled, logic);

                        if (!success) { break; }
                    }
                }
            }

            // This is the second SetInpMode pass. Because it runs after the first, its enable and
            // invert values are the last ones each axis receives when SetINP is enabled.
            if (mset.SetINP.Enabled)
            {
                // Unlike the first pass, this one reads SetINP and SetINPInvert as bool arrays
                // directly, so both arrays must hold axisNum entries.
                if (IsSetAllAxis(type, index, applyall))
                {
                    for (int i = 0; i < axisNum; i++)
                    {
                        // Axis i gets its own enable and invert entries, and the first failure
                        // stops the loop.
                        success = client.SetInpMode(ToAxisIndex(i), (mset.SetINP.Value as bool[])[i], (mset.SetINPInvert.Value as bool[])[i]);
                        if (!success) { break; }
                    }
                }
                else if (IsSetSingleAxis(type, index, applyall))
                {
                    // Only the axis at index receives its INP pair.
                    success = client.SetInpMode(ToAxisIndex(index), (mset.SetINP.Value as bool[])[index], (mset.SetINPInvert.Value as bool[])[index]);
                }
                else if (IsSetApplyAxis(type, index, applyall))
                {                
                    // Both INP arrays are written back with entry index's values before they are
                    // sent to every axis.
                    for (int i = 0; i < axisNum; i++)
                    {
                        if (i != index)
                        {
                            (mset.SetINP.Value as bool[])[i] = (bool)mset.SetINP.GetValue(index);
                            (mset.SetINPInvert.Value as bool[])[i] = (bool)mset.SetINPInvert.GetValue(index);
                        }
                        success = client.SetInpMode(ToAxisIndex(i), (mset.SetINP.Value as bool[])[index], (mset.SetINPInvert.Value as bool[])[index]);
                        if(!success){ break; }
                    }
                }
            }

            // The encoder direction is the last group sent. Its bool per axis becomes 1 or 0 for
            // SetEncoderDir.
            if (mset.SetEncoderDir.Enabled)
            {
                // enabled is declared once and assigned in whichever branch runs.
                bool enabled;
                // Axis i gets entry i, and a failure ends the loop.
                if (IsSetAllAxis(type, index, applyall))
                {
                    for (int i = 0; i < axisNum; i++)
                    {
                        enabled = (mset.SetEncoderDir.Value as bool[])[i];
                        // true is sent as 1 and false as 0.
                        success = client.SetEncoderDir(ToAxisIndex(i), (ushort)(enabled ? 1 : 0));
                        if (!success) { break; }
                    }
                }
                else if (IsSetSingleAxis(type, index, applyall))
                {
                    // Only entry index is read and sent.
                    enabled = (mset.SetEncoderDir.Value as bool[])[index];
                    success = client.SetEncoderDir(ToAxisIndex(index), (ushort)(enabled ? 1 : 0));
                }
                else if (IsSetApplyAxis(type, index, applyall))
                {                
                    // Entry index is copied to every other entry, and each axis receives that same
                    // direction.
                    for (int i = 0; i < axisNum; i++)
                    {
                        if (i != index)
                        {
                            (mset.SetEncoderDir.Value as bool[])[i] = (bool)mset.SetEncoderDir.GetValue(index);
                        }
                        enabled = (mset.SetEncoderDir.Value as bool[])[index];
                        success = client.SetEncoderDir(ToAxisIndex(i), (ushort)(enabled ? 1 : 0));
                        if(!success){ break; }
                    }
                }
            }

            // Any change in the counter gives Error. With 5 errors before and 7 after, Error is
            // returned. With 5 before and 5 after, the result is Success even if success ended
            // false. A counter that was reset during the run also differs and gives Error.
            return client.ErrorCount == errors ? MotionControllerResult.Success : MotionControllerResult.Error;
        }
    }
}
