/*
 * Implements the trace, CANopen, fieldbus and EtherCAT operations of the controller by forwarding
 * each call to Client and turning its bool or int result into a MotionControllerResult. Most
 * methods first return NoConnect when IsConnected is false, or NoSupport when the matching feature
 * flag is off, and then make a single Client call. Trace capture keeps state: TraceFileStart
 * stores the axis count and source in _TraceFileAxisNum and _TraceFileSource, and TraceFileUpload
 * later uses them to split the uploaded byte block into per-axis sample lists. Each sample is
 * timed with _TraceIntervalus, which both trace methods refresh from the bus cycle time when they
 * can. Bulk CAN I/O maps bool arrays onto 32-bit words through UIntToBoolArray and
 * BoolArrayToUInt, and ENI text, settings text and scan data move as memory files chosen by a
 * numeric id.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using System.Net.Sockets;
using System.Xml.Serialization;


namespace Evmenex.DMC.IDE.Motion
{
    public partial class MotionControllerLTDMC : MotionControllerBase
    {
        #region TraceFile
        /// <summary>
        /// Starts a controller-side trace of the given axes, recording commanded values, encoder
        /// values or both per axis. On success it remembers the axis count and source so that a
        /// later TraceFileUpload can work out the record layout without being told again.
        /// </summary>
        public override MotionControllerResult TraceFileStart(List<int> axises,TraceFileSources source)
        {
            if (!IsConnected) return MotionControllerResult.NoConnect;

            bool bret = false;

            // The connection check comes before the feature check, so a disconnected controller
            // reports NoConnect even when tracing is unsupported.
            if (!TraceFeature.Enabled)
            {
                return MotionControllerResult.NoSupport;
            }

            // Refreshes the cached sample interval from the EtherCAT cycle time. If the query
            // fails, the previous _TraceIntervalus is kept. The RTEX cycle is not read here, only
            // in TraceFileUpload.
            if (EtherCATFeature.Enabled)
            {
                int nus = 0;
                MotionControllerResult res = EtherCATGetCycleTime(ref nus);
                if(res==MotionControllerResult.Success)
                {
                    _TraceIntervalus = nus;
                }
            }

            // Builds the channel list sent to the controller. For example, axes [0, 1] with source
            // Both give [0, 0x8000, 1, 0x8001]: the command entry first, then the encoder entry
            // for each axis. A source value outside the three handled cases adds nothing and sends
            // an empty list.
            List<int> trace = new List<int>();
            for (int i = 0; i < axises.Count; i++)
            {
                if (source == TraceFileSources.Cmd)
                {
                    trace.Add(axises[i]);
                }
                else if (source == TraceFileSources.Enc)
                {
                    // An encoder channel is the axis number with bit 15 set. This only stays
                    // distinct from a command channel while axis numbers are below 0x8000.
                    trace.Add(axises[i] | 0x8000);
                }
                else if(source == TraceFileSources.Both)
                {
                    trace.Add(axises[i]);
                    trace.Add(axises[i] | 0x8000);
                }
            }
            bret = Client.TraceStart(trace.ToArray());

            if (bret)
            {
                // Stores the number of axes, not the number of channel entries, because
                // TraceFileUpload derives the per-axis record size from this count and the source.
                // Both values are written only when the start succeeds, so a failed start leaves
                // the earlier trace settings in place.
                _TraceFileAxisNum = axises.Count;
                _TraceFileSource = source;
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Stops the running trace on the controller. It does not touch _TraceFileAxisNum or
        /// _TraceFileSource, so an upload after stopping still decodes with the settings of the
        /// last successful start.
        /// </summary>
        public override MotionControllerResult TraceFileStop()
        {
            if (!IsConnected) return MotionControllerResult.NoConnect;

            bool bret = false;

            if (!TraceFeature.Enabled)
            {
                return MotionControllerResult.NoSupport;
            }

            bret = Client.TraceStop();

            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Uploads the captured trace and decodes it into one TraceFileDataCollection per axis,
        /// replacing whatever datas held. A positive axisnum overrides the stored axis count and is
        /// kept for later uploads. Otherwise the count from the last successful TraceFileStart is
        /// used. The source layout always comes from _TraceFileSource.
        /// </summary>
        public override MotionControllerResult TraceFileUpload(int axisnum,List<TraceFileDataCollection> datas)
        {
            if (!IsConnected) return MotionControllerResult.NoConnect;

            bool bret = false;

            if (!TraceFeature.Enabled)
            {
                return MotionControllerResult.NoSupport;
            }

            if (axisnum > 0)
            {
                this._TraceFileAxisNum = axisnum;
            }
            // With no known axis count there is nothing to decode, so the list is emptied and
            // Success is returned without contacting the controller.
            if (this._TraceFileAxisNum <= 0)
            {
                datas.Clear();
                return MotionControllerResult.Success;
            }

            // Sample interval in microseconds. The value 500 is kept when a bus is enabled but no
            // positive cycle time has ever been obtained.
            double _tInterval = 500;


            //采样周期从控制器获得
            #region peroid
            //尝试获取总线周期和采样周期
            if (EtherCATFeature.Enabled)
            {
                // On EtherCAT the cycle time in microseconds becomes the cached interval. A failed
                // query leaves the earlier cached value in place.
                int nus = 0;
                MotionControllerResult res = EtherCATGetCycleTime(ref nus);
                if (res == MotionControllerResult.Success)
                {
                    _TraceIntervalus = nus;
                }
            }
            else if (RTEXFeature.Enabled)
            {
                UInt32 nperiod = 0;
                UInt32 ncnum = 0;
                // On RTEX the period from cycle index 0 is cached instead. Only the period output
                // is used.
                MotionControllerResult res = RTEXGetCycle(0, ref nperiod, ref ncnum);
                if (res == MotionControllerResult.Success)
                {
                    _TraceIntervalus = nperiod;
                }
            }
            else
            {
                // With neither bus enabled, the interval depends only on
                // ControllerFeature.PlatformId: 0x5000 gives 500 and every other id gives 250.
                if (ControllerFeature.PlatformId == 0x5000) _tInterval = 500;
                else _tInterval = 250;
            }
            #endregion

            // Final choice of interval. With a bus enabled and a cached value of 1000, samples are
            // spaced 1000 us. Without a bus, the platform rule applies again, so a cached value
            // left over from an earlier bus session is ignored. When the cached value is 0, the
            // choice made above stands.
            if (_TraceIntervalus > 0)
            {
                if (EtherCATFeature.Enabled || RTEXFeature.Enabled)
                {
                    _tInterval = _TraceIntervalus;//us
                }
                else
                {
                    if (ControllerFeature.PlatformId == 0x5000) _tInterval = 500;
                    else _tInterval = 250;
                }
            }


            byte[] read = null;
            // Trace data is read as memory file id 100 with an empty name. The same upload call
            // with ids 200 to 202 carries ENI, settings and scan data.
            bret = Client.UploadMemFile(ref read, "", 100);

            if (bret)
            {
                // The list is cleared and refilled only after a successful upload. Collection j
                // receives the samples of the j-th traced axis, in the order the axes were passed
                // to TraceFileStart.
                datas.Clear();

                for (int i = 0; i < _TraceFileAxisNum; i++)
                {
                    datas.Add(new TraceFileDataCollection());
                }

                int nRecords = 0;
                int Onepacket = 0;
                // Each axis contributes two 4-byte floats per record for Cmd or Enc, and four for
                // Both. So one record is 8 or 16 bytes times the axis count.
                if (_TraceFileSource == TraceFileSources.Cmd || _TraceFileSource == TraceFileSources.Enc)
                {
                    Onepacket = _TraceFileAxisNum * 8;
                }
                else if (_TraceFileSource == TraceFileSources.Both)
                {
                    Onepacket = _TraceFileAxisNum * 16;
                }
                // Integer division drops any trailing partial record. For example, 2 axes with
                // Both give 32 bytes per record, so a 100-byte upload yields 3 records and the
                // last 4 bytes are ignored.
                nRecords = read.Length / Onepacket;

                // Four scratch buffers are reused for every float, because each Array.Copy
                // overwrites all four bytes before the conversion.
                byte[] s1 = new byte[4];
                byte[] s2 = new byte[4];
                byte[] s3 = new byte[4];
                byte[] s4 = new byte[4];

                for (int i = 0; i < nRecords; i++)
                {
                    // Time stamps come from the record index, not from the data. With a 250 us
                    // interval, record 4 is at 4 * 250 / 1000000 = 0.001 s.
                    double tSec = i * _tInterval / 1000000;

                    int nBase = i * Onepacket;
                    for (int j = 0; j < _TraceFileAxisNum; j++)
                    {
                        // Per-axis offset inside a record is j times 8 or j times 16. For example,
                        // with Both, axis 1 of record 2 with 2 axes starts at 2 * 32 + 16 = 80.
                        int nIndex = nBase + j * (Onepacket/_TraceFileAxisNum);

                        if (_TraceFileSource == TraceFileSources.Cmd)
                        {
                            Array.Copy(read, nIndex, s1, 0, s1.Length);
                            Array.Copy(read, nIndex + 4, s2, 0, s2.Length);

                            float mpos = 0;
                            float cpos = 0;

                            mpos = DataConvertor.BytesToFloat(s1);
                            cpos = DataConvertor.BytesToFloat(s2);

                            // NaN values are stored as 0 so that every decoded sample holds a
                            // number.
                            if (float.IsNaN(mpos))
                            {
                                mpos = 0;
                            }
                            if (float.IsNaN(cpos))
                            {
                                cpos = 0;
                            }
                            // Command data fills the first two value arguments of the item and
                            // leaves the last two at 0.
                            datas[j].Add(new TraceFileDataItem(tSec, mpos, cpos, 0, 0));
                        }
                        else if (_TraceFileSource == TraceFileSources.Enc)
                        {
                            Array.Copy(read, nIndex, s1, 0, s1.Length);
                            Array.Copy(read, nIndex + 4, s2, 0, s2.Length);

                            float mpos = 0;
                            float cpos = 0;

                            mpos = DataConvertor.BytesToFloat(s1);
                            cpos = DataConvertor.BytesToFloat(s2);

                            if (float.IsNaN(mpos))
                            {
                                mpos = 0;
                            }
                            if (float.IsNaN(cpos))
                            {
                                cpos = 0;
                            }
                            // Encoder data fills the last two value arguments of the item and
                            // leaves the first two at 0, the mirror of the Cmd case.
                            datas[j].Add(new TraceFileDataItem(tSec, 0, 0, mpos, cpos));
                        }
                        else if (_TraceFileSource == TraceFileSources.Both)
                        {

                            // With Both, the 16 bytes per axis hold the command pair followed by
                            // the encoder pair. This matches the order TraceFileStart requested
                            // the channels in.
                            Array.Copy(read, nIndex, s1, 0, s1.Length);
                            Array.Copy(read, nIndex + 4, s2, 0, s2.Length);
                            Array.Copy(read, nIndex + 8, s3, 0, s3.Length);
                            Array.Copy(read, nIndex + 12, s4, 0, s4.Length);

                            float mpos = 0;
                            float cpos = 0;
                            float mpos1 = 0;
                            float cpos1 = 0;
                            mpos = DataConvertor.BytesToFloat(s1);
                            cpos = DataConvertor.BytesToFloat(s2);
                            mpos1 = DataConvertor.BytesToFloat(s3);
                            cpos1 = DataConvertor.BytesToFloat(s4);

                            if (float.IsNaN(mpos))
                            {
                                mpos = 0;
                            }
                            if (float.IsNaN(cpos))
                            {
                                cpos = 0;
                            }
                            if (float.IsNaN(mpos1))
                            {
                                mpos1 = 0;
                            }
                            if (float.IsNaN(cpos1))
                            {
                                cpos1 = 0;
                            }
                            datas[j].Add(new TraceFileDataItem(tSec, mpos, cpos, mpos1, cpos1));
                        }
                    }
                }

                return MotionControllerResult.Success;
            }
            else
            {
                // On a failed upload, datas is returned unchanged, not cleared.
                return MotionControllerResult.Error;
            }
        }
        #endregion

        #region CANOpen
        /// <summary>
        /// Sets the CAN node count, connect state and baud rate. No connection check is made before
        /// the Client call. The rate enum is mapped to the codes 0 to 5 from fastest to slowest,
        /// and any unlisted rate falls through with code 0, the same code as R1000K.
        /// </summary>
        public override MotionControllerResult CANSetState(int nodenum,CANStates state,CANBaudRates rate)
        {
            bool bret = false;
            ushort rate_ = 0;
            switch(rate)
            {
                case CANBaudRates.R1000K:
                    rate_ = 0;
                    break;
                case CANBaudRates.R800K:
                    rate_ = 1;
                    break;
                case CANBaudRates.R500K:
                    rate_ = 2;
                    break;
                case CANBaudRates.R250K:
                    rate_ = 3;
                    break;
                case CANBaudRates.R125K:
                    rate_ = 4;
                    break;
                case CANBaudRates.R100K:
                    rate_ = 5;
                    break;
                default:
                    break;
            }
            // Every state other than Connect is sent as 0. The node number is narrowed to ushort
            // by an unchecked cast.
            bret = Client.SetCanState((ushort)nodenum, (ushort)(state == CANStates.Connect ? 1 : 0), rate_);

            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads the node count and state. Codes 0, 1 and 2 map to Disconnect, Connect and Error.
        /// Any other code leaves the caller's state as it was, while nodenum is still updated and
        /// Success returned.
        /// </summary>
        public override MotionControllerResult CANGetState(ref int nodenum, ref CANStates state)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }

            bool bret = false;
            ushort nodeid_ = 0;
            ushort st_ = 0;
            bret = Client.GetCanState(ref nodeid_, ref st_);

            if (bret)
            {
                nodenum = nodeid_;
                switch (st_)
                {
                    case 0:
                        state = CANStates.Disconnect;
                        break;
                    case 1:
                        state = CANStates.Connect;
                        break;
                    case 2:
                        state = CANStates.Error;
                        break;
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
        /// Reads one CAN input bit selected by node and io index.
        /// </summary>
        public override MotionControllerResult CANReadIOIn(int nodeid, int io, ref bool status)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }

            bool bret = false;
            bret = Client.NMCReadIOIn(nodeid, io, ref status);

            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Fills the whole status array with CAN input bits, reading one 32-bit word per group of
        /// 32 entries. Word index i covers entries i*32 to i*32+31.
        /// </summary>
        public override MotionControllerResult CANReadIOIn(int nodeid, bool[] status)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }

            // Arrays of up to 32 entries, including an empty array, are served by a single read of
            // word 0, converted straight into the caller's array.
            if (status.Length <= 32)
            {
                UInt32 st = 0;
                bool bret = Client.NMCReadIOIn(nodeid, 0, ref st);
                if (bret)
                {
                    UIntToBoolArray(st, status);
                    return MotionControllerResult.Success;
                }
                else
                {
                    return MotionControllerResult.Error;
                }
            }
            else
            {
                UInt32 st = 0;
                bool bret = false;

                // Number of complete 32-entry words. For a 40-entry array wrn is 1, word 0 fills
                // entries 0 to 31, and the remainder step reads word 1 for entries 32 to 39.
                int wrn = status.Length / 32;

                for (int i = 0; i < wrn; i++)
                {
                    st = 0;
                    bret = Client.NMCReadIOIn(nodeid, i, ref st);
                    if (bret)
                    {
                        bool[] state = new bool[32];
                        UIntToBoolArray(st, state);
                        for (int j = 0; j < 32; j++)
                        {
                            status[i * 32 + j] = state[j];
                        }
                    }
                    else
                    {
                        // A failed read returns at once. Entries filled by earlier words keep
                        // their new values and later entries keep their old ones.
                        return MotionControllerResult.Error;
                    }
                }

                // Remaining entries come from the next word index, converted into a temporary
                // array of exactly l2 entries, so only that many values are copied.
                int l2 = status.Length % 32;
                if (l2 > 0)
                {
                    st = 0;
                    bret = Client.NMCReadIOIn(nodeid, wrn, ref st);
                    if (bret)
                    {
                        bool[] state = new bool[l2];
                        UIntToBoolArray(st, state);
                        for (int j = 0; j < l2; j++)
                        {
                            status[wrn * 32 + j] = state[j];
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
        /// Reads back one CAN output bit selected by node and io index.
        /// </summary>
        public override MotionControllerResult CANReadIOOut(int nodeid, int io, ref bool status)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }

            bool bret = false;
            bret = Client.NMCReadIOOut(nodeid, io, ref status);

            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Output counterpart of the bulk input read, with the same 32-entry word split, remainder
        /// handling and early return on a failed word.
        /// </summary>
        public override MotionControllerResult CANReadIOOut(int nodeid, bool[] status)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }

            if (status.Length <= 32)
            {
                UInt32 st = 0;
                bool bret = Client.NMCReadIOOut(nodeid, 0, ref st);
                if (bret)
                {
                    UIntToBoolArray(st, status);
                    return MotionControllerResult.Success;
                }
                else
                {
                    return MotionControllerResult.Error;
                }
            }
            else
            {
                UInt32 st = 0;
                bool bret = false;

                int wrn = status.Length / 32;

                for (int i = 0; i < wrn; i++)
                {
                    st = 0;
                    bret = Client.NMCReadIOOut(nodeid, i, ref st);
                    if (bret)
                    {
                        bool[] state = new bool[32];
                        UIntToBoolArray(st, state);
                        for (int j = 0; j < 32; j++)
                        {
                            status[i * 32 + j] = state[j];
                        }
                    }
                    else
                    {
                        return MotionControllerResult.Error;
                    }
                }

                int l2 = status.Length % 32;
                if (l2 > 0)
                {
                    st = 0;
                    bret = Client.NMCReadIOOut(nodeid, wrn, ref st);
                    if (bret)
                    {
                        bool[] state = new bool[l2];
                        UIntToBoolArray(st, state);
                        for (int j = 0; j < l2; j++)
                        {
                            status[wrn * 32 + j] = state[j];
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
        /// Writes one CAN output bit. No connection check is made before the Client call.
        /// </summary>
        public override MotionControllerResult CANWriteIOOut(int nodeid, int io, bool status)
        {
            bool bret = false;
            bret = Client.NMCWriteIOOut(nodeid, io, status);

            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Writes the whole status array as CAN outputs, packing each group of 32 entries into one
        /// 32-bit word sent to word index i.
        /// </summary>
        public override MotionControllerResult CANWriteIOOut(int nodeid, bool[] status)
        {
            if (status.Length <= 32)
            {
                UInt32 st = 0;

                // Up to 32 entries, including an empty array, are packed into one word written to
                // index 0.
                BoolArrayToUInt(status, ref st);
                bool bret = Client.NMCWriteIOOut(nodeid, 0, st);

                if (bret)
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
                UInt32 st = 0;
                int wrn = status.Length / 32;
                // Each full word is copied into its own 32-entry array before packing, so the
                // packer only ever sees one word's worth of entries.
                for (int i = 0; i < wrn; i++)
                {
                    bool[] status0 = new bool[32];
                    for (int j = 0; j < status0.Length; j++)
                    {
                        status0[j] = status[i*32+j];
                    }

                    BoolArrayToUInt(status0, ref st);
                    // Words are written one at a time. If a later write fails, the words already
                    // sent stay written on the controller.
                    if (!Client.NMCWriteIOOut(nodeid, i, st))
                    {
                        return MotionControllerResult.Error;
                    }
                }

                // A partial last group, for example 8 entries of a 40-entry array, is packed from
                // an l2-entry array and written to word index wrn.
                int l2 = status.Length % 32;
                if (l2 > 0)
                {
                    bool[] status0 = new bool[l2];
                    for (int j = 0; j < status0.Length; j++)
                    {
                        status0[j] = status[wrn * 32 + j];
                    }
                    st = 0;
                    BoolArrayToUInt(status0, ref st);
                    if (!Client.NMCWriteIOOut(nodeid, wrn, st))
                    {
                        return MotionControllerResult.Error;
                    }
                }

                return MotionControllerResult.Success;
            }
        }

        /// <summary>
        /// Reads the CAN error code as a ushort and widens it to int, so the caller always receives
        /// a non-negative value on success.
        /// </summary>
        public override MotionControllerResult CANGetErrorCode(ref int errcode)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }

            bool bret = false;
            ushort errcode_ = 0;

            bret = Client.GetCanErrCode(ref errcode_);

            if (bret)
            {
                errcode = errcode_;
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Sets an analog input channel to voltage (code 0) or current (code 1). Any other enum
        /// value sends 0. Node and channel are narrowed to ushort.
        /// </summary>
        public override MotionControllerResult CANSetADMode(int nodeid, int channel, ADModes mode)
        {
            bool bret = false;
            ushort mode_ = 0;
            switch(mode)
            {
                case ADModes.Voltage:
                    mode_ = 0;
                    break;
                case ADModes.Current:
                    mode_ = 1;
                    break;
            }

            bret = Client.NMCSetADMode((ushort)nodeid, (ushort)channel, mode_);

            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads the analog input mode of one channel. Codes other than 0 and 1 leave the caller's
        /// mode unchanged, but the method still returns Success.
        /// </summary>
        public override MotionControllerResult CANGetADMode(int nodeid, int channel, ref ADModes mode)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }

            bool bret = false;
            ushort mode_ = 0;

            bret = Client.NMCGetADMode((ushort)nodeid, (ushort)channel, ref mode_);

            if (bret)
            {
                switch (mode_)
                {
                    case 0:
                        mode = ADModes.Voltage;
                        break;
                    case 1:
                        mode = ADModes.Current;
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
        /// Persists a node's analog settings by calling the flash-write function with a fixed first
        /// argument of 0 and the node number.
        /// </summary>
        public override MotionControllerResult CANSaveADMode(int nodeid)
        {
            bool bret = false;
            bret = Client.NMCWriteToFlash(0, (ushort)nodeid);

            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads one analog input value of a CAN node straight into the caller's double.
        /// </summary>
        public override MotionControllerResult CANGetADInput(int nodeid, int channel, ref double value)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }

            bool bret = false;
            bret = Client.NMCGetADInput((ushort)nodeid, (ushort)channel, ref value);

            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads back the current analog output value of one CAN node channel.
        /// </summary>
        public override MotionControllerResult CANGetDAOutput(int nodeid, int channel, ref double value)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }

            bool bret = false;
            bret = Client.NMCGetDAOutput((ushort)nodeid, (ushort)channel, ref value);

            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Sets one analog output value. No connection check is made before the Client call.
        /// </summary>
        public override MotionControllerResult CANSetDAOutput(int nodeid, int channel, double value)
        {
            bool bret = false;
            bret = Client.NMCSetDAOutput((ushort)nodeid, (ushort)channel, value);

            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        #endregion


        #region Bus
        /// <summary>
        /// Reads the total bus axis count. With none of EtherCAT, CANopen or RTEX enabled, it
        /// returns NoSupport and sets num to 0, so callers can use num without checking the result.
        /// </summary>
        public override MotionControllerResult BusGetAxisNum(ref int num)
        {
            if (!EtherCATFeature.Enabled && !CANOpenFeature.Enabled && !RTEXFeature.Enabled)
            {
                num = 0;
                return MotionControllerResult.NoSupport;
            }
            bool bret = Client.NMCGetTotalAxisNum(ref num);
            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads the total bus input and output counts. Both are zeroed when no bus feature is
        /// enabled.
        /// </summary>
        public override MotionControllerResult BusGetIONum(ref int innum, ref int outnum)
        {
            if (!EtherCATFeature.Enabled && !CANOpenFeature.Enabled && !RTEXFeature.Enabled)
            {
                innum = 0;
                outnum = 0;
                return MotionControllerResult.NoSupport;
            }
            bool bret = Client.NMCGetTotalIONum(ref innum, ref outnum);
            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads the total analog input and output channel counts. Both are zeroed when no bus
        /// feature is enabled.
        /// </summary>
        public override MotionControllerResult BusGetADCNum(ref int innum, ref int outnum)
        {
            if (!EtherCATFeature.Enabled && !CANOpenFeature.Enabled && !RTEXFeature.Enabled)
            {
                innum = 0;
                outnum =0;
                return MotionControllerResult.NoSupport;
            }
            bool bret = Client.NMCGetTotalADCNum(ref innum, ref outnum);
            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads the bus error code of one axis. The connection check comes before the feature
        /// check.
        /// </summary>
        public override MotionControllerResult BusGetAxisErrorCode(int axis, ref int errorcode)
        {
            if (!IsConnected) return MotionControllerResult.NoConnect;

            if (!EtherCATFeature.Enabled && !CANOpenFeature.Enabled && !RTEXFeature.Enabled)
            {
                return MotionControllerResult.NoSupport;
            }
            bool bret = Client.NMCGetAxisErrCode(axis, ref errorcode);
            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Clears the bus error code of one axis. Only the feature check guards the call.
        /// </summary>
        public override MotionControllerResult BusClearAxisErrorCode(int axis)
        {
            if (!EtherCATFeature.Enabled && !CANOpenFeature.Enabled && !RTEXFeature.Enabled)
            {
                return MotionControllerResult.NoSupport;
            }
            bool bret = Client.NMCClearAxisErrCode(axis);
            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads average and maximum bus cycle consumption time plus the cycle count. This needs
        /// EtherCAT or RTEX; CANopen alone gives NoSupport.
        /// </summary>
        public override MotionControllerResult BusGetConsumeTime(ref UInt32 Average_time, ref UInt32 Max_time, ref UInt64 Cycles)
        {
            if (!IsConnected) return MotionControllerResult.NoConnect;

            if (!EtherCATFeature.Enabled && !RTEXFeature.Enabled)
            {
                return MotionControllerResult.NoSupport;
            }
            bool bret = Client.NMCGetConsumeTime(ref Average_time, ref Max_time, ref Cycles);
            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Resets the consumption statistics read by BusGetConsumeTime, with the same EtherCAT or
        /// RTEX requirement.
        /// </summary>
        public override MotionControllerResult BusClearConsumeTime()
        {
            if (!IsConnected) return MotionControllerResult.NoConnect;

            if (!EtherCATFeature.Enabled && !RTEXFeature.Enabled)
            {
                return MotionControllerResult.NoSupport;
            }
            bool bret = Client.NMCClearConsumeTime();
            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads timing statistics for the given type value, which is passed through unchanged. The
        /// same EtherCAT or RTEX requirement applies.
        /// </summary>
        public override MotionControllerResult BusGetPrelineTime(int type, ref UInt32 Averagetime, ref UInt32 Maxtime, ref UInt64 Cycles)
        {
            if (!IsConnected) return MotionControllerResult.NoConnect;

            if (!EtherCATFeature.Enabled && !RTEXFeature.Enabled)
            {
                return MotionControllerResult.NoSupport;
            }
            bool bret = Client.GetPerlineTime(type,ref Averagetime, ref Maxtime, ref Cycles);
            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Packs the bool array into one 32-bit word and writes it as the axis I/O outputs, so only
        /// the entries that fit one word are used.
        /// </summary>
        public override MotionControllerResult BusSetAxisIOOut(int axis,bool[] state)
        {
            if (!IsConnected) return MotionControllerResult.NoConnect;

            if (!EtherCATFeature.Enabled && !RTEXFeature.Enabled)
            {
                return MotionControllerResult.NoSupport;
            }

            UInt32 outstate = 0;
            BoolArrayToUInt(state, ref outstate);

            bool bret = Client.NMCSetAxisIOOut(axis, outstate);
            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads an axis's output word and unpacks it into the caller's array. The array is left
        /// untouched when the read fails.
        /// </summary>
        public override MotionControllerResult BusGetAxisIOOut(int axis, bool[] state)
        {
            if (!IsConnected) return MotionControllerResult.NoConnect;

            if (!EtherCATFeature.Enabled && !RTEXFeature.Enabled)
            {
                return MotionControllerResult.NoSupport;
            }

            UInt32 outstate = 0;

            bool bret = Client.NMCGetAxisIOOut(axis,ref outstate);

            if (bret)
            {
                UIntToBoolArray(outstate, state);
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads an axis's input word and unpacks it into the caller's array in the same way.
        /// </summary>
        public override MotionControllerResult BusGetAxisIOIn(int axis, bool[] state)
        {
            if (!IsConnected) return MotionControllerResult.NoConnect;

            if (!EtherCATFeature.Enabled && !RTEXFeature.Enabled)
            {
                return MotionControllerResult.NoSupport;
            }

            UInt32 instate = 0;

            bool bret = Client.NMCGetAxisIOIn(axis,ref instate);
            if (bret)
            {
                UIntToBoolArray(instate, state);
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }
        #endregion


        #region EtherCAT
        /// <summary>
        /// Connects to the slaves and returns their info array and node count through the ref
        /// parameters. Unlike most calls here, the Client returns an int code rather than a bool.
        /// </summary>
        public override MotionControllerResult EtherCATScan(ref ushort[] info,ref ushort nodenum)
        {
            if (!IsConnected)
            {
                return MotionControllerResult.NoConnect;
            }

            int ret = 0;
            ret = Client.NMCStartConnect(ref info, ref nodenum);

            // Code 24 is reported as NoSupport, 0 as Success, and every other code as Error.
            if (ret == 24)
            {
                return MotionControllerResult.NoSupport;
            }
            else if (ret == 0)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// The caller's port number is translated by EtherCATGetPortId before it reaches the
        /// Client, as in every port-based EtherCAT call below.
        /// </summary>
        public override MotionControllerResult EtherCATGetErrorCode(int port, ref int errorcode)
        {
            if (!IsConnected) return MotionControllerResult.NoConnect;

            if (!EtherCATFeature.Enabled)
            {
                return MotionControllerResult.NoSupport;
            }

            bool bret = false;
            bret = Client.NMCGetErrorCode(EtherCATGetPortId(port),ref errorcode);

            if(bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Clears the error code of the translated port. It is guarded by the connection and
        /// EtherCAT feature checks.
        /// </summary>
        public override MotionControllerResult EtherCATClearErrorCode(int port)
        {
            if (!IsConnected) return MotionControllerResult.NoConnect;

            if (!EtherCATFeature.Enabled)
            {
                return MotionControllerResult.NoSupport;
            }

            bool bret = false;
            bret = Client.NMCClearErrorCode(EtherCATGetPortId(port));

            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Sends the ENI text as UTF-8 bytes in memory file id 200. A null string makes
        /// Encoding.UTF8.GetBytes throw ArgumentNullException before anything is sent.
        /// </summary>
        public override MotionControllerResult EtherCATDownloadENI(string data)
        {
            bool bret = false;

            byte[] buffer = Encoding.UTF8.GetBytes(data);

            bret = Client.DownloadMemFile(buffer, "",200);

            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads memory file id 200 back as UTF-8 text. A successful upload that returns no bytes
        /// gives data = null, not an empty string.
        /// </summary>
        public override MotionControllerResult EtherCATUploadENI(ref string data)
        {
            bool bret = false;
            byte[] buffer = null;

            bret = Client.UploadMemFile(ref buffer, "", 200);

            if (bret)
            {
                if (buffer == null || buffer.Length <= 0)
                {
                    data = null;
                }
                else
                {
                    data = Encoding.UTF8.GetString(buffer);
                }
                
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Sends the settings text as UTF-8 in memory file id 201, using the same encoding rules as
        /// the ENI download.
        /// </summary>
        public override MotionControllerResult EtherCATDownloadSettings(string data)
        {
            bool bret = false;
            byte[] buffer = Encoding.UTF8.GetBytes(data);

            bret = Client.DownloadMemFile(buffer, "", 201);

            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads memory file id 201 back as text, with null for an empty or missing buffer.
        /// </summary>
        public override MotionControllerResult EtherCATUploadSettings(ref string data)
        {
            bool bret = false;
            byte[] buffer = null;

            bret = Client.UploadMemFile(ref buffer, "", 201);

            if (bret)
            {
                if (buffer == null || buffer.Length <= 0)
                {
                    data = null;
                }
                else
                {
                    data = Encoding.UTF8.GetString(buffer);
                }

                
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Starts the EtherCAT scan, with 0 as the fixed argument passed to the Client call.
        /// </summary>
        public override MotionControllerResult EtherCATBeginScan()
        {
            bool bret = false;
            bret = Client.StartScanEtherCAT(0);

            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Stops the scan started by EtherCATBeginScan, with the same argument 0.
        /// </summary>
        public override MotionControllerResult EtherCATEndScan()
        {
            bool bret = false;
            bret = Client.StopScanEtherCAT(0);

            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Sends raw scan data as memory file id 202 without any encoding. The caller's array
        /// itself is passed on.
        /// </summary>
        public override MotionControllerResult EtherCATWriteScanData(byte[] data)
        {
            bool bret = false;
            byte[] buffer = data;

            bret = Client.DownloadMemFile(buffer, "", 202);

            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Receives memory file id 202 straight into the caller's array. Unlike the text uploads,
        /// an empty result is not turned into null here.
        /// </summary>
        public override MotionControllerResult EtherCATReadScanData(ref byte[] data)
        {
            bool bret = false;
            bret = Client.UploadMemFile(ref data, "", 202);

            if (bret)
            {

                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Simulation on is sent as work mode 0 and off as 1. SystemFeature.SimulateMode is updated
        /// only after the controller accepts the change, so a failed call leaves the local flag as
        /// it was.
        /// </summary>
        public override MotionControllerResult EtherCATSetSimulateMode(bool simulate)
        {
            ushort type = 0;
            type = (ushort)(simulate ? 0 : 1);

            bool bret = Client.NMCSetControllerWorkMode(type);
            if (bret)
            {
                SystemFeature.SimulateMode = simulate;
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Only work mode 0 is read as simulation; every other mode value gives false.
        /// </summary>
        public override MotionControllerResult EtherCATGetSimulateMode(ref bool simulate)
        {
            ushort type = 0;
            bool bret = Client.NMCGetControllerWorkMode(ref type);
            if (bret)
            {
                simulate = (type == 0 ? true : false);
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Sets the EtherCAT cycle time in microseconds. It is not guarded by connection or feature
        /// checks.
        /// </summary>
        public override MotionControllerResult EtherCATSetCycleTime(int us)
        {
            bool bret = Client.NMCSetCycleTime(us);
            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads the cycle time in microseconds. Both trace methods call this to refresh
        /// _TraceIntervalus, and they only use the value when Success is returned.
        /// </summary>
        public override MotionControllerResult EtherCATGetCycleTime(ref int us)
        {
            bool bret = Client.NMCGetCycleTime(ref us);
            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Writes one object dictionary entry of a slave on the translated port, with index,
        /// subindex and data size passed through unchanged.
        /// </summary>
        public override MotionControllerResult EtherCATSetSlaveOD(int port, int nodeid, int index, int subindex, int datasize, int value)
        {
            bool bret = Client.NMCSetSlaveOD(EtherCATGetPortId(port), nodeid, index, subindex, datasize, value);
            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads one object dictionary entry into value. The data size argument is passed through
        /// as given.
        /// </summary>
        public override MotionControllerResult EtherCATGetSlaveOD(int port, int nodeid, int index, int subindex, int datasize, ref int value)
        {
            bool bret = Client.NMCGetSlaveOD(EtherCATGetPortId(port), nodeid, index, subindex, datasize, ref value);
            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads a slave register at RegisterAddr with the given data size into an unsigned value.
        /// </summary>
        public override MotionControllerResult EtherCATGetSlaveReigster(int port, int nodeid, int RegisterAddr, int datasize, ref uint value)
        {
            bool bret = Client.NMCGetSlaveReigster(EtherCATGetPortId(port), nodeid, RegisterAddr, datasize, ref value);
            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Clears the alarm of one slave node on the translated port.
        /// </summary>
        public override MotionControllerResult EtherCATClearAlarm(int port, int nodeid)
        {
            bool bret = Client.NMCClearAlarm(EtherCATGetPortId(port), nodeid);
            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// The bool overload writes a single extended output bit. The int overload further down
        /// writes a whole value for a port.
        /// </summary>
        public override MotionControllerResult EtherCATWriteIOOut(int nodeid, int io, bool status)
        {
            bool bret = Client.NMCWriteIOOutExtern(nodeid, io, status);
            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads back a single extended output bit of a node.
        /// </summary>
        public override MotionControllerResult EtherCATReadIOOut(int nodeid, int io, ref bool status)
        {
            bool bret = Client.NMCReadIOOutExtern(nodeid, io, ref status);
            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads a single extended input bit of a node.
        /// </summary>
        public override MotionControllerResult EtherCATReadIOIn(int nodeid, int io, ref bool status)
        {
            bool bret = Client.NMCReadIOInExtern(nodeid, io, ref status);
            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// The int overload writes a whole output value for the given port of a node, not a single
        /// bit.
        /// </summary>
        public override MotionControllerResult EtherCATWriteIOOut(int nodeid, int port, int status)
        {
            bool bret = Client.NMCWriteIOOutExtern(nodeid, port, status);
            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads back the whole output value of a port as an int.
        /// </summary>
        public override MotionControllerResult EtherCATReadIOOut(int nodeid, int port, ref int status)
        {
            bool bret = Client.NMCReadIOOutExtern(nodeid, port, ref status);
            if (bret)
            {
                return MotionControllerResult.Success;
            }
            else
            {
                return MotionControllerResult.Error;
            }
        }

        /// <summary>
        /// Reads the whole input value of a port as an int.
        /// </summary>
        public override MotionControllerResult EtherCATReadIOIn(int nodeid, int port, ref int status)
        {
            bool bret = Client.NMCReadIOInExtern(nodeid, port, ref status);
            if (bret)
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
