// Stand-in for the outside EtherCAT configuration engine, ESI side: reads the slave description
// (ESI) XML files of the EsiPath folder into a catalogue and slave templates.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using EcCore;

namespace EcEniEngine
{
    public enum EcEniEngineCode
    {
        EcSoftIcEeMinor, EcSoftIcEeBase, EcSoftIcEeFileNotFound, EcSoftIcEeWriteEniFileFailed, EcSoftIcEeReadEniFileFailed,
        EcSoftIcEeLoadCacheFailed, EcSoftIcEeReadEsiDirectoryFailed, EcSoftIcEeParseEniFileFailed, EcSoftIcEeEsiElementNotFound,
        EcSoftIcEeFracturedEsiFile
    }

    public enum EcEniCoeOdDataType
    {
        BOOLEAN, BYTE, WORD, DWORD, LWORD, DOUBLEWORD, SHORT, INTEGER, INT8, INT16, INT32, INT64, INTEGER16, INTEGER32, INTEGER64,
        USINT, UDINT, ULINT, DINT, LINT, REAL32, REAL64, STRING, VISIBLESTRING, OCTETSTRING, ARRAY_OF_INT,
        BIT1, BIT2, BIT3, BIT4, BIT5, BIT6, BIT7, BIT8, BITARR8
    }

    public static class EcEniSlaveCoe
    {
        public enum ECoeOdFlags
        {
            Read, ReadOnly, ReadWrite, WriteOnly, RxPDO, TxPDO, MappableRx, MappableTx,
            Rxpdo, Txpdo, Variable, RxpdoVariable, TxpdoVariable, RxpdoTxpdoVariable, TxpdoRxpdoVariable, RxpdoTxpdoWriteVariable
        }
    }

    /// <summary>Image hook: the program installs its own encoder for the 16x14 bitmaps.</summary>
    public abstract class EcBaseGdi
    {
        public static EcBaseGdi Current { get; set; }

        public virtual byte[] EncodeImage(byte[] imageData)
        {
            return imageData;
        }

        internal static byte[] Image(XElement x)
        {
            byte[] b = EsiXml.Hex((string)x?.Element("ImageData16x14"));
            try
            {
                return b == null || Current == null ? b : Current.EncodeImage(b);
            }
            catch (Exception)
            {
                return b;
            }
        }
    }

    internal static class EsiXml
    {
        /// <summary>ESI numbers: "#x1A00", "0x1A00" or decimal.</summary>
        internal static uint Num(string s, uint def = 0)
        {
            s = s?.Trim();
            if (string.IsNullOrEmpty(s))
                return def;
            if (s.StartsWith("#x") || s.StartsWith("0x") || s.StartsWith("0X"))
                return uint.Parse(s.Substring(2), NumberStyles.HexNumber);
            return (uint)long.Parse(s, CultureInfo.InvariantCulture);
        }

        internal static uint Num(XObject x, uint def = 0)
        {
            return Num(x is XElement e ? e.Value : (x as XAttribute)?.Value, def);
        }

        internal static bool Bool(XAttribute a)
        {
            return a != null && (a.Value == "1" || a.Value.Equals("true", StringComparison.OrdinalIgnoreCase));
        }

        internal static byte[] Hex(string s)
        {
            s = s?.Trim();
            if (string.IsNullOrEmpty(s))
                return null;
            byte[] b = new byte[s.Length / 2];
            for (int i = 0; i < b.Length; i++)
                b[i] = Convert.ToByte(s.Substring(i * 2, 2), 16);
            return b;
        }

        internal static string Hex(byte[] b)
        {
            return b == null ? "" : BitConverter.ToString(b).Replace("-", "");
        }

        internal static XElement Load(string path)
        {
            XDocument doc = XDocument.Load(path);
            foreach (XElement x in doc.Descendants())
                x.Name = x.Name.LocalName;
            return doc.Root;
        }

        internal static EcEniCoeOdDataType OdType(string t)
        {
            t = (t ?? "").ToUpperInvariant();
            switch (t)
            {
                case "BOOL": return EcEniCoeOdDataType.BOOLEAN;
                case "SINT": return EcEniCoeOdDataType.INT8;
                case "INT": return EcEniCoeOdDataType.INT16;
                case "UINT": return EcEniCoeOdDataType.WORD;
                case "REAL": return EcEniCoeOdDataType.REAL32;
                case "LREAL": return EcEniCoeOdDataType.REAL64;
            }
            if (t.StartsWith("STRING"))
                return EcEniCoeOdDataType.VISIBLESTRING;
            return Enum.IsDefined(typeof(EcEniCoeOdDataType), t) ? (EcEniCoeOdDataType)Enum.Parse(typeof(EcEniCoeOdDataType), t) : EcEniCoeOdDataType.OCTETSTRING;
        }
    }

