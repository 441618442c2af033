// Stand-in for the outside EtherCAT configuration engine, core side: the project (.ecc) with its
// master devices and slaves, ENI export/import, and the bus scan over a loopback text protocol.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;
using EcEniEngine;

namespace EcCore
{
    public enum EcCoreCode { EcSoftIcCoreMinor, EcSoftIcCoreError }

    public class EcDefaultFileIo
    {
        public string LogFileName { get; set; }
        public string EsiPath { get; set; }
        public string EmiPath { get; set; }
        public string EsiCacheFilename { get; set; }

        public static string GetInstallDir()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            return dir.EndsWith("\\") || dir.EndsWith("/") ? dir : dir + Path.DirectorySeparatorChar;
        }
    }

    public class EcAppInstance
    {
        public interface IErrorHandler
        {
            void HandleCoreNotification(EcCoreCode code, params object[] args);
            void HandleEniEngineNotification(EcEniEngineCode code, params object[] args);
        }

        internal readonly IErrorHandler Handler;

        public EcAppInstance(IErrorHandler handler, EcDefaultFileIo io)
        {
            Handler = handler;
            EsiManager = new EcEsiManager(io, handler);
            EniFile = new EcEniFile(EsiManager);
            Configuration = new EcConfiguration(this);
        }

        public EcConfiguration Configuration { get; }
        public EcEmiManager EmiManager { get; } = new EcEmiManager();
        public EcEniFile EniFile { get; }
        public EcEsiManager EsiManager { get; }

        internal void Core(params object[] args)
        {
            Handler?.HandleCoreNotification(EcCoreCode.EcSoftIcCoreError, args);
        }

        internal void Eni(EcEniEngineCode code, params object[] args)
        {
            Handler?.HandleEniEngineNotification(code, args);
        }
    }

    public class EcEmiManager
    {
        public List<EcEmi> Emis { get; } = new List<EcEmi> { new EcEmi() };
    }

    /// <summary>Master description; property groups are indexed by name.</summary>
    public class EcEmi
    {
        public string Description { get; set; } = "EtherCAT Master";
        public byte[] ImageData16X14 { get; set; }
        public Dictionary<string, EcEmiProperty> RemoteSystemGrp { get; } = Group("IPAddress", "127.0.0.1", "Port", "1111", "MasterInstance", "0");
        public Dictionary<string, EcEmiProperty> MasterGrp { get; } = Group("MaxSlaveCount", "512");
        public Dictionary<string, EcEmiProperty> FeaturesGrp { get; } = Group("SoE", "true");
        public Dictionary<string, EcEmiProperty> DcGrp { get; } = Group("ClockAdjustment", "true");

        private static Dictionary<string, EcEmiProperty> Group(params string[] kv)
        {
            Dictionary<string, EcEmiProperty> d = new Dictionary<string, EcEmiProperty>();
            for (int i = 0; i < kv.Length; i += 2)
                d[kv[i]] = new EcEmiProperty { Value = kv[i + 1] };
            return d;
        }
    }

    public class EcEmiProperty
    {
        public enum EObject { optional, ObjectService }

        public string Value { get; set; }
        public bool Fixed { get; set; }

        /// <summary>True for "true"/"1", or when the value lists the object's name.</summary>
        public bool GetAsBoolean(EObject obj)
        {
            string v = (Value ?? "").ToLowerInvariant();
            return v == "true" || v == "1" || v.Contains(obj.ToString().ToLowerInvariant());
        }
    }

    public class EcConfiguration
    {
        private readonly EcAppInstance _App;
        private string _Root = "EtherCAT";

        internal EcConfiguration(EcAppInstance app)
        {
            _App = app;
        }

        public List<EcDevice> Devices { get; } = new List<EcDevice>();

        public EcDevice CreateDevice(EcEmi emi)
        {
            return new EcDevice(_App, emi);
        }

        public void AddDevice(EcDevice device)
        {
            Devices.Add(device);
        }

        public void RemoveDevice(EcDevice device)
        {
            device.Disconnect();
            Devices.Remove(device);
        }

        public void Reset()
        {
            Devices.Clear();
        }

        public void Load(Stream stream, string rootName)
        {
            XElement root = XDocument.Load(stream).Root;
            if (root.Name != rootName)
                root = root.Element(rootName) ?? throw new InvalidDataException("no " + rootName + " element");
            _Root = rootName;
            foreach (XElement x in root.Elements("Device"))
            {
                EcEmi emi = _App.EmiManager.Emis.FirstOrDefault(e => e.Description == (string)x.Attribute("Emi")) ?? _App.EmiManager.Emis[0];
                EcDevice d = new EcDevice(_App, emi);
                d.Load(x);
                Devices.Add(d);
            }
        }

        public void Save(Stream stream, bool compact)
        {
            new XElement(_Root, Devices.Select(d => d.ToXml())).Save(stream, compact ? SaveOptions.DisableFormatting : SaveOptions.None);
        }

        internal static XAttribute Att(string name, object value)
        {
            return value == null ? null : new XAttribute(name, value);
        }
    }

    public class EcDeviceCfgSettings
    {
        public enum MasterMode { Expert }
        public enum SettingsDcMode { BusShift, MasterShift }

        public class DeviceSettings
        {
            public MasterMode Mode { get; set; }
            public uint CycleTimeUs { get; set; } = 1000;
            public SettingsDcMode DcMode { get; set; }
            public bool ContinuousRunTimeMeasuring { get; set; }
            public bool SyncWindowMonitoring { get; set; }
            public bool SystemTime64Bit { get; set; }
        }

        public DeviceSettings Settings { get; private set; } = new DeviceSettings();

        public void Write(DeviceSettings settings, bool notify)
        {
            Settings = settings;
        }
    }

    /// <summary>
    /// One master with its slaves in bus order (line topology). Connect/Scan talk a line based
    /// text protocol to Emi.RemoteSystemGrp IPAddress:Port (loopback only), each request answered
    /// by lines ending with "END": "INFO n" -> "VERSION a.b.c.d", "STATE s [1]";
    /// "SCAN" -> "SLAVE vendor product revision" per slave; "MODULES address" -> "MODULE ident".
    /// </summary>
    public class EcDevice
    {
        public class DisabledSlave
        {
            public EcSlave Head { get; internal set; }
            public IEnumerable<EcSlave> Children { get; internal set; }
        }

        internal readonly EcAppInstance App;
        private TcpClient _Tcp;
        private StreamReader _In;
        private StreamWriter _Out;
        private string _Version;
        private int _State = 1;
        private bool _AllInState;

        internal EcDevice(EcAppInstance app, EcEmi emi)
        {
            App = app;
            Emi = emi;
            EniFile = app.EniFile;
            RootSlave = new EcSlave(this, null, 0, 0, 0) { IsRootSlave = true };
        }

        public string Name { get; set; }
        public List<EcSlave> Slaves { get; } = new List<EcSlave>();
        public EcSlave RootSlave { get; }
        public List<DisabledSlave> DisabledSlaves { get; } = new List<DisabledSlave>();
        public EcEmi Emi { get; }
        public EcEniFile EniFile { get; }
        public EcDeviceCfgSettings SettingsData { get; } = new EcDeviceCfgSettings();
        public bool IsConnected { get { return _Tcp != null && _Tcp.Connected; } }

        public bool Connect()
        {
            Disconnect();
            try
            {
                string host = Emi.RemoteSystemGrp["IPAddress"].Value;
                IPAddress ip = host == "localhost" ? IPAddress.Loopback : IPAddress.Parse(host);
                if (!IPAddress.IsLoopback(ip))
                    throw new InvalidOperationException("only loopback addresses are supported: " + host);
                _Tcp = new TcpClient();
                if (!_Tcp.ConnectAsync(ip, int.Parse(Emi.RemoteSystemGrp["Port"].Value)).Wait(3000))
                    throw new TimeoutException("no answer from " + host);
                _Tcp.ReceiveTimeout = 5000;
                _In = new StreamReader(_Tcp.GetStream(), Encoding.ASCII);
                _Out = new StreamWriter(_Tcp.GetStream(), Encoding.ASCII);
                foreach (string[] p in Request("INFO " + Emi.RemoteSystemGrp["MasterInstance"].Value))
                {
                    if (p[0] == "VERSION" && p.Length > 1)
                        _Version = p[1];
                    else if (p[0] == "STATE" && p.Length > 1)
                    {
                        _State = int.Parse(p[1]);
                        _AllInState = p.Length > 2 && p[2] == "1";
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Disconnect();
                App.Core("Connect", e.GetBaseException().Message);
                return false;
            }
        }

        public void Disconnect()
        {
            _Tcp?.Close();
            _Tcp = null;
            _Version = null;
            _State = 1;
            _AllInState = false;
        }

        private List<string[]> Request(string cmd)
        {
            _Out.Write(cmd + "\n");
            _Out.Flush();
            List<string[]> lines = new List<string[]>();
            DateTime end = DateTime.Now.AddSeconds(10);
            for (string l; (l = _In.ReadLine()?.Trim(' ', '\0', '\r', '\t')) != "END";)
            {
                if (l == null || l.StartsWith("ERROR") || DateTime.Now > end)
                    throw new IOException(l == null ? "connection closed" : l.StartsWith("ERROR") ? l : "no END from remote side");
                if (l.Length > 0)
                    lines.Add(l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            }
            return lines;
        }

        /// <summary>Reads the bus from the remote side; keeps the present slaves when the bus still matches them and clearAll is false.</summary>
        public bool Scan(bool upload, bool clearAll)
        {
            if (!IsConnected)
                return false;
            List<uint[]> found = new List<uint[]>();
            try
            {
                foreach (string[] p in Request("SCAN"))
                {
                    if (p[0] == "SLAVE" && p.Length > 3)
                        found.Add(new[] { EsiXml.Num(p[1]), EsiXml.Num(p[2]), EsiXml.Num(p[3]) });
                }
            }
            catch (Exception e)
            {
                App.Core("Scan", e.Message);
                return false;
            }
            bool same = !clearAll && found.Count == Slaves.Count
                && found.Select((f, i) => Slaves[i].VendorId == f[0] && Slaves[i].ProductCode == f[1] && Slaves[i].RevisionNo == f[2]).All(b => b);
            if (!same)
            {
                Slaves.Clear();
                foreach (uint[] f in found)
                {
                    EcSlave s = CreateSlave(f[0], f[1], f[2]);
                    if (s.EniSlave == null)
                        App.Eni(EcEniEngineCode.EcSoftIcEeEsiElementNotFound, string.Format("0x{0:X8}", f[0]), string.Format("0x{0:X8}", f[1]), string.Format("0x{0:X8}", f[2]));
                    Slaves.Add(s);
                }
                Renumber();
            }
            return true;
        }

        /// <summary>Asks the remote side which modules sit in the slave's slots and applies them.</summary>
        public bool ScanModulesAndUpdate(EcSlave slave)
        {
            EcSlaveCfgMdp mdp = slave.MdpData;
            if (!IsConnected || mdp.Slots.Count == 0)
                return false;
            try
            {
                List<uint> idents = Request("MODULES " + slave.Address).Where(p => p[0] == "MODULE" && p.Length > 1).Select(p => EsiXml.Num(p[1])).ToList();
                if (idents.Count == 0)
                    return false;
                for (int i = 0; i < mdp.Slots.Count; i++)
                {
                    mdp.ClearSlot(mdp.Slots[i], false);
                    if (i < idents.Count)
                        mdp.ApplySlot(mdp.Slots[i], mdp.FindModuleEntry(idents[i]), false);
                }
                return true;
            }
            catch (Exception e)
            {
                App.Core("ScanModules", slave.Address, e.Message);
                return false;
            }
        }

        /// <summary>CRC-32 over the device's project XML.</summary>
        public int GetConfigCheckSum()
        {
            uint c = 0xFFFFFFFF;
            foreach (byte b in Encoding.UTF8.GetBytes(ToXml().ToString(SaveOptions.DisableFormatting)))
            {
                c ^= b;
                for (int k = 0; k < 8; k++)
                    c = (c & 1) != 0 ? (c >> 1) ^ 0xEDB88320 : c >> 1;
            }
            return (int)~c;
        }

        /// <summary>1 INIT, 2 PREOP, 4 SAFEOP, 8 OP as last reported by the remote side (INIT when unknown).</summary>
        public int GetMasterState()
        {
            return _State;
        }

        public bool AreAllSlavesInMasterState()
        {
            return IsConnected && _AllInState;
        }

        /// <summary>Compares with the version reported by the remote side; false while it is unknown.</summary>
        public bool IsMasterVersionSmaller(string version, bool numeric)
        {
            if (string.IsNullOrEmpty(_Version))
                return false;
            int[] a = _Version.Split('.').Select(s => int.TryParse(s, out int n) ? n : 0).ToArray();
            int[] b = version.Split('.').Select(s => int.TryParse(s, out int n) ? n : 0).ToArray();
            for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
            {
                int x = i < a.Length ? a[i] : 0, y = i < b.Length ? b[i] : 0;
                if (x != y)
                    return x < y;
            }
            return false;
        }

        /// <summary>
        /// This stub writes a reduced ENI: the master name and cycle time, and for each slave its
        /// identity, addresses, process data bit ranges, assigned PDOs and CoE init commands. Both
        /// bool arguments are ignored. A full EtherCAT ENI also describes the cyclic frames and
        /// their commands, and this output has none.
        /// </summary>
        public bool GenerateEni(Stream stream, bool a, bool b)
        {
            try
            {
                XElement cfg = new XElement("Config", new XElement("Master", new XElement("Info", new XElement("Name", Name ?? "")),
                    new XElement("Cyclic", new XElement("CycleTime", SettingsData.Settings.CycleTimeUs))));
                for (int i = 0; i < Slaves.Count; i++)
                {
                    EcSlave s = Slaves[i];
                    XElement pd = new XElement("ProcessData");
                    foreach (bool input in new[] { false, true })
                    {
                        uint len = s.PdosData.Bits(input);
                        if (len > 0)
                            pd.Add(new XElement(input ? "Recv" : "Send", new XElement("BitStart", BaseBits(s, input)), new XElement("BitLength", len)));
                    }
                    pd.Add(s.PdosData.OutputPdos.Where(p => p.Assigned).Select(p => p.ToXml("RxPdo", 2)));
                    pd.Add(s.PdosData.InputPdos.Where(p => p.Assigned).Select(p => p.ToXml("TxPdo", 3)));
                    cfg.Add(new XElement("Slave",
                        new XElement("Info", new XElement("Name", s.Name ?? ""), new XElement("PhysAddr", s.Address), new XElement("AutoIncAddr", -i),
                            new XElement("VendorId", s.VendorId), new XElement("ProductCode", s.ProductCode), new XElement("RevisionNo", s.RevisionNo)),
                        pd,
                        new XElement("Mailbox", new XElement("CoE", new XElement("InitCmds", s.CoeData.InitCmds.Select(c => c.ToXml()))))));
                }
                new XElement("EtherCATConfig", cfg).Save(stream);
                return true;
            }
            catch (Exception e)
            {
                App.Eni(EcEniEngineCode.EcSoftIcEeWriteEniFileFailed, e.Message);
                return false;
            }
        }

        /// <summary>Replaces the slaves by those of an ENI file; slaves known to the ESI catalogue get their full description.</summary>
        public bool ImportEni(string path)
        {
            if (!File.Exists(path))
            {
                App.Eni(EcEniEngineCode.EcSoftIcEeFileNotFound, path);
                return false;
            }
            XElement cfg;
            try
            {
                cfg = EsiXml.Load(path).Element("Config") ?? throw new InvalidDataException("no Config element");
            }
            catch (Exception e)
            {
                App.Eni(EcEniEngineCode.EcSoftIcEeReadEniFileFailed, path, e.Message);
                return false;
            }
            try
            {
                List<EcSlave> list = new List<EcSlave>();
                foreach (XElement x in cfg.Elements("Slave"))
                {
                    XElement info = x.Element("Info");
                    EcSlave s = CreateSlave(EsiXml.Num(info.Element("VendorId")), EsiXml.Num(info.Element("ProductCode")), EsiXml.Num(info.Element("RevisionNo")));
                    s.Name = (string)info.Element("Name");
                    s.Address = EsiXml.Num(info.Element("PhysAddr"), (uint)(1001 + list.Count));
                    if (x.Element("ProcessData") != null)
                        s.PdosData.Restore(x.Element("ProcessData"), true);
                    foreach (XElement c in x.Descendants("InitCmd"))
                        s.CoeData.AddInitCmd(EcSlaveCfgCoe.InitCmd.FromXml(c));
                    list.Add(s);
                }
                Slaves.Clear();
                Slaves.AddRange(list);
                return true;
            }
            catch (Exception e)
            {
                App.Eni(EcEniEngineCode.EcSoftIcEeParseEniFileFailed, path, e.Message);
                return false;
            }
        }

        /// <summary>Builds a slave from the ESI catalogue (any revision if the exact one is missing), or a bare slave.</summary>
        public EcSlave CreateSlave(uint vendorId, uint productCode, uint revisionNo)
        {
            EcEniSlave eni = EniFile.FindEsiSlave(vendorId, productCode, revisionNo, true);
            return new EcSlave(this, eni, vendorId, productCode, revisionNo);
        }

        public void AddSlave(EcSlave slave)
        {
            Slaves.Add(slave);
            Renumber();
        }

        public void RemoveSlave(EcSlave slave, bool force)
        {
            if (Slaves.Remove(slave))
                Renumber();
        }

        internal void InsertAfter(EcSlave after, List<EcEniSlave> list)
        {
            int idx = after.IsRootSlave ? 0 : Slaves.IndexOf(after) + 1;
            foreach (EcEniSlave e in list)
            {
                if (e == null)
                    throw new ArgumentException("missing slave description");
                Slaves.Insert(idx++, new EcSlave(this, e, e.Source.VendorId, e.Source.ProductCode, e.Source.RevisionNo));
            }
            Renumber();
        }

        private void Renumber()
        {
            for (int i = 0; i < Slaves.Count; i++)
            {
                EcSlave s = Slaves[i];
                s.Address = (uint)(1001 + i);
                if (s.Name == null)
                    s.Name = string.Format("Slave_{0} [{1}]", s.Address, s.Type);
            }
        }

        /// <summary>Bit offset of the slave's inputs/outputs in the process image.</summary>
        internal uint BaseBits(EcSlave slave, bool input)
        {
            uint n = 0;
            foreach (EcSlave s in Slaves.TakeWhile(s => s != slave))
                n += s.PdosData.Bits(input);
            return n;
        }

        internal XElement ToXml()
        {
            EcDeviceCfgSettings.DeviceSettings st = SettingsData.Settings;
            return new XElement("Device", EcConfiguration.Att("Name", Name), new XAttribute("Emi", Emi.Description ?? ""),
                new XAttribute("Mode", st.Mode), new XAttribute("CycleTimeUs", st.CycleTimeUs), new XAttribute("DcMode", st.DcMode),
                new XAttribute("RunTimeMeasuring", st.ContinuousRunTimeMeasuring), new XAttribute("SyncWindowMonitoring", st.SyncWindowMonitoring),
                new XAttribute("SystemTime64Bit", st.SystemTime64Bit), Slaves.Select(s => s.ToXml()));
        }

        internal void Load(XElement x)
        {
            EcDeviceCfgSettings.DeviceSettings st = SettingsData.Settings;
            Name = (string)x.Attribute("Name");
            st.CycleTimeUs = (uint?)x.Attribute("CycleTimeUs") ?? 1000;
            st.DcMode = Enum.TryParse((string)x.Attribute("DcMode"), out EcDeviceCfgSettings.SettingsDcMode m) ? m : st.DcMode;
            st.ContinuousRunTimeMeasuring = (bool?)x.Attribute("RunTimeMeasuring") ?? false;
            st.SyncWindowMonitoring = (bool?)x.Attribute("SyncWindowMonitoring") ?? false;
            st.SystemTime64Bit = (bool?)x.Attribute("SystemTime64Bit") ?? false;
            foreach (XElement e in x.Elements("Slave"))
            {
                EcSlave s = CreateSlave(EsiXml.Num(e.Attribute("VendorId")), EsiXml.Num(e.Attribute("ProductCode")), EsiXml.Num(e.Attribute("RevisionNo")));
                s.Load(e);
                Slaves.Add(s);
            }
        }
    }

    public class EcSlave
    {
        public class SlavePort
        {
            public enum PortName { A, B, C, D, MDP }
            public enum PortType { None, EBus, MII, Backplane }

            internal EcSlave Owner;

            public PortName Name { get; internal set; }
            public PortType Type { get; internal set; }
            public bool IsOutput { get { return Name != PortName.A; } }

            /// <summary>Line topology: port A leads to the previous slave (or the master), port B to the next one.</summary>
            public EcSlave ConnectedSlave
            {
                // Only ports A and B ever lead to a slave, taken from the neighbours in list
                // order. Ports C, D and MDP always give null. The stub therefore models a plain
                // line, whereas in EtherCAT ports C and D can start branches of a tree.
                get
                {
                    List<EcSlave> list = Owner.Device.Slaves;
                    int idx = Owner.IsRootSlave ? -1 : list.IndexOf(Owner);
                    if (Name == PortName.A)
                        return idx == 0 ? Owner.Device.RootSlave : idx > 0 ? list[idx - 1] : null;
                    return Name == PortName.B && (Owner.IsRootSlave || idx >= 0) && idx + 1 < list.Count ? list[idx + 1] : null;
                }
            }
        }

        internal EcSlave(EcDevice device, EcEniSlave eni, uint vendorId, uint productCode, uint revisionNo)
        {
            Device = device;
            EniSlave = eni;
            VendorId = vendorId;
            ProductCode = productCode;
            RevisionNo = revisionNo;
            XElement x = eni?.Source.Xml;
            Type = (string)x?.Element("Type") ?? "";
            Description = eni?.Source.Name ?? "";
            VendorName = eni?.Source.File.VendorName;
            EsiFileName = eni?.Source.File.FileName;
            string phys = (string)x?.Attribute("Physics") ?? "YY";
            for (int i = 0; i < phys.Length && i < 4; i++)
            {
                if (phys[i] != ' ')
                    Ports.Add(new SlavePort { Owner = this, Name = (SlavePort.PortName)i, Type = phys[i] == 'K' ? SlavePort.PortType.EBus : SlavePort.PortType.MII });
            }
            VariablesData = new EcSlaveCfgVariables(this);
            PdosData = new EcSlaveCfgPdo(eni);
            CoeData = new EcSlaveCfgCoe(x);
            DcData = new EcSlaveCfgDc(x, device);
            MdpData = new EcSlaveCfgMdp(this, eni);
        }

        private string _Name;

        public uint Address { get; set; }
        /// <summary>The root slave's name is its device's.</summary>
        public string Name { get { return IsRootSlave ? Device.Name : _Name; } set { if (IsRootSlave) Device.Name = value; else _Name = value; } }
        public string Type { get; }
        public string Description { get; }
        /// <summary>The name with the slave's type in brackets after it when the name has none ("Name [Type]", read between the brackets).</summary>
        public string DisplayName { get { return IsRootSlave || Name == null || Name.Contains("[") && Name.Contains("]") ? Name : Name + " [" + Type + "]"; } }
        public string VendorName { get; }
        public uint VendorId { get; }
        public uint ProductCode { get; }
        public uint RevisionNo { get; }
        public string EsiFileName { get; }
        public EcDevice Device { get; }
        public EcEniSlave EniSlave { get; }
        public bool IsDisabled { get { return false; } }
        public bool IsRootSlave { get; internal set; }
        public bool LinkedCopyLinkSlave { get { return false; } }
        public EcSlaveCfgVariables VariablesData { get; }
        public EcSlaveCfgPdo PdosData { get; }
        public EcSlaveCfgCoe CoeData { get; }
        public EcSlaveCfgDc DcData { get; }
        public EcSlaveCfgMdp MdpData { get; }
        public EcSlaveCfgSettings SettingsData { get; } = new EcSlaveCfgSettings();
        public List<SlavePort> Ports { get; } = new List<SlavePort>();

        public EcEniSlave.SlavePort.PortType GetPortPhysics(SlavePort.PortName name)
        {
            SlavePort p = Ports.FirstOrDefault(q => q.Name == name);
            return p == null ? EcEniSlave.SlavePort.PortType.None : (EcEniSlave.SlavePort.PortType)(int)p.Type;
        }

        public bool CanAppendSlaves()
        {
            return Ports.Any(p => p.IsOutput && p.ConnectedSlave == null);
        }

        public bool CanInsertAfterSlaves()
        {
            return Ports.Any(p => p.IsOutput);
        }

        /// <summary>
        /// The port and force arguments are ignored. The new slaves always go straight after this
        /// slave in the list, or at the front for the root slave, so they cannot be hung on a
        /// chosen branch port as EtherCAT allows.
        /// </summary>
        public void AppendSlaves(List<EcEniSlave> slaves, SlavePort.PortName port, bool force)
        {
            Device.InsertAfter(this, slaves);
        }

        public void InsertAfterSlaves(List<EcEniSlave> slaves, SlavePort.PortName port)
        {
            Device.InsertAfter(this, slaves);
        }

        public IEnumerable<EcSlave> GetSlaveToRemove()
        {
            return IsRootSlave ? null : new[] { this };
        }

        public bool IsSupportedByEniSlave(EcEniSlave.EFeature feature)
        {
            return EniSlave != null && EniSlave.Has(feature);
        }

        internal XElement ToXml()
        {
            return new XElement("Slave", new XAttribute("Address", Address), EcConfiguration.Att("Name", Name),
                new XAttribute("VendorId", VendorId), new XAttribute("ProductCode", ProductCode), new XAttribute("RevisionNo", RevisionNo),
                EcConfiguration.Att("EsiFile", EsiFileName), new XAttribute("MailboxPollingPeriod", SettingsData.Settings.MailboxPollingPeriod),
                MdpData.Slots.Select((sl, i) => sl.IsModuleAssigned ? new XElement("Slot", new XAttribute("Index", i), new XAttribute("ModuleIdent", sl.ModuleEntry.ModuleIdent)) : null),
                PdosData.InputPdos.Select(p => p.ToXml("TxPdo", null)), PdosData.OutputPdos.Select(p => p.ToXml("RxPdo", null)),
                CoeData.InitCmds.Select(c => c.ToXml()), DcData.ToXml());
        }

        internal void Load(XElement x)
        {
            Address = (uint?)x.Attribute("Address") ?? 0;
            Name = (string)x.Attribute("Name");
            SettingsData.Settings.MailboxPollingPeriod = (int?)x.Attribute("MailboxPollingPeriod") ?? 0;
            foreach (XElement sl in x.Elements("Slot"))
            {
                int i = (int)sl.Attribute("Index");
                if (i < MdpData.Slots.Count)
                    MdpData.ApplySlot(MdpData.Slots[i], MdpData.FindModuleEntry((uint)sl.Attribute("ModuleIdent")), false);
            }
            PdosData.Restore(x, false);
            foreach (XElement c in x.Elements("InitCmd"))
                CoeData.AddInitCmd(EcSlaveCfgCoe.InitCmd.FromXml(c));
            DcData.Load(x.Element("Dc"));
        }
    }

    public class EcSlaveCfgSettings
    {
        public class SlaveSettings
        {
            public int MailboxPollingPeriod { get; set; }
        }

        public SlaveSettings Settings { get; private set; } = new SlaveSettings();

        public void Write(SlaveSettings settings, bool notify)
        {
            Settings = settings;
        }
    }

    /// <summary>Process image variables of the assigned PDO entries; offsets and sizes in bits.</summary>
    public class EcSlaveCfgVariables
    {
        public class Variable
        {
            public string Name { get; internal set; }
            public string FullName { get; internal set; }
            public string DataType { get; internal set; }
            public bool IsAlignmentEntry { get; internal set; }
            public bool IsInput { get; internal set; }
            public uint Offset { get; internal set; }
            public uint Size { get; internal set; }
            public uint PdoIndex { get; internal set; }
            public uint PdoEntryIndex { get; internal set; }
            public uint PdoEntrySubIndex { get; internal set; }
            public EcSlaveCfgPdo.Pdo Pdo { get; internal set; }
            public EcSlaveCfgPdo.PdoEntry PdoEntry { get; internal set; }
        }

        private readonly EcSlave _Slave;

        internal EcSlaveCfgVariables(EcSlave slave)
        {
            _Slave = slave;
        }

        public List<Variable> Variables
        {
            get
            {
                List<Variable> list = new List<Variable>();
                foreach (bool input in new[] { true, false })
                {
                    uint off = _Slave.Device.BaseBits(_Slave, input);
                    foreach (EcSlaveCfgPdo.Pdo p in (input ? _Slave.PdosData.InputPdos : _Slave.PdosData.OutputPdos).Where(p => p.Assigned))
                    {
                        foreach (EcSlaveCfgPdo.PdoEntry e in p.PdoEntries)
                        {
                            list.Add(new Variable
                            {
                                Name = e.Name, FullName = _Slave.Name + "." + p.Name + "." + e.Name, DataType = e.Datatype, IsAlignmentEntry = e.Index == 0,
                                IsInput = input, Offset = off, Size = e.BitLen, PdoIndex = p.Index, PdoEntryIndex = e.Index, PdoEntrySubIndex = e.Subindex, Pdo = p, PdoEntry = e
                            });
                            off += e.BitLen;
                        }
                    }
                }
                return list;
            }
        }
    }

    /// <summary>PDOs of a slave: inputs are the TxPdos, outputs the RxPdos; only assigned PDOs reach the process image.</summary>
    public class EcSlaveCfgPdo
    {
        public enum ESwapDataType { None }

        public class PdoEntry
        {
            public string Name { get; set; }
            public string Datatype { get; set; }
            public uint Index { get; set; }
            public uint Subindex { get; set; }
            public uint BitLen { get; set; }
            public ESwapDataType SwapData { get; set; }
        }

        public class Pdo
        {
            public uint Index { get; internal set; }
            public bool Assigned { get; internal set; }

            internal Pdo(EcEniSlavePdo.Pdo p)
            {
                Index = p.Index;
                Name = p.Name;
                Sm = p.Sm;
                Assigned = p.Assigned;
                PdoEntries = p.PdoEntries.Select(e => new PdoEntry { Name = e.Name, Datatype = e.DataType, Index = e.Index, Subindex = e.Subindex ?? 0, BitLen = e.BitLen }).ToList();
            }

            public List<PdoEntry> PdoEntries { get; internal set; }
            public uint? Sm { get; internal set; }
            public string Name { get; internal set; }

            internal XElement ToXml(string tag, uint? defaultSm)
            {
                return new XElement(tag, EcConfiguration.Att("Sm", Sm ?? defaultSm), new XAttribute("Assigned", Assigned),
                    new XElement("Index", "#x" + Index.ToString("X4")), new XElement("Name", Name ?? ""),
                    PdoEntries.Select(e => new XElement("Entry", new XElement("Index", "#x" + e.Index.ToString("X4")), new XElement("SubIndex", e.Subindex),
                        new XElement("BitLen", e.BitLen), new XElement("Name", e.Name ?? ""), new XElement("DataType", e.Datatype ?? ""))));
            }
        }

        internal EcSlaveCfgPdo(EcEniSlave eni)
        {
            if (eni == null)
                return;
            InputPdos.AddRange(eni.PdosData.InputPdos.Select(p => new Pdo(p)));
            OutputPdos.AddRange(eni.PdosData.OutputPdos.Select(p => new Pdo(p)));
        }

        public List<Pdo> InputPdos { get; } = new List<Pdo>();
        public List<Pdo> OutputPdos { get; } = new List<Pdo>();

        public void ChangeAssignment(Pdo pdo, bool assign, bool notify)
        {
            pdo.Assigned = assign;
        }

        public void Write(Pdo pdo, List<uint> excludedPdos, List<PdoEntry> entries, bool notify)
        {
            pdo.PdoEntries = new List<PdoEntry>(entries);
        }

        internal uint Bits(bool input)
        {
            return (uint)(input ? InputPdos : OutputPdos).Where(p => p.Assigned).SelectMany(p => p.PdoEntries).Sum(e => (long)e.BitLen);
        }

        /// <summary>Takes the PDOs of a project/ENI element: known ones are updated, others added; in an ENI only listed PDOs stay assigned.</summary>
        internal void Restore(XElement x, bool eni)
        {
            foreach (bool input in new[] { true, false })
            {
                List<Pdo> list = input ? InputPdos : OutputPdos;
                if (eni)
                    list.ForEach(p => p.Assigned = false);
                foreach (EcEniSlavePdo.Pdo p in EcEniSlavePdo.Parse(x, input ? "TxPdo" : "RxPdo"))
                {
                    Pdo old = list.FirstOrDefault(q => q.Index == p.Index);
                    Pdo pdo = new Pdo(p);
                    if (old == null)
                        list.Add(pdo);
                    else
                    {
                        old.PdoEntries = pdo.PdoEntries;
                        old.Sm = pdo.Sm;
                        old.Assigned = pdo.Assigned;
                    }
                }
            }
        }
    }

    /// <summary>CoE object dictionary (from the ESI dictionary) and the CoE init commands.</summary>
    public class EcSlaveCfgCoe
    {
        public class OdEntry
        {
            public uint Index { get; internal set; }
            public string Name { get; internal set; }
            public List<OdSubEntry> SubEntries { get; } = new List<OdSubEntry>();
        }

        public class OdSubEntry
        {
            public uint SubIndex { get; internal set; }
            public List<EcEniSlaveCoe.ECoeOdFlags> Flags { get; } = new List<EcEniSlaveCoe.ECoeOdFlags>();
            public string Name { get; internal set; }
            public EcEniCoeOdDataType Type { get; internal set; }
            public byte[] Value { get; internal set; }
            public OdEntry Parent { get; internal set; }
            public string TypeAsString { get; internal set; }
            public string FlagsAsString { get; internal set; }

            public string ValueAsString
            {
                get
                {
                    if (Value == null)
                        return "";
                    if (Type == EcEniCoeOdDataType.STRING || Type == EcEniCoeOdDataType.VISIBLESTRING)
                        return Encoding.ASCII.GetString(Value).TrimEnd('\0');
                    if (Value.Length > 8)
                        return EsiXml.Hex(Value);
                    ulong v = 0;
                    for (int i = Value.Length - 1; i >= 0; i--)
                        v = (v << 8) | Value[i];
                    return "0x" + v.ToString("X" + Value.Length * 2);
                }
            }
        }

        public class InitCmd
        {
            public uint Ccs { get; set; }
            public string Comment { get; set; }
            public bool CompleteAccess { get; set; }
            public byte[] Data { get; set; }
            public uint Index { get; set; }
            public uint SubIndex { get; set; }
            public List<EcSlaveCfgInitCmd.ETransition> Transition { get; } = new List<EcSlaveCfgInitCmd.ETransition>();

            internal XElement ToXml()
            {
                return new XElement("InitCmd", new XAttribute("CompleteAccess", CompleteAccess), Transition.Select(t => new XElement("Transition", t)),
                    new XElement("Ccs", Ccs), new XElement("Index", "#x" + Index.ToString("X4")), new XElement("SubIndex", SubIndex),
                    new XElement("Data", EsiXml.Hex(Data)), new XElement("Comment", Comment ?? ""));
            }

            internal static InitCmd FromXml(XElement x)
            {
                InitCmd c = new InitCmd
                {
                    Ccs = EsiXml.Num(x.Element("Ccs")), Comment = (string)x.Element("Comment"), CompleteAccess = EsiXml.Bool(x.Attribute("CompleteAccess")),
                    Data = EsiXml.Hex((string)x.Element("Data")), Index = EsiXml.Num(x.Element("Index")), SubIndex = EsiXml.Num(x.Element("SubIndex"))
                };
                foreach (XElement t in x.Elements("Transition"))
                {
                    if (Enum.TryParse(t.Value, out EcSlaveCfgInitCmd.ETransition tr))
                        c.Transition.Add(tr);
                }
                return c;
            }
        }

        private readonly List<InitCmd> _InitCmds = new List<InitCmd>();

        internal EcSlaveCfgCoe(XElement device)
        {
            XElement dict = device?.Element("Profile")?.Element("Dictionary");
            if (dict == null)
                return;
            Dictionary<string, XElement> types = new Dictionary<string, XElement>();
            foreach (XElement t in dict.Element("DataTypes")?.Elements("DataType") ?? Enumerable.Empty<XElement>())
                types[(string)t.Element("Name") ?? ""] = t;
            foreach (XElement o in dict.Element("Objects")?.Elements("Object") ?? Enumerable.Empty<XElement>())
            {
                OdEntry od = new OdEntry { Index = EsiXml.Num(o.Element("Index")), Name = (string)o.Element("Name") ?? "" };
                string type = (string)o.Element("Type") ?? "";
                List<XElement> subs = types.TryGetValue(type, out XElement dt) ? dt.Elements("SubItem").ToList() : new List<XElement>();
                List<XElement> infos = o.Element("Info")?.Elements("SubItem").ToList() ?? new List<XElement>();
                for (int i = 0; i < subs.Count; i++)
                {
                    string name = (string)subs[i].Element("Name");
                    XElement info = infos.FirstOrDefault(n => (string)n.Element("Name") == name);
                    AddSub(od, EsiXml.Num(subs[i].Element("SubIdx"), (uint)i), name, (string)subs[i].Element("Type"), subs[i].Element("Flags") ?? o.Element("Flags"), info?.Element("Info"));
                }
                if (subs.Count == 0)
                    AddSub(od, 0, od.Name, type, o.Element("Flags"), o.Element("Info"));
                OdEntries.Add(od);
            }
        }

        private static void AddSub(OdEntry od, uint subIndex, string name, string type, XElement flags, XElement info)
        {
            string acc = ((string)flags?.Element("Access") ?? "ro").ToLowerInvariant(), map = ((string)flags?.Element("PdoMapping") ?? "").ToUpperInvariant();
            OdSubEntry s = new OdSubEntry
            {
                Parent = od, SubIndex = subIndex, Name = name ?? "", TypeAsString = type ?? "", Type = EsiXml.OdType(type),
                Value = EsiXml.Hex((string)info?.Element("DefaultData")), FlagsAsString = map.Length > 0 ? acc + ", " + map : acc
            };
            bool r = acc.Contains("r"), w = acc.Contains("w");
            if (r)
                s.Flags.Add(EcEniSlaveCoe.ECoeOdFlags.Read);
            s.Flags.Add(r && w ? EcEniSlaveCoe.ECoeOdFlags.ReadWrite : r ? EcEniSlaveCoe.ECoeOdFlags.ReadOnly : EcEniSlaveCoe.ECoeOdFlags.WriteOnly);
            if (r && w)
                s.Flags.Add(EcEniSlaveCoe.ECoeOdFlags.WriteOnly);
            if (map.Contains("R"))
                s.Flags.AddRange(new[] { EcEniSlaveCoe.ECoeOdFlags.Rxpdo, EcEniSlaveCoe.ECoeOdFlags.RxPDO, EcEniSlaveCoe.ECoeOdFlags.MappableRx });
            if (map.Contains("T"))
                s.Flags.AddRange(new[] { EcEniSlaveCoe.ECoeOdFlags.Txpdo, EcEniSlaveCoe.ECoeOdFlags.TxPDO, EcEniSlaveCoe.ECoeOdFlags.MappableTx });
            od.SubEntries.Add(s);
        }

        public List<OdEntry> OdEntries { get; } = new List<OdEntry>();
        public IEnumerable<InitCmd> InitCmds { get { return _InitCmds; } }

        /// <summary>Adds the command, replacing one with the same index and subindex.</summary>
        public void AddInitCmd(InitCmd cmd)
        {
            _InitCmds.RemoveAll(c => c.Index == cmd.Index && c.SubIndex == cmd.SubIndex);
            _InitCmds.Add(cmd);
        }

        public void RemoveInitCmd(InitCmd cmd)
        {
            _InitCmds.Remove(cmd);
        }
    }

    public static class EcSlaveCfgInitCmd
    {
        /// <summary>
        /// Only the PS transition (PREOP to SAFEOP) exists here, so InitCmd.FromXml drops any other
        /// Transition text. EtherCAT init commands can also be bound to other transitions, such as
        /// IP or SO.
        /// </summary>
        public enum ETransition { PS }
    }

    /// <summary>DC operation modes from the ESI (Dc/OpMode) plus one user defined mode; times in microseconds.</summary>
    public class EcSlaveCfgDc
    {
        public enum ECylceTime { CT_OFF, CT_SYNC0, CT_MULTIPLE, CT_USER }

        /// <summary>In CT_MULTIPLE (Sync1 also CT_SYNC0) the cycle time follows its base, the current bus cycle (Sync0's cycle).</summary>
        public class SyncUnit
        {
            internal Func<double> Base;
            private double _Time, _SetBase;

            public double CycleTime
            {
                get { return (Mode == ECylceTime.CT_MULTIPLE || Mode == ECylceTime.CT_SYNC0) && _SetBase > 0 ? _Time * Base() / _SetBase : _Time; }
                set { _Time = value; _SetBase = Base(); }
            }
            public ECylceTime Mode { get; set; }
            public double ShiftTime { get; set; }
        }

        public class OpModeEntry
        {
            internal OpModeEntry(EcDevice device)
            {
                SyncUnit0.Base = () => device.SettingsData.Settings.CycleTimeUs;
                SyncUnit1.Base = () => SyncUnit1.Mode == ECylceTime.CT_SYNC0 ? SyncUnit0.CycleTime : device.SettingsData.Settings.CycleTimeUs;
            }

            public string Name { get; internal set; }
            public string Description { get; internal set; }
            public bool IsUserDefined { get; internal set; }
            public bool UseSyncUnits { get; set; }
            public SyncUnit SyncUnit0 { get; } = new SyncUnit();
            public SyncUnit SyncUnit1 { get; } = new SyncUnit();
        }

        public class DcSettings
        {
            public OpModeEntry OpMode { get; set; }
        }

        internal EcSlaveCfgDc(XElement device, EcDevice owner)
        {
            foreach (XElement m in device?.Element("Dc")?.Elements("OpMode") ?? Enumerable.Empty<XElement>())
            {
                uint aa = EsiXml.Num(m.Element("AssignActivate"));
                OpModeEntry e = new OpModeEntry(owner) { Name = (string)m.Element("Name") ?? "", Description = (string)m.Element("Desc") ?? (string)m.Element("Name"), UseSyncUnits = aa != 0 };
                InitSync(e.SyncUnit0, (aa & 0x200) != 0, m.Element("CycleTimeSync0"), m.Element("ShiftTimeSync0"), ECylceTime.CT_MULTIPLE);
                InitSync(e.SyncUnit1, (aa & 0x400) != 0, m.Element("CycleTimeSync1"), m.Element("ShiftTimeSync1"), ECylceTime.CT_SYNC0);
                OpModes.Add(e);
            }
            if (OpModes.Count == 0)
                OpModes.Add(new OpModeEntry(owner) { Name = "FreeRun", Description = "FreeRun/SM-Synchron" });
            OpModes.Add(new OpModeEntry(owner) { Name = "UserDefined", Description = "User defined", IsUserDefined = true });
            Settings.OpMode = OpModes[0];
        }

        private static void InitSync(SyncUnit u, bool on, XElement cycle, XElement shift, ECylceTime mode)
        {
            if (!on)
                return;
            double f = (double?)cycle?.Attribute("Factor") ?? 1;
            u.Mode = mode;
            u.CycleTime = (f > 0 ? f : 1) * u.Base();
            u.ShiftTime = EsiXml.Num(shift) / 1000.0;
        }

        public List<OpModeEntry> OpModes { get; } = new List<OpModeEntry>();
        public DcSettings Settings { get; private set; } = new DcSettings();

        public void Write(DcSettings settings, bool notify)
        {
            Settings = settings;
        }

        /// <summary>A user defined mode starts from the values of the mode it replaces.</summary>
        public static void UpdateUserDefinedOpMode(OpModeEntry oldMode, OpModeEntry newMode)
        {
            if (oldMode == null || newMode == null || oldMode == newMode || !newMode.IsUserDefined)
                return;
            newMode.UseSyncUnits = oldMode.UseSyncUnits;
            Copy(oldMode.SyncUnit0, newMode.SyncUnit0);
            Copy(oldMode.SyncUnit1, newMode.SyncUnit1);
        }

        private static void Copy(SyncUnit from, SyncUnit to)
        {
            to.Mode = from.Mode;
            to.CycleTime = from.CycleTime;
            to.ShiftTime = from.ShiftTime;
        }

        internal XElement ToXml()
        {
            OpModeEntry m = Settings.OpMode;
            return m == null ? null : new XElement("Dc", new XAttribute("OpMode", m.Name), new XAttribute("UseSyncUnits", m.UseSyncUnits),
                SyncXml("Sync0", m.SyncUnit0), SyncXml("Sync1", m.SyncUnit1));
        }

        private static XElement SyncXml(string tag, SyncUnit u)
        {
            return new XElement(tag, new XAttribute("Mode", u.Mode), new XAttribute("CycleTime", u.CycleTime), new XAttribute("ShiftTime", u.ShiftTime));
        }

        internal void Load(XElement x)
        {
            OpModeEntry m = OpModes.FirstOrDefault(o => o.Name == (string)x?.Attribute("OpMode"));
            if (m == null)
                return;
            Settings.OpMode = m;
            m.UseSyncUnits = (bool?)x.Attribute("UseSyncUnits") ?? m.UseSyncUnits;
            foreach (SyncUnit u in new[] { m.SyncUnit0, m.SyncUnit1 })
            {
                XElement s = x.Element(u == m.SyncUnit0 ? "Sync0" : "Sync1");
                if (s == null)
                    continue;
                u.Mode = Enum.TryParse((string)s.Attribute("Mode"), out ECylceTime t) ? t : u.Mode;
                u.CycleTime = (double?)s.Attribute("CycleTime") ?? u.CycleTime;
                u.ShiftTime = (double?)s.Attribute("ShiftTime") ?? u.ShiftTime;
            }
        }
    }

    /// <summary>Modular device profile: slots of the ESI device and the modules of its ESI file.</summary>
    public class EcSlaveCfgMdp
    {
        public class ModuleEntry
        {
            public string ModuleType { get; internal set; }
            public string ModuleName { get; internal set; }
            public uint ModuleIdent { get; internal set; }
            public byte[] ImageData { get; internal set; }
            internal XElement Xml;
        }

        public class Module
        {
            public List<ModuleEntry> ModuleEntries { get; } = new List<ModuleEntry>();
        }

        public class SlotModule
        {
            public string Name { get; internal set; }
            public ModuleEntry ModuleEntry { get; internal set; }
        }

        public class Slot
        {
            public string Name { get; internal set; }
            public byte[] ImageData { get; internal set; }
            public ModuleEntry ModuleEntry { get; internal set; }
            public bool IsModuleAssigned { get { return ModuleEntry != null; } }
            internal SlotModule Pair;
            internal readonly List<EcSlaveCfgPdo.Pdo> Pdos = new List<EcSlaveCfgPdo.Pdo>();
        }

        private readonly EcSlave _Slave;
        private readonly uint _PdoIncrement = 1, _IndexIncrement = 0x800;

        internal EcSlaveCfgMdp(EcSlave slave, EcEniSlave eni)
        {
            _Slave = slave;
            Module all = new Module();
            XElement slots = eni?.Source.Xml.Element("Slots");
            if (slots != null)
            {
                _PdoIncrement = EsiXml.Num(slots.Attribute("SlotPdoIncrement"), 1);
                _IndexIncrement = EsiXml.Num(slots.Attribute("SlotIndexIncrement"), 0x800);
                foreach (XElement s in slots.Elements("Slot"))
                {
                    uint max = Math.Max(1, EsiXml.Num(s.Attribute("MaxInstances"), 1));
                    for (uint i = 1; i <= max; i++)
                        Slots.Add(new Slot { Name = (string)s.Element("Name") + (max > 1 ? " " + i : ""), ImageData = EcBaseGdi.Image(s) });
                }
                foreach (XElement m in eni.Source.File.Root.Element("Descriptions")?.Element("Modules")?.Elements("Module") ?? Enumerable.Empty<XElement>())
                {
                    XElement t = m.Element("Type");
                    all.ModuleEntries.Add(new ModuleEntry { ModuleType = (string)t, ModuleName = (string)m.Element("Name"), ModuleIdent = EsiXml.Num(t?.Attribute("ModuleIdent")), ImageData = EcBaseGdi.Image(m), Xml = m });
                }
            }
            Modules = (all.ModuleEntries.Count > 0 ? new List<Module> { all } : new List<Module>()).AsReadOnly();
        }

        public List<Slot> Slots { get; } = new List<Slot>();
        public ReadOnlyCollection<Module> Modules { get; }
        public List<SlotModule> SlotModulePairs { get { return Slots.Where(s => s.IsModuleAssigned).Select(s => s.Pair).ToList(); } }

        /// <summary>Puts the module into the slot and adds its PDOs (indexes shifted by the slot position).</summary>
        public void ApplySlot(Slot slot, ModuleEntry entry, bool notify)
        {
            ClearSlot(slot, false);
            if (slot == null || entry == null)
                return;
            uint n = (uint)Slots.IndexOf(slot);
            slot.ModuleEntry = entry;
            slot.Pair = new SlotModule { Name = slot.Name, ModuleEntry = entry };
            foreach (bool input in new[] { true, false })
            {
                foreach (EcEniSlavePdo.Pdo p in EcEniSlavePdo.Parse(entry.Xml, input ? "TxPdo" : "RxPdo"))
                {
                    EcSlaveCfgPdo.Pdo pdo = new EcSlaveCfgPdo.Pdo(p) { Assigned = true };
                    pdo.Index += n * _PdoIncrement;
                    pdo.PdoEntries.Where(e => e.Index != 0).ToList().ForEach(e => e.Index += n * _IndexIncrement);
                    slot.Pdos.Add(pdo);
                    (input ? _Slave.PdosData.InputPdos : _Slave.PdosData.OutputPdos).Add(pdo);
                }
            }
        }

        public void ClearSlot(Slot slot, bool notify)
        {
            if (slot == null)
                return;
            foreach (EcSlaveCfgPdo.Pdo p in slot.Pdos)
            {
                _Slave.PdosData.InputPdos.Remove(p);
                _Slave.PdosData.OutputPdos.Remove(p);
            }
            slot.Pdos.Clear();
            slot.ModuleEntry = null;
            slot.Pair = null;
        }

        public ModuleEntry FindModuleEntry(uint moduleIdent)
        {
            return Modules.SelectMany(m => m.ModuleEntries).FirstOrDefault(m => m.ModuleIdent == moduleIdent);
        }

        public int GetLastUsedSlotIdx()
        {
            return Slots.FindLastIndex(s => s.IsModuleAssigned);
        }
    }
}
