// RTEX twin of 003's Env/EtherCATDeviceIOMap.cs, without the PDO variable.
using System.Xml;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.RTEX.Env
{
    /// <summary>
    /// 从站设备IO映射
    /// </summary>
    public class RTEXDeviceIOMap : RTEXDeviceMapBase
    {
        /// <summary>
        /// 变量位数
        /// </summary>
        public int IONum { get; set; }

        /// <summary>
        /// Last bit address: bit addresses are not stored, each map starts right after the one
        /// before it in its container.
        /// </summary>
        public int EndIndex
        {
            get
            {
                int idx = Container.IndexOf(this);
                int start = idx > 0 ? (Container[idx - 1] as RTEXDeviceIOMap).EndIndex + 1 : 0;
                return start + IONum - 1;
            }
        }

        public RTEXDeviceIOMap(RTEXDeviceIOMapCollection container)
            : base(container)
        {
        }

        internal override void FromXml(XmlNode node)
        {
            base.FromXml(node);
            IONum = XmlHelper.ReadXmlNodeValue(node, "IONum", 0);
        }

        internal override void ToXml(XmlNode node)
        {
            base.ToXml(node);
            XmlHelper.WriteXmlNodeValue(node, "IONum", IONum);
        }
    }
}