    /// <summary>ESI catalogue of the EsiPath folder; LoadCache rescans the folder (no cache file is written).</summary>
    public class EcEsiManager
    {
        public class EsiFile
        {
            public int Id { get; internal set; }
            public string FileName { get; internal set; }
            internal uint VendorId;
            internal string VendorName;
            internal XElement Root;
        }

        public class Device
        {
            public uint VendorId { get; internal set; }
            public uint ProductCode { get; internal set; }
            public uint RevisionNo { get; internal set; }
            public int FileId { get; internal set; }
            public string Name { get; internal set; }
            public string Description { get; internal set; }
            public byte[] ImageData { get; internal set; }
            internal XElement Xml;
            internal EsiFile File;
        }

        public class Vendor
        {
            public uint Id { get; internal set; }
            public string Name { get; internal set; }
            public byte[] ImageData { get; internal set; }
        }

        private readonly EcDefaultFileIo _Io;
        private readonly EcAppInstance.IErrorHandler _Handler;
        private readonly List<EsiFile> _Files = new List<EsiFile>();
        private readonly List<Device> _Devices = new List<Device>();
        private readonly List<Vendor> _Vendors = new List<Vendor>();
        private int _Lcid = 1033;

        internal EcEsiManager(EcDefaultFileIo io, EcAppInstance.IErrorHandler handler)
        {
            _Io = io;
            _Handler = handler;
        }

        public bool LoadCache(string lang, bool useCache)
        {
            _Files.Clear();
            _Devices.Clear();
            _Vendors.Clear();
            try
            {
                _Lcid = new CultureInfo(lang ?? "").LCID;
            }
            catch (Exception)
            {
            }
            if (string.IsNullOrEmpty(_Io.EsiPath) || !Directory.Exists(_Io.EsiPath))
            {
                _Handler?.HandleEniEngineNotification(EcEniEngineCode.EcSoftIcEeReadEsiDirectoryFailed, _Io.EsiPath);
                return false;
            }
            foreach (string path in Directory.GetFiles(_Io.EsiPath, "*.xml").OrderBy(p => p, StringComparer.OrdinalIgnoreCase))
            {
                try
                {
                    AddFile(path);
                }
                catch (Exception e)
                {
                    _Handler?.HandleEniEngineNotification(EcEniEngineCode.EcSoftIcEeBase, Path.GetFileName(path), e.Message);
                }
            }
            return true;
        }

        private void AddFile(string path)
        {
            XElement root = EsiXml.Load(path);
            if (root.Name != "EtherCATInfo")
                throw new InvalidDataException("no EtherCATInfo element");
            XElement ven = root.Element("Vendor");
            EsiFile file = new EsiFile { Id = _Files.Count + 1, FileName = Path.GetFileName(path), VendorId = EsiXml.Num(ven?.Element("Id")), VendorName = LocalName(ven), Root = root };
            _Files.Add(file);
            if (!_Vendors.Any(v => v.Id == file.VendorId))
                _Vendors.Add(new Vendor { Id = file.VendorId, Name = file.VendorName, ImageData = EcBaseGdi.Image(ven) });
            foreach (XElement d in root.Element("Descriptions")?.Element("Devices")?.Elements("Device") ?? Enumerable.Empty<XElement>())
            {
                XElement t = d.Element("Type");
                _Devices.Add(new Device
                {
                    VendorId = file.VendorId, ProductCode = EsiXml.Num(t?.Attribute("ProductCode")), RevisionNo = EsiXml.Num(t?.Attribute("RevisionNo")),
                    FileId = file.Id, Name = LocalName(d), Description = (string)t, ImageData = EcBaseGdi.Image(d), Xml = d, File = file
                });
            }
        }

        private string LocalName(XElement x)
        {
            IEnumerable<XElement> names = x?.Elements("Name") ?? Enumerable.Empty<XElement>();
            return (string)(names.FirstOrDefault(n => EsiXml.Num(n.Attribute("LcId"), 1033) == _Lcid) ?? names.FirstOrDefault());
        }

        public EsiFile[] GetEsiFilesByVendorId(uint vendorId)
        {
            return _Files.Where(f => f.VendorId == vendorId).ToArray();
        }

        public Device[] GetDevicesByEsiFile(int fileId)
        {
            return _Devices.Where(d => d.FileId == fileId).ToArray();
        }

