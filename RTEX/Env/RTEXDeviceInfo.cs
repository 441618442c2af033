/*
 * Holds the RTEX device's cycle timing settings and its slave list, and moves them to and from
 * XML. Each setting is stored under its own named child of the node passed in, and the slave list
 * is handled by the base helpers.
 */
using System.Xml;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.RTEX.Env
{
    public class RTEXDeviceInfo : RTEXConfigSectionBase
    {
        private int _CycleTime = 500;

        public int CycleTime
        {
            get { return _CycleTime; }
            set { _CycleTime = value; }
        }

        private int _CycleCmdTime = 500;

        public int CycleCmdTime
        {
            get { return _CycleCmdTime; }
            set { _CycleCmdTime = value; }
        }

        /// <summary>
        /// The property below has no setter, so this one instance lives as long as the device info
        /// and is filled in place when loading.
        /// </summary>
        private RTEXDeviceSlaveCollection _Slaves = new RTEXDeviceSlaveCollection();

        public RTEXDeviceSlaveCollection Slaves
        {
            get { return _Slaves; }
        }

        public RTEXDeviceInfo()
        {
        }

        internal override void FromXml(XmlNode node)
        {
            _CycleTime = XmlHelper.ReadXmlNodeValue(node, "CycleTime", 500);
            // A missing CycleCmdTime node loads as 1, while a missing CycleTime node loads as 500.
            _CycleCmdTime = XmlHelper.ReadXmlNodeValue(node, "CycleCmdTime", 1);
            ReadXmlNodeValue(node, "Slaves", _Slaves);
        }

        internal override void ToXml(XmlNode node)
        {
            XmlHelper.WriteXmlNodeValue(node, "CycleTime", _CycleTime);
            XmlHelper.WriteXmlNodeValue(node, "CycleCmdTime", _CycleCmdTime);
            WriteXmlNodeValue(node, "Slaves", _Slaves);
        }
    }
}
