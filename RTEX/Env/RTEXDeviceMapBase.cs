// RTEX twin of 003's EtherCATDeviceMapBase: one map entry (also one slave in RTEXDeviceSlaveCollection).
using System.Xml;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.RTEX.Env
{
    /// <summary>
    /// 映射项基类
    /// </summary>
    public class RTEXDeviceMapBase : RTEXConfigSectionBase
    {
        /// <summary>
        /// The owning collection, fixed at construction; the IO map uses it to find its own
        /// position and so work out its bit range.
        /// </summary>
        public RTEXDeviceMapCollectionBase Container { get; private set; }

        /// <summary>
        /// Stays None until it is set or loaded, and is stored in XML as its integer value.
        /// </summary>
        public DeviceMapTypes MapType { get; set; } = DeviceMapTypes.None;

        public int MapPort { get; set; }

        public int MacId { get; set; }

        /// <summary>
        /// Starts empty rather than null, and FromXml keeps it that way.
        /// </summary>
        public string DeviceName { get; set; } = "";

        public RTEXDeviceMapBase(RTEXDeviceMapCollectionBase container)
        {
            Container = container;
        }

        internal override void FromXml(XmlNode node)
        {
            // MapType is stored as an integer, so it is cast back to the enum here.
            MapType = (DeviceMapTypes)XmlHelper.ReadXmlNodeValue(node, "MapType", 0);
            MapPort = XmlHelper.ReadXmlNodeValue(node, "MapPort", 0);
            MacId = XmlHelper.ReadXmlNodeValue(node, "MacId", 0);
            // A null from the reader becomes an empty string, so DeviceName is not null after
            // loading.
            DeviceName = XmlHelper.ReadXmlNodeValue(node, "DeviceName") ?? "";
        }

        internal override void ToXml(XmlNode node)
        {
            // Writes the same four element names that FromXml reads, with MapType as an integer.
            XmlHelper.WriteXmlNodeValue(node, "MapType", (int)MapType);
            XmlHelper.WriteXmlNodeValue(node, "MapPort", MapPort);
            XmlHelper.WriteXmlNodeValue(node, "MacId", MacId);
            XmlHelper.WriteXmlNodeValue(node, "DeviceName", DeviceName);
        }
    }
}