        public Vendor[] GetAllVendors(uint? vendorId = null)
        {
            return _Vendors.Where(v => vendorId == null || v.Id == vendorId).ToArray();
        }

        internal Device Find(uint vendorId, uint productCode, uint revisionNo, bool ignoreVersion)
        {
            IEnumerable<Device> all = _Devices.Where(d => d.VendorId == vendorId && d.ProductCode == productCode);
            return all.FirstOrDefault(d => d.RevisionNo == revisionNo) ?? (ignoreVersion ? all.OrderByDescending(d => d.RevisionNo).FirstOrDefault() : null);
        }
    }

    public class EcEniFile
    {
        private readonly EcEsiManager _Esi;

        internal EcEniFile(EcEsiManager esi)
        {
            _Esi = esi;
        }

        public string LanguageTag { get; set; } = "en-US";

        /// <summary>Slave templates built so far from the catalogue.</summary>
        public List<EcEniSlave> EsiSlaves { get; } = new List<EcEniSlave>();

        public EcEniSlave FindEsiSlave(uint vendorId, uint productCode, uint revisionNo, bool ignoreVersion)
        {
            EcEsiManager.Device d = _Esi.Find(vendorId, productCode, revisionNo, ignoreVersion);
            if (d == null)
                return null;
            EcEniSlave s = EsiSlaves.FirstOrDefault(e => e.Source == d);
            if (s == null)
            {
                s = new EcEniSlave(d);
                EsiSlaves.Add(s);
            }
            return s;
        }
    }

    /// <summary>Slave template taken from one ESI device.</summary>
    public class EcEniSlave
    {
        public enum EFeature { MDP, SDO_SERVICE, GetModuleData }

        public static class SlavePort
        {
            public enum PortType { None, EBus, MII, Backplane }
        }

        internal readonly EcEsiManager.Device Source;

        internal EcEniSlave(EcEsiManager.Device d)
        {
            Source = d;
            PdosData = new EcEniSlavePdo(d.Xml);
        }

        public byte[] IconAsBytes { get { return Source.ImageData; } }

        public EcEniSlavePdo PdosData { get; }

        internal bool Has(EFeature f)
        {
            XElement mbx = Source.Xml.Element("Mailbox");
            switch (f)
            {
                case EFeature.MDP: return Source.Xml.Element("Slots") != null;
                case EFeature.SDO_SERVICE: return mbx?.Element("CoE") != null;
                default: return mbx?.Element("SoE") != null;
            }
        }
    }

    public class EcEniSlavePdo
    {
        public class Pdo
        {
            public uint Index { get; set; }
            public string Name { get; set; }
            public List<PdoEntry> PdoEntries { get; set; } = new List<PdoEntry>();
            internal uint? Sm;
            internal bool Assigned;
        }

        public class PdoEntry
        {
            public uint Index { get; set; }
            public uint? Subindex { get; set; }
            public uint BitLen { get; set; }
            public string Name { get; set; }
            internal string DataType;
        }

        internal EcEniSlavePdo(XElement device)
        {
            InputPdos = Parse(device, "TxPdo").AsReadOnly();
            OutputPdos = Parse(device, "RxPdo").AsReadOnly();
        }

        public ReadOnlyCollection<Pdo> InputPdos { get; }
        public ReadOnlyCollection<Pdo> OutputPdos { get; }

        /// <summary>
        /// Reads RxPdo/TxPdo elements (ESI, ENI and project use the same layout). Assigned is the
        /// Assigned attribute when present, else true for PDOs with an Sm attribute or Mandatory.
        /// </summary>
        internal static List<Pdo> Parse(XElement parent, string tag)
        {
            return parent.Elements(tag).Select(p => new Pdo
            {
                Index = EsiXml.Num(p.Element("Index")),
                Name = (string)p.Element("Name") ?? "",
                Sm = p.Attribute("Sm") == null ? (uint?)null : EsiXml.Num(p.Attribute("Sm")),
                Assigned = p.Attribute("Assigned") != null ? EsiXml.Bool(p.Attribute("Assigned")) : p.Attribute("Sm") != null || EsiXml.Bool(p.Attribute("Mandatory")),
                PdoEntries = p.Elements("Entry").Select(e => new PdoEntry
                {
                    Index = EsiXml.Num(e.Element("Index")),
                    Subindex = e.Element("SubIndex") == null ? (uint?)null : EsiXml.Num(e.Element("SubIndex")),
                    BitLen = EsiXml.Num(e.Element("BitLen")),
                    Name = (string)e.Element("Name") ?? "",
                    DataType = (string)e.Element("DataType")
                }).ToList()
            }).ToList();
        }
    }
}
