// RTEX twin of 003's Env/EtherCATDeviceMapCollectionBase.cs, cut to what 006 uses.
using System.Collections.Generic;
using System.Xml;

namespace Evmenex.DMC.IDE.RTEX.Env
{
    /// <summary>
    /// 映射项集合基类, saved as repeated Item elements in list order
    /// </summary>
    public abstract class RTEXDeviceMapCollectionBase : RTEXConfigSectionBase
    {
        private List<RTEXDeviceMapBase> _Items = new List<RTEXDeviceMapBase>();

        public RTEXDeviceMapBase this[int index] { get { return _Items[index]; } }

        public int Count { get { return _Items.Count; } }

        public int IndexOf(RTEXDeviceMapBase item)
        {
            return _Items.IndexOf(item);
        }

        public abstract RTEXDeviceMapBase NewItem();

        internal override void FromXml(XmlNode node)
        {
            // Loading replaces the contents.
            _Items.Clear();
            foreach (XmlNode nd in node.SelectNodes("./Item"))
            {
                RTEXDeviceMapBase item = NewItem();
                item.FromXml(nd);
                _Items.Add(item);
            }
        }

        internal override void ToXml(XmlNode node)
        {
            foreach (RTEXDeviceMapBase item in _Items)
            {
                WriteXmlNodeValue(node, "Item", item);
            }
        }
    }
}
