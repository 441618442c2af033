/*
 * Base class for a motion controller. It holds capability descriptors, per-axis and
 * per-coordinate-system bookkeeping, two bilingual error-code tables, and converters between
 * enums, driver integers and display text. Almost every hardware operation is a virtual stub that
 * returns NoSupport until a subclass overrides it. The constructor builds the feature descriptors
 * and loads the error tables. Init, which needs the feature counts and fieldbus flags set first,
 * then sizes the coordinate-system list and rebuilds AxisList and AxisAddrList; when a fieldbus
 * feature is enabled it queries local and bus counts and adds them. Settings transfer funnels
 * every DownloadSetting and UploadSetting overload into two virtual methods, and queued
 * interpolation items are stored per coordinate system behind a forward-only cursor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using Evmenex.DMC.IDE.Util;
using System.IO;

namespace Evmenex.DMC.IDE.Motion
{

    /// <summary>
    /// The constructor is protected, so instances come only from subclasses. A subclass overrides
    /// the virtual members its hardware can serve. Anything left alone answers
    /// MotionControllerResult.NoSupport, so callers learn about a missing capability from the
    /// result code, not from an exception. The shared bookkeeping is not virtual and behaves the
    /// same for every subclass: axis lists, coordinate-system queues, error tables and feature
    /// descriptors.
    /// </summary>
    public class MotionControllerBase : IMotion
    {
        /// <summary>
        /// Plain reference with no change notification. Assigning a new client does not copy the
        /// current IsConnected value onto it; only a later IsConnected assignment does that. When
        /// both change, set Client first and IsConnected second so the new client ends up with the
        /// right flag.
        /// </summary>
        public MotionClientBase Client
        {
            get
            {
                return _Client;
            }
            set
            {
                _Client = value;
            }
        }

        /// <summary>
        /// Built on every read from the controller descriptor. For example, ModelName "M" with
        /// CardId 3 gives "M-3". string.Format renders a null ModelName as an empty string, so an
        /// unset model yields "-3" instead of throwing.
        /// </summary>
        public string Name
        {
            get
            {
                return string.Format("{0}-{1}", ControllerFeature.ModelName, ControllerFeature.CardId);
            }
        }

        /// <summary>
        /// The setter copies the flag onto the current Client so both objects agree. When Client is
        /// null only the local field changes, and a client attached later keeps its own value until
        /// the next assignment here. The getter reads the local field only, never the client.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return _IsConnected;
            }
            set
            {
                _IsConnected = value;
                if (_Client != null)
                {
                    _Client.IsConnected = value;
                }
            }
        }

        public bool IsPrintAPILog
        {
            get
            {
                return _IsPrintAPILog;
            }
            set
            {
                _IsPrintAPILog = value;
            }
        }

        /// <summary>
        /// The setter is protected, so only subclasses can mark the controller as unknown; other
        /// code can only read the flag.
        /// </summary>
        public bool IsUnkown
        {
            get
            {
                return _IsUnkown;
            }
            protected set
            {
                _IsUnkown = value;
            }
        }

        /// <summary>
        /// Logical axis ids, one per axis, rebuilt by Init and index-aligned with AxisAddrList. On
        /// the plain path entry i is simply i. On the fieldbus path an entry can hold a slave's own
        /// axis index instead. The setter is protected, but the list object itself is mutable: Init
        /// clears and refills it in place rather than replacing it, so references held elsewhere
        /// see the new contents.
        /// </summary>
        public List<int> AxisList
        {
            get
            {
                return _AxisList;
            }

            protected set
            {
                _AxisList = value;
            }
        }

        /// <summary>
        /// Station address per axis, index-aligned with AxisList. The value -1 marks an axis with
        /// no station address. That covers every axis on the plain path, a slave reporting station
        /// address 0, and an axis whose slave query failed.
        /// </summary>
        public List<int> AxisAddrList
        {
            get
            {
                return _AxisAddrList;
            }

            protected set
            {
                _AxisAddrList = value;
            }
        }

        public event EventHandler ConnectError;
        /// <summary>
        /// Raises ConnectError with null EventArgs, so handlers must not read the second argument.
        /// The null check skips the raise when no handler is subscribed.
        /// </summary>
        protected void OnConnectError()
        {
            if(ConnectError!=null)
            {
                ConnectError(this, null);
            }
        }

        /// <summary>
        /// Created by a field initializer and exposed without a setter, so this is non-null from
        /// construction onward and stays the same object for the controller's lifetime.
        /// </summary>
        public FeatureController ControllerFeature
        {
            get
            {
                return _ControllerFeature;
            }
        }

        public FeatureSystem SystemFeature
        {
            get
            {
                return _SystemFeature;
            }
        }

        /// <summary>
        /// This getter and the other feature getters below return descriptors built once in the
        /// constructor. Each descriptor holds this controller as its Controller, so after
        /// construction they are non-null and callers can cache them. The one exception is
        /// CompareH2DFeature, whose public setter allows replacement or null.
        /// </summary>
        public FeatureAxis AxisFeature
        {
            get
            {
                return _AxisFeature;
            }
        }

        public FeatureHome HomeFeature
        {
            get
            {
                return _HomeFeature;
            }
        }

        public FeatureLiner LinerFeature
        {
            get
            {
                return _LinerFeature;
            }
        }

        public FeatureEncoder EncoderFeature
        {
            get
            {
                return _EncoderFeature;
            }
        }
        public FeaturePVT PVTFeature
        {
            get
            {
                return _PVTFeature;
            }
        }

        public FeaturePWM PWMFeature
        {
            get
            {
                return _PWMFeature;
            }
        }

        public FeatureIO IOFeature
        {
            get
            {
                return _IOFeature;
            }
        }

        public FeatureAD ADFeature
        {
            get
            {
                return _ADFeature;
            }
        }

        public FeatureDA DAFeature
        {
            get
            {
                return _DAFeature;
            }
        }

        public FeatureLTC LTCFeature
        {
            get
            {
                return _LTCFeature;
            }
        }

        public FeatureSoftLTC SoftLTCFeature
        {
            get
            {
                return _SoftLTCFeature;
            }
        }

        public FeatureHomeLatch HomeLatchFeature
        {
            get
            {
                return _HomeLatchFeature;
            }
        }

        public FeatureEZLatch EZLatchFeature
        {
            get
            {
                return _EZLatchFeature;
            }
        }

        public FeatureCompare CompareFeature
        {
            get
            {
                return _CompareFeature;
            }
        }

        public FeatureCompare2D Compare2DFeature
        {
            get
            {
                return _Compare2DFeature;
            }
        }

        public FeatureCompareH CompareHFeature
        {
            get
            {
                return _CompareHFeature;
            }
        }

        /// <summary>
        /// The only feature property with a public setter. A replacement object keeps whatever
        /// controller it was constructed with in its Controller property. Assigning null makes
        /// later reads return null, unlike every other feature getter.
        /// </summary>
        public FeatureCompareH2D CompareH2DFeature
        {
            get
            {
                return _CompareH2DFeature;
            }
            set => _CompareH2DFeature = value;
        }

        public FeatureHandwheel HandwheelFeature
        {
            get
            {
                return _HandwheelFeature;
            }
        }

        public FeatureCAN CANFeature
        {
            get
            {
                return _CANFeature;
            }
        }

        public FeatureCANOpen CANOpenFeature
        {
            get
            {
                return _CANOpenFeature;
            }
        }

        public FeatureEtherCAT EtherCATFeature
        {
            get
            {
                return _EtherCATFeature;
            }
        }

        public FeatureRTEX RTEXFeature
        {
          get
          {
            return _RTEXFeature;
          }
        }


        public FeatureTrace TraceFeature
        {
            get
            {
                return _TraceFeature;
            }
        }

        /// <summary>
        /// Settings model used by Init and by the DownloadSetting and UploadSetting overloads that
        /// take no set argument. It stays null until a subclass assigns it. In that case Init skips
        /// settings initialisation and per-axis upload, while the short overloads pass the null
        /// straight on to the virtual four-argument methods, which must then cope with it.
        /// </summary>
        public MotionControllerSetBase MotionControllerSet
        {
            get
            {
                return _MotionControllerSet;
            }
            protected set
            {
                _MotionControllerSet = value;
            }
        }

        private MotionClientBase _Client = null;
        private bool _IsConnected = false;
        private bool _IsPrintAPILog = false;
        private bool _IsUnkown = false;
        private List<int> _AxisList = new List<int>();
        private List<int> _AxisAddrList = new List<int>();

        /// <summary>
        /// The controller and system descriptors do not derive from FeatureBase and need no
        /// back-reference, so field initializers create them. The FeatureBase descriptors need this
        /// and are created in the constructor body instead.
        /// </summary>
        private FeatureController _ControllerFeature = new FeatureController();

        private FeatureSystem _SystemFeature = new FeatureSystem();

        /// <summary>
        /// These start null and are assigned at the top of the constructor. They are null only
        /// while base construction is still running, so anything the constructor calls before those
        /// assignments must not touch them.
        /// </summary>
        private FeatureAxis _AxisFeature = null;
        private FeatureHome _HomeFeature = null;
        private FeatureLiner _LinerFeature = null;
        private FeatureEncoder _EncoderFeature = null;
        private FeaturePVT _PVTFeature = null;
        private FeaturePWM _PWMFeature = null;
        private FeatureIO _IOFeature = null;
        private FeatureAD _ADFeature = null;
        private FeatureDA _DAFeature = null;
        private FeatureLTC _LTCFeature = null;
        private FeatureSoftLTC _SoftLTCFeature = null;
        private FeatureHomeLatch _HomeLatchFeature = null;
        private FeatureEZLatch _EZLatchFeature = null;
        private FeatureCompare _CompareFeature = null;
        private FeatureCompare2D _Compare2DFeature = null;
        private FeatureCompareH _CompareHFeature = null;
        private FeatureCompareH2D _CompareH2DFeature = null;
        private FeatureHandwheel _HandwheelFeature = null;
        private FeatureCAN _CANFeature = null;
        private FeatureCANOpen _CANOpenFeature = null;
        private FeatureEtherCAT _EtherCATFeature = null;
        private FeatureRTEX _RTEXFeature = null;
        private FeatureTrace _TraceFeature = null;
        private MotionControllerSetBase _MotionControllerSet = null;
        /// <summary>
        /// Per-axis bus type table read by SetItemIsEnabled and cleared by UpdateAxisTypes. While
        /// it is empty, every axis index counts as out of range there, and SetItemIsEnabled answers
        /// from setitem.Enabled alone.
        /// </summary>
        private List<MotionControllerAxisTypes> _AxisTypes = new List<MotionControllerAxisTypes>();

        /// <summary>
        /// Trace options, attached to the controller like the other features. Enabled stays at the
        /// FeatureBase default of false. All three switches default off, and the file type defaults
        /// to AxisXYZ.
        /// </summary>
        public class FeatureTrace : FeatureBase
        {
            public FeatureTrace(MotionControllerBase controller) : base(controller)
            {

            }

            public bool TraceSourceEnabled
            {
                get
                { return _TraceSourceEnabled; }
                set
                { _TraceSourceEnabled = value; }
            }

            public TraceFileTypes TraceFileType
            {
                get
                { return _TraceFileType; }
                set
                { _TraceFileType = value; }
            }

            public bool TraceFileFeedbackDataEnabled
            {
                get
                { return _TraceFileFeedbackDataEnabled; }
                set
                { _TraceFileFeedbackDataEnabled = value; }
            }

            public bool TracePositionCompareEnabled
            {
                get
                { return _TracePositionCompareEnabled; }
                set
                { _TracePositionCompareEnabled = value; }
            }

            private bool _TraceSourceEnabled = false;

            TraceFileTypes _TraceFileType = TraceFileTypes.AxisXYZ;

            private bool _TraceFileFeedbackDataEnabled = false;

            private bool _TracePositionCompareEnabled = false;

            /// <summary>
            /// Explicit values, so a cast to int yields 0 for AxisXYZ and 1 for AxisNumDynamic
            /// regardless of declaration order.
            /// </summary>
            public enum TraceFileTypes
            {
                AxisXYZ = 0,
                AxisNumDynamic = 1
            }
        }

        /// <summary>
        /// Order matters here: every FeatureBase descriptor is created with this before the two
        /// error tables load, and the loads come last. Virtual calls made from a base constructor
        /// dispatch to the override. So ErrorCodeFileName and BusErrorCodeFileName overrides run
        /// before the subclass constructor body and must not depend on anything that body sets.
        /// </summary>
        protected MotionControllerBase()
        {
            _AxisFeature = new FeatureAxis(this);
            _HomeFeature = new FeatureHome(this);
            _LinerFeature = new FeatureLiner(this);
            _EncoderFeature = new FeatureEncoder(this);
            _PVTFeature = new FeaturePVT(this);
            _PWMFeature = new FeaturePWM(this);
            _IOFeature = new FeatureIO(this);
            _ADFeature = new FeatureAD(this);
            _DAFeature = new FeatureDA(this);
            _LTCFeature = new FeatureLTC(this);
            _SoftLTCFeature = new FeatureSoftLTC(this);
            _HomeLatchFeature = new FeatureHomeLatch(this);
            _EZLatchFeature = new FeatureEZLatch(this);
            _CompareFeature = new FeatureCompare(this);
            _Compare2DFeature = new FeatureCompare2D(this);
            _CompareHFeature = new FeatureCompareH(this);
            _CompareH2DFeature = new FeatureCompareH2D(this);
            _HandwheelFeature = new FeatureHandwheel(this);
            _CANFeature = new FeatureCAN(this);
            _CANOpenFeature = new FeatureCANOpen(this);
            _EtherCATFeature = new FeatureEtherCAT(this);
            _RTEXFeature = new FeatureRTEX(this);
            _TraceFeature = new FeatureTrace(this);
            // An unnamed or missing error file leaves the table empty rather than failing. A
            // malformed XML document, or a code attribute that does not parse, throws from the
            // loader, and that exception propagates out of the constructor.
            InitErrorCodes();
            BusInitErrorCodes();
        }

        /// <summary>
        /// Sizes the per-coordinate-system state and rebuilds the axis id and address lists from
        /// the current feature values. LinerFeature.CoordinateNum, AxisFeature.AxisNum and the
        /// EtherCAT, CANOpen and RTEX Enabled flags must be set before calling it. With no fieldbus
        /// enabled it trusts the configured counts. Otherwise it asks the controller for local and
        /// bus counts and overwrites the descriptors with the totals.
        /// </summary>
        public void Init()
        {
            MotionControllerBase controller = this;
            int index;
            // Appends one LinerDataItem per coordinate system, so liner numbers 0 through
            // CoordinateNum-1 become valid indexes for LinerSetMode, LinerGetMode and LinerAdd.
            // The collection is not cleared first; new entries go after any already present.
            // Example: CoordinateNum 2 on a fresh controller creates items 0 and 1.
            for(index=0;index<controller.LinerFeature.CoordinateNum;index++)
            {
                controller.LinerDatas.Add(new LinerDataItem());
            }

            // Plain path. It is taken only when none of the three fieldbus features is enabled;
            // any single one being enabled sends control to the bus query path below.
            if(!controller.EtherCATFeature.Enabled &&
                !controller.CANOpenFeature.Enabled &&
                !controller.RTEXFeature.Enabled)
            {
                // Identity mapping from the configured count. AxisNum 4 gives AxisList [0,1,2,3]
                // and AxisAddrList [-1,-1,-1,-1]. Clearing first keeps both lists exactly AxisNum
                // long even when Init runs again.
                controller.AxisList.Clear();
                controller.AxisAddrList.Clear();

                for (index= 0; index < controller.AxisFeature.AxisNum; index++)
                {
                    controller.AxisList.Add(index);
                    controller.AxisAddrList.Add(-1);
                }

                // Settings are initialised first, then read back into the set axis by axis. Every
                // UploadSetting result is ignored, so an axis answering NoSupport or failing does
                // not stop the remaining uploads, and Init itself reports nothing to the caller.
                if (MotionControllerSet != null)
                {
                    MotionControllerSet.Init();
                    for (index = 0; index < controller.AxisFeature.AxisNum; index++)
                    {
                        controller.UploadSetting(MotionControllerSetTypes.Axis, index);
                    }
                }
            }
            else
            {
                // Bus path. Every count below starts at zero and accumulates the local result plus
                // the bus result. ret is reused for each query, and a descriptor changes only
                // through the branch that follows a Success.
                MotionControllerResult ret = MotionControllerResult.NoSupport;
                int local_axis_num = 0;
                int am_axis_num = 0;
                int am_in_num = 0;
                int am_out_num = 0;
                int ad_num = 0;
                int da_num = 0;

                int num = 0;
                // On success the reported count becomes both LocalAxisNum and the starting total.
                // On any other result the previously configured AxisNum is the starting total, and
                // LocalAxisNum keeps its old value.
                ret = controller.GetAxisNum(ref num);
                if (ret == MotionControllerResult.Success)
                {
                  controller.AxisFeature.LocalAxisNum = num;
                  local_axis_num += num;
                }
                else
                {
                  local_axis_num = controller.AxisFeature.AxisNum;
                }
                // Bus axes are added on top. Example: GetAxisNum reports 4 and BusGetAxisNum
                // reports 8, so AxisNum becomes 12, LocalAxisNum 4 and AxisNumEx 8. If
                // BusGetAxisNum fails, AxisNum becomes 4 and AxisNumEx is left unchanged. num
                // still holds the local value at this point, so an override that returns Success
                // must write it.
                ret = controller.BusGetAxisNum(ref num);
                if (ret == MotionControllerResult.Success)
                {
                    local_axis_num += num;
                    controller.AxisFeature.AxisNumEx = num;
                }

                int innum=0, outnum=0;
                // IO counts follow the same pattern. Success adds the reported counts to zero;
                // failure falls back to the configured IOFeature.InNum and OutNum. Example: a
                // local 16 in / 16 out plus a bus 32 in / 32 out gives InNum 48 and OutNum 48.
                ret = controller.GetIONum(ref innum, ref outnum);
                if(ret==MotionControllerResult.Success)
                {
                  am_in_num += innum;
                  am_out_num += outnum;
                }
                else
                {
                  am_in_num = controller.IOFeature.InNum;
                  am_out_num = controller.IOFeature.OutNum;
                }
                // innum and outnum still hold the local values here. An override of BusGetIONum
                // that returns Success must overwrite both, or the local counts would be added a
                // second time.
                ret = controller.BusGetIONum(ref innum, ref outnum);
                if (ret == MotionControllerResult.Success)
                {
                    am_in_num += innum;
                    am_out_num += outnum;
                }

                int addq_num = 0, dacq_num = 0;
                // Unlike axes and IO, a failed local AD/DA query has no fallback to the configured
                // descriptor values, so both running counts stay at zero unless a call succeeds.
                ret = controller.GetADCNum(ref addq_num, ref dacq_num);
                if (ret == MotionControllerResult.Success)
                {
                    ad_num += addq_num;
                    da_num += dacq_num;
                }
                else
                {
                    
                }

                // Bus AD/DA counts are added to the local ones. If both the local and the bus
                // query fail, ADFeature.Num and DAFeature.Num are set to 0.
                ret = controller.BusGetADCNum(ref addq_num, ref dacq_num);
                if (ret == MotionControllerResult.Success)
                {
                    ad_num += addq_num;
                    da_num += dacq_num;
                }
                // The totals replace the descriptor values. AxisNum has to be written before the
                // slave loop below, because that loop runs AxisFeature.AxisNum times.
                // SoftLTCFeature.LTCAxisNum is kept equal to the same total.
                controller.AxisFeature.AxisNum = local_axis_num;
                controller.SoftLTCFeature.LTCAxisNum = local_axis_num;
                controller.IOFeature.InNum= am_in_num;
                controller.IOFeature.OutNum = am_out_num;
                controller.ADFeature.Num = ad_num;
                controller.DAFeature.Num = da_num;
                
                // A positive count switches the AD and DA features on. A count of zero leaves
                // Enabled as it was; nothing here ever switches them off.
                if(controller.ADFeature.Num>0)
                {
                    controller.ADFeature.Enabled = true;
                }

                if (controller.DAFeature.Num > 0)
                {
                    controller.DAFeature.Enabled = true;
                }

                // The simulate flag is refreshed only when EtherCAT is enabled, and a failed query
                // forces it to false. With only CANOpen or RTEX enabled,
                // SystemFeature.SimulateMode keeps its previous value.
                if (controller.EtherCATFeature.Enabled)
                {
                    bool simulate = false;
                    ret = controller.EtherCATGetSimulateMode(ref simulate);
                    if(ret==MotionControllerResult.Success)
                    {
                        controller.SystemFeature.SimulateMode = simulate;
                    }
                    else
                    {
                        controller.SystemFeature.SimulateMode = false;
                    }
                }

                // A single slave_info struct is reused for every axis and is not reset between
                // iterations. On a failed query its contents are not read, because the failure
                // branch uses the loop index. slave_ret starts as Error but the first query
                // overwrites it.
                struct_Axis_Slave_Info slave_info = new struct_Axis_Slave_Info();
                MotionControllerResult slave_ret = MotionControllerResult.Error;
                controller.AxisList.Clear();
                controller.AxisAddrList.Clear();
                for (index = 0; index < controller.AxisFeature.AxisNum; index++)
                {
                    slave_ret = controller.NmcGetAxisSlaveInfo(index, ref slave_info);
                    int id = 0, sub_addr = 0;
                    // Mapping rule per axis. A successful query with station_addr 0, or a failed
                    // query, stores id = index and address -1. Otherwise the slave's own
                    // axis_index and station_addr are stored. Example: index 5 with axis_index 1
                    // and station_addr 1002 appends 1 to AxisList and 1002 to AxisAddrList.
                    if(slave_ret==MotionControllerResult.Success)
                    {
                        if(slave_info.station_addr==0)
                        {
                            id = index;
                            sub_addr = -1;
                        }
                        else
                        {
                            id = slave_info.axis_index;
                            sub_addr = slave_info.station_addr;
                        }
                    }
                    else
                    {
                        id = index;
                        sub_addr = -1;
                    }
                    controller.AxisList.Add(id);
                    controller.AxisAddrList.Add(sub_addr);
                }

                // On the bus path the settings model is initialised but, unlike the plain path,
                // nothing is uploaded per axis.
                if (MotionControllerSet != null)
                {
                    MotionControllerSet.Init();
                }
            }
        }

        /// <summary>
        /// With this default, Init's bus loop takes the failure branch for every axis and produces
        /// the identity mapping with address -1.
        /// </summary>
        public virtual MotionControllerResult NmcGetAxisSlaveInfo(int axis, ref struct_Axis_Slave_Info axis_slave_info)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Alias address access for an EtherCAT slave identified by port and auto address. The ref
        /// overload leaves alias_address untouched when unsupported.
        /// </summary>
        public virtual MotionControllerResult EtherCATSetSlaveAlias(int portnum, int auto_address, uint alias_address)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATGetSlaveAlias(int portnum, int auto_address, ref uint alias_address)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// From here on, the stubs return NoSupport without writing their ref arguments, so callers
        /// get back whatever values they initialised. Init depends on this: it zeroes every counter
        /// it passes by ref, so an unsupported query contributes nothing.
        /// </summary>
        public virtual MotionControllerResult EmgStop()
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// The firmware, reset and version queries that follow are independent stubs with no shared
        /// state in the base class; each override stands alone.
        /// </summary>
        public virtual MotionControllerResult FirmwareUpdate(string path)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult WarmReset()
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult ColdReset()
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult OriginalReset()
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult GetProgress(ref double progress)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult GetCardVersion(ref uint version)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult GetCardSoftVersion(ref uint firmid, ref uint subfirmid)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult GetCardLibVersion(ref uint version)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult GetReleaseVersion(ref string version)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult GetFirmwareBootType(ref UInt16 type)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Init calls this only on the bus path. Success makes the reported number the local axis
        /// count; any other result keeps the configured AxisNum as the local figure.
        /// </summary>
        public virtual MotionControllerResult GetAxisNum(ref int num)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Init does not consult this. The number of coordinate systems comes from
        /// LinerFeature.CoordinateNum instead.
        /// </summary>
        public virtual MotionControllerResult GetLinerNum(ref int num)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Used by Init on the bus path. A failure makes Init keep IOFeature.InNum and OutNum as
        /// the local counts.
        /// </summary>
        public virtual MotionControllerResult GetIONum(ref int innum, ref int outnum)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Despite the innum and outnum names, Init reads the two results as the AD count and the
        /// DA count, and a failure here contributes nothing to either.
        /// </summary>
        public virtual MotionControllerResult GetADCNum(ref int innum, ref int outnum)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Returns at once unless the EtherCAT feature is enabled. With EtherCAT on it empties
        /// _AxisTypes. An empty table makes SetItemIsEnabled treat every axis as out of range and
        /// answer from setitem.Enabled alone.
        /// </summary>
        protected void UpdateAxisTypes()
        {
            MotionControllerBase controller = this;
            if(controller==null || !controller.EtherCATFeature.Enabled)
            {
                return;
            }

            int axisnum = controller.AxisFeature.AxisNum;
            List<MotionControllerAxisTypes> axistyps = this._AxisTypes;
            axistyps.Clear();
            int i = 0;
            while(i<axisnum)
            {
                i += 1;
            }
        }

        /// <summary>
        /// Decides whether a settings item applies to an axis. A disabled item is false for every
        /// axis. An axis outside _AxisTypes gets true; that includes -1 and any axis while the
        /// table is empty. Otherwise the axis type is translated to the settings-side enum, and the
        /// item's own IsDisabled test decides the result.
        /// </summary>
        protected bool SetItemIsEnabled(MotionControllerSetBase.SetItem setitem,int axis)
        {
            if(!setitem.Enabled)
            {
                return false;
            }

            if(axis<0 || axis>=this._AxisTypes.Count)
            {
                return true;
            }

            MotionControllerAxisTypes types = this._AxisTypes[axis];
            MotionControllerSetAxisTypes types2 = MotionControllerSetAxisTypes.None;

            // Member-by-member translation between the two axis type enums. RTEX and any type
            // without a case keep None, so for them the result is the negation of whatever
            // IsDisabled returns for None.
            switch(types)
            {
                case MotionControllerAxisTypes.Pulse:
                    types2 = MotionControllerSetAxisTypes.Pulse;
                    break;
                case MotionControllerAxisTypes.EtherCAT:
                    types2 = MotionControllerSetAxisTypes.EtherCAT;
                    break;
                case MotionControllerAxisTypes.CANOpen:
                    types2 = MotionControllerSetAxisTypes.CANOpen;
                    break;
                case MotionControllerAxisTypes.Virtual:
                    types2 = MotionControllerSetAxisTypes.Virtual;
                    break;
                case MotionControllerAxisTypes.Ect_Pulse_Type_06DP:
                    types2 = MotionControllerSetAxisTypes.Ect_Pulse_Type_06DP;
                    break;
                case MotionControllerAxisTypes.Ect_Pulse_Type_02DP:
                    types2 = MotionControllerSetAxisTypes.Ect_Pulse_Type_02DP;
                    break;
                case MotionControllerAxisTypes.RTEX:
                    break;
            }

            return !setitem.IsDisabled(types2);
        }

        /// <summary>
        /// True only when applyall is false and either type has numeric value 0, or type equals
        /// totype with a negative index. Examples with totype Axis: (Axis, -1, false) is true;
        /// (Axis, 2, false) is false; any call with applyall true is false.
        /// </summary>
        protected bool IsSetAll(MotionControllerSetTypes type, int index, MotionControllerSetTypes totype, bool applyall)
        {
            return false == applyall && (0 == type || (type == totype && index < 0));
        }

        /// <summary>
        /// True only when applyall is false, type equals totype and index is zero or more. Example
        /// with totype Axis: (Axis, 2, false) is true, while (Axis, -1, false) and (Axis, 2, true)
        /// are false.
        /// </summary>
        protected bool IsSetSingle(MotionControllerSetTypes type, int index, MotionControllerSetTypes totype, bool applyall)
        {
            return false == applyall ? type == totype && index >= 0 : false;
        }

        protected bool IsSetAllAxis(MotionControllerSetTypes type, int index, bool applyall)
        {
            return IsSetAll(type, index, MotionControllerSetTypes.Axis, applyall);
        }

        protected bool IsSetSingleAxis(MotionControllerSetTypes type, int index, bool applyall)
        {
            return IsSetSingle(type, index, MotionControllerSetTypes.Axis, applyall);
        }

        /// <summary>
        /// The applyall counterpart of IsSetSingleAxis. It is true only when applyall is set, type
        /// is Axis and index is zero or more. For example, (Axis, 3, true) is true and (Axis, 3,
        /// false) is false.
        /// </summary>
        protected bool IsSetApplyAxis(MotionControllerSetTypes type, int index, bool applyall)
        {
            return applyall ? (MotionControllerSetTypes.Axis == type && index >= 0) : false;
        }

        /// <summary>
        /// The coordinate-system variants reuse the generic IsSetAll and IsSetSingle checks with
        /// MotionControllerSetTypes.Liner as the target type, so the same truth tables apply.
        /// </summary>
        protected bool IsSetAllCrd(MotionControllerSetTypes type, int index, bool applyall)
        {
            return IsSetAll(type, index, MotionControllerSetTypes.Liner, applyall);
        }

        protected bool IsSetSingleCrd(MotionControllerSetTypes type, int index, bool applyall)
        {
            return IsSetSingle(type, index, MotionControllerSetTypes.Liner, applyall);
        }

        protected bool IsSetApplyCrd(MotionControllerSetTypes type, int index, bool applyall)
        {
            return applyall ? (MotionControllerSetTypes.Liner == type && index >= 0) : false;
        }

        /// <summary>
        /// Only an "all" check exists for Other; there is no single or apply variant for that type.
        /// </summary>
        protected bool IsSetAllOther(MotionControllerSetTypes type, int index, bool applyall)
        {
            return IsSetAll(type, index, MotionControllerSetTypes.Other, applyall);
        }

        /// <summary>
        /// Convenience overload that fixes applyall to false and forwards to the virtual
        /// four-argument form.
        /// </summary>
        public MotionControllerResult DownloadSetting(MotionControllerSetBase motionset, MotionControllerSetTypes type, int index)
        {
            return DownloadSetting(motionset, type, index, false);
        }

        /// <summary>
        /// The single override point for downloads. Every other DownloadSetting overload ends here,
        /// so overriding this method alone covers all of them.
        /// </summary>
        public virtual MotionControllerResult DownloadSetting(MotionControllerSetBase motionset, MotionControllerSetTypes type, int index, bool applyall)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Override point for uploads; both shorter UploadSetting overloads end here.
        /// </summary>
        public virtual MotionControllerResult UploadSetting(MotionControllerSetBase motionset, MotionControllerSetTypes type, int index)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Uses the controller's own settings model, which is null until a subclass assigns
        /// MotionControllerSet.
        /// </summary>
        public MotionControllerResult DownloadSetting(MotionControllerSetTypes type, int index, bool applyall)
        {
            return DownloadSetting(_MotionControllerSet, type, index, applyall);
        }

        public MotionControllerResult DownloadSetting(MotionControllerSetTypes type, int index)
        {
            return DownloadSetting(_MotionControllerSet, type, index);
        }

        public MotionControllerResult UploadSetting(MotionControllerSetTypes type, int index)
        {
            return UploadSetting(_MotionControllerSet, type, index);
        }

        /// <summary>
        /// Whole-controller download: passes type None with index -1 and applyall false. Inside an
        /// override, single and apply checks are false for this call because the index is negative.
        /// IsSetAll is true if None has numeric value 0.
        /// </summary>
        public MotionControllerResult DownloadSetting()
        {
            return DownloadSetting(_MotionControllerSet, MotionControllerSetTypes.None, -1);
        }

        /// <summary>
        /// Whole-controller upload with the same None and -1 arguments.
        /// </summary>
        public MotionControllerResult UploadSetting()
        {
            return UploadSetting(_MotionControllerSet, MotionControllerSetTypes.None, -1);
        }

        /// <summary>
        /// File-based settings export and import; ImportSetting_ex further down is a separate stub.
        /// </summary>
        public virtual MotionControllerResult ExportSetting(string path)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult ImportSetting(string path)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Single-bit and array overloads for inputs. The array forms take a caller-allocated array
        /// for the override to fill, so the caller decides its size.
        /// </summary>
        public virtual MotionControllerResult ReadIOIn(int io, ref bool status)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult ReadIOIn(bool[] status)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult ReadIOOut(int io, ref bool status)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult ReadIOOut(bool[] status)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult WriteIOOut(int io, bool status)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult WriteIOOut(bool[] status)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Toggles an output through the virtual ReadIOOut and WriteIOOut pair. The current state
        /// is read, and only if that read succeeds is the inverse written. A failed read is
        /// returned unchanged, so on a controller without ReadIOOut nothing is written and
        /// NoSupport comes back. The two calls are separate, so the written value is based on the
        /// state seen at the read.
        /// </summary>
        public virtual MotionControllerResult WriteIOOutReverse(int io)
        {
            bool status = false;
            MotionControllerResult ret = MotionControllerResult.NoSupport;
            ret = ReadIOOut(io, ref status);
            if(ret!=MotionControllerResult.Success)
            {
                return ret;
            }

            ret = WriteIOOut(io, !status);
            return ret;
        }

        /// <summary>
        /// A separate stub taking a time argument; it does not go through WriteIOOutReverse.
        /// </summary>
        public virtual MotionControllerResult ReverseIOOut(int io, double time)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Configuration and value access for counting on an input, addressed by IO index.
        /// </summary>
        public virtual MotionControllerResult IOCountSetMode(int io, IOCountModes mode, double filter)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult IOCountGetMode(int io, ref IOCountModes mode, ref double filter)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult IOCountSetValue(int io, int value)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult IOCountGetValue(int io, ref int value)
        {
            return MotionControllerResult.NoSupport;
        }


        /// <summary>
        /// AxisIOInStatus is a class passed by reference value. An override therefore reports
        /// signals by setting properties on the caller's instance, and the caller must pass a
        /// non-null object.
        /// </summary>
        public virtual MotionControllerResult ReadAxisIOIn(int axis, AxisIOInStatus status)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult ReadAxisIOInEnabled(int axis, AxisIOInEnable enable)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Axis output read and write; WriteAxisIOOutReverse below builds on this pair.
        /// </summary>
        public virtual MotionControllerResult ReadAxisIOOut(int axis, MotionControllerAxisIOOutStatusTypes type, ref bool state)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult WriteAxisIOOut(int axis, MotionControllerAxisIOOutStatusTypes type, bool state)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// The same read-then-write-inverse toggle as WriteIOOutReverse, but not virtual.
        /// Subclasses change its behaviour only by overriding ReadAxisIOOut and WriteAxisIOOut, and
        /// a failed read returns without writing.
        /// </summary>
        public MotionControllerResult WriteAxisIOOutReverse(int axis, MotionControllerAxisIOOutStatusTypes type)
        {
            bool state = false;
            MotionControllerResult ret = ReadAxisIOOut(axis, type, ref state);
            if(ret!=MotionControllerResult.Success)
            {
                return ret;
            }

            ret = WriteAxisIOOut(axis, type, !state);
            return ret;
        }

        public virtual MotionControllerResult ReadEmg(ref bool emg)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult GetPosition(int axis, ref double pos)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult SetPosition(int axis, double pos)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Fills the array from axis 0 up to position.Length-1 by calling the per-axis GetPosition.
        /// It stops at the first non-Success result and returns it, leaving earlier entries filled
        /// and later ones untouched. An empty array returns Success without any call. The array
        /// length, not AxisFeature.AxisNum, decides how many axes are read.
        /// </summary>
        public virtual MotionControllerResult GetPosition(double[] position)
        {
            MotionControllerResult ret = MotionControllerResult.Error;
            for(int index=0;index<position.Length;index++)
            {
                double pos = 0.0;
                ret = GetPosition(index, ref pos);
                if(ret!=MotionControllerResult.Success)
                {
                    return ret;
                }

                position[index] = pos;
            }

            return MotionControllerResult.Success;
        }

        public virtual MotionControllerResult GetSpeed(int axis, ref double speed)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Unlike GetPosition(double[]), this array form does not fall back to the per-axis
        /// overload, so it stays NoSupport unless overridden directly.
        /// </summary>
        public virtual MotionControllerResult GetSpeed(double[] speed)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Profiles are exchanged as class instances: Get fills the caller's object and Set reads
        /// from it, so the caller owns the object either way.
        /// </summary>
        public virtual MotionControllerResult GetMoveProfile(int axis, AxisMoveProfile profile)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult SetMoveProfile(int axis, AxisMoveProfile profile)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Point-to-point move where abs selects an absolute or relative target. VMove runs
        /// continuously in the direction given by dir.
        /// </summary>
        public virtual MotionControllerResult PMove(int axis, double pos, bool abs)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult VMove(int axis, bool dir)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult Stop(int axis, bool slow)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Stops axes 0 through AxisNum-1 one at a time and returns the first non-Success result,
        /// so the axes after a failure are not stopped. With AxisNum 0 it returns Success without
        /// any call. On the base class with axes present, it returns NoSupport after the first
        /// call.
        /// </summary>
        public virtual MotionControllerResult Stop(bool slow)
        {
            for (int index = 0; index < this.AxisFeature.AxisNum; index++)
            {
                MotionControllerResult ret = Stop(index, slow);
                if (ret != MotionControllerResult.Success)
                {
                    return ret;
                }
            }

            return MotionControllerResult.Success;
        }

        /// <summary>
        /// Homing profile, result, home position and start, exchanged the same way as the move
        /// profile.
        /// </summary>
        public virtual MotionControllerResult GetHomeProfile(int axis, AxisHomeProfile profile)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult SetHomeProfile(int axis, AxisHomeProfile profile)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult GetHomeResult(int axis, ref HomeResult result)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult SetHomePos(int axis, bool enable, double pos)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult GetHomePos(int axis, ref bool enable, ref double pos)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult HomeMove(int axis)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// State queries and on-the-fly adjustments for an axis that is already moving.
        /// </summary>
        public virtual MotionControllerResult IsMoving(int axis, ref bool ismoving)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult GetAxisRunMode(int axis, ref AxisRunModes mode)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult ChangeMoveSpeed(int axis, double speed, double acc)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult ResetTargetPosition(int axis, double position)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult UpdateTargetPosition(int axis, double position)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult GetStopReason(int axis, ref int reason)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult ClearStopReason(int axis)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Axis-based encoder access uses doubles. The Ex variants address encoders by their own
        /// index with integer counts. FeatureEncoder.Num counts axis encoders and extra encoders
        /// together.
        /// </summary>
        public virtual MotionControllerResult GetEncoderPosition(int axis, ref double pos)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult SetEncoderPosition(int axis, double pos)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult GetEncoderPositionEx(int enc, ref int pos)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult SetEncoderPositionEx(int enc, int pos)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult GetEncoderModeEx(int enc, ref EncodeModes mode)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult SetEncoderModeEx(int enc, EncodeModes mode)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Per-coordinate-system runtime state filled by Init. Indexing past its size throws
        /// ArgumentOutOfRangeException from the underlying list.
        /// </summary>
        protected LinerDataCollection LinerDatas
        {
            get
            {
                return _LinerDatas;
            }
        }

        /// <summary>
        /// Stores the requested mode on the coordinate system, then downgrades Buffer to Single
        /// when LinerFeature does not list Buffer. The liner index must be below the number of
        /// items Init created, or the indexer throws. In every other case it reports Success, even
        /// when Single is not listed either.
        /// </summary>
        public MotionControllerResult LinerSetMode(int liner, LinerModes mode)
        {
            LinerDataItem data = LinerDatas[liner];
            data.LinerMode = mode;
            if(data.LinerMode==LinerModes.Buffer && !LinerFeature.LinerModesHas(LinerModes.Buffer))
            {
                data.LinerMode = LinerModes.Single;
            }

            return MotionControllerResult.Success;
        }

        /// <summary>
        /// Returns the stored mode. An unset (None) mode resolves to Buffer if that mode is
        /// supported, otherwise to Single if supported, otherwise stays None. The resolution
        /// affects only the returned value; the stored mode stays None. Example: LinerModes
        /// Buffer|Single with nothing stored returns Buffer.
        /// </summary>
        public MotionControllerResult LinerGetMode(int liner, ref LinerModes mode)
        {
            LinerDataItem data = LinerDatas[liner];
            mode = data.LinerMode;
            if(LinerModes.None==mode)
            {
                if(LinerFeature.LinerModesHas(LinerModes.Buffer))
                {
                    mode = LinerModes.Buffer;
                }else if(LinerFeature.LinerModesHas(LinerModes.Single))
                {
                    mode = LinerModes.Single;
                }
            }

            return MotionControllerResult.Success;
        }

        /// <summary>
        /// Interpolation control stubs. LinerBegin receives the axes to group under coordinate
        /// system liner, and the rest act on that coordinate system by number.
        /// </summary>
        public virtual MotionControllerResult LinerBegin(int liner, int[] axises)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LinerEnd(int liner)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LinerStart(int liner)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LinerPause(int liner)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LinerStop(int liner, bool slow)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LinerGetCurrentMark(int liner, ref int mark)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LinerGetRemainBuffer(int liner, ref int count)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LinerGetBufferState(int liner, ref LinerBufferStates state)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LinerGetState(int liner, ref LinerStates state)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LinerChangeSpeedRatio(int liner, double ratio)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult SetLinerProfile(int liner, LinerProfile profile)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult GetLinerProfile(int liner, LinerProfile profile)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Appends an item to the coordinate system's queue and returns true unconditionally.
        /// Nothing is checked against LinerFeature, and an out-of-range liner throws from the
        /// indexer instead of returning false.
        /// </summary>
        public bool LinerAdd(int liner, LinerItem item)
        {
            LinerDatas[liner].Liners.Add(item);
            return true;
        }

        #region 位置比较
        /// <summary>
        /// Single-axis position compare: enable with a position source, clear, add points, and
        /// query the current point and the counts.
        /// </summary>
        public virtual MotionControllerResult CompareSet(int axis, bool enabled, PositionSources source)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareGet(int axis, ref bool enabled, ref PositionSources source)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareClear(int axis)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// This overload describes the triggered action as a CompareActions value plus a parameter;
        /// the next names an IO with cycle and logic instead.
        /// </summary>
        public virtual MotionControllerResult CompareAdd(int axis, double pos, bool dir, CompareActions action, int param)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareAdd(int axis, double pos, bool dir, int io, int cycle, bool logic)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareGetCurrent(int axis, ref double pos)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareGetRunnedCount(int axis, ref int count)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareGetRemainCount(int axis, ref int count)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Two-dimensional compare. axis, pos and dir are parallel arrays with one entry per
        /// participating axis.
        /// </summary>
        public virtual MotionControllerResult Compare2DSet(bool enabled, PositionSources source)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult Compare2DGet(ref bool enabled, ref PositionSources source)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult Compare2DClear()
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult Compare2DAdd(int[] axis, double[] pos, bool[] dir, CompareActions action, int param)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult Compare2DAdd(int[] axis, double[] pos, bool[] dir, int io, int cycle, bool logic)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult Compare2DGetCurrent(double[] pos)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult Compare2DGetRunnedCount(ref int count)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult Compare2DGetRemainCount(ref int count)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Unlike its neighbours, this default reports Success and sets enable to true. Every
        /// high-speed comparator therefore counts as enabled unless a subclass says otherwise.
        /// </summary>
        public virtual MotionControllerResult CompareHIsEnable(int cmp, ref bool enable)
        {
            enable = true;
            return MotionControllerResult.Success;
        }

        /// <summary>
        /// High-speed compare configured per comparator index cmp. SetLiner and GetLiner carry an
        /// increment and a count, and GetState reports remaining count, current position and
        /// completed count.
        /// </summary>
        public virtual MotionControllerResult CompareHSetMode(int cmp, CompareHModes mode)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareHGetMode(int cmp, ref CompareHModes mode)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareHSet(int cmp, int axis, PositionSources source, bool logic, int time)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareHGet(int cmp, ref int axis, ref PositionSources source, ref bool logic, ref int time)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareHAdd(int cmp, double pos)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareHSetLiner(int cmp, double inc, int count)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareHGetLiner(int cmp, ref double inc, ref int count)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareHGetState(int cmp, ref int remaincount, ref double currentpos, ref int runnedcount)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareHClear(int cmp)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareHReadPin(int cmp, ref bool status)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareHWirtePin(int cmp, bool status)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Two-dimensional high-speed compare. The Unit variants mirror the plain ones parameter
        /// for parameter. Array arguments are allocated by the caller and read or filled by the
        /// override.
        /// </summary>
        public virtual MotionControllerResult CompareH2DSetEnable(int cmp, bool enable)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareH2DGetEnable(int cmp, ref bool enable)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareH2DSetConfig(int cmp, CompareH2DModes mode, int[] axis, PositionSources[] source, double[] cmperror, bool logic, double time)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareH2DGetConfig(int cmp, ref CompareH2DModes mode, int[] axis, PositionSources[] source, double[] cmperror, ref bool logic, ref double time)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareH2DSetConfigUnit(int cmp, CompareH2DModes mode, int[] axis, PositionSources[] source, double[] cmperror, bool logic, double time)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareH2DGetConfigUnit(int cmp, ref CompareH2DModes mode, int[] axis, PositionSources[] source, double[] cmperror, ref bool logic, ref double time)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareH2DSetPWM(int cmp, bool enable, double duty, double freq, int num)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareH2DGetPWM(int cmp, ref bool enable, ref double duty, ref double freq, ref int num)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareH2DAdd(int cmp, double[] pos, int outbit)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareH2DAddUnit(int cmp, double[] pos, int outbit)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Queue progress comes back through remained_num and runed_num. The current positions are
        /// written into the caller's pos array.
        /// </summary>
        public virtual MotionControllerResult CompareH2DGetState(int cmp, ref int remained_num, double[] pos, ref int runed_num, ref CompareH2DStates state, ref int outbit)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareH2DGetStateUnit(int cmp, ref int remained_num, double[] pos, ref int runed_num, ref CompareH2DStates state, ref int outbit)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareH2DClear(int cmp)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CompareH2DOutput(int cmp, int outbit)
        {
            return MotionControllerResult.NoSupport;
        }
        #endregion

        #region PVT
        /// <summary>
        /// PVT table loaders. time, pos and the optional speed or percent arrays are parallel, with
        /// one entry per point.
        /// </summary>
        public virtual MotionControllerResult PttTable(int axis, double[] time, double[] pos)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult PtsTable(int axis, double[] time, double[] pos, double[] percent)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult PvtTable(int axis, double[] time, double[] pos, double[] speed)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult PvtsTable(int axis, double[] time, double[] pos, double startspeed, double endspeed)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult PvtMove(int[] axis)
        {
            return MotionControllerResult.NoSupport;
        }
        #endregion

        #region 位置锁存
        /// <summary>
        /// Home latch per axis: mode, flag reset and read, and the latched value.
        /// </summary>
        public virtual MotionControllerResult HomeLatchSetMode(int axis, bool enabled, bool logic, PositionSources source)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult HomeLatchGetMode(int axis, ref bool enabled, ref bool logic, ref PositionSources source)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult HomeLatchResetFlag(int axis)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult HomeLatchGetFlag(int axis, ref bool latch)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult HomeLatchGetValue(int axis, ref double value)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Mapping between axes and latch channel indexes. LatchGetAxis hands its result back
        /// through a ref array, which an override may replace.
        /// </summary>
        public virtual MotionControllerResult LatchGetLTC(int axis, ref int ltc)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LatchGetAxis(int ltc, ref int[] axises)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// There are two LatchSetLTCMode and LatchGetLTCMode families. This one is keyed by axis
        /// with a single logic flag; the later one is keyed by ltc with mode, logic and filter.
        /// </summary>
        public virtual MotionControllerResult LatchSetLTCMode(int axis, bool logic)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LatchGetLTCMode(int axis, ref bool logic)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LatchSetMode(int axis, LatchModes mode, PositionSources source)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LatchGetMode(int axis, ref LatchModes mode, ref PositionSources source)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LatchSetStopTime(int axis, int time)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LatchGetStopTime(int axis, ref int time)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LatchSetOutMode(int axis, bool enabled, int io)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LatchGetOutMode(int axis, ref bool enabled, ref int io)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LatchResetFlag(int axis)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LatchGetFlag(int axis, ref int flag)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LatchGetValue(int axis, ref double value)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LatchGetNum(int axis, ref int latchnum)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Indexed overload that reads one of several stored latch values; LatchGetNum is the
        /// matching count query.
        /// </summary>
        public virtual MotionControllerResult LatchGetValue(int axis, int index, ref double value)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LatchSetLTCMode(int ltc, LatchModes mode, LatchLogics logic, double filter)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LatchGetLTCMode(int ltc, ref LatchModes mode, ref LatchLogics logic, ref double filter)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LatchSetSource(int ltc, int axis, PositionSources source)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LatchGetSource(int ltc, int axis, ref PositionSources source)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LatchReset(int ltc)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LatchGetAxisValueNum(int ltc, int axis, ref int num)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult LatchGetAxisValue(int ltc, int axis, ref double value)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Software latch with the same shape as the LTC methods above, plus an enable flag and an
        /// input index.
        /// </summary>
        public virtual MotionControllerResult SoftLatchSetLTCMode(int ltc, bool enable, LatchModes mode, int ioin, LatchLogics logic, double filter)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult SoftLatchGetLTCMode(int ltc, ref bool enable, ref LatchModes mode, ref int ioin, ref LatchLogics logic, ref double filter)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult SoftLatchSetSource(int ltc, int axis, PositionSources source)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult SoftLatchGetSource(int ltc, int axis, ref PositionSources source)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult SoftLatchReset(int ltc)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult SoftLatchGetAxisValueNum(int ltc, int axis, ref int num)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult SoftLatchGetAxisValue(int ltc, int axis, ref double value)
        {
            return MotionControllerResult.NoSupport;
        }
        #endregion

        #region 手轮
        /// <summary>
        /// Handwheel channel, mode, move and encoder. The array overloads of SetMode and GetMode
        /// cover several axes through parallel axis and multi arrays.
        /// </summary>
        public virtual MotionControllerResult HandwheelSetChannel(HandwheelChannelTypes type)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult HandwheelGetChannel(ref HandwheelChannelTypes type)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult HandwheelSetMode(int axis, HandwheelModes mode, int multi)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult HandwheelGetMode(int axis, ref HandwheelModes mode, ref int multi)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult HandwheelSetMode(HandwheelModes mode, int[] axis, int[] multi)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult HandwheelGetMode(ref HandwheelModes mode, ref int[] axis, ref int[] multi)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult HandwheelMove(int axis)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult HandwheelSetEncoder(int ch, int pos)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult HandwheelGetEncoder(int ch, ref int pos)
        {
            return MotionControllerResult.NoSupport;
        }
        #endregion

        /// <summary>
        /// Identity data for the controller model. Most setters are internal, so only code in the
        /// same assembly can change them; CardId and CardVersionDisplay are public. Name combines
        /// ModelName and CardId.
        /// </summary>
        public class FeatureController
        {
            public string ModelGuid
            {
                get
                {
                    return _ModelGuid;
                }
                internal set
                {
                    _ModelGuid = value;
                }
            }

            public string ModelName
            {
                get
                {
                    return _ModelName;
                }
                internal set
                {
                    _ModelName = value;
                }
            }

            public int ModelId
            {
                get
                {
                    return _ModelId;
                }
                internal set
                {
                    _ModelId = value;
                }
            }

            public int PlatformId
            {
                get
                {
                    return _PlatformId;
                }
                internal set
                {
                    _PlatformId = value;
                }
            }

            public int CardId
            {
                get
                {
                    return _CardId;
                }
                set
                {
                    _CardId = value;
                }
            }

            public System.Drawing.Image Appearance
            {
                get
                {
                    return _Appearance;
                }
                internal set
                {
                    _Appearance = value;
                }
            }

            public string Url
            {
                get
                {
                    return _Url;
                }
                internal set
                {
                    _Url = value;
                }
            }

            public int CardVersionDisplay
            {
                get
                {
                    return _CardVersionDisplay;
                }
                set
                {
                    _CardVersionDisplay = value;
                }
            }

            private string _ModelGuid = null;
            private string _ModelName = null;
            private int _ModelId = 0;
            private int _PlatformId = 0;
            private int _CardId = 0;
            private System.Drawing.Image _Appearance = null;
            private string _Url = null;
            private int _CardVersionDisplay = 10;
        }

        /// <summary>
        /// System-wide switches. Init refreshes SimulateMode when EtherCAT is enabled.
        /// ProgressEnabled defaults to true and the other flags to false; expiration and flash
        /// settings can only be set inside the assembly.
        /// </summary>
        public class FeatureSystem
        {
            public bool SimulateMode
            {
                get
                {
                    return _SimulateMode;
                }
                set
                {
                    _SimulateMode = value;
                }
            }

            public bool ExpirationSetEnabled
            {
                get
                {
                    return _ExpirationSetEnabled;
                }
                internal set
                {
                    _ExpirationSetEnabled = value;
                }
            }

            public bool FlashFormatEnabled
            {
                get
                {
                    return _FlashFormatEnabled;
                }
                internal set
                {
                    _FlashFormatEnabled = value;
                }
            }

            public MotionControllerEmgTypes EmgType
            {
                get
                {
                    return _EmgType;
                }
                internal set
                {
                    _EmgType = value;
                }
            }

            public bool ProgressEnabled
            {
                get
                {
                    return _ProgressEnabled;
                }
                set
                {
                    _ProgressEnabled = value;
                }
            }

            private bool _SimulateMode = false;
            private bool _ExpirationSetEnabled = false;
            private bool _FlashFormatEnabled = false;
            private MotionControllerEmgTypes _EmgType = MotionControllerEmgTypes.OnlyOne;
            private bool _ProgressEnabled = true;
        }

        /// <summary>
        /// Common part of the capability descriptors. It holds a back-reference set once by the
        /// protected constructor and an Enabled flag defaulting to false. Descriptors that should
        /// start enabled set Enabled in their own constructor.
        /// </summary>
        public class FeatureBase
        {
            public MotionControllerBase Controller
            {
                get
                {
                    return _Controller;
                }
            }

            public bool Enabled
            {
                get
                {
                    return _Enabled;
                }
                set
                {
                    _Enabled = value;
                }
            }

            private MotionControllerBase _Controller = null;
            private bool _Enabled = false;

            protected FeatureBase(MotionControllerBase controller)
            {
                _Controller = controller;
            }
        }

        /// <summary>
        /// Axis capabilities, with Enabled forced to true. AxisNum, AxisNumEx and LocalAxisNum are
        /// the counts Init works with. The flag-valued properties are tested with the Has helpers
        /// below.
        /// </summary>
        public class FeatureAxis : FeatureBase
        {
            public int AxisNum
            {
                get
                {
                    return _AxisNum;
                }
                set
                {
                    _AxisNum = value;
                }
            }

            /// <summary>
            /// Bus axis count, written by Init only when BusGetAxisNum succeeds.
            /// </summary>
            public int AxisNumEx
            {
                get
                {
                    return _AxisNumEx;
                }
                set
                {
                    _AxisNumEx = value;
                }
            }

            /// <summary>
            /// Local axis count, written by Init only when GetAxisNum succeeds on the bus path.
            /// </summary>
            public int LocalAxisNum
            {
              get
              {
                return _LocalAxisNum;
              }
              set
              {
                _LocalAxisNum = value;
              }
            }

            public MotionControllerAxisProperty AxisProperty
            {
                get
                {
                    return _AxisProperty;
                }
                set
                {
                    _AxisProperty = value;
                }
            }

            public MotionControllerPositionModes SupportPositionMode
            {
                get
                {
                    return _SupportPositionMode;
                }
                set
                {
                    _SupportPositionMode = value;
                }
            }

            /// <summary>
            /// Self-correcting getter. When the stored mode is not fully contained in
            /// SupportPositionMode, it is replaced by Pulse if supported, else Unit if supported,
            /// else None, and the replacement is stored. Example: support changed to Unit while
            /// current is Pulse gives Unit on the next read.
            /// </summary>
            public MotionControllerPositionModes CurrentPositionMode
            {
              get
              {
                if ((_CurrentPositionMode & _SupportPositionMode) != _CurrentPositionMode)
                {
                  if ((_SupportPositionMode & MotionControllerPositionModes.Pulse) == MotionControllerPositionModes.Pulse)
                  {
                    _CurrentPositionMode = MotionControllerPositionModes.Pulse;
                  }
                  else if ((_SupportPositionMode & MotionControllerPositionModes.Unit) == MotionControllerPositionModes.Unit)
                  {
                    _CurrentPositionMode = MotionControllerPositionModes.Unit;
                  }
                  else
                  {
                    _CurrentPositionMode = MotionControllerPositionModes.None;
                  }
                }
                return _CurrentPositionMode;
              }
              // A value not contained in SupportPositionMode is ignored without error, so the
              // property keeps its previous value.
              set
              {
                if ((SupportPositionMode & value) == value)
                {
                  _CurrentPositionMode = value;
                }
              }
            }

            public MotionControllerAccSetTypes AccSetType
            {
                get
                {
                    return _AccSetType;
                }
                set
                {
                    _AccSetType = value;
                }
            }

            public MotionControllerMoveProfileTypes MoveProfileType
            {
                get
                {
                    return _MoveProfileType;
                }
                set
                {
                    _MoveProfileType = value;
                }
            }

            public MotionControllerAxisIOInStatusTypes AxisIOInStatusType
            {
                get
                {
                    return _AxisIOInStatusType;
                }
                set
                {
                    _AxisIOInStatusType = value;
                }
            }

            public MotionControllerAxisIOOutStatusTypes AxisIOOutStatusType
            {
                get
                {
                    return _AxisIOOutStatusType;
                }
                set
                {
                    _AxisIOOutStatusType = value;
                }
            }

            private int _AxisNum = 0;
            private int _AxisNumEx = 0;
            private int _LocalAxisNum = 0;
            private MotionControllerAxisProperty _AxisProperty = MotionControllerAxisProperty.Liner | MotionControllerAxisProperty.Gear;
            private MotionControllerPositionModes _SupportPositionMode = MotionControllerPositionModes.Pulse;
            private MotionControllerPositionModes _CurrentPositionMode = MotionControllerPositionModes.Pulse;
            private MotionControllerAccSetTypes _AccSetType = MotionControllerAccSetTypes.Value;
            private MotionControllerMoveProfileTypes _MoveProfileType = MotionControllerMoveProfileTypes.SCurve | MotionControllerMoveProfileTypes.Dec | MotionControllerMoveProfileTypes.Acc | MotionControllerMoveProfileTypes.Speed | MotionControllerMoveProfileTypes.StartSpped;
            private MotionControllerAxisIOInStatusTypes _AxisIOInStatusType = MotionControllerAxisIOInStatusTypes.Ready | MotionControllerAxisIOInStatusTypes.InPosition | MotionControllerAxisIOInStatusTypes.NegativeEndLimit | MotionControllerAxisIOInStatusTypes.PositiveEndLimit | MotionControllerAxisIOInStatusTypes.Alarm | MotionControllerAxisIOInStatusTypes.HomeLimit;
            private MotionControllerAxisIOOutStatusTypes _AxisIOOutStatusType = MotionControllerAxisIOOutStatusTypes.None;

            public FeatureAxis(MotionControllerBase controller) : base(controller)
            {
                Enabled = true;
            }

            /// <summary>
            /// Each Has helper tests containment: it is true only when every bit of the argument is
            /// set in the stored flags. With the default Liner|Gear, AxisPropertyHas(Liner) and
            /// AxisPropertyHas(Liner|Gear) are both true. Any argument whose bits are all zero
            /// always returns true.
            /// </summary>
            public bool AxisPropertyHas(MotionControllerAxisProperty property)
            {
                return (_AxisProperty & property) == property;
            }

            public bool SupportPositionModeHas(MotionControllerPositionModes mode)
            {
                return (_SupportPositionMode & mode) == mode;
            }

            public bool MoveProfileTypeHas(MotionControllerMoveProfileTypes type)
            {
                return (_MoveProfileType & type) == type;
            }

            public bool AxisIOInStatusTypeHas(MotionControllerAxisIOInStatusTypes type)
            {
                return (_AxisIOInStatusType & type) == type;
            }

            public bool AxisIOOutStatusTypeHas(MotionControllerAxisIOOutStatusTypes type)
            {
                return (_AxisIOOutStatusType & type) == type;
            }
        }

        /// <summary>
        /// Homing capabilities, with Enabled forced to true. HomeModes defaults to None, so
        /// HomeModesHas is false for any mode with a non-zero value until the set is filled in.
        /// </summary>
        public class FeatureHome : FeatureBase
        {
            public MotionControllerHomeProfileTypes HomeProfileType
            {
                get
                {
                    return _HomeProfileType;
                }
                set
                {
                    _HomeProfileType = value;
                }
            }

            public HomeModes HomeModes
            {
                get
                {
                    return _HomeModes;
                }
                set
                {
                    _HomeModes = value;
                }
            }

            public bool HomeModeInput
            {
                get
                {
                    return _HomeModeInput;
                }
                set
                {
                    _HomeModeInput = value;
                }
            }

            private MotionControllerHomeProfileTypes _HomeProfileType = MotionControllerHomeProfileTypes.MoveMode | MotionControllerHomeProfileTypes.SetMode | MotionControllerHomeProfileTypes.SCurve | MotionControllerHomeProfileTypes.Dec | MotionControllerHomeProfileTypes.Acc | MotionControllerHomeProfileTypes.Speed | MotionControllerHomeProfileTypes.StartSpped;
            private HomeModes _HomeModes = Evmenex.DMC.IDE.Motion.HomeModes.None;
            private bool _HomeModeInput = false;

            public FeatureHome(MotionControllerBase controller) : base(controller)
            {
                Enabled = true;
            }

            public bool HomeProfileTypeHas(MotionControllerHomeProfileTypes type)
            {
                return (_HomeProfileType & type) == type;
            }

            public bool HomeModesHas(HomeModes mode)
            {
                return (_HomeModes & mode) == mode;
            }
        }

        /// <summary>
        /// Interpolation capabilities, with Enabled forced to true. CoordinateNum defaults to 2 and
        /// decides how many coordinate-system items Init creates.
        /// </summary>
        public class FeatureLiner : FeatureBase
        {
            public int CoordinateNum
            {
                get
                {
                    return _CoordinateNum;
                }
                set
                {
                    _CoordinateNum = value;
                }
            }

            public MotionControllerAccSetTypes LinerAccSetType
            {
                get
                {
                    return _LinerAccSetType;
                }
                set
                {
                    _LinerAccSetType = value;
                }
            }

            public MotionControllerLinerProfileTypes LinerProfileType
            {
                get
                {
                    return _LinerProfileType;
                }
                set
                {
                    _LinerProfileType = value;
                }
            }

            /// <summary>
            /// Supported interpolation modes as flags. With the default None, LinerSetMode turns a
            /// requested Buffer into Single, and LinerGetMode keeps reporting None for an unset
            /// mode.
            /// </summary>
            public LinerModes LinerModes
            {
                get
                {
                    return _LinerModes;
                }
                set
                {
                    _LinerModes = value;
                }
            }

            public LinerTypes LinerBufferTypes
            {
                get
                {
                    return _LinerBufferTypes;
                }
                set
                {
                    _LinerBufferTypes = value;
                }
            }

            public LinerActions LinerBufferActions
            {
                get
                {
                    return _LinerBufferActions;
                }
                set
                {
                    _LinerBufferActions = value;
                }
            }

            public MotionControllerLinerProfileTypes LinerBufferProfileType
            {
                get
                {
                    return _LinerBufferProfileType;
                }
                set
                {
                    _LinerBufferProfileType = value;
                }
            }

            public bool LinerBufferMutiSpeed
            {
                get
                {
                    return _LinerBufferMutiSpeed;
                }
                set
                {
                    _LinerBufferMutiSpeed = value;
                }
            }

            public bool LinerBufferBlend
            {
                get
                {
                    return _LinerBufferBlend;
                }
                set
                {
                    _LinerBufferBlend = value;
                }
            }

            public bool LinerBufferLookAhead
            {
                get
                {
                    return _LinerBufferLookAhead;
                }
                set
                {
                    _LinerBufferLookAhead = value;
                }
            }

            public MotionControllerLookAheadModes LinerBufferLookAheadModes
            {
                get
                {
                    return _LinerBufferLookAheadModes;
                }
                set
                {
                    _LinerBufferLookAheadModes = value;
                }
            }

            public bool LinerArcLimit
            {
                get
                {
                    return _LinerArcLimit;
                }
                set
                {
                    _LinerArcLimit = value;
                }
            }

            public LinerTypes LinerSingleTypes
            {
                get
                {
                    return _LinerSingleTypes;
                }
                set
                {
                    _LinerSingleTypes = value;
                }
            }

            public LinerActions LinerSingleActions
            {
                get
                {
                    return _LinerSingleActions;
                }
                set
                {
                    _LinerSingleActions = value;
                }
            }

            /// <summary>
            /// Virtual, so a subclass can compute the flag instead of storing it.
            /// </summary>
            public virtual bool LinerBufferChangeSpeedRatioEnabled
            {
                get
                {
                    return _LinerBufferChangeSpeedRatioEnabled;
                }
                set
                {
                    _LinerBufferChangeSpeedRatioEnabled = value;
                }
            }

            private int _CoordinateNum = 2;
            private MotionControllerAccSetTypes _LinerAccSetType = MotionControllerAccSetTypes.Value;
            private MotionControllerLinerProfileTypes _LinerProfileType = MotionControllerLinerProfileTypes.SCurve | MotionControllerLinerProfileTypes.Dec | MotionControllerLinerProfileTypes.Acc | MotionControllerLinerProfileTypes.Speed | MotionControllerLinerProfileTypes.StartSpped;
            private LinerModes _LinerModes = Evmenex.DMC.IDE.Motion.LinerModes.None;
            private LinerTypes _LinerBufferTypes = LinerTypes.None;
            private LinerActions _LinerBufferActions = LinerActions.None;
            private MotionControllerLinerProfileTypes _LinerBufferProfileType = MotionControllerLinerProfileTypes.SCurve | MotionControllerLinerProfileTypes.Dec | MotionControllerLinerProfileTypes.Acc | MotionControllerLinerProfileTypes.Speed | MotionControllerLinerProfileTypes.StartSpped;
            private bool _LinerBufferMutiSpeed = false;
            private bool _LinerBufferBlend = false;
            private bool _LinerBufferLookAhead = false;
            private MotionControllerLookAheadModes _LinerBufferLookAheadModes = MotionControllerLookAheadModes.Mode1;
            private bool _LinerArcLimit = false;
            private LinerTypes _LinerSingleTypes = LinerTypes.None;
            private LinerActions _LinerSingleActions = LinerActions.None;
            private bool _LinerBufferChangeSpeedRatioEnabled = false;

            public FeatureLiner(MotionControllerBase controller) : base(controller)
            {
                Enabled = true;
            }

            public bool LinerAccSetTypeHas(MotionControllerAccSetTypes type)
            {
                return (_LinerAccSetType & type) == type;
            }

            public bool LinerProfileTypeHas(MotionControllerLinerProfileTypes type)
            {
                return (_LinerProfileType & type) == type;
            }

            public bool LinerModesHas(LinerModes mode)
            {
                return (_LinerModes & mode) == mode;
            }

            public bool LinerBufferTypesHas(LinerTypes type)
            {
                return (_LinerBufferTypes & type) == type;
            }

            public bool LinerBufferActionsHas(LinerActions action)
            {
                return (_LinerBufferActions & action) == action;
            }

            public bool LinerBufferProfileTypeHas(MotionControllerLinerProfileTypes type)
            {
                return (_LinerBufferProfileType & type) == type;
            }

            public bool LinerBufferLookAheadModesHas(MotionControllerLookAheadModes mode)
            {
                return (_LinerBufferLookAheadModes & mode) == mode;
            }

            public bool LinerSingleTypesHas(LinerTypes type)
            {
                return (_LinerSingleTypes & type) == type;
            }

            public bool LinerSingleActionsHas(LinerActions action)
            {
                return (_LinerSingleActions & action) == action;
            }
        }

        /// <summary>
        /// Encoder counts. A negative AxisEncNum means one encoder per axis; EncExNum counts extra
        /// encoders.
        /// </summary>
        public class FeatureEncoder : FeatureBase
        {
            private int _AxisEncNum = 0;
            private int _EncExNum = 0;
            public FeatureEncoder(MotionControllerBase controller) : base(controller) { }

            /// <summary>
            /// Examples: AxisNum 8, AxisEncNum -1 and EncExNum 2 give 10; AxisEncNum 4 with
            /// EncExNum 2 gives 6 whatever AxisNum is. The per-axis case reads AxisNum on each
            /// call, so it follows Init's updates.
            /// </summary>
            public int Num
            {
                get
                {
                    if (_AxisEncNum < 0)
                    {
                        return Controller.AxisFeature.AxisNum + _EncExNum;
                    }
                    else
                    {
                        return _AxisEncNum + _EncExNum;
                    }
                    
                }
            }

            public int AxisEncNum
            {
                get
                {
                    return _AxisEncNum;
                }
                set
                {
                    _AxisEncNum = value;
                }
            }

            public int EncExNum
            {
                get
                {
                    return _EncExNum;
                }
                set
                {
                    _EncExNum = value;
                }
            }
        }

        public class FeaturePVT : FeatureBase
        {
            public FeaturePVT(MotionControllerBase controller) : base(controller) { }
        }

        /// <summary>
        /// PWM channel count; Enabled stays at the FeatureBase default of false.
        /// </summary>
        public class FeaturePWM : FeatureBase
        {
            public FeaturePWM(MotionControllerBase controller) : base(controller) { }

            public int Num
            {
                get
                {
                    return _Num;
                }
                set
                {
                    _Num = value;
                }
            }

            private int _Num = 0;
        }

        /// <summary>
        /// IO capabilities, with Enabled forced to true. On the bus path Init overwrites InNum and
        /// OutNum with local plus bus totals. The Local counts are separate fields that Init does
        /// not touch.
        /// </summary>
        public class FeatureIO : FeatureBase
        {
            public int InNum
            {
                get
                {
                    return _InNum;
                }
                set
                {
                    _InNum = value;
                }
            }

            public int OutNum
            {
                get
                {
                    return _OutNum;
                }
                set
                {
                    _OutNum = value;
                }
            }

            public int LocalIOInNum
            {
              get
              {
                return _LocalIOInNum;
              }
              set
              {
                _LocalIOInNum = value;
              }
            }

            public int LocalIOOutNum
            {
              get
              {
                return _LocalIOOutNum;
              }
              set
              {
                _LocalIOOutNum = value;
              }
            }

            public bool ReverseIOOutEnabled
            {
                get
                {
                    return _ReverseIOOutEnabled;
                }
                set
                {
                    _ReverseIOOutEnabled = value;
                }
            }

            private int _InNum = 0;
            private int _OutNum = 0;
            private int _LocalIOInNum = 0;
            private int _LocalIOOutNum = 0;
            private bool _ReverseIOOutEnabled = false;
            public FeatureIO(MotionControllerBase controller) : base(controller)
            {
                Enabled = true;
            }
        }

        /// <summary>
        /// Analog input capability. Init writes Num on the bus path and switches Enabled on for a
        /// positive count; Min and Max default to 0 and 5.
        /// </summary>
        public class FeatureAD : FeatureBase
        {
            public FeatureAD(MotionControllerBase controller) : base(controller) { }

            public int Num
            {
                get
                {
                    return _Num;
                }
                set
                {
                    _Num = value;
                }
            }

            public double Min
            {
                get
                {
                    return _Min;
                }
                set
                {
                    _Min = value;
                }
            }

            public double Max
            {
                get
                {
                    return _Max;
                }
                set
                {
                    _Max = value;
                }
            }

            public bool ActionEnabled
            {
                get
                {
                    return _ActionEnabled;
                }
                set
                {
                    _ActionEnabled = value;
                }
            }

            private int _Num = 0;
            private double _Min = 0.0;
            private double _Max = 5.0;
            private bool _ActionEnabled = true;
        }

        /// <summary>
        /// Analog output counterpart of FeatureAD; Init updates it the same way.
        /// </summary>
        public class FeatureDA : FeatureBase
        {
            public FeatureDA(MotionControllerBase controller) : base(controller) { }

            public int Num
            {
                get
                {
                    return _Num;
                }
                set
                {
                    _Num = value;
                }
            }

            public double Min
            {
                get
                {
                    return _Min;
                }
                set
                {
                    _Min = value;
                }
            }

            public double Max
            {
                get
                {
                    return _Max;
                }
                set
                {
                    _Max = value;
                }
            }

            private int _Num = 0;
            private double _Min = 0.0;
            private double _Max = 5.0;
        }

        /// <summary>
        /// Hardware latch capability. Supported modes default to Single|Together and are tested
        /// with LTCSetModesHas.
        /// </summary>
        public class FeatureLTC : FeatureBase
        {
            public FeatureLTC(MotionControllerBase controller) : base(controller) { }

            public int LTCNum
            {
                get
                {
                    return _LTCNum;
                }
                set
                {
                    _LTCNum = value;
                }
            }

            public LatchModes LTCSetModes
            {
                get
                {
                    return _LTCSetModes;
                }
                set
                {
                    _LTCSetModes = value;
                }
            }

            /// <summary>
            /// Virtual, so a subclass can derive the flag rather than store it.
            /// </summary>
            public virtual bool LTCOutModeEnabled
            {
                get
                {
                    return _LTCOutModeEnabled;
                }
                set
                {
                    _LTCOutModeEnabled = value;
                }
            }

            public bool LTCExEnabled
            {
                get
                {
                    return _LTCExEnabled;
                }
                set
                {
                    _LTCExEnabled = value;
                }
            }

            private int _LTCNum = 0;
            private LatchModes _LTCSetModes = LatchModes.Single|LatchModes.Together;
            private bool _LTCOutModeEnabled = false;
            private bool _LTCExEnabled = false;

            public bool LTCSetModesHas(LatchModes mode)
            {
                return (_LTCSetModes & mode) == mode;
            }
        }

        /// <summary>
        /// Software latch capability. Init sets LTCAxisNum to the total axis count, on the bus path
        /// only.
        /// </summary>
        public class FeatureSoftLTC : FeatureBase
        {
            public FeatureSoftLTC(MotionControllerBase controller) : base(controller) { }

            public int LTCNum
            {
                get
                {
                    return _LTCNum;
                }
                set
                {
                    _LTCNum = value;
                }
            }

            public int LTCAxisNum
            {
              get
              {
                return _LTCAxisNum;
              }
              set
              {
                _LTCAxisNum = value;
              }
            }

            public LatchModes LTCSetModes
            {
                get
                {
                    return _LTCSetModes;
                }
                set
                {
                    _LTCSetModes = value;
                }
            }

            private int _LTCNum = 0;
            private int _LTCAxisNum = 0;
            private LatchModes _LTCSetModes = LatchModes.Single | LatchModes.Together;

            public bool LTCSetModesHas(LatchModes mode)
            {
                return (_LTCSetModes & mode) == mode;
            }
        }

        public class FeatureHomeLatch : FeatureBase
        {
            public FeatureHomeLatch(MotionControllerBase controller) : base(controller) { }
        }

        public class FeatureEZLatch : FeatureBase
        {
            public FeatureEZLatch(MotionControllerBase controller) : base(controller) { }
        }

        /// <summary>
        /// Supported compare actions as flags, defaulting to None; CompareActionsHas is then false
        /// for any action with a non-zero value.
        /// </summary>
        public class FeatureCompare : FeatureBase
        {
            public FeatureCompare(MotionControllerBase controller) : base(controller) { }

            public CompareActions CompareActions
            {
                get
                {
                    return _CompareActions;
                }
                set
                {
                    _CompareActions = value;
                }
            }

            private CompareActions _CompareActions = Evmenex.DMC.IDE.Motion.CompareActions.None;

            public bool CompareActionsHas(CompareActions action)
            {
                return (_CompareActions & action) == action;
            }
        }

        public class FeatureCompare2D : FeatureBase
        {
            public FeatureCompare2D(MotionControllerBase controller) : base(controller) { }

            public CompareActions CompareActions
            {
                get
                {
                    return _CompareActions;
                }
                set
                {
                    _CompareActions = value;
                }
            }

            private CompareActions _CompareActions = Evmenex.DMC.IDE.Motion.CompareActions.None;

            public bool CompareActionsHas(CompareActions action)
            {
                return (_CompareActions & action) == action;
            }
        }

        /// <summary>
        /// High-speed compare count and extension flag, defaulting to 0 and false.
        /// </summary>
        public class FeatureCompareH : FeatureBase
        {
            public FeatureCompareH(MotionControllerBase controller) : base(controller) { }

            public int CompareHNum
            {
                get
                {
                    return _CompareHNum;
                }
                set
                {
                    _CompareHNum = value;
                }
            }

            public bool CompareExEnabled
            {
                get
                {
                    return _CompareExEnabled;
                }
                set
                {
                    _CompareExEnabled = value;
                }
            }

            private int _CompareHNum = 0;
            private bool _CompareExEnabled = false;
        }

        public class FeatureCompareH2D : FeatureBase
        {
            public FeatureCompareH2D(MotionControllerBase controller) : base(controller) { }

            public int CompareHNum
            {
                get
                {
                    return _CompareHNum;
                }
                set
                {
                    _CompareHNum = value;
                }
            }

            public bool CompareExEnabled
            {
                get
                {
                    return _CompareExEnabled;
                }
                set
                {
                    _CompareExEnabled = value;
                }
            }

            private int _CompareHNum = 0;
            private bool _CompareExEnabled = false;
        }

        /// <summary>
        /// Handwheel capabilities. Defaults are 4 axis channels, 3 speed channels and no supported
        /// modes.
        /// </summary>
        public class FeatureHandwheel : FeatureBase
        {
            public FeatureHandwheel(MotionControllerBase controller) : base(controller) { }

            public int HandwheelNum
            {
                get
                {
                    return _HandwheelNum;
                }
                set
                {
                    _HandwheelNum = value;
                }
            }

            public HandwheelModes HandwheelModes
            {
                get
                {
                    return _HandwheelModes;
                }
                set
                {
                    _HandwheelModes = value;
                }
            }

            public int HandwheelAxisChannelNum
            {
                get
                {
                    return _HandwheelAxisChannelNum;
                }
                set
                {
                    _HandwheelAxisChannelNum = value;
                }
            }

            public int HandwheelSpeedChannelNum
            {
                get
                {
                    return _HandwheelSpeedChannelNum;
                }
                set
                {
                    _HandwheelSpeedChannelNum = value;
                }
            }

            public bool HandwheelEncoderVisible
            {
                get
                {
                    return _HandwheelEncoderVisible;
                }
                set
                {
                    _HandwheelEncoderVisible = value;
                }
            }
            
            private int _HandwheelNum = 0;
            private HandwheelModes _HandwheelModes = Evmenex.DMC.IDE.Motion.HandwheelModes.None;
            private int _HandwheelAxisChannelNum = 4;
            private int _HandwheelSpeedChannelNum = 3;
            private bool _HandwheelEncoderVisible = false;

            public bool HandwheelModesHas(HandwheelModes mode)
            {
                return (_HandwheelModes & mode) == mode;
            }
        }

        /// <summary>
        /// CAN expansion state: a maximum node count defaulting to 4, the current node count, and
        /// the link state, which starts as Disconnect.
        /// </summary>
        public class FeatureCAN : FeatureBase
        {
            public FeatureCAN(MotionControllerBase controller) : base(controller) { }

            public int NodeNumMax
            {
                get
                {
                    return _NodeNumMax;
                }
                set
                {
                    _NodeNumMax = value;
                }
            }

            public int NodeNum
            {
                get
                {
                    return _NodeNum;
                }
                set
                {
                    _NodeNum = value;
                }
            }

            public CANStates State
            {
                get
                {
                    return _State;
                }
                set
                {
                    _State = value;
                }
            }

            private int _NodeNumMax = 4;
            private int _NodeNum = 0;
            private CANStates _State = CANStates.Disconnect;
        }

        /// <summary>
        /// Only Enabled matters for this descriptor and the EtherCAT one; Init takes its bus path
        /// when CANOpen, EtherCAT or RTEX is enabled.
        /// </summary>
        public class FeatureCANOpen : FeatureBase
        {
            public FeatureCANOpen(MotionControllerBase controller) : base(controller) { }
        }

        public class FeatureEtherCAT : FeatureBase
        {
            public FeatureEtherCAT(MotionControllerBase controller) : base(controller) { }
        }

        /// <summary>
        /// RTEX capability with a channel count defaulting to 2. HomeModeToInt also switches its EL
        /// mode codes on this feature's Enabled flag.
        /// </summary>
        public class FeatureRTEX : FeatureBase
        {
            private int _ChannelNum = 2;
            public FeatureRTEX(MotionControllerBase controller) : base(controller) { }
            public int ChannelNum
            {
              get
              {
                return _ChannelNum;
              }
              set
              {
                _ChannelNum = value;
              }
            }
        }

        /// <summary>
        /// Axis input snapshot filled in by ReadAxisIOIn overrides. Every signal defaults to false,
        /// so a signal an override does not set reads as inactive.
        /// </summary>
        public class AxisIOInStatus
        {
            public bool ORG
            {
                get
                {
                    return _ORG;
                }
                set
                {
                    _ORG = value;
                }
            }

            public bool ALM
            {
                get
                {
                    return _ALM;
                }
                set
                {
                    _ALM = value;
                }
            }

            public bool ELP
            {
                get
                {
                    return _ELP;
                }
                set
                {
                    _ELP = value;
                }
            }

            public bool ELN
            {
                get
                {
                    return _ELN;
                }
                set
                {
                    _ELN = value;
                }
            }

            public bool SLP
            {
                get
                {
                    return _SLP;
                }
                set
                {
                    _SLP = value;
                }
            }

            public bool SLN
            {
                get
                {
                    return _SLN;
                }
                set
                {
                    _SLN = value;
                }
            }

            public bool SD
            {
                get
                {
                    return _SD;
                }
                set
                {
                    _SD = value;
                }
            }

            public bool INP
            {
                get
                {
                    return _INP;
                }
                set
                {
                    _INP = value;
                }
            }

            public bool EZ
            {
                get
                {
                    return _EZ;
                }
                set
                {
                    _EZ = value;
                }
            }

            public bool RDY
            {
                get
                {
                    return _RDY;
                }
                set
                {
                    _RDY = value;
                }
            }

            public bool EMG
            {
                get
                {
                    return _EMG;
                }
                set
                {
                    _EMG = value;
                }
            }

            public bool DSTP
            {
                get
                {
                    return _DSTP;
                }
                set
                {
                    _DSTP = value;
                }
            }

            private bool _ORG = false;
            private bool _ALM = false;
            private bool _ELP = false;
            private bool _ELN = false;
            public bool _SLP = false;
            private bool _SLN = false;
            private bool _SD = false;
            private bool _INP = false;
            private bool _EZ = false;
            private bool _RDY = false;
            private bool _EMG = false;
            private bool _DSTP = false;
        }

        /// <summary>
        /// Enable-mask counterpart used by ReadAxisIOInEnabled; it has the same signals as
        /// AxisIOInStatus except DSTP.
        /// </summary>
        public class AxisIOInEnable
        {
            public bool ORG
            {
                get
                {
                    return _ORG;
                }
                set
                {
                    _ORG = value;
                }
            }

            public bool ALM
            {
                get
                {
                    return _ALM;
                }
                set
                {
                    _ALM = value;
                }
            }

            public bool ELP
            {
                get
                {
                    return _ELP;
                }
                set
                {
                    _ELP = value;
                }
            }

            public bool ELN
            {
                get
                {
                    return _ELN;
                }
                set
                {
                    _ELN = value;
                }
            }

            public bool SLP
            {
                get
                {
                    return _SLP;
                }
                set
                {
                    _SLP = value;
                }
            }

            public bool SLN
            {
                get
                {
                    return _SLN;
                }
                set
                {
                    _SLN = value;
                }
            }

            public bool SD
            {
                get
                {
                    return _SD;
                }
                set
                {
                    _SD = value;
                }
            }

            public bool INP
            {
                get
                {
                    return _INP;
                }
                set
                {
                    _INP = value;
                }
            }

            public bool EZ
            {
                get
                {
                    return _EZ;
                }
                set
                {
                    _EZ = value;
                }
            }

            public bool RDY
            {
                get
                {
                    return _RDY;
                }
                set
                {
                    _RDY = value;
                }
            }

            public bool EMG
            {
                get
                {
                    return _EMG;
                }
                set
                {
                    _EMG = value;
                }
            }

            private bool _ORG = false;
            private bool _ALM = false;
            private bool _ELP = false;
            private bool _ELN = false;
            public bool _SLP = false;
            private bool _SLN = false;
            private bool _SD = false;
            private bool _INP = false;
            private bool _EZ = false;
            private bool _RDY = false;
            private bool _EMG = false;
        }

        /// <summary>
        /// Move profile exchanged with GetMoveProfile and SetMoveProfile; all values default to 0.
        /// </summary>
        public class AxisMoveProfile
        {
            public double StartSpeed
            {
                get
                {
                    return _StartSpeed;
                }
                set
                {
                    _StartSpeed = value;
                }
            }
            public double Speed
            {
                get
                {
                    return _Speed;
                }
                set
                {
                    _Speed = value;
                }
            }
            
            public double EndSpeed
            {
                get
                {
                    return _EndSpeed;
                }
                set
                {
                    _EndSpeed = value;
                }
            }

            public double Acc
            {
                get
                {
                    return _Acc;
                }
                set
                {
                    _Acc = value;
                }
            }

            public double Dec
            {
                get
                {
                    return _Dec;
                }
                set
                {
                    _Dec = value;
                }
            }

            public double SCurve
            {
                get
                {
                    return _SCurve;
                }
                set
                {
                    _SCurve = value;
                }
            }

            private double _StartSpeed = 0.0;
            private double _Speed = 0.0;
            private double _EndSpeed = 0.0;
            private double _Acc = 0.0;
            private double _Dec = 0.0;
            private double _SCurve = 0.0;
        }

        /// <summary>
        /// Homing profile exchanged with GetHomeProfile and SetHomeProfile. Defaults are HighSpeed
        /// search, Cmd as latch source and set-position mode Disable, with every numeric value 0.
        /// </summary>
        public class AxisHomeProfile
        {
            public double StartSpeed
            {
                get
                {
                    return _StartSpeed;
                }
                set
                {
                    _StartSpeed = value;
                }
            }
            public double Speed
            {
                get
                {
                    return _Speed;
                }
                set
                {
                    _Speed = value;
                }
            }

            public double EndSpeed
            {
                get
                {
                    return _EndSpeed;
                }
                set
                {
                    _EndSpeed = value;
                }
            }

            public double Acc
            {
                get
                {
                    return _Acc;
                }
                set
                {
                    _Acc = value;
                }
            }

            public double Dec
            {
                get
                {
                    return _Dec;
                }
                set
                {
                    _Dec = value;
                }
            }

            public double SCurve
            {
                get
                {
                    return _SCurve;
                }
                set
                {
                    _SCurve = value;
                }
            }

            public bool HomeDir
            {
                get
                {
                    return _HomeDir;
                }
                set
                {
                    _HomeDir = value;
                }
            }

            public HomeModes HomeMode
            {
                get
                {
                    return _HomeMode;
                }
                set
                {
                    _HomeMode = value;
                }
            }

            public int HomeModeInput
            {
              get
              {
                return _HomeModeInput;
              }
              set
              {
                _HomeModeInput = value;
              }
            }

            public HomeSpeedModes HomeSpeedMode
            {
                get
                {
                    return _HomeSpeedMode;
                }
                set
                {
                    _HomeSpeedMode = value;
                }
            }

            public PositionSources LatchSource
            {
                get
                {
                    return _LatchSource;
                }
                set
                {
                    _LatchSource = value;
                }
            }

            public HomeSetPosModes HomeSetPosMode
            {
                get
                {
                    return _HomeSetPosMode;
                }
                set
                {
                    _HomeSetPosMode = value;
                }
            }

            public double SetHomePos
            {
                get
                {
                    return _SetHomePos;
                }
                set
                {
                    _SetHomePos = value;
                }
            }

            public bool HomeSetPosEnable
            {
                get
                {
                    return _HomeSetPosEnable;
                }
                set
                {
                    _HomeSetPosEnable = value;
                }
            }

            private double _StartSpeed = 0.0;
            private double _Speed = 0.0;
            private double _EndSpeed = 0.0;
            private double _Acc = 0.0;
            private double _Dec = 0.0;
            private double _SCurve = 0.0;
            private bool _HomeDir = false;
            private HomeModes _HomeMode = HomeModes.None;
            private int _HomeModeInput = 0;
            private HomeSpeedModes _HomeSpeedMode = HomeSpeedModes.HighSpeed;
            private PositionSources _LatchSource = PositionSources.Cmd;
            private HomeSetPosModes _HomeSetPosMode = HomeSetPosModes.Disable;
            private double _SetHomePos = 0.0;
            private bool _HomeSetPosEnable = false;
        }

        /// <summary>
        /// Coordinate-system profile exchanged with SetLinerProfile and GetLinerProfile and held on
        /// LinerDataItem. The PWM and DA arrays start null. Whoever fills the profile allocates
        /// them, and code reading them has to allow for null.
        /// </summary>
        public class LinerProfile
        {
            public double StartSpeed
            {
                get
                {
                    return _StartSpeed;
                }
                set
                {
                    _StartSpeed = value;
                }
            }
            public double Speed
            {
                get
                {
                    return _Speed;
                }
                set
                {
                    _Speed = value;
                }
            }

            public double EndSpeed
            {
                get
                {
                    return _EndSpeed;
                }
                set
                {
                    _EndSpeed = value;
                }
            }

            public double Acc
            {
                get
                {
                    return _Acc;
                }
                set
                {
                    _Acc = value;
                }
            }
            public double Dec
            {
                get
                {
                    return _Dec;
                }
                set
                {
                    _Dec = value;
                }
            }

            public double SCurve
            {
                get
                {
                    return _SCurve;
                }
                set
                {
                    _SCurve = value;
                }
            }

            public bool BlendEnabled
            {
                get
                {
                    return _BlendEnabled;
                }
                set
                {
                    _BlendEnabled = value;
                }
            }

            public MotionControllerLookAheadModes LookAheadMode
            {
                get
                {
                    return _LookAheadMode;
                }
                set
                {
                    _LookAheadMode = value;
                }
            }

            public int LookAheadSegments
            {
                get
                {
                    return _LookAheadSegments;
                }
                set
                {
                    _LookAheadSegments = value;
                }
            }

            public double LookAheadTolerance
            {
                get
                {
                    return _LookAheadTolerance;
                }
                set
                {
                    _LookAheadTolerance = value;
                }
            }

            public double LookAheadAcc
            {
                get
                {
                    return _LookAheadAcc;
                }
                set
                {
                    _LookAheadAcc = value;
                }
            }

            public bool ArcLimit
            {
                get
                {
                    return _ArcLimit;
                }
                set
                {
                    _ArcLimit = value;
                }
            }

            public bool PWMEnable
            {
                get
                {
                    return _PWMEnable;
                }
                set
                {
                    _PWMEnable = value;
                }
            }

            public double[] PWMOnDuty
            {
                get
                {
                    return _PWMOnDuty;
                }
                set
                {
                    _PWMOnDuty = value;
                }
            }

            public double[] PWMOffDuty
            {
                get
                {
                    return _PWMOffDuty;
                }
                set
                {
                    _PWMOffDuty = value;
                }
            }

            public double[] PWMFre
            {
                get
                {
                    return _PWMFre;
                }
                set
                {
                    _PWMFre = value;
                }
            }

            public PWMFollowModes[] PWMFollowMode
            {
                get
                {
                    return _PWMFollowMode;
                }
                set
                {
                    _PWMFollowMode = value;
                }
            }

            public double[] PWMFollowMaxVel
            {
                get
                {
                    return _PWMFollowMaxVel;
                }
                set
                {
                    _PWMFollowMaxVel = value;
                }
            }

            public double[] PWMFollowDuty
            {
                get
                {
                    return _PWMFollowDuty;
                }
                set
                {
                    _PWMFollowDuty = value;
                }
            }

            public double[] PWMFollowFre
            {
                get
                {
                    return _PWMFollowFre;
                }
                set
                {
                    _PWMFollowFre = value;
                }
            }

            public bool DAEnable
            {
                get
                {
                    return _DAEnable;
                }
                set
                {
                    _DAEnable = value;
                }
            }

            public bool[] DAEncoderEnabled
            {
                get
                {
                    return _DAEncoderEnabled;
                }
                set
                {
                    _DAEncoderEnabled = value;
                }
            }

            public double[] DAMaxVel
            {
                get
                {
                    return _DAMaxVel;
                }
                set
                {
                    _DAMaxVel = value;
                }
            }

            public double[] DAMaxValue
            {
                get
                {
                    return _DAMaxValue;
                }
                set
                {
                    _DAMaxValue = value;
                }
            }

            public double[] DAAccOffset
            {
                get
                {
                    return _DAAccOffset;
                }
                set
                {
                    _DAAccOffset = value;
                }
            }

            public double[] DADecOffset
            {
                get
                {
                    return _DADecOffset;
                }
                set
                {
                    _DADecOffset = value;
                }
            }

            public double[] DAAccDist
            {
                get
                {
                    return _DAAccDist;
                }
                set
                {
                    _DAAccDist = value;
                }
            }

            public double[] DADecDist
            {
                get
                {
                    return _DADecDist;
                }
                set
                {
                    _DADecDist = value;
                }
            }

            private double _StartSpeed = 0.0;
            private double _Speed = 0.0;
            private double _EndSpeed = 0.0;
            private double _Acc = 0.0;
            private double _Dec = 0.0;
            private double _SCurve = 0.0;
            private bool _BlendEnabled = false;
            private MotionControllerLookAheadModes _LookAheadMode = MotionControllerLookAheadModes.Mode0;
            private int _LookAheadSegments = 0;
            private double _LookAheadTolerance = 0.0;
            private double _LookAheadAcc = 0.0;
            private bool _ArcLimit = false;
            private bool _PWMEnable = false;
            private double[] _PWMOnDuty = null;
            private double[] _PWMOffDuty = null;
            private double[] _PWMFre = null;
            private PWMFollowModes[] _PWMFollowMode = null;
            private double[] _PWMFollowMaxVel = null;
            private double[] _PWMFollowDuty = null;
            private double[] _PWMFollowFre = null;
            private bool _DAEnable = false;
            private bool[] _DAEncoderEnabled = null;
            public double[] _DAMaxVel = null;
            private double[] _DAMaxValue = null;
            private double[] _DAAccOffset = null;
            private double[] _DADecOffset = null;
            private double[] _DAAccDist = null;
            private double[] _DADecDist = null;
        }
        
        /// <summary>
        /// Typed wrapper over CollectionBase for LinerDataItem. The indexer uses as, so an entry of
        /// another type would read back as null; an out-of-range index throws.
        /// </summary>
        protected class LinerDataCollection : System.Collections.CollectionBase
        {
            public LinerDataItem this[int index]
            {
                get
                {
                    return this.InnerList[index] as LinerDataItem;
                }
            }

            public void Add(LinerDataItem item)
            {
                this.InnerList.Add(item);
            }
        }

        /// <summary>
        /// Runtime state of one coordinate system: the chosen mode, its queued items with a read
        /// cursor, status flags, the current profile, and a speed ratio defaulting to 1. Within the
        /// base class only LinerMode and Liners are read or written.
        /// </summary>
        protected class LinerDataItem
        {
            public LinerModes LinerMode
            {
                get
                {
                    return _LinerMode;
                }
                set
                {
                    _LinerMode = value;
                }
            }

            public LinerCollection Liners
            {
                get
                {
                    return _Liners;
                }
            }

            public bool IsLinerRunning
            {
                get
                {
                    return _IsLinerRunning;
                }
                set
                {
                    _IsLinerRunning = value;
                }
            }

            public bool IsLinerBegin
            {
                get
                {
                    return _IsLinerBegin;
                }
                set
                {
                    _IsLinerBegin = value;
                }
            }

            public bool IsLinerEnd
            {
                get
                {
                    return _IsLinerEnd;
                }
                set
                {
                    _IsLinerEnd = value;
                }
            }

            public bool IsLinerStop
            {
                get
                {
                    return _IsLinerStop;
                }
                set
                {
                    _IsLinerStop = value;
                }
            }

            public bool IsLinerPause
            {
                get
                {
                    return _IsLinerPause;
                }
                set
                {
                    _IsLinerPause = value;
                }
            }

            public bool LastDataSend
            {
                get
                {
                    return _LastDataSend;
                }
                set
                {
                    _LastDataSend = value;
                }
            }

            public LinerProfile LinerProfile
            {
                get
                {
                    return _LinerProfile;
                }
                set
                {
                    _LinerProfile = value;
                }
            }

            public double LinerSpeedRatio
            {
                get
                {
                    return _LinerSpeedRatio;
                }
                set
                {
                    _LinerSpeedRatio = value;
                }
            }

            private LinerModes _LinerMode = LinerModes.None;
            private LinerCollection _Liners = new LinerCollection();
            private bool _IsLinerRunning = false;
            private bool _IsLinerBegin = false;
            private bool _IsLinerEnd = false;
            private bool _IsLinerStop = false;
            private bool _IsLinerPause = false;
            private bool _LastDataSend = false;
            private LinerProfile _LinerProfile = null;
            private double _LinerSpeedRatio = 1;
        }

        /// <summary>
        /// Queue of interpolation items with a forward-only cursor. GetNext advances the cursor,
        /// CurrentIndex names the item handed out last, and IsEnd reports when all items have been
        /// consumed. foreach enumeration ignores the cursor entirely.
        /// </summary>
        protected class LinerCollection : System.Collections.IEnumerable
        {
            public int Count
            {
                get
                {
                    return _Items.Count;
                }
            }

            public LinerItem this[int index]
            {
                get
                {
                    return _Items[index];
                }
            }

            public int Index
            {
                get
                {
                    return _Index;
                }
            }

            /// <summary>
            /// True once every item has been handed out, and also for an empty collection. Adding
            /// items afterwards makes it false again, since the check compares the cursor with the
            /// current count.
            /// </summary>
            public bool IsEnd
            {
                get
                {
                    return _Index >= _Items.Count;
                }
            }

            public void Add(LinerItem item)
            {
                _Items.Add(item);
            }

            /// <summary>
            /// Remove does not move the cursor. Removing an item before the cursor therefore shifts
            /// which item GetNext returns next.
            /// </summary>
            public void Remove(LinerItem item)
            {
                _Items.Remove(item);
            }

            /// <summary>
            /// Empties the items and rewinds the cursor to the start, so the collection behaves
            /// like a new one.
            /// </summary>
            public void Clear()
            {
                _Items.Clear();
                _Index = 0;
            }

            /// <summary>
            /// Returns the item at the cursor and advances, or returns null when none remain.
            /// Example with three items: successive calls return items 0, 1 and 2, then null, and
            /// IsEnd becomes true after the third call.
            /// </summary>
            public LinerItem GetNext()
            {
                LinerItem item = null;
                if(_Index < _Items.Count)
                {
                    item = _Items[_Index];
                    _Index++;
                }

                return item;
            }

            /// <summary>
            /// Index of the item most recently returned by GetNext. It is -1 before the first call
            /// and stays at Count-1 once the end is reached, because GetNext never advances past
            /// Count.
            /// </summary>
            public int CurrentIndex
            {
                get
                {
                    return _Index - 1;
                }
            }

            public int IndexOf(LinerItem item)
            {
                return _Items.IndexOf(item);
            }

            /// <summary>
            /// Yields the items in order without touching the cursor. Changing the list during
            /// enumeration makes the underlying List enumerator throw InvalidOperationException.
            /// </summary>
            public System.Collections.IEnumerator GetEnumerator()
            {
                foreach (LinerItem item in _Items)
                {
                    yield return item;
                }
            }

            private List<LinerItem> _Items = new List<LinerItem>();
            private int _Index = 0;
        }
        
        /// <summary>
        /// Root of all queued interpolation items; it is Serializable and has a protected
        /// constructor. The base Name, ParamsString and Clone return null, so every concrete item
        /// supplies its own.
        /// </summary>
        [System.Serializable]
        public class LinerItem
        {
            public virtual string Name
            {
                get
                {
                    return null;
                }
            }

            public virtual string ParamsString
            {
                get
                {
                    return null;
                }
            }

            protected LinerItem() { }

            public virtual LinerItem Clone()
            {
                return null;
            }
        }

        /// <summary>
        /// Base for motion items. It adds an absolute or relative mode, absolute by default, and an
        /// optional per-item profile. PositionModeString returns one of two fixed labels depending
        /// on IsAbs.
        /// </summary>
        [System.Serializable]
        public class LinerPosition : LinerItem
        {
            public string PositionModeString
            {
                get
                {
                    return _IsAbs ? "绝对定位" : "相对定位";
                }
            }

            public bool IsAbs
            {
                get
                {
                    return _IsAbs;
                }
                set
                {
                    _IsAbs = value;
                }
            }

            public LinerPositionProfile Profile
            {
                get
                {
                    return _Profile;
                }
                set
                {
                    _Profile = value;
                }
            }

            private bool _IsAbs = true;
            private LinerPositionProfile _Profile = null;

            protected LinerPosition() { }

          /// <summary>
          /// Axes touched by the item. The base returns null; the concrete motion items override
          /// it.
          /// </summary>
          public virtual int[] ContainAxises
          {
                get
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Speed profile attached to a motion item. LinerSpeed defaults to 10, the other speeds and
        /// ramps to 0, and AccSetType to None.
        /// </summary>
        [System.Serializable]
        public class LinerPositionProfile
        {
            public double StartSpeed
            {
                get
                {
                    return _StartSpeed;
                }
                set
                {
                    _StartSpeed = value;
                }
            }

            public double EndSpeed
            {
                get
                {
                    return _EndSpeed;
                }
                set
                {
                    _EndSpeed = value;
                }
            }

            public double LinerSpeed
            {
                get
                {
                    return _LinerSpeed;
                }
                set
                {
                    _LinerSpeed = value;
                }
            }

            public double Acc
            {
                get
                {
                    return _Acc;
                }
                set
                {
                    _Acc = value;
                }
            }

            public double Dec
            {
                get
                {
                    return _Dec;
                }
                set
                {
                    _Dec = value;
                }
            }

            public double SCurve
            {
                get
                {
                    return _SCurve;
                }
                set
                {
                    _SCurve = value;
                }
            }

            public MotionControllerAccSetTypes AccSetType
            {
                get
                {
                    return _AccSetType;
                }
                set
                {
                    _AccSetType = value;
                }
            }

            /// <summary>
            /// Lists start, interpolation and end speed, acceleration and deceleration, each
            /// followed by a space. The S-curve value is added only when it is positive; zero or
            /// negative values are left out.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("起始速度:{0} ", _StartSpeed);
                sb.AppendFormat("插补速度:{0} ", _LinerSpeed);
                sb.AppendFormat("终止速度:{0} ", _EndSpeed);
                sb.AppendFormat("加速:{0} ", _Acc);
                sb.AppendFormat("减速:{0} ", _Dec);

                if(_SCurve > 0)
                {
                    sb.AppendFormat("S段速:{0} ", _SCurve);
                }

                return sb.ToString();
            }

            /// <summary>
            /// Field-by-field copy of all seven values, so the clone shares nothing with the
            /// original.
            /// </summary>
            public LinerPositionProfile Clone()
            {
                LinerPositionProfile profile = new LinerPositionProfile();
                profile.StartSpeed = this._StartSpeed;
                profile.LinerSpeed = this._LinerSpeed;
                profile.EndSpeed = this._EndSpeed;
                profile.Acc = this._Acc;
                profile.Dec = this._Dec;
                profile.SCurve = this._SCurve;
                profile.AccSetType = this._AccSetType;

                return profile;
            }

            private double _StartSpeed = 0.0;
            private double _EndSpeed = 0.0;
            private double _LinerSpeed = 10.0;
            private double _Acc = 0.0;
            private double _Dec = 0.0;
            private double _SCurve = 0.0;
            private MotionControllerAccSetTypes _AccSetType = MotionControllerAccSetTypes.None;
        }

        /// <summary>
        /// Single-axis positioning item. ParamsString shows the axis, the position and a blocking
        /// or non-blocking label. Clone copies every field and deep-copies the profile when there
        /// is one.
        /// </summary>
        [System.Serializable]
        public class LinerMove : LinerPosition
        {
            public override string Name
            {
                get
                {
                    return "移动";
                }
            }

            public override string ParamsString
            {
                get
                {
                    return string.Format("轴{0}:{1},模式:{2}", _Axis, _Pos, _IsBlock ? "阻塞" : "非阻塞");
                }
            }

            public int Axis
            {
                get
                {
                    return _Axis;
                }
                set
                {
                    _Axis = value;
                }
            }

            public double Pos
            {
                get
                {
                    return _Pos;
                }
                set
                {
                    _Pos = value;
                }
            }

            public bool IsBlock
            {
                get
                {
                    return _IsBlock;
                }
                set
                {
                    _IsBlock = value;
                }
            }

            /// <summary>
            /// A new one-element array on every read, so callers may change it without affecting
            /// the item.
            /// </summary>
            public override int[] ContainAxises
            {
                get
                {
                    int[] axises = new int[] { _Axis };
                    return axises;
                }
            }

            public override LinerItem Clone()
            {
                LinerMove move = new LinerMove();
                move.Axis = _Axis;
                move.Pos = _Pos;
                move.IsAbs = base.IsAbs;
                move.IsBlock = IsBlock;
                move.Profile = this.Profile == null ? null : this.Profile.Clone();
                return move;
            }

            private int _Axis = 0;
            private double _Pos = 0.0;
            private bool _IsBlock = false;
        }

        /// <summary>
        /// Multi-axis line item. Axis and Pos are parallel lists exposed only through getters, so
        /// an item is built by adding to the existing lists.
        /// </summary>
        [System.Serializable]
        public class LinerLine : LinerPosition
        {
            public override string Name
            {
                get
                {
                    return "直线插补";
                }
            }

            /// <summary>
            /// One bracketed axis:position pair per axis, then the profile text if present. Pos
            /// must have at least as many entries as Axis, because Pos[index] is read for every
            /// axis index.
            /// </summary>
            public override string ParamsString
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    for(int index=0;index<Axis.Count;index++)
                    {
                        sb.AppendFormat("[轴{0}:{1}] ", Axis[index], Pos[index]);
                    }
                    if(Profile!=null)
                    {
                        sb.AppendFormat("{0}", Profile.ToString());
                    }
                    return sb.ToString();
                }
            }

            public List<int> Axis
            {
                get
                {
                    return _Axis;
                }
            }

            public List<double> Pos
            {
                get
                {
                    return _Pos;
                }
            }

            /// <summary>
            /// ToArray copies the list, so the returned array is independent of the item.
            /// </summary>
            public override int[] ContainAxises
            {
                get
                {
                    return _Axis.ToArray();
                }
            }

            /// <summary>
            /// Copies both lists element by element, along with IsAbs and a deep copy of the
            /// profile; Clone on LinerLine itself returns a LinerLine.
            /// </summary>
            public override LinerItem Clone()
            {
                LinerLine line = new LinerLine();
                foreach(int num in _Axis)
                {
                    line.Axis.Add(num);
                }

                foreach(double d in _Pos)
                {
                    double pos = d;
                    line.Pos.Add(pos);
                }
                line.IsAbs = IsAbs;
                line.Profile = this.Profile == null ? null : this.Profile.Clone();
                return line;
            }

            private List<int> _Axis = new List<int>();
            private List<double> _Pos = new List<double>();
        }
        
        /// <summary>
        /// Shared base of the arc and helix items: the line's axes and end positions plus a Circle
        /// count. Its protected constructor means only the concrete arc types are created.
        /// </summary>
        [System.Serializable]
        public class LinerArc : LinerLine
        {
            public override string Name
            {
                get
                {
                    return "圆弧插补";
                }
            }

            public int Circle
            {
                get
                {
                    return _Circle;
                }
                set
                {
                    _Circle = value;
                }
            }
            
            private int _Circle = 0;

            protected LinerArc() { }
        }

        /// <summary>
        /// Arc defined by centre and end point, counter-clockwise by default. ParamsString writes
        /// axes, end point and centre as comma-separated bracketed lists, where an empty list
        /// prints as []. Direction, circle count and profile text follow.
        /// </summary>
        [System.Serializable]
        public class LinerArcCenter : LinerArc
        {
            public override string Name
            {
                get
                {
                    return "平面圆弧插补(圆心+终点)";
                }
            }

            public override string ParamsString
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("轴:[");
                    int index = 0;
                    for (; index < Axis.Count; index++)
                    {
                        if (index < Axis.Count - 1)
                        {
                            sb.AppendFormat("{0},", Axis[index]);
                        }
                        else
                        {
                            sb.AppendFormat("{0}", Axis[index]);
                        }
                    }
                    sb.Append("] ");
                    
                    sb.Append("终点:[");
                    for (index = 0; index < Pos.Count; index++)
                    {
                        if (index < Pos.Count - 1)
                        {
                            sb.AppendFormat("{0},", Pos[index]);
                        }
                        else
                        {
                            sb.AppendFormat("{0}", Pos[index]);
                        }
                    }
                    sb.Append("] ");

                    sb.Append("圆心:[");
                    for (index = 0; index < Center.Count; index++)
                    {
                        if (index < Center.Count - 1)
                        {
                            sb.AppendFormat("{0},", Center[index]);
                        }
                        else
                        {
                            sb.AppendFormat("{0}", Center[index]);
                        }
                    }
                    sb.Append("] ");
                    
                    sb.AppendFormat("方向:{0} ", _CCW ? "逆时针" : "顺时针");
                    sb.AppendFormat("圈数:{0} ", Circle);

                    if (Profile != null)
                    {
                        sb.AppendFormat("{0}", Profile.ToString());
                    }
                    return sb.ToString();
                }
            }
            
            public List<double> Center
            {
                get
                {
                    return _Center;
                }
            }

            public bool CCW
            {
                get
                {
                    return _CCW;
                }
                set
                {
                    _CCW = value;
                }
            }

            /// <summary>
            /// Copies axes, end point, centre, direction, IsAbs, circle count and a deep copy of
            /// the profile into a new LinerArcCenter.
            /// </summary>
            public override LinerItem Clone()
            {
                LinerArcCenter center = new LinerArcCenter();
                foreach (int num in Axis)
                {
                    center.Axis.Add(num);
                }

                foreach (double d in Pos)
                {
                    double pos = d;
                    center.Pos.Add(pos);
                }

                foreach(double d in Center)
                {
                    double cen = d;
                    center.Center.Add(cen);
                }

                center.CCW = _CCW;
                center.IsAbs = IsAbs;
                center.Circle = Circle;
                center.Profile = this.Profile == null ? null : this.Profile.Clone();
                return center;
            }

            private List<double> _Center = new List<double>();
            private bool _CCW = true;
        }

        /// <summary>
        /// Arc defined by radius and end point. It declares its own CCW flag, counter-clockwise by
        /// default, alongside the inherited end-point lists.
        /// </summary>
        [System.Serializable]
        public class LinerArcRadius : LinerArc
        {
            public override string Name
            {
                get
                {
                    return "平面圆弧插补(半径+终点)";
                }
            }

            public override string ParamsString
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("轴:[");
                    int index = 0;
                    for (; index < Axis.Count; index++)
                    {
                        if (index < Axis.Count - 1)
                        {
                            sb.AppendFormat("{0},", Axis[index]);
                        }
                        else
                        {
                            sb.AppendFormat("{0}", Axis[index]);
                        }
                    }
                    sb.Append("] ");

                    sb.Append("终点:[");
                    for (index = 0; index < Pos.Count; index++)
                    {
                        if (index < Pos.Count - 1)
                        {
                            sb.AppendFormat("{0},", Pos[index]);
                        }
                        else
                        {
                            sb.AppendFormat("{0}", Pos[index]);
                        }
                    }
                    sb.Append("] ");

                    sb.AppendFormat("半径:[{0}] ", _Radius);
                    sb.AppendFormat("方向:{0} ", _CCW ? "逆时针" : "顺时针");
                    sb.AppendFormat("圈数:{0} ", Circle);

                    if (Profile != null)
                    {
                        sb.AppendFormat("{0}", Profile.ToString());
                    }
                    return sb.ToString();
                }
            }
            private double _Radius = 0.0;

            public double Radius
            {
                get
                {
                    return _Radius;
                }
                set
                {
                    _Radius = value;
                }
            }

            private bool _CCW = true;
            public bool CCW
            {
                get
                {
                    return _CCW;
                }
                set
                {
                    _CCW = value;
                }
            }

            /// <summary>
            /// Copies the lists, radius, direction, IsAbs, circle count and a copy of the profile
            /// into a new LinerArcRadius.
            /// </summary>
            public override LinerItem Clone()
            {
                LinerArcRadius radius = new LinerArcRadius();
                foreach (int num in Axis)
                {
                    radius.Axis.Add(num);
                }

                foreach (double d in Pos)
                {
                    double pos = d;
                    radius.Pos.Add(pos);
                }
                radius.Radius = Radius;
                radius.CCW = CCW;
                radius.IsAbs = IsAbs;
                radius.Circle = Circle;
                radius.Profile = this.Profile == null ? null : this.Profile.Clone();
                return radius;
            }
        }

        /// <summary>
        /// Arc through a middle point to an end point. Mid holds the middle point's coordinates,
        /// read in the same order as Axis.
        /// </summary>
        [System.Serializable]
        public class LinerArc3Points : LinerArc
        {
            public override string Name
            {
                get
                {
                    return "平面圆弧插补(3点)";
                }
            }

            public override string ParamsString
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("轴:[");
                    int index = 0;
                    for (; index < Axis.Count; index++)
                    {
                        if (index < Axis.Count - 1)
                        {
                            sb.AppendFormat("{0},", Axis[index]);
                        }
                        else
                        {
                            sb.AppendFormat("{0}", Axis[index]);
                        }
                    }
                    sb.Append("] ");

                    sb.Append("终点:[");
                    for (index = 0; index < Pos.Count; index++)
                    {
                        if (index < Pos.Count - 1)
                        {
                            sb.AppendFormat("{0},", Pos[index]);
                        }
                        else
                        {
                            sb.AppendFormat("{0}", Pos[index]);
                        }
                    }
                    sb.Append("] ");

                    sb.Append("中间:[");
                    for (index = 0; index < Mid.Count; index++)
                    {
                        if (index < Mid.Count - 1)
                        {
                            sb.AppendFormat("{0},", Mid[index]);
                        }
                        else
                        {
                            sb.AppendFormat("{0}", Mid[index]);
                        }
                    }
                    sb.Append("] ");
                    
                    sb.AppendFormat("圈数:{0} ", Circle);

                    if (Profile != null)
                    {
                        sb.AppendFormat("{0}", Profile.ToString());
                    }
                    return sb.ToString();
                }
            }
            private List<double> _Mid = new List<double>();
            public List<double> Mid
            {
                get
                {
                    return _Mid;
                }
            }

            /// <summary>
            /// Copies axes, end point, middle point, IsAbs, circle count and a copy of the profile
            /// into a new LinerArc3Points.
            /// </summary>
            public override LinerItem Clone()
            {
                LinerArc3Points point = new LinerArc3Points();
                foreach (int num in Axis)
                {
                    point.Axis.Add(num);
                }

                foreach (double d in Pos)
                {
                    double pos = d;
                    point.Pos.Add(pos);
                }

                foreach (double d in _Mid)
                {
                    double mid = d;
                    point.Mid.Add(mid);
                }

                point.IsAbs = IsAbs;
                point.Circle = Circle;
                point.Profile = this.Profile == null ? null : this.Profile.Clone();
                return point;
            }
        }
        
        /// <summary>
        /// The helix items only change the display name. Data, ParamsString and Clone all come from
        /// the arc class each one extends.
        /// </summary>
        [System.Serializable]
        public class LinerHelixCenter : LinerArcCenter
        {
            public override string Name
            {
                get
                {
                    return "螺旋线插补(中心+终点)";
                }
            }
        }

        [System.Serializable]
        public class LinerHelixRadius : LinerArcRadius
        {
            public override string Name
            {
                get
                {
                    return "螺旋线插补(半径+终点)";
                }
            }
        }

        [System.Serializable]
        public class LinerHelix3Points : LinerArc3Points
        {
            public override string Name
            {
                get
                {
                    return "螺旋线插补(3点)";
                }
            }
        }
        
        /// <summary>
        /// Base for non-motion queue entries, with a protected constructor and no extra data.
        /// </summary>
        [System.Serializable]
        public class LinerAction : LinerItem
        {
            protected LinerAction() { }
        }
        
        /// <summary>
        /// Pause of Time seconds in the queue. ParamsString prints the time followed by a seconds
        /// label.
        /// </summary>
        [System.Serializable]
        public class LinerDelay : LinerAction
        {
            public LinerDelay() { }

            public override string Name
            {
                get
                {
                    return "延时";
                }
            }

            public override string ParamsString
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("时间:{0}秒", _Time);
                    return sb.ToString();
                }
            }

            public double Time
            {
                get
                {
                    return _Time;
                }
                set
                {
                    _Time = value;
                }
            }

            private double _Time = 0.0;

            public override LinerItem Clone()
            {
                LinerDelay delay = new LinerDelay();
                delay.Time = _Time;
                return delay;
            }
        }

        /// <summary>
        /// Waits for input IO to reach Status, with Time printed as a timeout in seconds.
        /// </summary>
        [System.Serializable]
        public class LinerWaitInput : LinerAction
        {
            public LinerWaitInput() { }

            public override string Name
            {
                get
                {
                    return "等待输入";
                }
            }

            public override string ParamsString
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("输入口:{0} ", _IO);
                    sb.AppendFormat("状态:{0} ", _Status ? "高" : "低");
                    sb.AppendFormat("超时:{0}秒 ", _Time);
                    return sb.ToString();
                }
            }

            public int IO
            {
                get
                {
                    return _IO;
                }
                set
                {
                    _IO = value;
                }
            }

            public bool Status
            {
                get
                {
                    return _Status;
                }
                set
                {
                    _Status = value;
                }
            }

            public double Time
            {
                get
                {
                    return _Time;
                }
                set
                {
                    _Time = value;
                }
            }

            public override LinerItem Clone()
            {
                LinerWaitInput input = new LinerWaitInput();
                input.IO = _IO;
                input.Status = _Status;
                input.Time = _Time;
                return input;
            }

            private int _IO = 0;
            private bool _Status = false;
            private double _Time = 0;
        }

        /// <summary>
        /// Output switched after the segment starts. DelayMode chooses time or distance for
        /// DelayValue, distance by default. ReverseTime is printed as a time in seconds.
        /// </summary>
        [System.Serializable]
        public class LinerStartDelayOutput : LinerAction
        {
            public LinerStartDelayOutput() { }

            public override string Name
            {
                get
                {
                    return "起点滞后输出";
                }
            }

            public override string ParamsString
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("输出口:{0} ", _IO);
                    sb.AppendFormat("状态:{0} ", _Status ? "高" : "低");
                    sb.AppendFormat("滞后模式:{0} ", DelayMode == TimeDist.Time ? "时间(S)" : "距离");
                    sb.AppendFormat("滞后值:{0} ", _DelayValue);
                    sb.AppendFormat("翻转时间(S):{0} ", _ReverseTime);
                    return sb.ToString();
                }
            }

            public int IO
            {
                get
                {
                    return _IO;
                }
                set
                {
                    _IO = value;
                }
            }

            public bool Status
            {
                get
                {
                    return _Status;
                }
                set
                {
                    _Status = value;
                }
            }

            public double DelayValue
            {
                get
                {
                    return _DelayValue;
                }
                set
                {
                    _DelayValue = value;
                }
            }

            public TimeDist DelayMode
            {
                get
                {
                    return _DelayMode;
                }
                set
                {
                    _DelayMode = value;
                }
            }

            public double ReverseTime
            {
                get
                {
                    return _ReverseTime;
                }
                set
                {
                    _ReverseTime = value;
                }
            }

            public override LinerItem Clone()
            {
                LinerStartDelayOutput output = new LinerStartDelayOutput();
                output.IO = _IO;
                output.Status = _Status;
                output.DelayMode = _DelayMode;
                output.DelayValue = _DelayValue;
                output.ReverseTime = _ReverseTime;
                return output;
            }

            private int _IO = 0;
            private bool _Status = false;
            private double _DelayValue = 0.0;
            private TimeDist _DelayMode = TimeDist.Dist;
            private double _ReverseTime = 0.0;
        }

        /// <summary>
        /// End-of-segment delayed output. Unlike the start variant it has no mode field, and its
        /// label always shows the delay as a time in seconds.
        /// </summary>
        [System.Serializable]
        public class LinerEndDelayOutput : LinerAction
        {
            public LinerEndDelayOutput() { }

            public override string Name
            {
                get
                {
                    return "终点滞后输出";
                }
            }

            public override string ParamsString
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("输出口:{0} ", _IO);
                    sb.AppendFormat("状态:{0} ", _Status ? "高" : "低");
                    sb.AppendFormat("滞后时间(S):{0} ", _DelayValue);
                    sb.AppendFormat("翻转时间(S):{0} ", _ReverseTime);
                    return sb.ToString();
                }
            }

            public int IO
            {
                get
                {
                    return _IO;
                }
                set
                {
                    _IO = value;
                }
            }

            public bool Status
            {
                get
                {
                    return _Status;
                }
                set
                {
                    _Status = value;
                }
            }

            public double DelayValue
            {
                get
                {
                    return _DelayValue;
                }
                set
                {
                    _DelayValue = value;
                }
            }

            public double ReverseTime
            {
                get
                {
                    return _ReverseTime;
                }
                set
                {
                    _ReverseTime = value;
                }
            }

            public override LinerItem Clone()
            {
                LinerEndDelayOutput output = new LinerEndDelayOutput();
                output.IO = _IO;
                output.Status = _Status;
                output.DelayValue = _DelayValue;
                output.ReverseTime = _ReverseTime;
                return output;
            }

            private int _IO = 0;
            private bool _Status = false;
            private double _DelayValue = 0.0;
            private double _ReverseTime = 0.0;
        }

        /// <summary>
        /// Output switched before the segment ends, by time or distance (distance by default), with
        /// its own reverse time.
        /// </summary>
        [System.Serializable]
        public class LinerEndAheadOutput : LinerAction
        {
            public LinerEndAheadOutput() { }

            public override string Name
            {
                get
                {
                    return "终点提前输出";
                }
            }

            public override string ParamsString
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("输出口:{0} ", _IO);
                    sb.AppendFormat("状态:{0} ", _Status ? "高" : "低");
                    sb.AppendFormat("提前模式:{0} ", AheadMode == TimeDist.Time ? "时间(S)" : "距离");
                    sb.AppendFormat("提前值:{0} ", _AheadValue);
                    sb.AppendFormat("翻转时间(S):{0} ", _ReverseTime);
                    return sb.ToString();
                }
            }

            public int IO
            {
                get
                {
                    return _IO;
                }
                set
                {
                    _IO = value;
                }
            }

            public bool Status
            {
                get
                {
                    return _Status;
                }
                set
                {
                    _Status = value;
                }
            }

            public double AheadValue
            {
                get
                {
                    return _AheadValue;
                }
                set
                {
                    _AheadValue = value;
                }
            }

            public TimeDist AheadMode
            {
                get
                {
                    return _AheadMode;
                }
                set
                {
                    _AheadMode = value;
                }
            }

            public double ReverseTime
            {
                get
                {
                    return _ReverseTime;
                }
                set
                {
                    _ReverseTime = value;
                }
            }

            public override LinerItem Clone()
            {
                LinerEndAheadOutput output = new LinerEndAheadOutput();
                output.IO = _IO;
                output.Status = _Status;
                output.AheadMode = _AheadMode;
                output.AheadValue = _AheadValue;
                output.ReverseTime = _ReverseTime;
                return output;
            }

            private int _IO = 0;
            private bool _Status = false;
            private double _AheadValue = 0.0;
            private TimeDist _AheadMode = TimeDist.Dist;
            private double _ReverseTime = 0.0;
        }

        /// <summary>
        /// Immediate output of Status on IO, with a reverse time, when the queue reaches this
        /// entry.
        /// </summary>
        [System.Serializable]
        public class LinerOutput : LinerAction
        {
            public LinerOutput() { }

            public override string Name
            {
                get
                {
                    return "直接输出";
                }
            }

            public override string ParamsString
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("输出口:{0} ", _IO);
                    sb.AppendFormat("状态:{0} ", _Status ? "高" : "低");
                    sb.AppendFormat("翻转时间(S):{0} ", _ReverseTime);
                    return sb.ToString();
                }
            }

            public int IO
            {
                get
                {
                    return _IO;
                }
                set
                {
                    _IO = value;
                }
            }

            public bool Status
            {
                get
                {
                    return _Status;
                }
                set
                {
                    _Status = value;
                }
            }
            
            public double ReverseTime
            {
                get
                {
                    return _ReverseTime;
                }
                set
                {
                    _ReverseTime = value;
                }
            }

            public override LinerItem Clone()
            {
                LinerOutput output = new LinerOutput();
                output.IO = _IO;
                output.Status = _Status;
                output.ReverseTime = _ReverseTime;
                return output;
            }

            private int _IO = 0;
            private bool _Status = false;
            private double _ReverseTime = 0.0;
        }
        
        /// <summary>
        /// Clear-IO entry driven by a fixed 32-entry mask. ParamsString lists every index with a
        /// yes or no label, so all 32 positions always appear.
        /// </summary>
        [System.Serializable]
        public class LinerClearIOAction : LinerAction
        {
            public LinerClearIOAction() { }

            public override string Name
            {
                get
                {
                    return "清除IO动作";
                }
            }

            public override string ParamsString
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    for (int index = 0; index < _Mask.Length; index++)
                    {
                        sb.AppendFormat("{0}:{1},", index, _Mask[index] ? "是" : "否");
                    }
                    return sb.ToString();
                }
            }

            public bool[] Mask
            {
                get
                {
                    return _Mask;
                }
            }
            
            /// <summary>
            /// Copies entry by entry into the new item's own 32-entry array, so the clone does not
            /// share the mask.
            /// </summary>
            public override LinerItem Clone()
            {
                LinerClearIOAction item = new LinerClearIOAction();
                for (int index = 0; index < _Mask.Length;index++)
                {
                    item.Mask[index] = _Mask[index];
                }

                return item;
            }

            private bool[] _Mask = new bool[32];
        }
        
        /// <summary>
        /// PWM counterpart of LinerStartDelayOutput, with the same fields and defaults; the channel
        /// is labelled as a PWM port.
        /// </summary>
        [System.Serializable]
        public class LinerStartDelayPWM : LinerAction
        {
            public LinerStartDelayPWM() { }

            public override string Name
            {
                get
                {
                    return "起点滞后PWM输出";
                }
            }

            public override string ParamsString
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("PWM口:{0} ", _IO);
                    sb.AppendFormat("状态:{0} ", _Status ? "高" : "低");
                    sb.AppendFormat("滞后模式:{0} ", DelayMode == TimeDist.Time ? "时间(S)" : "距离");
                    sb.AppendFormat("滞后值:{0} ", _DelayValue);
                    sb.AppendFormat("翻转时间(S):{0} ", _ReverseTime);
                    return sb.ToString();
                }
            }

            public int IO
            {
                get
                {
                    return _IO;
                }
                set
                {
                    _IO = value;
                }
            }

            public bool Status
            {
                get
                {
                    return _Status;
                }
                set
                {
                    _Status = value;
                }
            }

            public double DelayValue
            {
                get
                {
                    return _DelayValue;
                }
                set
                {
                    _DelayValue = value;
                }
            }

            public TimeDist DelayMode
            {
                get
                {
                    return _DelayMode;
                }
                set
                {
                    _DelayMode = value;
                }
            }

            public double ReverseTime
            {
                get
                {
                    return _ReverseTime;
                }
                set
                {
                    _ReverseTime = value;
                }
            }

            public override LinerItem Clone()
            {
                LinerStartDelayPWM pwm = new LinerStartDelayPWM();
                pwm.IO = _IO;
                pwm.Status = _Status;
                pwm.DelayMode = _DelayMode;
                pwm.DelayValue = _DelayValue;
                pwm.ReverseTime = _ReverseTime;
                return pwm;
            }

            private int _IO = 0;
            private bool _Status = false;
            private double _DelayValue = 0.0;
            private TimeDist _DelayMode = TimeDist.Dist;
            private double _ReverseTime = 0.0;
        }

        /// <summary>
        /// PWM counterpart of LinerEndAheadOutput, with the same fields and defaults.
        /// </summary>
        [System.Serializable]
        public class LinerEndAheadPWM : LinerAction
        {
            public LinerEndAheadPWM() { }

            public override string Name
            {
                get
                {
                    return "终点提前PWM输出";
                }
            }

            public override string ParamsString
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("PWM口:{0} ", _IO);
                    sb.AppendFormat("状态:{0} ", _Status ? "高" : "低");
                    sb.AppendFormat("提前模式:{0} ", AheadMode == TimeDist.Time ? "时间(S)" : "距离");
                    sb.AppendFormat("提前值:{0} ", _AheadValue);
                    sb.AppendFormat("翻转时间(S):{0} ", _ReverseTime);
                    return sb.ToString();
                }
            }

            public int IO
            {
                get
                {
                    return _IO;
                }
                set
                {
                    _IO = value;
                }
            }

            public bool Status
            {
                get
                {
                    return _Status;
                }
                set
                {
                    _Status = value;
                }
            }

            public double AheadValue
            {
                get
                {
                    return _AheadValue;
                }
                set
                {
                    _AheadValue = value;
                }
            }

            public TimeDist AheadMode
            {
                get
                {
                    return _AheadMode;
                }
                set
                {
                    _AheadMode = value;
                }
            }

            public double ReverseTime
            {
                get
                {
                    return _ReverseTime;
                }
                set
                {
                    _ReverseTime = value;
                }
            }

            public override LinerItem Clone()
            {
                LinerEndAheadPWM pwm = new LinerEndAheadPWM();
                pwm.IO = _IO;
                pwm.Status = _Status;
                pwm.AheadMode = _AheadMode;
                pwm.AheadValue = _AheadValue;
                pwm.ReverseTime = _ReverseTime;
                return pwm;
            }

            private int _IO = 0;
            private bool _Status = false;
            private double _AheadValue = 0.0;
            private TimeDist _AheadMode = TimeDist.Dist;
            private double _ReverseTime = 0.0;
        }

        /// <summary>
        /// Immediate PWM output with a reverse time.
        /// </summary>
        [System.Serializable]
        public class LinerPWM : LinerAction
        {
            public LinerPWM() { }

            public override string Name
            {
                get
                {
                    return "PWM输出";
                }
            }

            public override string ParamsString
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("PWM口:{0} ", _IO);
                    sb.AppendFormat("状态:{0} ", _Status ? "高" : "低");
                    sb.AppendFormat("翻转时间(S):{0} ", _ReverseTime);
                    return sb.ToString();
                }
            }

            public int IO
            {
                get
                {
                    return _IO;
                }
                set
                {
                    _IO = value;
                }
            }

            public bool Status
            {
                get
                {
                    return _Status;
                }
                set
                {
                    _Status = value;
                }
            }

            public double ReverseTime
            {
                get
                {
                    return _ReverseTime;
                }
                set
                {
                    _ReverseTime = value;
                }
            }

            public override LinerItem Clone()
            {
                LinerPWM pwm = new LinerPWM();
                pwm.IO = _IO;
                pwm.Status = _Status;
                pwm.ReverseTime = _ReverseTime;
                return pwm;
            }

            private int _IO = 0;
            private bool _Status = false;
            private double _ReverseTime = 0.0;
        }

        /// <summary>
        /// Switches DA channel Channel on or off.
        /// </summary>
        [System.Serializable]
        public class LinerDA : LinerAction
        {
            public LinerDA() { }

            public override string Name
            {
                get
                {
                    return "DA输出";
                }
            }

            public override string ParamsString
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("通道{0},", _Channel);
                    sb.AppendFormat("{0}", _Enable ? "开" : "关");
                    return sb.ToString();
                }
            }

            public int Channel
            {
                get
                {
                    return _Channel;
                }
                set
                {
                    _Channel = value;
                }
            }

            public bool Enable
            {
                get
                {
                    return _Enable;
                }
                set
                {
                    _Enable = value;
                }
            }

            public override LinerItem Clone()
            {
                LinerDA da = new LinerDA();
                da.Channel = _Channel;
                da.Enable = _Enable;
                return da;
            }

            private int _Channel = 0;
            private bool _Enable = false;
        }

        /// <summary>
        /// Speed change by the ratio Percent, where 1 stands for 100 percent. ParamsString
        /// multiplies by 100, so 0.5 prints as 50%; the default of 1 prints as 100%.
        /// </summary>
        [System.Serializable]
        public class LinerChangeSpeed : LinerAction
        {
            public LinerChangeSpeed() { }

            public override string Name
            {
                get
                {
                    return "变速";
                }
            }

            public override string ParamsString
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("比率{0}%", _Percent * 100.0);
                    return sb.ToString();
                }
            }

            public double Percent
            {
                get
                {
                    return _Percent;
                }
                set
                {
                    _Percent = value;
                }
            }

            public override LinerItem Clone()
            {
                LinerChangeSpeed speed = new LinerChangeSpeed();
                speed.Percent = _Percent;
                return speed;
            }

            private double _Percent = 1;
        }
        
        /// <summary>
        /// One trace sample: time, commanded position and speed, and optional feedback values. The
        /// three-argument constructor leaves feedback at 0; the five-argument one chains to it and
        /// then sets feedback.
        /// </summary>
        public class TraceFileDataItem
        {
            public double Time
            {
                get
                {
                    return _Time;
                }
                set
                {
                    _Time = value;
                }
            }

            public double Pos
            {
                get
                {
                    return _Pos;
                }
                set
                {
                    _Pos = value;
                }
            }

            public double Speed
            {
                get
                {
                    return _Speed;
                }
                set
                {
                    _Speed = value;
                }
            }
            public double FeedbackPos
            {
                get
                {
                    return _FeedbackPos;
                }
                set
                {
                    _FeedbackPos = value;
                }
            }

            public double FeedbackSpeed
            {
                get
                {
                    return _FeedbackSpeed;
                }
                set
                {
                    _FeedbackSpeed = value;
                }
            }

            private double _Time = 0.0;
            private double _Pos = 0.0;
            private double _Speed = 0.0;
            private double _FeedbackPos = 0.0;
            private double _FeedbackSpeed = 0.0;

            public TraceFileDataItem(double time, double pos, double speed)
            {
                _Time = time;
                _Pos = pos;
                _Speed = speed;
            }

            public TraceFileDataItem(double time, double pos, double speed, double feedbackpos, double feedbackspeed) : this(time, pos, speed)
            {
                _FeedbackPos = feedbackpos;
                _FeedbackSpeed = feedbackspeed;
            }
            public TraceFileDataItem()
            {
            }
        }

        /// <summary>
        /// Typed list of trace samples. Add returns the new entry's index, as ArrayList.Add does.
        /// </summary>
        public class TraceFileDataCollection : System.Collections.CollectionBase
        {
            public TraceFileDataItem this[int index]
            {
                get
                {
                    return InnerList[index] as TraceFileDataItem;
                }
            }

            public int Add(TraceFileDataItem item)
            {
                return InnerList.Add(item);
            }
        }

        /// <summary>
        /// Error-code table with lookup by position and by code. Add accepts duplicate codes, and a
        /// lookup by code returns the first matching entry.
        /// </summary>
        protected class ErrorCodeCollection : System.Collections.CollectionBase
        {
            public ErrorCodeItem this[int index]
            {
                get
                {
                    return InnerList[index] as ErrorCodeItem;
                }
                set
                {
                    InnerList[index] = value;
                }
            }

            public void Add(int code, string description, string description_en_us)
            {
                ErrorCodeItem item = new ErrorCodeItem(code, description, description_en_us);
                InnerList.Add(item);
            }

            /// <summary>
            /// Linear scan in insertion order. It returns the first entry whose code matches, or
            /// null when the code is absent.
            /// </summary>
            public ErrorCodeItem GetItemByCode(int code)
            {
                for (int index = 0; index < InnerList.Count; index++)
                {
                    ErrorCodeItem item = InnerList[index] as ErrorCodeItem;
                    if (item.Code == code)
                    {
                        return item;
                    }
                }
                return null;
            }

            /// <summary>
            /// Returns null for an unknown code. Otherwise it returns the English text when
            /// AppGlobal's language is English, and the Chinese text for any other language. An
            /// entry loaded with only one language returns an empty string for the other.
            /// </summary>
            public string GetCodeDescription(int code)
            {
                ErrorCodeItem item = GetItemByCode(code);
                if (item == null)
                {
                    return null;
                }
                else
                {
                    if (AppGlobal.Instance.Language == AppLanguages.English)
                    {
                        return item.Description_En_US;
                    }
                    else
                    {
                        return item.Description;
                    }
                }
            }
        }

        /// <summary>
        /// Code is fixed at construction. The descriptions can be changed only from the same
        /// assembly, through the internal setters.
        /// </summary>
        protected class ErrorCodeItem
        {
            public int Code
            {
                get
                {
                    return _Code;
                }
            }

            public string Description
            {
                get
                {
                    return _Description;
                }
                internal set
                {
                    _Description = value;
                }
            }

            public string Description_En_US
            {
                get
                {
                    return _Description_En_US;
                }
                internal set
                {
                    _Description_En_US = value;
                }
            }

            private int _Code = 0;
            private string _Description = "";
            private string _Description_En_US = "";

            public ErrorCodeItem(int code, string description, string description_en_us)
            {
                _Code = code;
                _Description = description;
                _Description_En_US = description_en_us;
            }
        }

        /// <summary>
        /// Typed list of RTEX log records.
        /// </summary>
        public class RTEXLogDataCollection : System.Collections.CollectionBase
        {
            public RTEXLogDataItem this[int index]
            {
                get
                {
                    return InnerList[index] as RTEXLogDataItem;
                }
            }

            public void Add(RTEXLogDataItem item)
            {
                this.InnerList.Add(item);
            }
        }

        /// <summary>
        /// One log record with 16-byte receive and transmit buffers allocated along with the item.
        /// The getters return those same arrays, so callers fill or read them in place.
        /// </summary>
        public class RTEXLogDataItem
        {
            public byte[] RX
            {
                get
                {
                    return _RX;
                }
            }

            public byte[] TX
            {
                get
                {
                    return _TX;
                }
            }

            private byte[] _RX = new byte[16];
            public byte[] _TX = new byte[16];
        }

        /// <summary>
        /// Field initializers run before any constructor body, so these collections already exist
        /// when the base constructor calls InitErrorCodes and BusInitErrorCodes.
        /// </summary>
        private LinerDataCollection _LinerDatas = new LinerDataCollection();
        private ErrorCodeCollection _ErrorCodes = new ErrorCodeCollection();
        private ErrorCodeCollection _BusErrorCodes=new ErrorCodeCollection ();
        #region 类型转换
        /// <summary>
        /// Spreads the bits of value over data, least significant bit first, one bit per element.
        /// Example: value 5 with a four-element array gives [true,false,true,false]. The shift is
        /// arithmetic, so for a negative value every position past bit 31 repeats the sign bit as
        /// true.
        /// </summary>
        protected void IntToBoolArray(int value,bool[] data)
        {
            int length = data.Length;
            for(int index=0;index<length;index++)
            {
                if((value&1)==1)
                {
                    data[index] = true;
                }
                else
                {
                    data[index] = false;
                }
                value >>= 1;
            }
        }

        /// <summary>
        /// In the default unchecked context the cast keeps the bit pattern. A uint with its top bit
        /// set becomes a negative int and is spread the same way.
        /// </summary>
        protected void UIntToBoolArray(uint value, bool[] data)
        {
            IntToBoolArray((int)value, data);
        }

        /// <summary>
        /// Rebuilds an int with the array as its low bits, index 0 as bit 0, and keeps the incoming
        /// data's bits above the array length. Example: data 240 (binary 11110000) with
        /// [true,false,false,false] starts from 240&gt;&gt;4 = 15, then shifts in false, false,
        /// false and true to give 241. Callers that want only the array's bits must pass data as 0.
        /// </summary>
        protected void BoolArrayToInt(bool[] value,ref int data)
        {
            int result = data >> value.Length;
            for(int index=value.Length-1;index>=0;index--)
            {
                result <<= 1;
                result += value[index] ? 1 : 0;
            }
            data = result;
        }

        /// <summary>
        /// Starts from 0, so the result holds only the array's bits.
        /// </summary>
        protected void BoolArrayToUInt(bool[] value, ref uint data)
        {
            int result = 0;
            BoolArrayToInt(value, ref result);
            data = (uint)result;
        }

        /// <summary>
        /// Index translation hooks between internal zero-based numbers and external numbers. All
        /// the defaults are identity except IO, which is shifted by one; subclasses override the
        /// pairs together.
        /// </summary>
        protected virtual int ToAxisIndex(int data)
        {
            return data;
        }
        protected virtual int FromAxisIndex(int data)
        {
            return data;
        }
        /// <summary>
        /// IO numbers are one-based outside: internal 0 becomes 1, and FromIOIndex subtracts the 1
        /// again.
        /// </summary>
        protected virtual int ToIOIndex(int data)
        {
            return data+1;
        }
        protected virtual int FromIOIndex(int data)
        {
            return data-1;
        }
        protected virtual int ToADIndex(int data)
        {
            return data;
        }
        protected virtual int FromADIndex(int data)
        {
            return data;
        }
        protected virtual int ToDAIndex(int data)
        {
            return data;
        }
        protected virtual int FromDAIndex(int data)
        {
            return data;
        }
        protected virtual int ToPWMIndex(int data)
        {
            return data;
        }
        protected virtual int FromPWMIndex(int data)
        {
            return data;
        }

        /// <summary>
        /// The display helpers apply the matching To...Index hook and format the result as a
        /// decimal string. With the default hooks, IOToString(0) gives "1" and AxisToString(0)
        /// gives "0".
        /// </summary>
        public string AxisToString(int data)
        {
            return ToAxisIndex(data).ToString();
        }

        public string IOToString(int data)
        {
            return ToIOIndex(data).ToString();
        }
        
        public string ADToString(int data)
        {
            return ToADIndex(data).ToString();
        }

        public string DAToString(int data)
        {
            return ToDAIndex(data).ToString();
        }

        public string PWMToString(int data)
        {
            return ToPWMIndex(data).ToString();
        }

        /// <summary>
        /// Encodes a home mode as a driver integer. Most modes map to 0 through 12. The three EL
        /// modes switch to 20 through 22 when RTEX is enabled, ELBackEZ is 23 either way, and the
        /// _Dp variants map to 1 through 6. A mode without a case, such as None, yields 0.
        /// </summary>
        public virtual int HomeModeToInt(HomeModes mode)
        {
            int value = 0;
            switch(mode)
            {
                case HomeModes.Once:
                    value = 0;
                    break;
                case HomeModes.OnceBack:
                    value = 1;
                    break;
                case HomeModes.Twice:
                    value = 2;
                    break;
                case HomeModes.OnceEZ:
                    value = 3;
                    break;
                case HomeModes.EZ:
                    value = 4;
                    break;
                case HomeModes.OnceBackEZ:
                    value = 5;
                    break;
                case HomeModes.HomeLatch:
                    value = 6;
                    break;
                case HomeModes.HomeEZLatch:
                    value = 7;
                    break;
                case HomeModes.EZLatch:
                    value = 8;
                    break;
                case HomeModes.HomeBackEZLatch:
                    value = 9;
                    break;
                case HomeModes.TwiceHomeLatch:
                    value = 10;
                    break;
                // Example: ELBack encodes as 11 with RTEX disabled and as 21 with it enabled;
                // ELOnce and ELTwice shift the same way.
                case HomeModes.ELOnce:
                    value = 10;
                    if (RTEXFeature.Enabled)  value = 20;
                    break;
                case HomeModes.ELBack:
                    value = 11;
                    if (RTEXFeature.Enabled)  value = 21;
                    break;
                case HomeModes.ELTwice:
                    value = 12;
                    if (RTEXFeature.Enabled)  value = 22;
                    break;
                case HomeModes.ELBackEZ:
                    value = 23;
                    break;
                case HomeModes.Once_Dp:
                    value = 1;
                    break;
                case HomeModes.OnceBack_Dp:
                    value = 2;
                    break;
                case HomeModes.Twice_Dp:
                    value = 3;
                    break;
                case HomeModes.Once_Dp_Neg:
                    value = 4;
                    break;
                case HomeModes.OnceBack_Dp_Neg:
                    value = 5;
                    break;
                case HomeModes.Twice_Dp_Neg:
                    value = 6;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Decodes driver integers: 0 through 12 as listed, 20 through 22 to the same EL modes as
        /// 10 through 12, and 23 to ELBackEZ. Values without a case, including 13 through 19 and
        /// negatives, decode to Once.
        /// </summary>
        public virtual HomeModes HomeModeFromInt(int n)
        {
            HomeModes mode = HomeModes.Once;
            switch (n)
            {
                case 0:
                    mode = HomeModes.Once;
                    break;
                case 1:
                    mode = HomeModes.OnceBack;
                    break;
                case 2:
                    mode = HomeModes.Twice;
                    break;
                case 3:
                    mode = HomeModes.OnceEZ;
                    break;
                case 4:
                    mode = HomeModes.EZ;
                    break;
                case 5:
                    mode = HomeModes.OnceBackEZ;
                    break;
                case 6:
                    mode = HomeModes.HomeLatch;
                    break;
                case 7:
                    mode = HomeModes.HomeEZLatch;
                    break;
                case 8:
                    mode = HomeModes.EZLatch;
                    break;
                case 9:
                    mode = HomeModes.HomeBackEZLatch;
                    break;
                case 10:
                    mode = HomeModes.ELOnce;
                    break;
                case 11:
                    mode = HomeModes.ELBack;
                    break;
                case 12:
                    mode = HomeModes.ELTwice;
                    break;
                case 20:
                    mode = HomeModes.ELOnce;
                    break;
                case 21:
                    mode = HomeModes.ELBack;
                    break;
                case 22:
                    mode = HomeModes.ELTwice;
                    break;
                case 23:
                    mode = HomeModes.ELBackEZ;
                    break;
            }
            return mode;
        }

        /// <summary>
        /// Low speed is 0 and high speed 1. Anything else encodes as 0 and decodes as LowSpeed.
        /// </summary>
        public virtual int HomeSpeedModeToInt(HomeSpeedModes mode)
        {
            switch(mode)
            {
                case HomeSpeedModes.LowSpeed:
                    return 0;
                case HomeSpeedModes.HighSpeed:
                    return 1;
                default:
                    return 0;
            }
        }

        public virtual HomeSpeedModes HomeSpeedModeFromInt(int n)
        {
            switch(n)
            {
                case 0:
                    return HomeSpeedModes.LowSpeed;
                case 1:
                    return HomeSpeedModes.HighSpeed;
                default:
                    return HomeSpeedModes.LowSpeed;
            }
        }

        /// <summary>
        /// Nine pulse output modes map to 0 through 8 in both directions. Unknown values fall back
        /// to 0 or PulseHighDirHigh.
        /// </summary>
        public virtual int PulseModeToInt(PulseModes mode)
        {
            switch(mode)
            {
                case PulseModes.PulseHighDirHigh:
                    return 0;
                case PulseModes.PulseLowDirHigh:
                    return 1;
                case PulseModes.PulseHighDirLow:
                    return 2;
                case PulseModes.PulseLowDirLow:
                    return 3;
                case PulseModes.DoublePulseHigh:
                    return 4;
                case PulseModes.DoublePulseLow:
                    return 5;
                case PulseModes.ABPhase:
                    return 6;
                case PulseModes.N_DoublePulseHigh:
                    return 7;
                case PulseModes.N_DoublePulseLow:
                    return 8;
                default:
                    return 0;
            }
        }

        public virtual PulseModes PulseModeFromInt(int n)
        {
            switch(n)
            {
                case 0:
                    return PulseModes.PulseHighDirHigh;
                case 1:
                    return PulseModes.PulseLowDirHigh;
                case 2:
                    return PulseModes.PulseHighDirLow;
                case 3:
                    return PulseModes.PulseLowDirLow;
                case 4:
                    return PulseModes.DoublePulseHigh;
                case 5:
                    return PulseModes.DoublePulseLow;
                case 6:
                    return PulseModes.ABPhase;
                case 7:
                    return PulseModes.N_DoublePulseHigh;
                case 8:
                    return PulseModes.N_DoublePulseLow;
                default:
                    return PulseModes.PulseHighDirHigh;
            }
        }

        /// <summary>
        /// PulseDir and the three AB multipliers map to 0 through 3. None and other values give 0,
        /// which decodes back as PulseDir.
        /// </summary>
        public virtual int EncodeModeToInt(EncodeModes mode)
        {
            switch(mode)
            {
                case EncodeModes.PulseDir:
                    return 0;
                case EncodeModes.ABx1:
                    return 1;
                case EncodeModes.ABx2:
                    return 2;
                case EncodeModes.ABx4:
                    return 3;
            }
            return 0;
        }

        public virtual EncodeModes EncodeModeFromInt(int n)
        {
            switch(n)
            {
                case 0:
                    return EncodeModes.PulseDir;
                case 1:
                    return EncodeModes.ABx1;
                case 2:
                    return EncodeModes.ABx2;
                case 3:
                    return EncodeModes.ABx4;
                default:
                    return EncodeModes.PulseDir;
            }
        }

        /// <summary>
        /// Only AB (0) and PulseDir (1) have codes. Other modes, such as DoublePulse, give 0, which
        /// decodes as AB.
        /// </summary>
        public virtual int HandwheelModeToInt(HandwheelModes mode)
        {
            switch (mode)
            {
                case HandwheelModes.AB:
                    return 0;
                case HandwheelModes.PulseDir:
                    return 1;
            }
            return 0;
        }

        public virtual HandwheelModes HandwheelModeFromInt(int n)
        {
            switch (n)
            {
                case 0:
                    return HandwheelModes.AB;
                case 1:
                    return HandwheelModes.PulseDir;
                default:
                    return HandwheelModes.AB;
            }
        }

        /// <summary>
        /// Compare actions use non-contiguous codes: IO actions 1 through 8, axis actions 11
        /// through 13 and PWM1 21. An action without a case gives 0, which CompareActionFromInt
        /// maps to None.
        /// </summary>
        public virtual int CompareActionToInt(CompareActions action)
        {
            int value = 0;
            switch (action)
            {
                case CompareActions.ActionIOOn:
                    value = 1;
                    break;
                case CompareActions.ActionIOOff:
                    value = 2;
                    break;
                case CompareActions.ActionIOToggle:
                    value = 3;
                    break;
                case CompareActions.ActionIOPulse100us:
                    value = 4;
                    break;
                case CompareActions.ActionIOPulse500us:
                    value = 5;
                    break;
                case CompareActions.ActionIOPulse1ms:
                    value = 6;
                    break;
                case CompareActions.ActionIOPulse10ms:
                    value = 7;
                    break;
                case CompareActions.ActionIOPulse100ms:
                    value = 8;
                    break;
                case CompareActions.ActionAxisSpeed:
                    value = 11;
                    break;
                case CompareActions.ActionAxisRun:
                    value = 12;
                    break;
                case CompareActions.ActionAxisStop:
                    value = 13;
                    break;
                case CompareActions.ActionPwm1:
                    value = 21;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Reverse of the mapping above. A code without a case, including 0, 9 and 10, returns
        /// None.
        /// </summary>
        public virtual CompareActions CompareActionFromInt(int n)
        {
            CompareActions action = CompareActions.None;
            switch(n)
            {
                case 1:
                    action = CompareActions.ActionIOOn;
                    break;
                case 2:
                    action = CompareActions.ActionIOOff;
                    break;
                case 3:
                    action = CompareActions.ActionIOToggle;
                    break;
                case 4:
                    action = CompareActions.ActionIOPulse100us;
                    break;
                case 5:
                    action = CompareActions.ActionIOPulse500us;
                    break;
                case 6:
                    action = CompareActions.ActionIOPulse1ms;
                    break;
                case 7:
                    action = CompareActions.ActionIOPulse10ms;
                    break;
                case 8:
                    action = CompareActions.ActionIOPulse100ms;
                    break;
                case 11:
                    action = CompareActions.ActionAxisSpeed;
                    break;
                case 12:
                    action = CompareActions.ActionAxisRun;
                    break;
                case 13:
                    action = CompareActions.ActionAxisStop;
                    break;
                case 21:
                    action = CompareActions.ActionPwm1;
                    break;
            }
            return action;
        }

        /// <summary>
        /// Cmd is 0 and Encoder is 1. Unknown values encode as 0 and decode as Cmd.
        /// </summary>
        public virtual int PositionSourceToInt(PositionSources source)
        {
            switch(source)
            {
                case PositionSources.Cmd:
                    return 0;
                case PositionSources.Encoder:
                    return 1;
                default:
                    return 0;
            }
        }

        public virtual PositionSources PositionSourceFromInt(int n)
        {
            switch(n)
            {
                case 0:
                    return PositionSources.Cmd;
                case 1:
                    return PositionSources.Encoder;
                default:
                    return PositionSources.Cmd;
            }
        }

        /// <summary>
        /// The three EL converters share one pattern: code 0 for both sides off, low or immediate,
        /// code 1 for both on, high or slow, and codes 2 and 3 for the two mixed combinations.
        /// Unknown values fall back to code 0 and its enum member.
        /// </summary>
        public virtual int ELEnableTypeToInt(MotionControllerELEnableTypes type)
        {

            switch(type)
            {
                case MotionControllerELEnableTypes.ELPDisabled_ELNDisalbed:
                    return 0;
                case MotionControllerELEnableTypes.ELPEnabled_ELNEnabled:
                    return 1;
                case MotionControllerELEnableTypes.ELPDisabled_ELNEnabled:
                    return 2;
                case MotionControllerELEnableTypes.ELPEnalbled_ELNDisabled:
                    return 3;
                default:
                    return 0;
            }
        }

        public virtual MotionControllerELEnableTypes ELEnableTypeFromInt(int n)
        {

            switch(n)
            {
                case 0:
                    return MotionControllerELEnableTypes.ELPDisabled_ELNDisalbed;
                case 1:
                    return MotionControllerELEnableTypes.ELPEnabled_ELNEnabled;
                case 2:
                    return MotionControllerELEnableTypes.ELPDisabled_ELNEnabled;
                case 3:
                    return MotionControllerELEnableTypes.ELPEnalbled_ELNDisabled;
                default:
                    return MotionControllerELEnableTypes.ELPDisabled_ELNDisalbed;
            }
        }

        public virtual int ELLogicTypeToInt(MotionControllerELLogicTypes type)
        {

            switch(type)
            {
                case MotionControllerELLogicTypes.ELPLow_ELNLow:
                    return 0;
                case MotionControllerELLogicTypes.ELPHigh_ELNHigh:
                    return 1;
                case MotionControllerELLogicTypes.ELPLow_ELNHigh:
                    return 2;
                case MotionControllerELLogicTypes.ELPHigh_ELNLow:
                    return 3;
                default:
                    return 0;
            }
        }
        public virtual MotionControllerELLogicTypes ELLogicTypeFromInt(int n)
        {

            switch(n)
            {
                case 0:
                    return MotionControllerELLogicTypes.ELPLow_ELNLow;
                case 1:
                    return MotionControllerELLogicTypes.ELPHigh_ELNHigh;
                case 2:
                    return MotionControllerELLogicTypes.ELPLow_ELNHigh;
                case 3:
                    return MotionControllerELLogicTypes.ELPHigh_ELNLow;
                default:
                    return MotionControllerELLogicTypes.ELPLow_ELNLow;
            }
        }

        public virtual int ELStopTypeToInt(MotionControllerELStopTypes type)
        {

            switch(type)
            {
                case MotionControllerELStopTypes.ELPImmed_ELNImmed:
                    return 0;
                case MotionControllerELStopTypes.ELPSlow_ELNSlow:
                    return 1;
                case MotionControllerELStopTypes.ELPImmed_ELNSlow:
                    return 2;
                case MotionControllerELStopTypes.ELPSlow_ELNImmed:
                    return 3;
                default:
                    return 0;
            }
        }
        public virtual MotionControllerELStopTypes ELStopTypeFromInt(int n)
        {

            switch(n)
            {
                case 0:
                    return MotionControllerELStopTypes.ELPImmed_ELNImmed;
                case 1:
                    return MotionControllerELStopTypes.ELPSlow_ELNSlow;
                case 2:
                    return MotionControllerELStopTypes.ELPImmed_ELNSlow;
                case 3:
                    return MotionControllerELStopTypes.ELPSlow_ELNImmed;
                default:
                    return MotionControllerELStopTypes.ELPImmed_ELNImmed;
            }
        }
        /// <summary>
        /// Single, Together, Continuous and DelayStop map to 0 through 3. Other modes encode as 0,
        /// and unknown codes decode as Single.
        /// </summary>
        public virtual int LatchModeToInt(LatchModes mode)
        {
            switch(mode)
            {
                case LatchModes.Single:
                    return 0;
                case LatchModes.Together:
                    return 1;
                case LatchModes.Continuous:
                    return 2;
                case LatchModes.DelayStop:
                    return 3;
            }
            return 0;
        }

        public virtual LatchModes LatchModeFromInt(int n)
        {
            LatchModes mode = LatchModes.Single;
            switch(n)
            {
                case 0:
                    mode = LatchModes.Single;
                    break;
                case 1:
                    mode = LatchModes.Together;
                    break;
                case 2:
                    mode = LatchModes.Continuous;
                    break;
                case 3:
                    mode = LatchModes.DelayStop;
                    break;
            }
            return mode;
        }

        /// <summary>
        /// The five PWM follow modes map to 0 through 4; unknown values fall back to NoFollow in
        /// either direction.
        /// </summary>
        public virtual int PWMFollowModeToInt(PWMFollowModes mode)
        {
            switch (mode)
            {
                case PWMFollowModes.NoFollow:
                    return 0;
                case PWMFollowModes.NoFollowLow:
                    return 1;
                case PWMFollowModes.NoFollowHigh:
                    return 2;
                case PWMFollowModes.FollowDuty:
                    return 3;
                case PWMFollowModes.FollowFre:
                    return 4;
                default:
                    return 0;                    
            }
        }

        public virtual PWMFollowModes PWMFollowModeFromInt(int n)
        {
            switch(n)
            {
                case 0:
                    return PWMFollowModes.NoFollow;
                case 1:
                    return PWMFollowModes.NoFollowLow;
                case 2:
                    return PWMFollowModes.NoFollowHigh;
                case 3:
                    return PWMFollowModes.FollowDuty;
                case 4:
                    return PWMFollowModes.FollowFre;
                default:
                    return PWMFollowModes.NoFollow;
            }
        }

        /// <summary>
        /// Chinese labels written inline rather than looked up, so they do not change with the
        /// application language. An unlisted mode gets the unknown label followed by its numeric
        /// value in parentheses; for example, value 99 ends in (99).
        /// </summary>
        public static string RunModeToString(AxisRunModes mode)
        {
            switch (mode)
            {
                case AxisRunModes.Idle:
                    return "空闲";
                case AxisRunModes.PMove:
                    return "定位运动";
                case AxisRunModes.VMove:
                    return "定速运动";
                case AxisRunModes.HMove:
                    return "回零运动";
                case AxisRunModes.Handwheel:
                    return "手轮运动";
                case AxisRunModes.Ptt_Pts:
                    return "PTT/PTS";
                case AxisRunModes.Pvt_Pvts:
                    return "PVT/PVTS";
                case AxisRunModes.Gear:
                    return "跟随运动";
                case AxisRunModes.Cam:
                    return "凸轮运动";
                case AxisRunModes.Line:
                    return "插补运动";
                case AxisRunModes.Continue:
                    return "连续插补";
                case AxisRunModes.Stoping:
                    return "停止中";
                case AxisRunModes.Limit:
                    return "限位";
                case AxisRunModes.PP_MODE:
                    return "PP_MODE";
                case AxisRunModes.E_GANTRY_MODE:
                    return "进入龙门模式";
                case AxisRunModes.ETC_BUS_ERROR_MODE:
                    return "ETC总线初始化完成";
                case AxisRunModes.RTEX_BUS_ERROR_MODE:
                    return "RTEX总线初始化完成";
                case AxisRunModes.E_GANTRY_MODE_OUT:
                    return "退出龙门模式";

                case AxisRunModes.UMove:
                    return "门型运动";
                case AxisRunModes.FollowMove:
                    return "跟随运动模式";
                case AxisRunModes.SineAscillateMode:
                    return "正弦振荡曲线模式";
                case AxisRunModes.FollowLinerVelMode:
                    return "插补速度跟随模式";
                case AxisRunModes.TorqueMode:
                    return "转矩控制模式";
                case AxisRunModes.BufferMode:
                    return "PDO缓存运动模式";
                case AxisRunModes.PvMode:
                    return "驱动器PV模式";
                case AxisRunModes.PMoveCrdPause:
                    return "插补暂停定长运动模式";

                case AxisRunModes.FOLLOW_SEG_TANGENT_MODE:
                    return "单段刀向跟随模式";
                case AxisRunModes.FOLLOW_TANGENT_MODE:
                    return "自动刀向跟随模式";
                case AxisRunModes.MOTION_MODE_TRAJ_DISP_FOLLOW:
                    return "轨迹位移跟随";
                case AxisRunModes.MOTION_MODE_TRAJ_NORM_FOLLOW:
                    return "轨迹法向跟随";
                default:
                    return "未知(" + ((int)mode).ToString() + ")";
            }
        }

        /// <summary>
        /// The first group of labels goes through AppGlobal.Instance.GetString with a key and a
        /// Chinese default text. The EL and _Dp labels are literal Chinese strings. Unlisted modes
        /// get the looked-up unknown label.
        /// </summary>
        public static string HomeModeToString(HomeModes mode)
        {
            string text = "";
            switch(mode)
            {
                case HomeModes.None:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.56", "无");
                    break;
                case HomeModes.Once:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.57", "一次回零");
                    break;
                case HomeModes.Twice:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.58", "两次回零");
                    break;
                case HomeModes.OnceBack:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.59", "一次回零+反找");
                    break;
                case HomeModes.OnceEZ:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.60", "一次回零+EZ");
                    break;
                case HomeModes.EZ:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.61", "EZ回零");
                    break;
                case HomeModes.OnceBackEZ:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.62", "一次回零+反找EZ");
                    break;
                case HomeModes.HomeLatch:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.94", "原点锁存");
                    break;
                case HomeModes.HomeEZLatch:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.95", "原点+EZ锁存");
                    break;
                case HomeModes.EZLatch:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.96", "EZ锁存");
                    break;
                case HomeModes.HomeBackEZLatch:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.97", "原点+反向EZ锁存");
                    break;
                case HomeModes.TwiceHomeLatch:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.100", "两次回零锁存");
                    break;

                case HomeModes.ELOnce:
                    text = "限位一次回零";
                    break;
                case HomeModes.ELBack:
                    text = "限位回零反找";
                    break;
                case HomeModes.ELTwice:
                    text = "限位两次回零";
                    break;
                case HomeModes.ELEZ:
                    text = "限位+EZ回零";
                    break;
                case HomeModes.ELBackEZ:
                    text = "限位+EZ反找";
                    break;

                case HomeModes.Once_Dp:
                    text = "一次回零";
                    break;
                case HomeModes.OnceBack_Dp:
                    text = "一次回零+反找";
                    break;
                case HomeModes.Twice_Dp:
                    text = "二次回零";
                    break;
                case HomeModes.Once_Dp_Neg:
                    text = "负向一次回零";
                    break;
                case HomeModes.OnceBack_Dp_Neg:
                    text = "负向一次回零+反找";
                    break;
                case HomeModes.Twice_Dp_Neg:
                    text = "负向二次回零";
                    break;
                default:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.63", "未知");
                    break;
            }
            return text;
        }

        /// <summary>
        /// The None, LowSpeed and HighSpeed labels go through GetString; any other value returns an
        /// empty string.
        /// </summary>
        public static string HomeSpeedModeToString(HomeSpeedModes mode)
        {
            string text = "";
            switch(mode)
            {
                case HomeSpeedModes.None:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.56", "无");
                    break;
                case HomeSpeedModes.LowSpeed:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.65", "低速");
                    break;
                case HomeSpeedModes.HighSpeed:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.66", "高速");
                    break;
            }
            return text;
        }

        /// <summary>
        /// Every pulse mode has a looked-up label, and anything else gets a looked-up unknown
        /// label.
        /// </summary>
        public static string PulseModeToString(PulseModes mode)
        {
            string text = "";
            switch(mode)
            {
                case PulseModes.PulseHighDirHigh:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.79", "脉冲高+方向高");
                    break;
                case PulseModes.PulseLowDirHigh:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.80", "脉冲低+方向高");
                    break;
                case PulseModes.PulseHighDirLow:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.81", "脉冲高+方向低");
                    break;
                case PulseModes.PulseLowDirLow:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.82", "脉冲低+方向低");
                    break;
                case PulseModes.DoublePulseHigh:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.83", "双脉冲高");
                    break;
                case PulseModes.DoublePulseLow:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.84", "双脉冲低");
                    break;
                case PulseModes.ABPhase:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.85", "AB相");
                    break;
                case PulseModes.N_DoublePulseHigh:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.86", "N_双脉冲高");
                    break;
                case PulseModes.N_DoublePulseLow:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.87", "N_双脉冲低");
                    break;
                default:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.88", "未知");
                    break;
            }
            return text;
        }

        /// <summary>
        /// The same lookup pattern for encoder modes, with its own key and default text for the
        /// unknown case.
        /// </summary>
        public static string EncodeModeToString(EncodeModes mode)
        {
            string text = "";
            switch(mode)
            {
                case EncodeModes.None:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.86", "无");
                    break;
                case EncodeModes.PulseDir:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.87", "非A/B相");
                    break;
                case EncodeModes.ABx1:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.88", "A/B相1倍频");
                    break;
                case EncodeModes.ABx2:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.89", "A/B相2倍频");
                    break;
                case EncodeModes.ABx4:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.90", "A/B相4倍频");
                    break;
                default:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.85", "未知");
                    break;
            }
            return text;
        }

        /// <summary>
        /// Looked-up labels for AB, DoublePulse and PulseDir; anything else gets the unknown label.
        /// </summary>
        public static string HandwheelModeToString(HandwheelModes mode)
        {
            string text = "";
            switch(mode)
            {
                case HandwheelModes.AB:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.91", "A/B相");
                    break;
                case HandwheelModes.DoublePulse:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.92", "双脉冲");
                    break;
                case HandwheelModes.PulseDir:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.93", "脉冲+方向");
                    break;
                default:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.85", "未知");
                    break;
            }
            return text;
        }

        /// <summary>
        /// Literal labels. An action without a case, including None, returns an empty string.
        /// </summary>
        public static string CompareActionToString(CompareActions action)
        {
            string text = "";
            switch (action)
            {
                case CompareActions.ActionIOOn:
                    text = "IO输出高";
                    break;
                case CompareActions.ActionIOOff:
                    text = "IO输出低";
                    break;
                case CompareActions.ActionIOToggle:
                    text = "IO输出反向";
                    break;
                case CompareActions.ActionIOPulse100us:
                    text = "IO输出100us脉冲";
                    break;
                case CompareActions.ActionIOPulse500us:
                    text = "IO输出500us脉冲";
                    break;
                case CompareActions.ActionIOPulse1ms:
                    text = "IO输出1ms脉冲";
                    break;
                case CompareActions.ActionIOPulse10ms:
                    text = "IO输出10ms脉冲";
                    break;
                case CompareActions.ActionIOPulse100ms:
                    text = "IO输出100ms脉冲";
                    break;
                case CompareActions.ActionAxisSpeed:
                    text = "当前轴变速";
                    break;
                case CompareActions.ActionAxisRun:
                    text = "启动轴";
                    break;
                case CompareActions.ActionAxisStop:
                    text = "停止轴";
                    break;
                case CompareActions.ActionPwm1:
                    text = "PWM1输出";
                    break;
            }
            return text;
        }

        /// <summary>
        /// Literal labels for the six compare modes, with an unknown label as fallback.
        /// </summary>
        public static string CompareHModeToString(CompareHModes mode)
        {
            switch(mode)
            {
                case CompareHModes.Disabled:
                    return "禁止";
                case CompareHModes.Equal:
                    return "等于";
                case CompareHModes.Less:
                    return "小于";
                case CompareHModes.Greater:
                    return "大于";
                case CompareHModes.Queue:
                    return "队列";
                case CompareHModes.Linear:
                    return "线性";
                default:
                    return "未知";
            }
        }

        /// <summary>
        /// The None, Cmd and Encoder labels go through GetString; any other value returns an empty
        /// string.
        /// </summary>
        public static string PositionSourceToString(PositionSources source)
        {
            string text = "";
            switch(source)
            {
                case PositionSources.None:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.56", "无");
                    break;
                case PositionSources.Cmd:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.98", "指令位置");
                    break;
                case PositionSources.Encoder:
                    text = AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBase.99", "反馈位置");
                    break;
            }
            return text;
        }

        /// <summary>
        /// Looked-up labels for the four enable combinations; anything else returns "--". The logic
        /// and stop converters that follow use the same scheme.
        /// </summary>
        public static string ELEnableToString(MotionControllerELEnableTypes t)
        {
            switch(t)
            {
                case MotionControllerELEnableTypes.ELPDisabled_ELNDisalbed:
                    return AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBaseLTSMC.1", "正负限位禁止");
                case MotionControllerELEnableTypes.ELPEnabled_ELNEnabled:
                    return AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBaseLTSMC.2", "正负限位允许");
                case MotionControllerELEnableTypes.ELPDisabled_ELNEnabled:
                    return AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBaseLTSMC.3", "正禁止、负允许");
                case MotionControllerELEnableTypes.ELPEnalbled_ELNDisabled:
                    return AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBaseLTSMC.4", "正允许、负禁止");
                default:
                    return "--";
            }
        }

        public static string ELLogicToString(MotionControllerELLogicTypes t)
        {
            switch(t)
            {
                case MotionControllerELLogicTypes.ELPLow_ELNLow:
                    return AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBaseLTSMC.5", "正负限位低电平");
                case MotionControllerELLogicTypes.ELPHigh_ELNHigh:
                    return AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBaseLTSMC.6", "正负限位高电平");
                case MotionControllerELLogicTypes.ELPLow_ELNHigh:
                    return AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBaseLTSMC.7", "正低、负高");
                case MotionControllerELLogicTypes.ELPHigh_ELNLow:
                    return AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBaseLTSMC.8", "正高、负低");
                default:
                    return "--";
            }
        }

        public static string ELStopToString(MotionControllerELStopTypes t)
        {
            switch(t)
            {
                case MotionControllerELStopTypes.ELPImmed_ELNImmed:
                    return AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBaseLTSMC.9", "正负限位立即停止");
                case MotionControllerELStopTypes.ELPSlow_ELNSlow:
                    return AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBaseLTSMC.10", "正负限位减速停止");
                case MotionControllerELStopTypes.ELPImmed_ELNSlow:
                    return AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBaseLTSMC.11", "正立即、负减速");
                case MotionControllerELStopTypes.ELPSlow_ELNImmed:
                    return AppGlobal.Instance.GetString("Evmenex.SMC.IDE.Motion.MotionControllerBaseLTSMC.12", "正减速、负立即");
                default:
                    return "--";
            }
        }

        /// <summary>
        /// Literal labels for each latch mode; unlisted values get the unknown label.
        /// </summary>
        public static string LatchModeToString(LatchModes mode)
        {
            string text = "";
            switch(mode)
            {
                case LatchModes.None:
                    text = "无";
                    break;
                case LatchModes.Single:
                    text = "单次锁存";
                    break;
                case LatchModes.Together:
                    text = "同时锁存";
                    break;
                case LatchModes.Continuous:
                    text = "连续锁存";
                    break;
                case LatchModes.DelayStop:
                    text = "延时急停";
                    break;
                default:
                    text = "未知";
                    break;
            }
            return text;
        }

        /// <summary>
        /// The switch matches exact values only, so a combined flag value falls through to the
        /// unknown label after it.
        /// </summary>
        public static string LinerTypeToString(LinerTypes type)
        {
            switch (type)
            {
                case LinerTypes.None:
                    return "无";
                case LinerTypes.Line:
                    return "直线插补";
                case LinerTypes.ArcCenter:
                    return "圆心终点圆弧/螺旋线";
                case LinerTypes.ArcCenter2D:
                    return "中心圆弧";
                case LinerTypes.ArcRadius:
                    return "半径终点圆弧/螺旋线";
                case LinerTypes.Arc3Points:
                    return "三点圆弧/螺旋线";
                case LinerTypes.Move:
                    return "定位";
            }
            return "未知";
        }

        /// <summary>
        /// Literal labels per action. As with the type labels, a value that is not exactly one
        /// listed action returns the unknown label.
        /// </summary>
        public static string LinerActionToString(LinerActions action)
        {
            switch (action)
            {
                case LinerActions.Delay:
                    return "延时";
                case LinerActions.WaitInput:
                    return "等待输入";
                case LinerActions.StartDelayOutput:
                    return "起始延时IO输出";
                case LinerActions.EndAheadOutput:
                    return "结束提前IO输出";
                case LinerActions.EndDelayOutput:
                    return "结束延时IO输出";
                case LinerActions.Output:
                    return "IO输出";
                case LinerActions.ClearIOAction:
                    return "清除IO动作";
                case LinerActions.StartDelayPWM:
                    return "起始滞后PWM输出";
                case LinerActions.EndAheadPWM:
                    return "结束提前PWM输出";
                case LinerActions.PWM:
                    return "PWM输出";
                case LinerActions.DA:
                    return "DA输出";
                case LinerActions.ChangeSpeed:
                    return "变速";
            }
            return "未知";
        }

        /// <summary>
        /// Literal buffer state labels with an unknown fallback.
        /// </summary>
        public static string LinerBufferStateToString(LinerBufferStates state)
        {
            switch (state)
            {
                case LinerBufferStates.Error:
                    return "错误";
                case LinerBufferStates.Idle:
                    return "空闲";
                case LinerBufferStates.Pause:
                    return "暂停";
                case LinerBufferStates.Running:
                    return "运动中";
                case LinerBufferStates.Stop:
                    return "停止";
                case LinerBufferStates.Unrun:
                    return "未运行";
                default:
                    return "未知";
            }
        }

        public static string PWMFollowModeToString(PWMFollowModes mode)
        {
            switch (mode)
            {
                case PWMFollowModes.NoFollow:
                    return "不跟随,保持状态";
                case PWMFollowModes.NoFollowLow:
                    return "不跟随,保持低电平";
                case PWMFollowModes.NoFollowHigh:
                    return "不跟随,保持高电平";
                case PWMFollowModes.FollowDuty:
                    return "跟随,占空比自动调整";
                case PWMFollowModes.FollowFre:
                    return "跟随,频率自动调整";
                default:
                    return "未知";
            }
        }

        /// <summary>
        /// Literal labels for the known axis types; any other value falls back to the enum's own
        /// name from ToString.
        /// </summary>
        public static string AxisTypeToString(MotionControllerAxisTypes type)
        {
            switch (type)
            {
                case MotionControllerAxisTypes.Pulse:
                    return "脉冲轴";
                case MotionControllerAxisTypes.Virtual:
                    return "虚拟轴";
                case MotionControllerAxisTypes.CANOpen:
                    return "CANOpen";
                case MotionControllerAxisTypes.EtherCAT:
                    return "EtherCAT";
                case MotionControllerAxisTypes.RTEX:
                    return "RTEX";
                case MotionControllerAxisTypes.Ect_Pulse_Type_06DP:
                    return "06DP定位模块上的脉冲轴";
                case MotionControllerAxisTypes.Ect_Pulse_Type_02DP:
                    return "02DP定位模块上的脉冲轴";
                default:
                    return type.ToString();
            }
        }

        /// <summary>
        /// Each label combines a Chinese description with the state name in parentheses; unlisted
        /// states fall back to the enum name.
        /// </summary>
        public static string StateMachineToString(MotionControllerAxisStateMachines state)
        {
            string text = "";
            switch(state)
            {
                case MotionControllerAxisStateMachines.NOT_READY_SWITCH_ON:
                    text = "初始化状态(NOT_READY_SWITCH_ON)";
                    break;
                case MotionControllerAxisStateMachines.SWITCH_ON_DISABLE:
                    text = "初始化完成状态(SWITCH_ON_DISABLE)";
                    break;
                case MotionControllerAxisStateMachines.READ_TO_SWITCH_ON:
                    text = "准备启动状态(READ_TO_SWITCH_ON)";
                    break;
                case MotionControllerAxisStateMachines.SWITCH_ON:
                    text = "伺服未上电状态(SWITCH_ON)";
                    break;
                case MotionControllerAxisStateMachines.OP_ENABLE:
                    text = "伺服上电使能状态(OP_ENABLE)";
                    break;
                case MotionControllerAxisStateMachines.QUICK_STOP:
                    text = "停止状态(QUICK_STOP)";
                    break;
                case MotionControllerAxisStateMachines.FAULT_ACTIVE:
                    text = "报警触发状态(FAULT_ACTIVE)";
                    break;
                case MotionControllerAxisStateMachines.FAULT:
                    text = "报警状态(FAULT)";
                    break;
                default:
                    text = state.ToString();
                    break;
            }
            return text;
        }
        #endregion
        #region 输出信息
        /// <summary>
        /// Both helpers forward text to MotionControllerContext.OnMessageOutput and differ only in
        /// the flag they pass: true for errors, false for ordinary messages.
        /// </summary>
        protected void OutputErrorMessage(string msg)
        {
            MotionControllerContext.OnMessageOutput(msg, true);
        }
        protected void OutputMessage(string msg)
        {
            MotionControllerContext.OnMessageOutput(msg, false);
        }
        #endregion

        #region 信息获取

        /// <summary>
        /// Fieldbus error queries for a channel. The detailed form returns its lists through ref
        /// arrays, which an override may replace.
        /// </summary>
        public virtual MotionControllerResult GetCurrentFieldbusStateInfo(ushort channel,ref ushort axis,ref ushort errorType,ref ushort slaveAddr,ref uint errorFieldbusCode)
        {
            return MotionControllerResult.NoSupport;
        }
        public virtual MotionControllerResult GetDetailFieldbusStateInfo(ushort channel,uint readErrorNum,ref uint totalNum,ref uint actualNum,ref ushort[]axisList,ref ushort []errorTypeList, ref ushort[] slaveAddrList,ref uint[] errorFieldbusCodeList)
        {
            return MotionControllerResult.NoSupport;
        }
        
        #endregion


        #region ControlBuffer
        /// <summary>
        /// Message buffer enable, disable and read; MessageBufferGetData returns the text through a
        /// ref string.
        /// </summary>
        public virtual MotionControllerResult MessageBufferEnable(ushort index, uint bufferSize, byte consoleEnable)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult MessageBufferDisable(ushort index)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult MessageBufferGetData(ushort index, int bufsize, ref string data)
        {
            return MotionControllerResult.NoSupport;
        }
        #endregion

        #region Trace
        /// <summary>
        /// Trace configuration and capture; each getter mirrors its setter argument for argument.
        /// TraceGetData takes a caller buffer with its size and reports a byte count through
        /// byteSize.
        /// </summary>
        public virtual MotionControllerResult TraceResetConfigObject()
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult TraceSetConfig(short traceCycle, short lostHandle, short traceType, short triggerObjectIndex, short triggerType, int triggerMask, long triggerCondition)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult TraceGetConfig(ref short traceCycle, ref short lostHandle, ref short traceType, ref short triggerObjectIndex, ref short triggerType, ref int triggerMask, ref long triggerCondition)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult TraceAddConfigObject(short dataType, short dataIndex, short dataSubIndex, short slaveId, short dataBytes)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult TraceGetConfigObject(short objectIndex, ref short dataType, ref short dataIndex, ref short dataSubIndex, ref short slaveId, ref short dataBytes)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult TraceDataStart()
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult TraceDataStop()
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult TraceDataReset()
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult TraceGetFlag(ref short startFlag, ref short triggeredFlag, ref short lostFlag)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult TraceGetState(ref int validNum, ref int freeNum, ref int objectTotalBytes, ref int objectTotalNum)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult TraceGetData(int bufSize, byte[] data, ref int byteSize)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult TraceResetLostFlag()
        {
            return MotionControllerResult.NoSupport;
        }
        #endregion

        #region EZ
        /// <summary>
        /// Per-axis EZ latch and EZ mode stubs, with Set and Get pairs and flag reset and read.
        /// </summary>
        public virtual MotionControllerResult SetEzLatchMode(int axis, bool enable, ushort logic, ushort source)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult GetEzLatchMode(int axis, ref bool enable, ref ushort logic, ref ushort source)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult GetEzLatchFlag(int axis, ref bool flag)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult ResetEzLatchFlag(int axis)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult GetEzLatchValue(int axis, ref int value)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult SetEzMode(int axis, bool logic, ushort mode)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult GetEzMode(int axis, ref bool logic, ref ushort mode)
        {
            return MotionControllerResult.NoSupport;
        }
        #endregion

        /// <summary>
        /// Unit variants of the PVT table loaders, with the same parallel-array layout as PttTable
        /// and its siblings.
        /// </summary>
        public virtual MotionControllerResult PttTableUnit(int axis, double[] timelist, double[] poslist)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult PtsTableUnit(int axis, double[] timelist, double[] poslist, double[] percentlist)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult PvtTableUnit(int axis, double[] timelist, double[] poslist, double[] vellist)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult PvtsTableUnit(int axis, double[] timelist, double[] poslist, double velbegin, double velend)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// A separate import stub alongside ImportSetting; the two are not linked in the base
        /// class.
        /// </summary>
        public virtual MotionControllerResult ImportSetting_ex(string path)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Reports the axis, coordinate system, type and code of a configuration error through ref
        /// arguments.
        /// </summary>
        public virtual MotionControllerResult GetConfigErrorInfo(ref int axis, ref int liner, ref int type, ref int errorcode)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Encoder direction per axis.
        /// </summary>
        public virtual MotionControllerResult SetEncoderDir(int axis, bool dir)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult GetEncoderDir(int axis, ref bool dir)
        {
            return MotionControllerResult.NoSupport;
        }

        #region PWM
        /// <summary>
        /// Global PWM enable, per-channel duty and frequency, and a per-channel external enable.
        /// </summary>
        public virtual MotionControllerResult PWMSetEnable(bool enable)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult PWMGetEnable(ref bool enable)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult PWMSetOutput(int channel, double duty, double freq)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult PWMGetOutput(int channel, ref double duty, ref double freq)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult PWMSetEnableExtern(int channel, bool enable)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult PWMGetEnableExtern(int channel, ref bool enable)
        {
            return MotionControllerResult.NoSupport;
        }
        #endregion

        #region DA
        /// <summary>
        /// DA enable and per-channel output, plus reading of an analog input channel.
        /// </summary>
        public virtual MotionControllerResult DASetEnable(bool enable)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult DAGetEnable(ref bool enable)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult DASetOutput(int channel, double vout)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult DAGetOutput(int channel, ref double vout)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult ADGetInput(int channel, ref double vout)
        {
            return MotionControllerResult.NoSupport;
        }
        #endregion

        #region TraceFile
        /// <summary>
        /// Trace file capture for a list of axes. TraceFileUpload takes a list supplied by the
        /// caller for the override to use.
        /// </summary>
        public virtual MotionControllerResult TraceFileStart(List<int> axises, TraceFileSources source)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult TraceFileStop()
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult TraceFileUpload(int axisnum, List<TraceFileDataCollection> datas)
        {
            return MotionControllerResult.NoSupport;
        }
        #endregion

        #region CAN操作
        /// <summary>
        /// CAN node state and IO; the bit-level and array overloads mirror the local IO methods.
        /// </summary>
        public virtual MotionControllerResult CANSetState(int nodenum, CANStates state, CANBaudRates rate)
        {
            return MotionControllerResult.NoSupport;
        }
        public virtual MotionControllerResult CANGetState(ref int nodenum, ref CANStates state)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CANReadIOIn(int nodeid, int io, ref bool status)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CANReadIOIn(int nodeid, bool[] status)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CANReadIOOut(int nodeid, int io, ref bool status)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CANReadIOOut(int nodeid, bool[] status)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CANWriteIOOut(int nodeid, int io, bool status)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CANWriteIOOut(int nodeid, bool[] status)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// CAN version of the read-then-write-inverse toggle. A failed read is returned as is, and
        /// nothing is written.
        /// </summary>
        public virtual MotionControllerResult CANWriteIOOutReverse(int nodeid,int io)
        {
            bool value = false;
            MotionControllerResult ret = MotionControllerResult.NoSupport;
            ret = CANReadIOOut(nodeid, io, ref value);
            if (ret != MotionControllerResult.Success) return ret;

            ret = CANWriteIOOut(nodeid, io, !value);
            return ret;
        }

        /// <summary>
        /// CAN error code and node-level AD/DA mode, input and output access.
        /// </summary>
        public virtual MotionControllerResult CANGetErrorCode(ref int errcode)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CANSetADMode(int nodeid, int channel, ADModes mode)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CANGetADMode(int nodeid, int channel, ref ADModes mode)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CANSaveADMode(int nodeid)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CANGetADInput(int nodeid, int channel, ref double value)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CANGetDAOutput(int nodeid, int channel, ref double value)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult CANSetDAOutput(int nodeid, int channel, double value)
        {
            return MotionControllerResult.NoSupport;
        }
        #endregion

        #region 总线信息(控制器)
        /// <summary>
        /// Bus counterparts of the local count queries. When they succeed, Init adds their results
        /// to the local counts.
        /// </summary>
        public virtual MotionControllerResult BusGetAxisNum(ref int num)
        {
            return MotionControllerResult.NoSupport;
        }
        public virtual MotionControllerResult BusGetIONum(ref int innum, ref int outnum)
        {
            return MotionControllerResult.NoSupport;
        }
        public virtual MotionControllerResult BusGetADCNum(ref int innum, ref int outnum)
        {
            return MotionControllerResult.NoSupport;
        }
        /// <summary>
        /// Per-axis bus error code read and clear.
        /// </summary>
        public virtual MotionControllerResult BusGetAxisErrorCode(int axis, ref int errorcode)
        {
            return MotionControllerResult.NoSupport;
        }
        public virtual MotionControllerResult BusClearAxisErrorCode(int axis)
        {
            return MotionControllerResult.NoSupport;
        }
        /// <summary>
        /// Bus timing statistics returned through ref arguments, with a matching reset.
        /// </summary>
        public virtual MotionControllerResult BusGetConsumeTime(ref UInt32 Average_time, ref UInt32 Max_time, ref UInt64 Cycles)
        {
            return MotionControllerResult.NoSupport;
        }
        public virtual MotionControllerResult BusClearConsumeTime()
        {
            return MotionControllerResult.NoSupport;
        }
        public virtual MotionControllerResult BusGetPrelineTime(int type, ref UInt32 Averagetime, ref UInt32 Maxtime, ref UInt64 Cycles)
        {
            return MotionControllerResult.NoSupport;
        }
        #endregion
        
        #region 轴扩展IO
        /// <summary>
        /// Axis extension IO on the bus, read and written as bool arrays the caller allocates.
        /// </summary>
        public virtual MotionControllerResult BusSetAxisIOOut(int axis, bool[] state)
        {
            return MotionControllerResult.NoSupport;
        }
        public virtual MotionControllerResult BusGetAxisIOOut(int axis, bool[] state)
        {
            return MotionControllerResult.NoSupport;
        }
        public virtual MotionControllerResult BusGetAxisIOIn(int axis, bool[] state)
        {
            return MotionControllerResult.NoSupport;
        }
        #endregion

        #region EtherCAT操作
        /// <summary>
        /// Slave scan; the node list and node count come back through ref arguments.
        /// </summary>
        public virtual MotionControllerResult EtherCATScan(ref ushort[] info, ref ushort nodenum)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Maps a port number to another id by adding 2, so port 0 becomes 2; subclasses can
        /// override the offset.
        /// </summary>
        protected virtual int EtherCATGetPortId(int port)
        {
            return port + 2;
        }

        public virtual MotionControllerResult EtherCATGetErrorCode(int port, ref int errorcode)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATClearErrorCode(int port)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// ENI and settings transfer as strings, in both directions.
        /// </summary>
        public virtual MotionControllerResult EtherCATDownloadENI(string data)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATUploadENI(ref string data)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATDownloadSettings(string data)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATUploadSettings(ref string data)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Scan session: begin, write or read raw scan data, then end.
        /// </summary>
        public virtual MotionControllerResult EtherCATBeginScan()
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATEndScan()
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATWriteScanData(byte[] data)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATReadScanData(ref byte[] data)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Simulate-mode query. Init uses a successful result to set SystemFeature.SimulateMode and
        /// sets it to false otherwise.
        /// </summary>
        public virtual MotionControllerResult EtherCATGetSimulateMode(ref bool simulate)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATSetSimulateMode(bool simulate)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATSetCycleTime(int us)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATGetCycleTime(ref int us)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Object dictionary and register access on a slave by port and node, with an explicit data
        /// size.
        /// </summary>
        public virtual MotionControllerResult EtherCATGetSlaveOD(int port,int nodeid, int index, int subindex, int datasize, ref int value)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATGetSlaveReigster(int port, int nodeid, int RegisterAddr, int datasize, ref uint value)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATSetSlaveOD(int port,int nodeid, int index, int subindex, int datasize, int value)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATClearAlarm(int port, int nodeid)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Two overload families: (nodeid, io, bool) addresses a single bit, and (nodeid, port,
        /// int) a whole port value.
        /// </summary>
        public virtual MotionControllerResult EtherCATWriteIOOut(int nodeid, int io, bool status)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATReadIOOut(int nodeid, int io, ref bool status)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATReadIOIn(int nodeid, int io, ref bool status)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATWriteIOOut(int nodeid, int port, int status)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATReadIOOut(int nodeid, int port, ref int status)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATReadIOIn(int nodeid, int port, ref int status)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// State machine and axis type for all axes into caller arrays, or for one axis through
        /// ref.
        /// </summary>
        public virtual MotionControllerResult EtherCATGetAxisStateMachine(MotionControllerAxisStateMachines[] state)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATGetAxisType(MotionControllerAxisTypes[] type)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATGetAxisStateMachine(int axis, ref MotionControllerAxisStateMachines state)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATGetAxisType(int axis, ref MotionControllerAxisTypes type)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Per-axis status word, control word, control mode and enable switch.
        /// </summary>
        public virtual MotionControllerResult EtherCATGetAxisStatusWord(int axis, ref int word)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATGetAxisSettingControlMode(int axis, ref int mode)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATGetAxisControlWord(int axis, ref int word)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATSetAxisEnable(int axis, bool enable)
        {
            return MotionControllerResult.NoSupport;
        }


        /// <summary>
        /// Slave and sub address of an axis, and the total number of slaves on a port.
        /// </summary>
        public virtual MotionControllerResult EtherCATGetAxisNodeAddress(int axis, ref int slaveaddr, ref int subaddr)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATGetTotalSlaves(int port, ref int totalslaves)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATSetAxisRunMode(int axis, EtherCATAxisRunModes mode)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATGetAxisRunMode(int axis, ref EtherCATAxisRunModes mode)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Raw PDO access by port, address and length.
        /// </summary>
        public virtual MotionControllerResult EtherCATWriteRXPDO(int port,int addr, int len, UInt32 value)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATReadRXPDO(int port,int addr, int len, ref uint value)
        {
            return MotionControllerResult.NoSupport;
        }

        public virtual MotionControllerResult EtherCATReadTXPDO(int port,int addr, int len, ref uint value)
        {
            return MotionControllerResult.NoSupport;
        }
        #endregion

        #region RTEX操作
        /// <summary>
        /// 获取报错信息的端口
        /// </summary>
        protected virtual int RTEXGetPortId(int port)
        {
          // Adds 4 to the port number; subclasses can override the offset.
          return port + 4;
        }
        /// <summary>
        /// 获取RTEX报错信息代码
        /// </summary>
        public virtual MotionControllerResult RTEXGetErrorCode(int port, ref int errorcode)
        {
            return MotionControllerResult.NoSupport;
        }
        /// <summary>
        /// 清除RTEX错误信息
        /// </summary>
        public virtual MotionControllerResult RTEXClearErrorCode(int port)
        {
            return MotionControllerResult.NoSupport;
        }
        /// <summary>
        /// 扫描从站
        /// </summary>
        public virtual MotionControllerResult RTEXScan(int port, ref ushort[] info)
        {
            return MotionControllerResult.NoSupport;
        }
        /// <summary>
        /// 获取从站相关信息
        /// </summary>
        public virtual MotionControllerResult RTEXGetSlaveInfo(RTEXSalveInfoTypes type, int axis, ref string info)
        {
            return MotionControllerResult.NoSupport;
        }
        /// <summary>
        /// 写从站数据
        /// </summary>
        public virtual MotionControllerResult RTEXDownloadSettings(string data)
        {
            return MotionControllerResult.NoSupport;
        }
        /// <summary>
        /// 读从站数据
        /// </summary>
        public virtual MotionControllerResult RTEXUploadSettings(ref string data)
        {
            return MotionControllerResult.NoSupport;
        }
        /// <summary>
        /// 写从站参数（RAM）
        /// </summary>
        public virtual MotionControllerResult RTEXWriteParamter(int axis, int index, int subindex, int data)
        {
            return MotionControllerResult.NoSupport;
        }
        /// <summary>
        /// 读从站参数
        /// </summary>
        public virtual MotionControllerResult RTEXReadParamter(int axis, int index, int subindex, ref int data)
        {
            return MotionControllerResult.NoSupport;
        }

        /// <summary>
        /// Reads a parameter's attribute word, using the same axis, index and subindex addressing
        /// as RTEXReadParamter.
        /// </summary>
        public virtual MotionControllerResult RTEXReadParamterAttr(int axis, int index, int subindex, ref uint data)
        {
            return MotionControllerResult.NoSupport;
        }
        /// <summary>
        /// 写从站参数（EEPROM）
        /// </summary>
        public virtual MotionControllerResult RTEXWriteSlaveEEPROM(int axis)
        {
            return MotionControllerResult.NoSupport;
        }
        /// <summary>
        /// 获取是否是仿真模式
        /// </summary>
        public virtual MotionControllerResult RTEXGetSimulateMode(ref bool simulate)
        {
            return MotionControllerResult.NoSupport;
        }
        /// <summary>
        /// 设置仿真模式
        /// </summary>
        public virtual MotionControllerResult RTEXSetSimulateMode(bool simulate)
        {
            return MotionControllerResult.NoSupport;
        }
        /// <summary>
        /// 设置通讯周期
        /// </summary>
        public virtual MotionControllerResult RTEXSetCycle(int port, UInt32 time, UInt32 cmdtime)
        {
            return MotionControllerResult.NoSupport;
        }
        /// <summary>
        /// 读取通讯周期
        /// </summary>
        public virtual MotionControllerResult RTEXGetCycle(int port, ref UInt32 time, ref UInt32 cmdtime)
        {
            return MotionControllerResult.NoSupport;
        }
        /// <summary>
        /// 开始log
        /// </summary>
        public virtual MotionControllerResult RTEXStartLog(int port, UInt16 node)
        {
            return MotionControllerResult.NoSupport;
        }
        /// <summary>
        /// 停止log
        /// </summary>
        public virtual MotionControllerResult RTEXStopLog(int port)
        {
            return MotionControllerResult.NoSupport;
        }
        /// <summary>
        /// 读log
        /// </summary>
        public virtual MotionControllerResult RTEXGetLog(int port, UInt16 node, ref RTEXLogDataItem data)
        {
            return MotionControllerResult.NoSupport;
        }
        /// <summary>
        /// 设置log自动启停
        /// </summary>
        public virtual MotionControllerResult RTEXConfigAutoLog(bool enable, bool tx, UInt16 byteindex, UInt16 mask, UInt16 condition, UInt16 counter)
        {
            return MotionControllerResult.NoSupport;
        }
        /// <summary>
        /// 上传log
        /// </summary>
        public virtual MotionControllerResult RTEXUploadLog(ref RTEXLogDataCollection data)
        {
            return MotionControllerResult.NoSupport;
        }
        /// <summary>
        /// 获取log状态
        /// </summary>
        public virtual MotionControllerResult RTEXGetLogState(int port, ref bool run)
        {
            return MotionControllerResult.NoSupport;
        }
        /// <summary>
        /// 驱动器复位
        /// </summary>
        public virtual MotionControllerResult RTEXDriverReset(int axis)
        {
            return MotionControllerResult.NoSupport;
        }
        #endregion

        #region 轴控制器通用功能
        /// <summary>
        /// These per-axis answers default to true, so every axis counts as servo-capable and as
        /// supporting PVT, compare, latch and home latch unless a subclass narrows it.
        /// </summary>
        public virtual bool AxisIsServe(int axis)
        {
            return true;
        }

        public virtual bool AxisHasPVT(int axis)
        {
            return true;
        }

        public virtual bool AxisHasCMP(int axis)
        {
            return true;
        }

        public virtual bool AxisHasLTC(int axis)
        {
            return true;
        }

        public virtual bool AxisHasHomeLatch(int axis)
        {
            return true;
        }
        #endregion

        #region 错误码描述
        /// <summary>
        /// Name of the main error-code XML file in the config folder under the application
        /// directory. It is null in the base class, which makes InitErrorCodes skip loading.
        /// </summary>
        protected virtual string ErrorCodeFileName
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Loads the table only when a name is supplied; a null or empty name leaves _ErrorCodes as
        /// created.
        /// </summary>
        protected void InitErrorCodes()
        {
            string name = ErrorCodeFileName;
            if (!string.IsNullOrEmpty(name))
            {
                LoadErrorCodeFile(name,_ErrorCodes);
            }
        }

        /// <summary>
        /// Returns null when the code is not in the table.
        /// </summary>
        public virtual string GetErrorCodeDescription(int code)
        {
            return _ErrorCodes.GetCodeDescription(code);
        }

        /// <summary>
        /// Edits or adds one description. The first entry with a matching code has its Chinese or
        /// English text replaced, depending on Language, and the method returns; for any other
        /// language nothing changes. With no match, a new entry holds desc in the chosen language
        /// and an empty string in the other. Changes stay in memory until SaveErrorCodeFile runs.
        /// </summary>
        public virtual void ModErrorCodeDescription(int code, string desc, AppLanguages Language)
        {
            for(int i=0;i<_ErrorCodes.Count;i++)
            {
                if(_ErrorCodes[i].Code==code)
                {
                    if(Language== AppLanguages.zh_cn)
                    {
                        _ErrorCodes[i].Description = desc;
                    }
                    if (Language == AppLanguages.en_us)
                    {
                        _ErrorCodes[i].Description_En_US = desc;
                    }
                    return;
                }
            }
            if (Language == AppLanguages.zh_cn)
            {
                _ErrorCodes.Add(code, desc, "");
            }
            if (Language == AppLanguages.en_us)
            {
                _ErrorCodes.Add(code, "", desc);
            }
        }

        /// <summary>
        /// Reloads the given table from the config folder under the application base directory. The
        /// table is cleared first, so a missing file leaves it empty. Entries without a code
        /// attribute are skipped. A code that does not parse throws FormatException out of this
        /// method.
        /// </summary>
        private void LoadErrorCodeFile(string name,ErrorCodeCollection errorcodes)
        {
            errorcodes.Clear();
            string path = AppDomain.CurrentDomain.BaseDirectory + string.Format("config\\{0}", name);
            if (!System.IO.File.Exists(path)) return;

            XmlDocument doc = new XmlDocument();
            doc.Load(path);

            // Every errorcode element directly under the errorcodes root, in document order.
            XmlNodeList errorcodelist = doc.SelectNodes("/errorcodes/errorcode");
            int index = 0;
            while (index < errorcodelist.Count)
            {
                int code = 0;
                string desc = "";
                string desc_en_us = "";

                XmlNode node = errorcodelist[index];
                // When the trimmed text starts with 0x in either case, the value is parsed as
                // hexadecimal; Convert.ToInt32 with base 16 accepts the 0x prefix itself. Anything
                // else is parsed as decimal. For example, "0x1A" gives 26 and "26" gives 26.
                XmlAttribute attr = node.Attributes["code"];
                if (attr != null)
                {
                    string surfing = attr.Value;
                    surfing = surfing.Trim();
                    if (surfing.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                    {
                        surfing = surfing.Substring(2, surfing.Length - 2);
                        code = Convert.ToInt32(attr.Value, 16);
                    }
                    else
                    {
                        code = Convert.ToInt32(attr.Value);
                    }
                }
                else
                {
                    index++;
                    continue;
                }


                // Description child elements are named after the AppLanguages members zh_cn and
                // en_us through string.Format. A missing child leaves that description empty.
                XmlNode textNode = node.SelectSingleNode(string.Format("./{0}", AppLanguages.zh_cn));
                if (textNode != null)
                {
                    desc = textNode.InnerText;
                }

                textNode = node.SelectSingleNode(string.Format("./{0}", AppLanguages.en_us));
                if (textNode != null)
                {
                    desc_en_us = textNode.InnerText;
                }

                errorcodes.Add(code, desc, desc_en_us);
                index++;
            }
        }

        /// <summary>
        /// Public reload of the main table from ErrorCodeFileName, with the same parsing rules as
        /// the private loader. It also clears first, so with no file present the descriptions are
        /// gone until the next successful load.
        /// </summary>
        public void LoadErrorCodeFile()
        {
            _ErrorCodes.Clear();
            // A null ErrorCodeFileName makes the path end at the config folder itself. File.Exists
            // is false for a directory, so the method returns with the table empty.
            string path = AppDomain.CurrentDomain.BaseDirectory + string.Format("config\\{0}", ErrorCodeFileName);
            if (!System.IO.File.Exists(path)) return;

            XmlDocument doc = new XmlDocument();
            doc.Load(path);

            XmlNodeList errorcodelist = doc.SelectNodes("/errorcodes/errorcode");
            int index = 0;
            while (index < errorcodelist.Count)
            {
                int code = 0;
                string desc = "";
                string desc_en_us = "";

                XmlNode node = errorcodelist[index];
                XmlAttribute attr = node.Attributes["code"];
                if (attr != null)
                {
                    string surfing = attr.Value;
                    surfing = surfing.Trim();
                    if (surfing.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                    {
                        surfing = surfing.Substring(2, surfing.Length - 2);
                        code = Convert.ToInt32(attr.Value, 16);
                    }
                    else
                    {
                        code = Convert.ToInt32(attr.Value);
                    }
                }
                else
                {
                    index++;
                    continue;
                }


                XmlNode textNode = node.SelectSingleNode(string.Format("./{0}", AppLanguages.zh_cn));
                if (textNode != null)
                {
                    desc = textNode.InnerText;
                }

                textNode = node.SelectSingleNode(string.Format("./{0}", AppLanguages.en_us));
                if (textNode != null)
                {
                    desc_en_us = textNode.InnerText;
                }

                _ErrorCodes.Add(code, desc, desc_en_us);

                index++;
            }
        }

        /// <summary>
        /// Writes the in-memory table back to the main error file, replacing its contents with one
        /// errorcode element per entry, in table order.
        /// </summary>
        public void SaveErrorCodeFile()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory + string.Format("config\\{0}", ErrorCodeFileName);
            // Only an existing file is rewritten; if it is missing, the method returns without
            // creating it.
            if (!System.IO.File.Exists(path)) return;

            XmlDocument doc = new XmlDocument();
            // Starts from an empty UTF-8 document rather than the file on disk, so anything in the
            // file that is not in the table is dropped.
            doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><errorcodes></errorcodes>");

            XmlNode root = doc.SelectSingleNode("/errorcodes");
            for (int index = 0; index < _ErrorCodes.Count; index++)
            {
                int code = 0;
                string desc = "";
                string desc_en_us = "";

                code = _ErrorCodes[index].Code;
                desc = _ErrorCodes[index].Description;
                desc_en_us = _ErrorCodes[index].Description_En_US;

                string name = "errorcode";
                XmlNode codeNode = doc.CreateElement(name);
                XmlAttribute attr = doc.CreateAttribute("code");
                // Codes are written in decimal. A file that used 0x notation is saved with the
                // same values in decimal form, and the loaders read both.
                attr.Value = code.ToString();
                codeNode.Attributes.Append(attr);
                root.AppendChild(codeNode);

                // Each description goes under a child named after its AppLanguages member, which
                // is what the loaders look for.
                XmlHelper.WriteXmlNodeValue(codeNode, AppLanguages.zh_cn.ToString(), desc);
                XmlHelper.WriteXmlNodeValue(codeNode, AppLanguages.en_us.ToString(), desc_en_us);
            }

            // XmlDocument.Save overwrites the existing file at the same path.
            doc.Save(path);
        }


        /// <summary>
        /// Bus error file name, null in the base class. Only the private loader fills the bus
        /// table; there is no public reload or save for it.
        /// </summary>
        protected virtual string BusErrorCodeFileName
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Same as InitErrorCodes, but for the bus table.
        /// </summary>
        protected void BusInitErrorCodes()
        {
            string name = BusErrorCodeFileName;
            if (!string.IsNullOrEmpty(name))
            {
                LoadErrorCodeFile(name, _BusErrorCodes);
            }
        }

        /// <summary>
        /// Looks up the bus table only and returns null for an unknown code.
        /// </summary>
        public virtual string BusGetErrorCodeDescription(int code)
        {
            return _BusErrorCodes.GetCodeDescription(code);
        }
        #endregion
    }
}
