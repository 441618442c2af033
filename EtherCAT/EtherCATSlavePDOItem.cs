/*
 * Holds a named entry made of PDOIndex, PDOEntityIndex, PDOEntitySubIndex and DataSize values, and
 * copies it to and from an XML node. FromXml and ToXml use the same five child names, so a node
 * written by one instance can be read back into another.
 */
using System;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.EtherCAT
{
    public class EtherCATSlavePDOItem
    {
        private string _Name = null;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private UInt32 _PDOIndex = 0;
        public UInt32 PDOIndex
        {
            get { return _PDOIndex; }
            set { _PDOIndex = value; }
        }

        private UInt32 _PDOEntityIndex = 0;
        public UInt32 PDOEntityIndex
        {
            get { return _PDOEntityIndex; }
            set { _PDOEntityIndex = value; }
        }

        private UInt32 _PDOEntitySubIndex = 0;
        public UInt32 PDOEntitySubIndex
        {
            get { return _PDOEntitySubIndex; }
            set { _PDOEntitySubIndex = value; }
        }

        private UInt32 _DataSize = 0;
        public UInt32 DataSize
        {
            get { return _DataSize; }
            set { _DataSize = value; }
        }

        public EtherCATSlavePDOItem() { }

        public void FromXml(System.Xml.XmlNode node)
        {
            // Fields are set directly rather than through the setters, and each value comes from
            // the child of node with the same name that ToXml writes.
            _Name = XmlHelper.ReadXmlNodeValue(node, "Name");
            // The three index fields pass 16 as an extra argument both here and in ToXml, but
            // DataSize does not. Each field must keep the same arguments in both methods for a
            // round trip to restore the same values.
            _PDOIndex = (UInt32)XmlHelper.ReadXmlNodeValue(node, "PDOIndex", 0, 16);
            _PDOEntityIndex = (UInt32)XmlHelper.ReadXmlNodeValue(node, "PDOEntityIndex", 0, 16);
            _PDOEntitySubIndex = (UInt32)XmlHelper.ReadXmlNodeValue(node, "PDOEntitySubIndex", 0, 16);
            _DataSize = (UInt32)XmlHelper.ReadXmlNodeValue(node, "DataSize", 0);
        }

        public void ToXml(System.Xml.XmlNode node)
        {
            XmlHelper.WriteXmlNodeValue(node, "Name", _Name);
            // Each unsigned field is cast to Int32 for writing, and FromXml casts the value read
            // back to UInt32.
            XmlHelper.WriteXmlNodeValue(node, "PDOIndex", (Int32)_PDOIndex, 16);
            XmlHelper.WriteXmlNodeValue(node, "PDOEntityIndex", (Int32)_PDOEntityIndex, 16);
            XmlHelper.WriteXmlNodeValue(node, "PDOEntitySubIndex", (Int32)_PDOEntitySubIndex, 16);
            XmlHelper.WriteXmlNodeValue(node, "DataSize", (Int32)_DataSize);
        }
    }
}
