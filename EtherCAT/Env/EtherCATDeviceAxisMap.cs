/*
 * Holds the axis type of one device axis mapping and carries it through the XML round trip, on top
 * of the fields the base mapping class reads and writes.
 */
using System.Xml;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.EtherCAT.Env
{
    /// <summary>
    /// 从站设备轴映射
    /// </summary>
    public class EtherCATDeviceAxisMap:EtherCATDeviceMapBase
    {
        /// <summary>
        /// 轴类型
        /// </summary>
        public DeviceAxisTypes AxisType
        {
            get{return _AxisType;}
            set {_AxisType = value;}
        }
        /// <summary>
        /// Stays None until it is set directly or read from XML.
        /// </summary>
        private DeviceAxisTypes _AxisType = DeviceAxisTypes.None;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="container"></param>
        public EtherCATDeviceAxisMap(EtherCATDeviceAxisMapCollection container)
            :base(container)
        {
        }

        /// <summary>
        /// 通过xml配置文件构建基本信息
        /// </summary>
        /// <param name="context">上下文</param>
        /// <param name="node">Xml节点</param>
        internal override void FromXml(EtherCATContext context, XmlNode node)
        {
            base.FromXml(context, node);

            // The base fields are read first; a missing AxisType value falls back to 0, which is
            // DeviceAxisTypes.None.
            _AxisType = (DeviceAxisTypes)XmlHelper.ReadXmlNodeValue(node, "AxisType", 0);
        }

        /// <summary>
        /// 转转换xml配置文件
        /// </summary>
        /// <param name="node">父节点</param>
        internal override void ToXml(XmlNode node)
        {
            base.ToXml(node);

            // Written as its integer value, the same form FromXml casts back.
            XmlHelper.WriteXmlNodeValue(node, "AxisType", (int)_AxisType);
        }
    }
}
