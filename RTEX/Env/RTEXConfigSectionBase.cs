// RTEX twin of 003's Env/EtherCATConfigSectionBase.cs (no context argument: RTEX items resolve nothing on load).
using System.Xml;

namespace Evmenex.DMC.IDE.RTEX.Env
{
    /// <summary>
    /// XML配置节基类
    /// </summary>
    public abstract class RTEXConfigSectionBase
    {
        internal abstract void FromXml(XmlNode node);

        internal abstract void ToXml(XmlNode node);

        /// <summary>
        /// Reads a child section from the direct child element of this name; when it is absent the
        /// section keeps its current values.
        /// </summary>
        protected void ReadXmlNodeValue(XmlNode node, string name, RTEXConfigSectionBase section)
        {
            if (node == null || section == null) return;
            XmlNode nd = node.SelectSingleNode(string.Format("./{0}", name));
            if (nd != null)
            {
                section.FromXml(nd);
            }
        }

        protected void WriteXmlNodeValue(XmlNode node, string name, RTEXConfigSectionBase section)
        {
            if (node == null || section == null) return;
            XmlNode nd = node.OwnerDocument.CreateElement(name);
            node.AppendChild(nd);
            section.ToXml(nd);
        }
    }
}
