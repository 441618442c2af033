// RTEX twin of 003's Env/EtherCATDeviceMap.cs: the axis, IO and register maps (no analog maps).
using System.Xml;

namespace Evmenex.DMC.IDE.RTEX.Env
{
    /// <summary>
    /// 设备映射
    /// </summary>
    public class RTEXDeviceMap : RTEXConfigSectionBase
    {
        private RTEXDeviceAxisMapCollection _AxisMap = new RTEXDeviceAxisMapCollection();
        private RTEXDeviceIOMapCollection _IOInMap = new RTEXDeviceIOMapCollection();
        private RTEXDeviceIOMapCollection _IOOutMap = new RTEXDeviceIOMapCollection();
        private RTEXDeviceRegMapCollection _RegInMap = new RTEXDeviceRegMapCollection();
        private RTEXDeviceRegMapCollection _RegOutMap = new RTEXDeviceRegMapCollection();

        public RTEXDeviceAxisMapCollection AxisMap { get { return _AxisMap; } }
        public RTEXDeviceIOMapCollection IOInMap { get { return _IOInMap; } }
        public RTEXDeviceIOMapCollection IOOutMap { get { return _IOOutMap; } }
        public RTEXDeviceRegMapCollection RegInMap { get { return _RegInMap; } }
        public RTEXDeviceRegMapCollection RegOutMap { get { return _RegOutMap; } }

        /// <summary>
        /// RTEX entries have no slave variables to resolve; only the register Modbus addresses are
        /// renumbered, as 003's register maps do on Update.
        /// </summary>
        public void Update(RTEXContext context)
        {
            _RegInMap.UpdateModbusAddress();
            _RegOutMap.UpdateModbusAddress();
        }

        internal override void FromXml(XmlNode node)
        {
            ReadXmlNodeValue(node, "AxisMap", _AxisMap);
            ReadXmlNodeValue(node, "IOInMap", _IOInMap);
            ReadXmlNodeValue(node, "IOOutMap", _IOOutMap);
            ReadXmlNodeValue(node, "RegInMap", _RegInMap);
            ReadXmlNodeValue(node, "RegOutMap", _RegOutMap);
        }

        internal override void ToXml(XmlNode node)
        {
            WriteXmlNodeValue(node, "AxisMap", _AxisMap);
            WriteXmlNodeValue(node, "IOInMap", _IOInMap);
            WriteXmlNodeValue(node, "IOOutMap", _IOOutMap);
            WriteXmlNodeValue(node, "RegInMap", _RegInMap);
            WriteXmlNodeValue(node, "RegOutMap", _RegOutMap);
        }
    }
}
