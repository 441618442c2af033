/*
 * Base for configuration sections saved as XML elements. Here FromXml and ToXml do nothing, and
 * subclasses override them. The two helpers find or create a named child element and hand it to
 * the child section's own FromXml or ToXml, so sections can nest to any depth.
 */
using System.Xml;

namespace Evmenex.DMC.IDE.EtherCAT.Env
{
	public class EtherCATConfigSectionBase
    {
        #region 构造方法
        protected EtherCATConfigSectionBase()
        {
        }
        #endregion

        #region 设置/加载
        internal virtual void FromXml(EtherCATContext context, XmlNode node)
        {
        }
        internal virtual void ToXml(XmlNode node)
        {
        }

        protected void ReadXmlNodeValue(EtherCATContext context, XmlNode node, string name, EtherCATConfigSectionBase section)
        {
            if (node == null || section == null) return;

            // Only a direct child with this name is used; if it is missing, the section keeps its
            // current values.
            XmlNode nd = node.SelectSingleNode(string.Format("./{0}", name));
            if (nd != null)
            {
                section.FromXml(context, nd);
            }
        }

        protected void WriteXmlNodeValue(XmlNode node, string name, EtherCATConfigSectionBase section)
        {
            if (node == null || section == null) return;

            // The new element is attached before ToXml runs, so the section writes into an element
            // that is already in the tree; the node must belong to a document.
            XmlNode nd = node.OwnerDocument.CreateElement(name);
            node.AppendChild(nd);

            section.ToXml(nd);
        }
        #endregion
    }
}
