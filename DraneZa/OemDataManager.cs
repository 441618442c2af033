using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace DraneZa
{
    /// <summary>
    /// <para>Lib: DraneZa</para>
    /// <para>Crdate: 09.06.2010</para>
    /// <para>Chdate: 16.02.2017</para>
    /// <para>Description: Manager that replaces @ variables with OEM defined data.</para>
    /// </summary>
    public class OemDataManager
    {
        #region singleton 

        /// <summary>
        /// Private member for the singleton.
        /// </summary>
        private static OemDataManager _instance;

        private OemDataManager()
        {
            LoadItems();
        }

        #region --- public properties ---

        public static OemDataManager Instance => _instance ?? (_instance = new OemDataManager());

        #endregion

        #endregion

        #region --- private members ---

        #region --- instance variables ---

        /// <summary>
        /// Dictionary containing all OEM parameter.
        /// </summary>
        private Dictionary<string, string> _items;

        #endregion

        #endregion

        /// <summary>
        /// Runs once, from the private constructor. A missing resource or a read error leaves the
        /// table empty or only partly filled. ReplaceVariables then returns texts unchanged or only
        /// partly replaced.
        /// </summary>
        private void LoadItems()
        {
            _items = new Dictionary<string, string>();

            Stream stream = DraneZaHelper.GetEmbeddedResourceStream("Others", "OemData.xml");

            if (stream == null)
                return;

            XmlTextReader fileInXmlReader = null;
            try
            {
                fileInXmlReader = new XmlTextReader(stream) {WhitespaceHandling = WhitespaceHandling.None};

                fileInXmlReader.MoveToContent();

                // MoveToContent stops on the root element and the first Read moves past it, so
                // attributes on the root element are never read.
                while (fileInXmlReader.Read())
                {
                    if (fileInXmlReader.NodeType != XmlNodeType.Element)
                        continue;

                    var id = fileInXmlReader.GetAttribute("id");
                    var text = fileInXmlReader.GetAttribute("text");

                    // An element needs both id and text. When an id repeats, the first one wins.
                    if (!string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(text) && !_items.ContainsKey(id))
                    {
                        _items[id] = text;
                    }
                }
            }
            catch (Exception) { }
            finally
            {
                if (fileInXmlReader != null)
                    fileInXmlReader.Close();

                stream.Close();
            }
        }

        public string this[string id] => string.IsNullOrEmpty(id) ? id : ReplaceVariables("@" + id);

        public string ReplaceVariables(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;

            if (text.IndexOf('@') == -1) return text;

            // Every key is replaced throughout the text, longest key first. For example, id
            // Brand with text Foo turns "by @Brand" into "by Foo".
            return _items.OrderByDescending(item => item.Key.Length).Aggregate(text,
                    (current, item) => current.Replace("@" + item.Key, item.Value));
        }
    }
}
