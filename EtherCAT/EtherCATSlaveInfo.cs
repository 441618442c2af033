/*
 * Holds slave profiles keyed by ESI file name, vendor id, product code and revision, and saves
 * them to and loads them from XML. Each profile carries I/O, analog and register PDO lists plus
 * module profiles. EtherCATSlaveInfoCollection finds a profile for a catalogue device or a live
 * slave, and finds a module profile by type inside a given profile. NewItem builds an unattached
 * profile from a device, which the caller then adds. The XML nests downward: the collection writes
 * Item elements, each profile writes its fields and one child element per list, and each list
 * writes its own Item elements.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.EtherCAT
{
    public class EtherCATSlaveInfoCollection
    {
        /// <summary>
        /// 从站模块信息
        /// </summary>
        private List<EtherCATSlaveInfo> _Items = new List<EtherCATSlaveInfo>();
        /// <summary>
        /// 以索引获取集合中的元素
        /// </summary>
        public EtherCATSlaveInfo this[int index]
        {
            get
            {
                // Indexes straight into the list, so an index outside 0..Count-1 throws
                // ArgumentOutOfRangeException.
                return _Items[index];
            }
        }
        /// <summary>
        /// 获取集合中包含的元素个数
        /// </summary>
        public int Count
        {
            get
            {
                return _Items.Count;
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public EtherCATSlaveInfoCollection()
        {

        }
        /// <summary>
        /// 添加一个从站模块信息
        /// </summary>
        /// <param name="item"></param>
        public void Add(EtherCATSlaveInfo item)
        {
            // Appends without checking the key fields. A second profile with the same key is
            // stored, but GetItem keeps returning the earlier one because it returns the first
            // match in list order.
            _Items.Add(item);
        }
        /// <summary>
        /// 移除一个从站模块信息
        /// </summary>
        /// <param name="item"></param>
        public void Remove(EtherCATSlaveInfo item)
        {
            // Removes only the first occurrence, as List.Remove does. Removing a profile that is
            // not in the list changes nothing and raises no error.
            _Items.Remove(item);
        }
        /// <summary>
        /// 通过设备获取从站信息
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public EtherCATSlaveInfo GetItem(EtherCAT.EtherCATContext context, EcEniEngine.EcEsiManager.Device device)
        {
            // Returns null before any comparison when the context has no ESI file for the device.
            // All four key fields must match: a stored profile with the same vendor, product and
            // revision but a different ESI file name is not returned.
            EcEniEngine.EcEsiManager.EsiFile esifile = context.GetDeviceEsiFile(device);
            if (esifile == null)
                return null;
            for (int i = 0; i < _Items.Count; i++)
            {
                EtherCATSlaveInfo item = _Items[i];
                if (item.EsiFileName == esifile.FileName && item.VendorId == device.VendorId &&
                    item.ProductCode == device.ProductCode && item.RevisionNo == device.RevisionNo)
                {
                    return item;
                }
            }
            return null;
        }
        public EtherCATSlaveInfo GetItem(EtherCAT.EtherCATContext context, EcCore.EcSlave slave)
        {
            // Overload for a live slave. Here the ESI file only decides whether to return null
            // early; matching compares vendor id, product code and revision number alone, so a
            // profile stored under a different ESI file name can still be returned.
            EcEniEngine.EcEsiManager.EsiFile esifile = context.GetDeviceEsiFile(slave);
            if (esifile == null)
                return null;
            for (int i = 0; i < _Items.Count; i++)
            {
                EtherCATSlaveInfo item = _Items[i];
                if (item.VendorId == slave.VendorId && item.ProductCode == slave.ProductCode
                    && item.RevisionNo == slave.RevisionNo)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// 通过模块获取模块信息
        /// </summary>
        public EtherCATSlaveModuleInfo GetItem(EtherCAT.EtherCATContext context, EtherCATSlaveInfo slaveinfo, EcCore.EcSlaveCfgMdp.SlotModule module)
        {
            // Searches only inside the given slave profile; context is not used. A null profile
            // gives null. Otherwise the first module whose ModuleType string equals the slot
            // module's entry type is returned, compared with == and therefore case-sensitively.
            if (slaveinfo == null)
                return null;
            for (int i = 0; i < slaveinfo.SlaveModule.Count; i++)
            {
                EtherCATSlaveModuleInfo item = slaveinfo.SlaveModule[i];
                if (item.ModuleType == module.ModuleEntry.ModuleType)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// 通过设备新建从站信息
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public EtherCATSlaveInfo NewItem(EtherCAT.EtherCATContext context, EcEniEngine.EcEsiManager.Device device)
        {
            // Returns a new profile that holds only the four key fields. It is not added to this
            // collection, and DeviceType, AxisNum and all PDO and module lists keep their
            // defaults. Returns null when the context has no ESI file for the device.
            EcEniEngine.EcEsiManager.EsiFile esifile = context.GetDeviceEsiFile(device);
            if (esifile == null)
                return null;
            EtherCATSlaveInfo item = new EtherCATSlaveInfo();
            item.EsiFileName = esifile.FileName;
            item.VendorId = device.VendorId;
            item.ProductCode = device.ProductCode;
            item.RevisionNo = device.RevisionNo;

            return item;
        }
        /// <summary>
        /// 从XML中读取从站模块信息
        /// </summary>
        /// <param name="node"></param>
        public void FromXml(System.Xml.XmlNode node)
        {
            // A null node leaves the list unchanged. Each direct Item child becomes one profile
            // and is appended after any profiles already held, because the list is not cleared
            // first, so loading the same node twice doubles the entries.
            if (node == null)
                return;
            XmlNodeList items = node.SelectNodes("./Item");
            for (int i = 0; i < items.Count; i++)
            {
                EtherCATSlaveInfo item = new EtherCATSlaveInfo();
                item.FromXml(items[i]);
                _Items.Add(item);
            }
        }
        /// <summary>
        /// 写从站模块信息到XML
        /// </summary>
        /// <param name="node"></param>
        public void ToXml(System.Xml.XmlNode node)
        {
            if (node == null)
                return;
            for (int i = 0; i < _Items.Count; i++)
            {
                // Each profile gets its own Item element, appended to node before it is filled.
                // node must belong to a document, because its OwnerDocument creates the elements.
                XmlNode item = node.OwnerDocument.CreateElement("Item");
                node.AppendChild(item);
                _Items[i].ToXml(item);
            }
        }
    }

    /// <summary>
    /// A profile for one slave type. The four key fields are what
    /// EtherCATSlaveInfoCollection.GetItem matches on. The PDO and module lists are created with
    /// the object and exposed only through getters, so callers fill them in place.
    /// </summary>
    public class EtherCATSlaveInfo
    {
        private string _EsiFileName = null;
        private uint _VendorId = 0;
        private uint _ProductCode = 0;
        private uint _RevisionNo = 0;
        /// <summary>
        /// Starts as Unkown, which has no case in GetDeviceTypeString and so gets that method's
        /// default label.
        /// </summary>
        private EtherCATDeviceTypes _DeviceType = EtherCATDeviceTypes.Unkown;
        /// <summary>
        /// Stored and serialized as given, with no range check.
        /// </summary>
        private int _AxisNum = 0;
        /// <summary>
        /// 输入PDO信息
        /// </summary>
        private EtherCATSlavePDOCollection _IOInPDO = new EtherCATSlavePDOCollection();
        /// <summary>
        /// 输出PDO信息
        /// </summary>
        private EtherCATSlavePDOCollection _IOOutPDO = new EtherCATSlavePDOCollection();
        /// <summary>
        /// AD通道输入
        /// </summary>
        private EtherCATSlavePDOCollection _ADInPDO = new EtherCATSlavePDOCollection();
        /// <summary>
        /// AD通道输出
        /// </summary>
        private EtherCATSlavePDOCollection _ADOutPDO = new EtherCATSlavePDOCollection();
        /// <summary>
        /// 只读通讯参数
        /// </summary>
        private EtherCATSlavePDOCollection _RegInPDO = new EtherCATSlavePDOCollection();
        /// <summary>
        /// 模块信息
        /// </summary>
        private EtherCATSlaveModuleCollection _SlaveModule = new EtherCATSlaveModuleCollection();
        /// <summary>
        /// 读写通讯参数
        /// </summary>
        private EtherCATSlavePDOCollection _RegOutPDO = new EtherCATSlavePDOCollection();

        public string EsiFileName
        {
            get
            {
                return _EsiFileName;
            }
            set
            {
                _EsiFileName = value;
            }
        }
        public uint VendorId
        {
            get
            {
                return _VendorId;
            }
            set
            {
                _VendorId = value;
            }
        }
        public uint ProductCode
        {
            get
            {
                return _ProductCode;
            }
            set
            {
                _ProductCode = value;
            }
        }
        public uint RevisionNo
        {
            get
            {
                return _RevisionNo;
            }
            set
            {
                _RevisionNo = value;
            }
        }
        public EtherCATDeviceTypes DeviceType
        {
            get
            {
                return _DeviceType;
            }
            set
            {
                _DeviceType = value;
            }
        }
        public string DeviceTypeString
        {
            get
            {
                // Recomputed on every read, so it follows changes to DeviceType and whatever text
                // AppGlobal.GetTransText returns at the time.
                return GetDeviceTypeString(_DeviceType);
            }
        }
        /// <summary>
        /// 轴数量,NC个数
        /// </summary>
        public int AxisNum
        {
            get
            {
                return _AxisNum ;
            }
            set
            {
                _AxisNum = value;
            }
        }

        public int IOInNum
        {
            get
            {
                // Returns the sum of DataSize over the input I/O PDOs, not the number of entries:
                // two items with DataSize 8 and 1 give 9. An empty list gives 0.
                if (_IOInPDO == null || _IOInPDO.Count <= 0)
                {
                    return 0;
                }
                else
                {
                    int num = 0;
                    for (int i = 0; i < _IOInPDO.Count; i++)
                    {
                        EtherCATSlavePDOItem item = _IOInPDO[i];
                        num += (int)item.DataSize;
                    }
                    return num;
                }
            }
        }

        public int IOOutNum
        {
            get
            {
                // Same sum for the output list; each DataSize is cast to int before it is added.
                if (_IOOutPDO == null || _IOOutPDO.Count <= 0)
                {
                    return 0;
                }
                else
                {
                    int num = 0;
                    for (int i = 0; i < _IOOutPDO.Count; i++)
                    {
                        EtherCATSlavePDOItem item = _IOOutPDO[i];
                        num += (int)item.DataSize;
                    }
                    return num;
                }
            }
        }

        public int ADInNum
        {
            get
            {
                // Counts entries rather than summing DataSize, so the result always equals
                // ADInPDO.Count: three analog channels give 3, whatever their sizes.
                if (_ADInPDO == null || _ADInPDO.Count <= 0)
                {
                    return 0;
                }
                else
                {
                    int num = 0;
                    for (int i = 0; i < _ADInPDO.Count; i++)
                    {
                        num++;
                    }
                    return num;
                }
            }
        }

        public int ADOutNum
        {
            get
            {
                // Entry count of the analog output list, following the same rule as ADInNum.
                if (_ADOutPDO == null || _ADOutPDO.Count <= 0)
                {
                    return 0;
                }
                else
                {
                    int num = 0;
                    for (int i = 0; i < _ADOutPDO.Count; i++)
                    {
                        num++;
                    }
                    return num;
                }
            }
        }

        public int SlaveModuleNum
        {
            get
            {
                // Number of module profiles; always equal to SlaveModule.Count.
                if (_SlaveModule == null || _SlaveModule.Count <= 0)
                {
                    return 0;
                }
                else
                {
                    int num = 0;
                    for (int i = 0; i < _SlaveModule.Count; i++)
                    {
                        num++;
                    }
                    return num;
                }
            }
        }
        public EtherCATSlavePDOCollection IOInPDO
        {
            get
            {
                // Getter only; callers add and remove PDO entries through the returned collection
                // itself.
                return _IOInPDO;
            }
        }
        public EtherCATSlavePDOCollection IOOutPDO
        {
            get
            {
                return _IOOutPDO;
            }
        }
        public EtherCATSlavePDOCollection ADInPDO
        {
            get
            {
                return _ADInPDO;
            }
        }
        public EtherCATSlavePDOCollection ADOutPDO
        {
            get
            {
                return _ADOutPDO;
            }
        }
        public EtherCATSlavePDOCollection RegInPDO
        {
            get
            {
                return _RegInPDO;
            }
        }
        public EtherCATSlaveModuleCollection SlaveModule
        {
            get
            {
                return _SlaveModule;
            }
        }
        public EtherCATSlavePDOCollection RegOutPDO
        {
            get
            {
                return _RegOutPDO;
            }
        }

        /// <summary>
        /// 从XML中读取从站模块信息
        /// </summary>
        /// <param name="node"></param>
        public void FromXml(System.Xml.XmlNode node)
        {
            // Scalars are read first. The key fields pass 16 as an extra argument, the same value
            // ToXml writes them with, so reading and writing stay symmetric; DeviceType and
            // AxisNum omit it. The (uint) casts undo the (int) casts that ToXml applies.
            _EsiFileName = XmlHelper.ReadXmlNodeValue(node, "EsiFileName");
            _VendorId = (uint)XmlHelper.ReadXmlNodeValue(node, "VendorId", 0, 16);
            _ProductCode = (uint)XmlHelper.ReadXmlNodeValue(node, "ProductCode", 0, 16);
            _RevisionNo = (uint)XmlHelper.ReadXmlNodeValue(node, "RevisionNo", 0, 16);
            // The stored integer is cast straight to the enum, so a number with no matching member
            // is kept as it is and shows the unknown-device label.
            _DeviceType = (EtherCAT.EtherCATDeviceTypes)XmlHelper.ReadXmlNodeValue(node, "DeviceType", 0);
            _AxisNum = XmlHelper.ReadXmlNodeValue(node, "AxisNum", 0);
            // Each list is loaded only when its child element exists, so a missing element leaves
            // that list as it was. A present element replaces the list's contents, because the PDO
            // and module collections clear themselves before reading.
            XmlNode pdonode = node.SelectSingleNode("./IOInPDO");
            if (pdonode != null)
            {
                _IOInPDO.FromXml(pdonode);
            }
            pdonode = node.SelectSingleNode("./IOOutPDO");
            if (pdonode != null)
            {
                _IOOutPDO.FromXml(pdonode);
            }
            pdonode = node.SelectSingleNode("./ADInPDO");
            if (pdonode != null)
            {
                _ADInPDO.FromXml(pdonode);
            }
            pdonode = node.SelectSingleNode("./ADOutPDO");
            if (pdonode != null)
            {
                _ADOutPDO.FromXml(pdonode);
            }
            pdonode = node.SelectSingleNode("./RegInPDO");
            if (pdonode != null)
            {
                _RegInPDO.FromXml(pdonode);
            }
            pdonode = node.SelectSingleNode("./RegOutPDO");
            if (pdonode != null)
            {
                _RegOutPDO.FromXml(pdonode);
            }
            // Module profiles are stored under an element named Module, while each PDO list uses
            // its own property name.
            pdonode = node.SelectSingleNode("./Module");
            if (pdonode != null)
            {
                _SlaveModule.FromXml(pdonode);
            }
        }
        /// <summary>
        /// 写从站模块信息到XML
        /// </summary>
        /// <param name="node"></param>
        public void ToXml(System.Xml.XmlNode node)
        {
            // Writes every child element even when its list is empty, so a saved profile always
            // has all seven child elements. The (int) casts on the key fields keep the bit pattern
            // in unchecked arithmetic, so a value above int.MaxValue is written as a negative int,
            // and FromXml casts it back to uint.
            XmlHelper.WriteXmlNodeValue(node, "EsiFileName", _EsiFileName);
            XmlHelper.WriteXmlNodeValue(node, "VendorId", (int)_VendorId, 16);
            XmlHelper.WriteXmlNodeValue(node, "ProductCode", (int)_ProductCode, 16);
            XmlHelper.WriteXmlNodeValue(node, "RevisionNo", (int)_RevisionNo, 16);
            XmlHelper.WriteXmlNodeValue(node, "DeviceType", (int)_DeviceType);
            XmlHelper.WriteXmlNodeValue(node, "AxisNum", _AxisNum);
            XmlNode pdonode = node.OwnerDocument.CreateElement("IOInPDO");
            node.AppendChild(pdonode);
            _IOInPDO.ToXml(pdonode);
            pdonode = node.OwnerDocument.CreateElement("IOOutPDO");
            node.AppendChild(pdonode);
            _IOOutPDO.ToXml(pdonode);
            pdonode = node.OwnerDocument.CreateElement("ADInPDO");
            node.AppendChild(pdonode);
            _ADInPDO.ToXml(pdonode);
            pdonode = node.OwnerDocument.CreateElement("ADOutPDO");
            node.AppendChild(pdonode);
            _ADOutPDO.ToXml(pdonode);
            pdonode = node.OwnerDocument.CreateElement("RegInPDO");
            node.AppendChild(pdonode);
            _RegInPDO.ToXml(pdonode);
            pdonode = node.OwnerDocument.CreateElement("RegOutPDO");
            node.AppendChild(pdonode);
            _RegOutPDO.ToXml(pdonode);
            pdonode = node.OwnerDocument.CreateElement("Module");
            node.AppendChild(pdonode);
            _SlaveModule.ToXml(pdonode);
        }

        /// <summary>
        /// 获取设备的类型字串
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetDeviceTypeString(EtherCAT.EtherCATDeviceTypes type)
        {
            // Each known device type maps to a fixed label, which is passed through
            // AppGlobal.GetTransText to get the display text. Unkown, and any other value
            // (including numbers cast from XML), takes the default label.
            switch (type)
            {
                case EtherCAT.EtherCATDeviceTypes.ServoDriver: return AppGlobal.GetTransText("伺服驱动");
                case EtherCAT.EtherCATDeviceTypes.StepDriver: return AppGlobal.GetTransText("步进驱动");
                case EtherCAT.EtherCATDeviceTypes.LocateModule: return AppGlobal.GetTransText("定位模块");
                case EtherCAT.EtherCATDeviceTypes.IOModule: return AppGlobal.GetTransText("IO模块");
                case EtherCAT.EtherCATDeviceTypes.ADCModule: return AppGlobal.GetTransText("模拟量模块");
                case EtherCAT.EtherCATDeviceTypes.MixModule: return AppGlobal.GetTransText("混合型模块");
                default: return AppGlobal.GetTransText("未知设备");
            }
        }
    }



    /// <summary>
    /// 从站模块信息
    /// </summary>
    public class EtherCATSlaveModuleInfo
    {
        /// <summary>
        /// 模块名称
        /// </summary>
        private string _ModuleName = null;
        /// <summary>
        /// 模块类型
        /// </summary>
        private string _ModuleType = null;
        /// <summary>
        /// 模块标识
        /// </summary>
        private uint _ModuleIdent = 0;
        /// <summary>
        /// 输入PDO信息
        /// </summary>
        private EtherCATSlavePDOCollection _IOInPDO = new EtherCATSlavePDOCollection();
        /// <summary>
        /// 输出PDO信息
        /// </summary>
        private EtherCATSlavePDOCollection _IOOutPDO = new EtherCATSlavePDOCollection();
        /// <summary>
        /// AD通道输入
        /// </summary>
        private EtherCATSlavePDOCollection _ADInPDO = new EtherCATSlavePDOCollection();
        /// <summary>
        /// AD通道输出
        /// </summary>
        private EtherCATSlavePDOCollection _ADOutPDO = new EtherCATSlavePDOCollection();
        /// <summary>
        /// 只读通讯参数
        /// </summary>
        private EtherCATSlavePDOCollection _RegInPDO = new EtherCATSlavePDOCollection();
        /// <summary>
        /// 读写通讯参数
        /// </summary>
        private EtherCATSlavePDOCollection _RegOutPDO = new EtherCATSlavePDOCollection();

        
        /// <summary>
        /// 模块名称
        /// </summary>
        public string ModuleName
        {
            get
            {
                return _ModuleName;
            }
            set
            {
                _ModuleName = value;
            }
        }
        /// <summary>
        /// 模块类型
        /// </summary>
        public string ModuleType
        {
            get
            {
                // This is the string that EtherCATSlaveInfoCollection.GetItem compares with a slot
                // module's ModuleEntry.ModuleType, so it must match that text exactly.
                return _ModuleType;
            }
            set
            {
                _ModuleType = value;
            }
        }
        /// <summary>
        /// 模块标识
        /// </summary>
        public uint ModuleIdent
        {
            get
            {
                // Saved and loaded with the same extra argument 16 and the same int/uint casts as
                // the slave key fields.
                return _ModuleIdent;
            }
            set
            {
                _ModuleIdent = value;
            }
        }

        public int IOInNum
        {
            get
            {
                // The counts follow the same rules as the matching EtherCATSlaveInfo properties:
                // DataSize is summed for the I/O lists, and entries are counted for the analog
                // lists.
                if (_IOInPDO == null || _IOInPDO.Count <= 0)
                {
                    return 0;
                }
                else
                {
                    int num = 0;
                    for (int i = 0; i < _IOInPDO.Count; i++)
                    {
                        EtherCATSlavePDOItem item = _IOInPDO[i];
                        num += (int)item.DataSize;
                    }
                    return num;
                }
            }
        }
        public int IOOutNum
        {
            get
            {
                if (_IOOutPDO == null || _IOOutPDO.Count <= 0)
                {
                    return 0;
                }
                else
                {
                    int num = 0;
                    for (int i = 0; i < _IOOutPDO.Count; i++)
                    {
                        EtherCATSlavePDOItem item = _IOOutPDO[i];
                        num += (int)item.DataSize;
                    }
                    return num;
                }
            }
        }
        public int ADInNum
        {
            get
            {
                // Always equals ADInPDO.Count; the same applies to ADOutNum and ADOutPDO.Count.
                if (_ADInPDO == null || _ADInPDO.Count <= 0)
                {
                    return 0;
                }
                else
                {
                    int num = 0;
                    for (int i = 0; i < _ADInPDO.Count; i++)
                    {
                        num++;
                    }
                    return num;
                }
            }
        }
        public int ADOutNum
        {
            get
            {
                if (_ADOutPDO == null || _ADOutPDO.Count <= 0)
                {
                    return 0;
                }
                else
                {
                    int num = 0;
                    for (int i = 0; i < _ADOutPDO.Count; i++)
                    {
                        num++;
                    }
                    return num;
                }
            }
        }

        public EtherCATSlavePDOCollection IOInPDO
        {
            get
            {
                // Getter only, as in the slave profile, so a module's PDO lists are filled in
                // place.
                return _IOInPDO;
            }
        }
        public EtherCATSlavePDOCollection IOOutPDO
        {
            get
            {
                return _IOOutPDO;
            }
        }
        public EtherCATSlavePDOCollection ADInPDO
        {
            get
            {
                return _ADInPDO;
            }
        }
        public EtherCATSlavePDOCollection ADOutPDO
        {
            get
            {
                return _ADOutPDO;
            }
        }
        public EtherCATSlavePDOCollection RegInPDO
        {
            get
            {
                return _RegInPDO;
            }
        }
        public EtherCATSlavePDOCollection RegOutPDO
        {
            get
            {
                return _RegOutPDO;
            }
        }

        /// <summary>
        /// 从XML中读取从站模块信息
        /// </summary>
        /// <param name="node"></param>
        public void FromXml(System.Xml.XmlNode node)
        {
            // Reads three scalars, then six PDO lists. Unlike the slave profile there is no
            // DeviceType, AxisNum or nested Module element, so a module profile never holds
            // sub-modules.
            _ModuleName = XmlHelper.ReadXmlNodeValue(node, "ModuleName");
            _ModuleType = XmlHelper.ReadXmlNodeValue(node, "ModuleType");
            _ModuleIdent = (uint)XmlHelper.ReadXmlNodeValue(node, "ModuleIdent",0, 16);
            // A missing child element leaves that list unchanged; a present one replaces the
            // list's contents.
            XmlNode pdonode = node.SelectSingleNode("./IOInPDO");
            if (pdonode != null)
            {
                _IOInPDO.FromXml(pdonode);
            }
            pdonode = node.SelectSingleNode("./IOOutPDO");
            if (pdonode != null)
            {
                _IOOutPDO.FromXml(pdonode);
            }
            pdonode = node.SelectSingleNode("./ADInPDO");
            if (pdonode != null)
            {
                _ADInPDO.FromXml(pdonode);
            }
            pdonode = node.SelectSingleNode("./ADOutPDO");
            if (pdonode != null)
            {
                _ADOutPDO.FromXml(pdonode);
            }
            pdonode = node.SelectSingleNode("./RegInPDO");
            if (pdonode != null)
            {
                _RegInPDO.FromXml(pdonode);
            }
            pdonode = node.SelectSingleNode("./RegOutPDO");
            if (pdonode != null)
            {
                _RegOutPDO.FromXml(pdonode);
            }


        }
        /// <summary>
        /// 写从站模块信息到XML
        /// </summary>
        /// <param name="node"></param>
        public void ToXml(System.Xml.XmlNode node)
        {
            // Matches FromXml element for element and writes all six list elements even when they
            // are empty.
            XmlHelper.WriteXmlNodeValue(node, "ModuleName", _ModuleName);
            XmlHelper.WriteXmlNodeValue(node, "ModuleType", _ModuleType);
            XmlHelper.WriteXmlNodeValue(node, "ModuleIdent", (int)_ModuleIdent, 16);
            XmlNode pdonode = node.OwnerDocument.CreateElement("IOInPDO");
            node.AppendChild(pdonode);
            _IOInPDO.ToXml(pdonode);
            pdonode = node.OwnerDocument.CreateElement("IOOutPDO");
            node.AppendChild(pdonode);
            _IOOutPDO.ToXml(pdonode);
            pdonode = node.OwnerDocument.CreateElement("ADInPDO");
            node.AppendChild(pdonode);
            _ADInPDO.ToXml(pdonode);
            pdonode = node.OwnerDocument.CreateElement("ADOutPDO");
            node.AppendChild(pdonode);
            _ADOutPDO.ToXml(pdonode);
            pdonode = node.OwnerDocument.CreateElement("RegInPDO");
            node.AppendChild(pdonode);
            _RegInPDO.ToXml(pdonode);
            pdonode = node.OwnerDocument.CreateElement("RegOutPDO");
            node.AppendChild(pdonode);
            _RegOutPDO.ToXml(pdonode);
        }

    }
    /// <summary>
    /// 从站模块信息集合
    /// </summary>
    public class EtherCATSlaveModuleCollection
    {
        /// <summary>
        /// 元素列表
        /// </summary>
        private List<EtherCATSlaveModuleInfo> _Items = new List<EtherCATSlaveModuleInfo>();
        /// <summary>
        /// 以索引获取集合中的元素
        /// </summary>
        public EtherCATSlaveModuleInfo this[int index]
        {
            get
            {
                return _Items[index];
            }
        }
        /// <summary>
        /// 获取集合中包含的元素个数
        /// </summary>
        public int Count
        {
            get
            {
                return _Items.Count;
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public EtherCATSlaveModuleCollection()
        {

        }
        /// <summary>
        /// 添加一个从站模块
        /// </summary>
        /// <param name="item"></param>
        public void Add(EtherCATSlaveModuleInfo item)
        {
            // No duplicate or null check; the same module profile can be added more than once.
            _Items.Add(item);
        }
        /// <summary>
        /// 移除一个从站模块
        /// </summary>
        /// <param name="item"></param>
        public void Remove(EtherCATSlaveModuleInfo item)
        {
            // Removes only the first occurrence; an absent item is ignored.
            _Items.Remove(item);
        }
        /// <summary>
        /// 从XML中读取从站模块信息
        /// </summary>
        /// <param name="node"></param>
        public void FromXml(System.Xml.XmlNode node)
        {
            // Clears first, so loading replaces the whole list. Only direct Item children are
            // read, and each becomes one module profile, in document order.
            _Items.Clear();
            XmlNodeList items = node.SelectNodes("./Item");
            for (int i = 0; i < items.Count; i++)
            {
                XmlNode itemnode = items[i];
                EtherCATSlaveModuleInfo item = new EtherCATSlaveModuleInfo();
                item.FromXml(itemnode);
                _Items.Add(item);
            }
        }
        /// <summary>
        /// 写从站模块信息到XML
        /// </summary>
        /// <param name="node"></param>
        public void ToXml(System.Xml.XmlNode node)
        {
            // Each module is written into its Item element before that element is appended to
            // node, which must have an OwnerDocument. An empty list writes nothing and leaves the
            // Module element empty.
            for (int i = 0; i < _Items.Count; i++)
            {
                EtherCATSlaveModuleInfo item = _Items[i];
                XmlNode itemnode = node.OwnerDocument.CreateElement("Item");
                item.ToXml(itemnode);
                node.AppendChild(itemnode);
            }
        }
    }

    /// <summary>
    /// 从站PDO信息集合
    /// </summary>
    public class EtherCATSlavePDOCollection
    {
        /// <summary>
        /// 元素列表
        /// </summary>
        private List<EtherCATSlavePDOItem> _Items = new List<EtherCATSlavePDOItem>();
        /// <summary>
        /// 以索引获取集合中的元素
        /// </summary>
        public EtherCATSlavePDOItem this[int index]
        {
            get
            {
                return _Items[index];
            }
        }
        /// <summary>
        /// 获取集合中包含的元素个数
        /// </summary>
        public int Count
        {
            get
            {
                return _Items.Count;
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public EtherCATSlavePDOCollection()
        {

        }
        /// <summary>
        /// 添加一个PDO
        /// </summary>
        /// <param name="item"></param>
        public void Add(EtherCATSlavePDOItem item)
        {
            // No duplicate check. IOInNum and IOOutNum add a repeated item's DataSize once for
            // each entry.
            _Items.Add(item);
        }
        /// <summary>
        /// 移除一个PDO
        /// </summary>
        /// <param name="item"></param>
        public void Remove(EtherCATSlavePDOItem item)
        {
            _Items.Remove(item);
        }
        /// <summary>
        /// 从XML中读取从站模块信息
        /// </summary>
        /// <param name="node"></param>
        public void FromXml(System.Xml.XmlNode node)
        {
            // Same replace-on-load rule as the module collection: clear, then create one
            // EtherCATSlavePDOItem per direct Item child, in document order.
            _Items.Clear();
            XmlNodeList items = node.SelectNodes("./Item");
            for (int i = 0; i < items.Count; i++)
            {
                XmlNode itemnode = items[i];
                EtherCATSlavePDOItem item = new EtherCATSlavePDOItem();
                item.FromXml(itemnode);
                _Items.Add(item);
            }
        }
        /// <summary>
        /// 写从站模块信息到XML
        /// </summary>
        /// <param name="node"></param>
        public void ToXml(System.Xml.XmlNode node)
        {
            // Items are written in list order and FromXml reads them back in document order, so
            // indexes are the same after saving and loading.
            for (int i = 0; i < _Items.Count; i++)
            {
                EtherCATSlavePDOItem item = _Items[i];
                XmlNode itemnode = node.OwnerDocument.CreateElement("Item");
                item.ToXml(itemnode);
                node.AppendChild(itemnode);
            }
        }
    }
}
