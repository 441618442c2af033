// One map entry of the EtherCAT device map (axis, IO or register), bound to a slave by its address.
using System;
using System.Xml;
using EcCore;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.EtherCAT.Env
{
    /// <summary>
    /// 映射项基类
    /// </summary>
    public class EtherCATDeviceMapBase : EtherCATConfigSectionBase
    {
        /// <summary>
        /// The bound slave, or null while unresolved. _Address keeps the address read from the file
        /// or taken from the last slave assigned.
        /// </summary>
        private EcSlave _Slave = null;
        private uint _Address = 0;

        public EtherCATDeviceMapCollectionBase Container { get; private set; }

        public DeviceMapTypes MapType { get; set; } = DeviceMapTypes.None;

        public int MapPort { get; set; }

        public int SubAddress { get; set; }

        public UInt16 DeviceID { get; set; }

        /// <summary>
        /// 映射的从站，保存时以从站地址记录
        /// </summary>
        public EcSlave Slave
        {
            get { return _Slave; }
            set
            {
                _Slave = value;
                _Address = value == null ? 0 : value.Address;
            }
        }

        /// <summary>
        /// A bound slave's current address takes precedence; without one the recorded address is
        /// used, so an entry whose slave is gone still saves its old address.
        /// </summary>
        public uint Address { get { return _Slave != null ? _Slave.Address : _Address; } }

        public string DeviceName { get { return _Slave == null ? "" : _Slave.Name; } }

        public EtherCATDeviceMapBase(EtherCATDeviceMapCollectionBase container)
        {
            Container = container;
        }

        /// <summary>
        /// 按记录的从站地址重新关联主站中的从站
        /// </summary>
        public void UpdateSlave(EtherCATContext context)
        {
            // Read before _Slave is cleared, because afterwards Address would return only _Address
            // and lose a bound slave's current address.
            uint address = Address;
            _Slave = null;
            EcDevice dev = context.Device;
            // With no device, or with address 0, the entry stays unbound and _Address keeps its
            // value.
            if (dev == null || address == 0)
                return;
            foreach (EcSlave slave in dev.Slaves)
            {
                if (slave.Address == address)
                {
                    // The first slave with that address wins; _Address is left as it was.
                    _Slave = slave;
                    break;
                }
            }
        }

        internal override void FromXml(EtherCATContext context, XmlNode node)
        {
            // The map type is read as an integer and cast, matching the integer ToXml writes.
            MapType = (DeviceMapTypes)XmlHelper.ReadXmlNodeValue(node, "MapType", 0);
            MapPort = XmlHelper.ReadXmlNodeValue(node, "MapPort", 0);
            SubAddress = XmlHelper.ReadXmlNodeValue(node, "SubAddress", 0);
            DeviceID = (UInt16)XmlHelper.ReadXmlNodeValue(node, "DeviceID", 0);
            // Drops any bound slave, so Address returns the value from the file until UpdateSlave
            // rebinds it.
            _Slave = null;
            _Address = (uint)XmlHelper.ReadXmlNodeValue(node, "Address", 0);
        }

        internal override void ToXml(XmlNode node)
        {
            XmlHelper.WriteXmlNodeValue(node, "MapType", (int)MapType);
            XmlHelper.WriteXmlNodeValue(node, "MapPort", MapPort);
            XmlHelper.WriteXmlNodeValue(node, "SubAddress", SubAddress);
            XmlHelper.WriteXmlNodeValue(node, "DeviceID", (int)DeviceID);
            // The address is written as an int and cast back to uint when read.
            XmlHelper.WriteXmlNodeValue(node, "Address", (int)Address);
        }
    }
}
