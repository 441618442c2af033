/*
 * Loads emergency error message definitions from the XML files in the EEC folder under the start
 * directory, and turns an incoming emergency error into a readable message. Call Load first,
 * because it fills the shared entry list that GetErrorMessage scans. Load clears the list, then
 * reads every "error" element of every file in order. GetErrorMessage returns the first entry that
 * matches the error, filled in with the error's station address, code, register and five data
 * bytes. If no entry matches, it returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Globalization;
using DraneZa.Language;
using DraneZa.Logger;

namespace DraneZa
{
    public class EcEecManager
    {
        private const string EmergencyErrorRelativePath = "EEC";

        private static EcEecManager _instance;
        /// <summary>
        /// The instance is created on the first read, and every caller then shares the same entry
        /// list.
        /// </summary>
        public static EcEecManager Instance
        {
            get { return _instance ?? (_instance = new EcEecManager()); }
        }

        /// <summary>
        /// Entries are kept in file and element order, so an earlier match takes precedence in
        /// GetErrorMessage.
        /// </summary>
        private readonly List<EecFile> _eecFiles;

        public static string EmergencyErrorPath
        {
            get
            {
                return LanguageManager.StartDirectory + @"\EEC\";
            }
        }

        #region Construction

        private EcEecManager()
        {
            _eecFiles = new List<EecFile>();
        }

        #endregion

        public string GetErrorMessage(EmergencyError eec)
        {
            foreach (EecFile e in _eecFiles)
            {
                // The error code must match exactly. Vendor, product and revision narrow the match
                // only when the entry sets them, so an entry without vendorId matches every
                // vendor.
                if (e.ErrorCode != eec.ErrorCode) continue;

                if (e.VendorId.HasValue && eec.VendorId != e.VendorId.GetValueOrDefault()) continue;
                if (e.ProductCode.HasValue && eec.ProductCode != e.ProductCode.GetValueOrDefault()) continue;
                if (e.RevisionNo.HasValue && eec.RevisionNo != e.RevisionNo.GetValueOrDefault()) continue;

                // A positive LangId takes the text from LanguageManager, otherwise the entry's own
                // text is used. An entry with empty text is skipped, so a later entry can match
                // instead.
                string text = (e.LangId <= 0) ? e.Text : LanguageManager.Instance[e.LangId].Text;

                if (string.IsNullOrEmpty(text)) continue;

                // The zero-filled buffer ensures that format arguments {3} to {7} always exist.
                // For example, Data {0x01, 0x02} yields 1, 2, 0, 0, 0, and any bytes past the
                // fifth are ignored.
                byte[] data = new byte[5];
                if (eec.Data != null)
                {
                    for (int i = 0; i < eec.Data.Length && i < data.Length; i++)
                    {
                        data[i] = eec.Data[i];
                    }
                }

                // The placeholders are {0} station, {1} code, {2} register and {3}-{7} data bytes.
                return string.Format(
                    text,
                    eec.StationAddress,
                    eec.ErrorCode,
                    eec.ErrorRegister,
                    data[0],
                    data[1],
                    data[2],
                    data[3],
                    data[4]
                );
            }

            return null;
        }

        public bool Load()
        {
            _eecFiles.Clear();

            // A missing folder is not a failure: the list stays empty and Load returns true.
            if (!Directory.Exists(EmergencyErrorPath)) return true;

            IEnumerable<string> files = Directory.GetFiles(EmergencyErrorPath);

            foreach (string file in files)
            {
                Stream stream = null;

                try
                {
                    stream = File.Open(file, FileMode.Open, FileAccess.Read);

                    var reader = new XmlTextReader(stream) {WhitespaceHandling = WhitespaceHandling.None, XmlResolver = null};
                    reader.MoveToContent();

                    while (reader.Read())
                    {
                        // An element named "error" is taken at any depth, and every other node is
                        // skipped.
                        if (reader.NodeType != XmlNodeType.Element || reader.Name != "error") continue;

                        var eec = new EecFile();

                        string vendorId = reader.GetAttribute("vendorId");
                        if (!string.IsNullOrEmpty(vendorId)) eec.VendorId = uint.Parse(vendorId);

                        string productCode = reader.GetAttribute("productCode");
                        if (!string.IsNullOrEmpty(productCode)) eec.ProductCode = uint.Parse(productCode);

                        string revisionNo = reader.GetAttribute("revisionNo");
                        if (!string.IsNullOrEmpty(revisionNo)) eec.RevisionNo = uint.Parse(revisionNo);

                        string code = reader.GetAttribute("code");
                        // The code is hexadecimal, so "8130" becomes 0x8130. A missing code leaves
                        // 0.
                        if (!string.IsNullOrEmpty(code)) eec.ErrorCode = ushort.Parse(code, NumberStyles.HexNumber);

                        eec.Text = reader.GetAttribute("text");

                        string langId = reader.GetAttribute("langid");
                        // A missing langid leaves 0, which means the inline text is used.
                        if (!string.IsNullOrEmpty(langId)) eec.LangId = int.Parse(langId);

                        _eecFiles.Add(eec);
                    }

                    reader.Close();
                }
                catch (Exception ex)
                {
                    // A parse or I/O error stops Load at this file. Later files are not read, but
                    // entries already added stay in the list.
                    LogManager.GlobalLogger.LogException("EcEecManager.Load()", ex);
                    return false;
                }
                finally
                {
                    if (stream != null) stream.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// One message definition. A null filter matches any value.
        /// </summary>
        private class EecFile
        {
            public ushort ErrorCode;

            public uint? VendorId;
            public uint? ProductCode;
            public uint? RevisionNo;

            public string Text;
            public int LangId;
        }

        public class EmergencyError
        {
            public ushort ErrorCode;
            public byte ErrorRegister;
            public byte[] Data;
            public ushort StationAddress;
            public uint VendorId;
            public uint ProductCode;
            public uint RevisionNo;
        }
    }
}
