// Slave-info database: what each known device is (kind, axes, IO PDOs), kept in EtherCAT\SlaveConfig.xml of the install folder.
using System.IO;
using System.Xml;
using EcCore;

namespace Evmenex.DMC.IDE.EtherCAT
{
    public class EtherCATSlaveConfig
    {
        /// <summary>
        /// Load replaces this collection with a new one, so a reference taken from SlaveInfos
        /// before Load still holds the old entries.
        /// </summary>
        private EtherCATSlaveInfoCollection _SlaveInfos = new EtherCATSlaveInfoCollection();

        public EtherCATSlaveInfoCollection SlaveInfos { get { return _SlaveInfos; } }

        public static string FileName { get { return Path.Combine(EcDefaultFileIo.GetInstallDir(), "EtherCAT", "SlaveConfig.xml"); } }

        /// <summary>
        /// Returns false when the file is missing and leaves an empty collection. Errors raised by
        /// doc.Load are passed on to the caller.
        /// </summary>
        public bool Load()
        {
            _SlaveInfos = new EtherCATSlaveInfoCollection();
            if (!File.Exists(FileName))
                return false;
            XmlDocument doc = new XmlDocument();
            doc.Load(FileName);
            _SlaveInfos.FromXml(doc.DocumentElement);
            return true;
        }

        public bool Save()
        {
            XmlDocument doc = new XmlDocument();
            // Starts from an empty SlaveConfig root with a UTF-8 declaration and overwrites the
            // whole file; it returns true whenever no exception is thrown.
            doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><SlaveConfig></SlaveConfig>");
            _SlaveInfos.ToXml(doc.DocumentElement);
            doc.Save(FileName);
            return true;
        }
    }
}
