using System;
using System.Xml;
using System.Linq;

namespace Evmenex.DMC.IDE.Util
{
     /// <summary>
    /// XML操作辅助类
    /// </summary>
    public class XmlHelper
    {
        #region 属性读取
        /// <summary>
        /// 从 Xml 节点栈读取属性
        /// </summary>
        /// <param name="node"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static String ReadXmlAttrValue(XmlNode node, String name)
        {
            // A null node or a missing attribute both give null. The node must be an element,
            // because other node types have no attribute collection.
            if (node == null) return null;
            XmlAttribute attr = node.Attributes[name];
            if (attr == null) return null;
            return attr.Value;
        }

        /// <summary>
        /// 从 Xml 节点栈读取属性
        /// </summary>
        /// <param name="node"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static int ReadXmlAttrValue(XmlNode node, String name, int defaultvalue)
        {
            String value = ReadXmlAttrValue(node, name);
            // A missing attribute and an empty one both yield defaultvalue. Text that is not a
            // decimal integer throws rather than falling back.
            if (String.IsNullOrEmpty(value))
            {
                return defaultvalue;
            }
            else
            {
                return Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// 从 Xml 节点栈读取属性
        /// </summary>
        /// <param name="node"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static int ReadXmlAttrValue(XmlNode node, String name, int defaultvalue,int fromBase)
        {
            String value = ReadXmlAttrValue(node, name);
            if (String.IsNullOrEmpty(value))
            {
                return defaultvalue;
            }
            else
            {
                // fromBase must be 2, 8, 10 or 16. Hex text with the high bit set reads back
                // negative, e.g. "FFFFFFFF" gives -1, which matches what the base writer produces.
                return Convert.ToInt32(value, fromBase);
            }
        }

        /// <summary>
        /// 从 Xml 节点栈读取属性
        /// </summary>
        /// <param name="node"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool ReadXmlAttrValue(XmlNode node, String name, bool defaultvalue)
        {
            String value = ReadXmlAttrValue(node, name);
            if (String.IsNullOrEmpty(value))
            {
                return defaultvalue;
            }
            else
            {
                // Accepts "True" or "False" in any case, and any other text throws. The bool
                // writer emits exactly these words, so values round-trip.
                return Convert.ToBoolean(value);
            }
        }
        #endregion

        #region 属性写入
        /// <summary>
        /// 向Xml节点栈写入属性值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public static void WriteXmlAttrValue(XmlNode node, String name, String value)
        {
            // Writing to a null node does nothing and reports nothing.
            if (node == null) return;

            XmlAttribute attr = node.Attributes[name];
            if (attr == null)
            {
                // The attribute is created through the owner document so it can be attached to
                // this node. An existing attribute is overwritten, never duplicated.
                attr = node.OwnerDocument.CreateAttribute(name);
                node.Attributes.Append(attr);
            }
            attr.Value = value;
        }

        /// <summary>
        /// 向Xml节点栈写入属性值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public static void WriteXmlAttrValue(XmlNode node, String name, int value)
        {
            WriteXmlAttrValue(node, name, value.ToString());
        }

        /// <summary>
        /// 向Xml节点栈写入属性值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="toBase"></param>
        public static void WriteXmlAttrValue(XmlNode node, String name, int value, int toBase)
        {
            // In base 2, 8 or 16, negative values are written in two's complement, e.g. -1 in base
            // 16 becomes "FFFFFFFF". Upper case keeps the text stable.
            WriteXmlAttrValue(node, name, Convert.ToString(value, toBase).ToUpper());
        }

        /// <summary>
        /// 向Xml节点栈写入属性值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public static void WriteXmlAttrValue(XmlNode node, String name, bool value)
        {
            WriteXmlAttrValue(node, name, value.ToString());
        }

        #endregion

        #region 结点值读取
        /// <summary>
        /// 从 Xml 节点栈读取结点值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static String ReadXmlNodeValue(XmlNode node, String name)
        {
            if (node == null) return null;
            // An empty name reads the node's own text instead of a child's.
            if (String.IsNullOrEmpty(name))
            {
                String value = node.InnerText;
                return value;
            }

            // The name goes unescaped into an XPath step, so it must be a valid element name. Only
            // direct children are searched, and the first match wins.
            XmlNode subnode = node.SelectSingleNode(String.Format("./{0}", name));
            if (subnode == null) return null;
            // InnerText joins all descendant text. An empty element gives an empty string, which
            // the typed overloads treat as missing.
            String value1 = subnode.InnerText;
            return value1;
        }

        /// <summary>
        /// 从 Xml 节点栈读取结点值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static int ReadXmlNodeValue(XmlNode node, String name, int defaultvalue)
        {
            String value = ReadXmlNodeValue(node, name);
            if (String.IsNullOrEmpty(value))
            {
                return defaultvalue;
            }
            else
            {
                return Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// 从 Xml 节点栈读取结点值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static int ReadXmlNodeValue(XmlNode node, String name, int defaultvalue, int fromBase)
        {
            String value = ReadXmlNodeValue(node, name);
            if (String.IsNullOrEmpty(value))
            {
                return defaultvalue;
            }
            else
            {
                return Convert.ToInt32(value, fromBase);
            }
        }

        /// <summary>
        /// 从 Xml 节点栈读取结点值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool ReadXmlNodeValue(XmlNode node, String name, bool defaultvalue)
        {
            String value = ReadXmlNodeValue(node, name);
            if (String.IsNullOrEmpty(value))
            {
                return defaultvalue;
            }
            else
            {
                return Convert.ToBoolean(value);
            }
        }

        #endregion

        #region 结点值写入
        /// <summary>
        /// 向Xml节点栈写入结点值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public static void WriteXmlNodeValue(XmlNode node, String name, String value)
        {
            if (node == null) return;
            // This always appends a new child and never replaces one. Writing the same name twice
            // leaves two children, and the reader returns the first, older one.
            XmlNode subnode = node.OwnerDocument.CreateElement(name);
            node.AppendChild(subnode);
            subnode.InnerText = value;
        }

        /// <summary>
        /// 向Xml节点栈写入结点值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public static void WriteXmlNodeValue(XmlNode node, String name, int value)
        {
            WriteXmlNodeValue(node, name, value.ToString());
        }

        /// <summary>
        /// 向Xml节点栈写入结点值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public static void WriteXmlNodeValue(XmlNode node, String name, int value, int toBase)
        {
            WriteXmlNodeValue(node, name, Convert.ToString(value, toBase).ToUpper());
        }

        /// <summary>
        /// 向Xml节点栈写入结点值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public static void WriteXmlNodeValue(XmlNode node, String name, bool value)
        {
            WriteXmlNodeValue(node, name, value.ToString());
        }
        #endregion
    }
}
