/*
 * Holds a device description and a device map, and moves both to and from an XML file whose root
 * element is RTEX, with Device and DeviceMap child elements. Load reads whichever child sections
 * exist into the existing objects, then calls Update on the map with the given context. Save
 * writes both sections into a new document.
 */
using System.Xml;
using System.IO;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.RTEX.Env
{
    /// <summary>
    /// RTEX配置
    /// </summary>
    public class RTEXConfig
    {
        /// <summary>
        /// Created with the object and only filled in place by Load, so references taken from
        /// Device or DeviceMap stay the same objects across loads.
        /// </summary>
        private RTEXDeviceInfo _Device = new RTEXDeviceInfo();
        private RTEXDeviceMap _DeviceMap = new RTEXDeviceMap();

        /// <summary>
        /// 设备
        /// </summary>
        public RTEXDeviceInfo Device
        {
            get { return _Device; }
        }
        
        /// <summary>
        /// 设备映池
        /// </summary>
        public RTEXDeviceMap DeviceMap
        {
            get { return _DeviceMap; }
        }

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool Load(RTEXContext context, string path)
        {
            // A missing file returns false and leaves both objects unchanged.
            if (!System.IO.File.Exists(path))
                return false;
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlNode node = doc.SelectSingleNode("/RTEX");

            // An absent section is skipped, so the object keeps whatever it already held.
            XmlNode sub_node = node.SelectSingleNode("./Device");
            if (sub_node != null)
            {
                this._Device.FromXml(sub_node);
            }
            sub_node = node.SelectSingleNode("./DeviceMap");
            if (sub_node != null)
            {
                this._DeviceMap.FromXml(sub_node);
            }
            // Runs even when neither section was found, so every successful load ends with the map
            // updated against the context.
            this._DeviceMap.Update(context);
            return true;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool Save(string path)
        {
            XmlDocument doc = new XmlDocument();
            // Starts from an empty RTEX root; both child elements are always created and written,
            // whatever the objects contain.
            doc.LoadXml(string.Format("<?xml version=\"1.0\" encoding=\"UTF-8\"?><RTEX></RTEX>"));

            XmlNode node = doc.SelectSingleNode("/RTEX");
            XmlNode sub_node = doc.CreateElement("Device");
            node.AppendChild(sub_node);
            this._Device.ToXml(sub_node);

            sub_node = doc.CreateElement("DeviceMap");
            node.AppendChild(sub_node);
            this._DeviceMap.ToXml(sub_node);
            
            doc.Save(path);
            return true;
        }
    }
}
