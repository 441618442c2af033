// Master settings kept in the solution file (ethercat.xml) beside the device map.
using System.Xml;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.EtherCAT.Env
{
    public class EtherCATDeviceInfo : EtherCATConfigSectionBase
    {
        /// <summary>
        /// 总线周期(us)
        /// </summary>
        public int CycleTime { get; set; } = 1000;

        internal override void FromXml(EtherCATContext context, XmlNode node)
        {
            CycleTime = XmlHelper.ReadXmlNodeValue(node, "CycleTime", 1000);
        }

        internal override void ToXml(XmlNode node)
        {
            XmlHelper.WriteXmlNodeValue(node, "CycleTime", CycleTime);
        }
    }
}
