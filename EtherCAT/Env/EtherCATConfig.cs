// Solution file (ethercat.xml) of one EtherCAT configuration: master settings and device map.
using System.IO;
using System.Xml;

namespace Evmenex.DMC.IDE.EtherCAT.Env
{
    /// <summary>
    /// EtherCAT配置
    /// </summary>
    public class EtherCATConfig
    {
        private EtherCATDeviceInfo _Device = new EtherCATDeviceInfo();
        private EtherCATDeviceMap _DeviceMap = new EtherCATDeviceMap();

        public EtherCATDeviceInfo Device { get { return _Device; } }

        public EtherCATDeviceMap DeviceMap { get { return _DeviceMap; } }

        /// <summary>
        /// Returns false only when the file is missing. The Device and DeviceMap sections are each
        /// optional, and a missing one leaves that part with its current values.
        /// </summary>
        public bool Load(EtherCATContext context, string path)
        {
            if (!File.Exists(path))
                return false;
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlNode node = doc.SelectSingleNode("/EtherCAT");
            XmlNode sub_node = node.SelectSingleNode("./Device");
            if (sub_node != null)
            {
                _Device.FromXml(context, sub_node);
            }
            sub_node = node.SelectSingleNode("./DeviceMap");
            if (sub_node != null)
            {
                _DeviceMap.FromXml(context, sub_node);
            }
            return true;
        }

        /// <summary>
        /// Builds a new document on every call, with an EtherCAT root holding Device and then
        /// DeviceMap, the layout Load reads. Returns true every time, so write errors surface only
        /// as exceptions.
        /// </summary>
        public bool Save(string path)
        {
            XmlDocument doc = new XmlDocument();
            // The UTF-8 declaration in the prolog sets the encoding XmlDocument.Save writes.
            doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><EtherCAT></EtherCAT>");
            XmlNode node = doc.DocumentElement;
            XmlNode sub_node = doc.CreateElement("Device");
            node.AppendChild(sub_node);
            _Device.ToXml(sub_node);
            sub_node = doc.CreateElement("DeviceMap");
            node.AppendChild(sub_node);
            _DeviceMap.ToXml(sub_node);
            doc.Save(path);
            return true;
        }
    }
}
