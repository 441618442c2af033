// RTEX twin of 003's Env/EtherCATDeviceRegMap.cs: Offset and DataSize are stored, not taken from a PDO variable.
using System.Xml;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.RTEX.Env
{
    /// <summary>
    /// 寄存器映射
    /// </summary>
    public class RTEXDeviceRegMap : RTEXDeviceMapBase
    {
        public int ModbusAddress { get; set; }

        public uint Offset { get; set; }

        /// <summary>
        /// 数据位数
        /// </summary>
        public uint DataSize { get; set; }

        public RTEXDeviceRegMap(RTEXDeviceRegMapCollection container)
            : base(container)
        {
        }

        internal override void FromXml(XmlNode node)
        {
            base.FromXml(node);
            ModbusAddress = XmlHelper.ReadXmlNodeValue(node, "ModbusAddress", 0);
            // Written as int, cast back to uint.
            Offset = (uint)XmlHelper.ReadXmlNodeValue(node, "Offset", 0);
            DataSize = (uint)XmlHelper.ReadXmlNodeValue(node, "DataSize", 0);
        }

        internal override void ToXml(XmlNode node)
        {
            base.ToXml(node);
            XmlHelper.WriteXmlNodeValue(node, "ModbusAddress", ModbusAddress);
            XmlHelper.WriteXmlNodeValue(node, "Offset", (int)Offset);
            XmlHelper.WriteXmlNodeValue(node, "DataSize", (int)DataSize);
        }
    }
}
