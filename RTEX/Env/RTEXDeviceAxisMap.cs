// RTEX twin of 003's Env/EtherCATDeviceAxisMap.cs.
using System.Xml;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.RTEX.Env
{
    /// <summary>
    /// 从站设备轴映射
    /// </summary>
    public class RTEXDeviceAxisMap : RTEXDeviceMapBase
    {
        /// <summary>
        /// Kept in a SubAddress child element next to the common map fields.
        /// </summary>
        public int SubAddress { get; set; }

        /// <summary>
        /// The base class stores the owning collection as Container.
        /// </summary>
        public RTEXDeviceAxisMap(RTEXDeviceAxisMapCollection container)
            : base(container)
        {
        }

        /// <summary>
        /// The base reads the common fields first, then SubAddress is read from the same node.
        /// </summary>
        internal override void FromXml(XmlNode node)
        {
            base.FromXml(node);
            SubAddress = XmlHelper.ReadXmlNodeValue(node, "SubAddress", 0);
        }

        /// <summary>
        /// Writes in the same order FromXml reads, so a saved axis map loads back with the same
        /// values.
        /// </summary>
        internal override void ToXml(XmlNode node)
        {
            base.ToXml(node);
            XmlHelper.WriteXmlNodeValue(node, "SubAddress", SubAddress);
        }
    }
}
