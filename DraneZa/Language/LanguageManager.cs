/*
 * Loads the application's display texts from XML files beside the assembly and serves them by
 * numeric id. Init reads Languages.xml into Languages and activates its first entry. Setting
 * ActiveLanguageKey then reads every matching file in that language's numbered folder, and in its
 * fallback language's folder, into two dictionaries. Lookups through the indexer or GetText check
 * the active texts first, then the fallback texts, then produce a "Text[id]" placeholder. The
 * single instance is created lazily by Instance. Failures are logged through the global LogManager
 * rather than thrown, and LogManager in turn resolves its message texts through this class's
 * indexer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Xml;
using DraneZa.Logger;

namespace DraneZa.Language
{
    /// <summary>
    /// <para>Lib:       DraneZa</para>
    /// <para>Crdate:    16.10.2007</para>
    /// <para>Chdate:    21.01.2020</para>
    /// <para>Referenz:  DraneZa/Language/LanguageManager.cs#5 - released</para>
    /// <para>Packet:    UIP PM 06 000 Framework _2.0</para>
    /// <para>Description: Manages the language strings.
    /// </para>
    /// </summary>
    public class LanguageManager
    {
        #region private members

        /// <summary>
        /// default LanguageRelativePath.
        /// </summary>
        private const string LanguageRelativePath = "Languages";

        /// <summary>
        /// Read from LanguagePath; for example, an assembly in C:\App gives
        /// C:\App\Languages\Languages.xml.
        /// </summary>
        private const string LanguagesFileName = "Languages.xml";

        /// <summary>
        /// Private member for the singleton.
        /// </summary>
        private static LanguageManager _instance;

        /// <summary>
        /// Private member for property ActiveLanguageKey.
        /// </summary>
        private LanguageItem _activeLanguageKey;

        /// <summary>
        /// Private member for property Languages.
        /// </summary>
        private Collection<LanguageItem> _languages;

        /// <summary>
        /// Private member for property TextDictionary.
        /// </summary>
        private Dictionary<int, LanguageTextItem> _textDictionary;

        /// <summary>
        /// Private member for property FallbackTextDictionary.
        /// </summary>
        private Dictionary<int, LanguageTextItem> _fallbackTextDictionary;

        #endregion

        #region --- public properties ---

        /// <summary>
        /// Gets the language path, id all the exe files will be out. Should end with a \
        /// </summary>
        /// <value>The language path.</value>
        public static string LanguagePath => StartDirectory + Path.DirectorySeparatorChar + LanguageRelativePath + Path.DirectorySeparatorChar;

        /// <summary>
        /// Gets your start directory.
        /// </summary>
        /// <value>The start directory.</value>
        public static string StartDirectory
        {
            get
            {
                // CodeBase is a file URI, so the path is taken from the URI and unescaped, turning
                // %20 back into spaces, before the file name is stripped to leave the assembly's
                // folder.
                var codeBase = Assembly.GetExecutingAssembly().CodeBase;
                var uri = new UriBuilder(codeBase);
                var path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);
            }
        }

        /// <summary>
        /// The language currently active. Set to a different value to change the current loaded language.
        /// </summary>
        public LanguageItem ActiveLanguageKey
        {
            get => _activeLanguageKey;
            set
            {
                // An item that is the same reference as the current one returns early, so
                // assigning the same item again does not reload its files.
                if (value == _activeLanguageKey)
                    return;

                _activeLanguageKey = value;

                // Setting null clears the active item but leaves the loaded dictionaries in place,
                // so lookups keep returning the texts already loaded.
                if (value != null)
                {
                    LoadLanguage(value);
                }
            }
        }

        public Collection<LanguageItem> Languages
        {
            get => _languages;
            private set => _languages = value;
        }

        /// <summary>
        /// Contains the current language texts.
        /// </summary>
        /// <value>The language overview.</value>
        public Dictionary<int, LanguageTextItem> TextDictionary
        {
            get => _textDictionary;
            private set => _textDictionary = value;
        }

        /// <summary>
        /// Contains the fallback langauge texts.
        /// </summary>
        /// <value>The language overview.</value>
        private Dictionary<int, LanguageTextItem> FallbackTextDictionary
        {
            get => _fallbackTextDictionary;
            set => _fallbackTextDictionary = value;
        }

        /// <summary>
        /// Returns the language text for a specific id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public LanguageTextItem this[int id]
        {
            get
            {
                // The lookup order is active texts, then fallback texts; for example, id 42
                // missing from the active language but present in its fallback returns the
                // fallback item.
                if (TextDictionary != null && TextDictionary.ContainsKey(id))
                {
                    var item = TextDictionary[id];
                    return item;
                }

                if (FallbackTextDictionary != null && FallbackTextDictionary.ContainsKey(id))
                {
                    var item = FallbackTextDictionary[id];
                    return item;
                }

                // Both dictionaries missed here, so GetText returns the placeholder, for example
                // "Text[42]"; the new item's Id is not assigned.
                var languageTextItem = new LanguageTextItem
                {
                    Text = GetText(id)
                };

                // The placeholder is cached in the active dictionary, so later lookups of the same
                // id return this same object. Before any language is loaded TextDictionary is null
                // and nothing is cached, which applies to messages LogManager logs while
                // Languages.xml is still being read.
                if (TextDictionary != null)
                {
                    TextDictionary.Add(id, languageTextItem);
                }

                return languageTextItem;
            }
        }

        #endregion

        #region singleton 

        /// <summary>
        /// Gets the instance of this singleton.
        /// </summary>
        /// <value>The instance.</value>
        public static LanguageManager Instance => _instance ?? (_instance = new LanguageManager());

        #endregion singleton

        #region ctor

        /// <summary>
        /// Private ctor for singleton.
        /// Initializes a new instance of the <see cref="LanguageManager"/> class.
        /// </summary>
        private LanguageManager()
        {
        }

        /// <summary>
        /// Is this manager already initialized.
        /// </summary>
        private bool _initialized;

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Init()
        {
            // Init runs once; _initialized is set even when LoadLanguages fails, so a later call
            // does not retry reading Languages.xml.
            if (_initialized == true)
                return;

            LoadLanguages();

            if (Languages != null && Languages.Count > 0)
            {
                // The first language listed in Languages.xml becomes active, which loads its texts
                // through the ActiveLanguageKey setter.
                ActiveLanguageKey = Languages[0];
            }

            _initialized = true;
        }

        #endregion ctor

        /// <summary>
        /// Finds the item by id.
        /// </summary>
        /// <param name="langId">The lang id.</param>
        /// <returns></returns>
        public LanguageItem FindItemById(uint langId)
        {
            // This is a linear search by Key, and Languages is null until Init has run. An unknown
            // id returns the active language rather than null.
            foreach (var languageItem in Languages)
            {
                if (languageItem.Key == langId)
                {
                    return languageItem;
                }
            }

            return ActiveLanguageKey;
        }

        /// <summary>
        /// Returns the text for an id from the dictionary.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public string GetText(int id)
        {
            // A missing id 42 yields "Text[42]" instead of an empty string.
            return GetText(id, "Text[" + id + "]");
        }

        /// <summary>
        /// Gets the text for an id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="defaultText">Default text, if id is not present.</param>
        /// <returns></returns>
        public string GetText(int id, string defaultText)
        {
            string result;

            // This uses the same lookup order as the indexer, but nothing is added to
            // TextDictionary here, so misses are not cached.
            if (TextDictionary != null && TextDictionary.ContainsKey(id))
            {
                result = TextDictionary[id].Text;
            }
            else if (FallbackTextDictionary != null && FallbackTextDictionary.ContainsKey(id))
            {
                result = FallbackTextDictionary[id].Text;
            }
            else
            {
                result = defaultText;
            }

            return result;
        }

        /// <summary>
        /// Loads all available languages.
        /// </summary>
        protected bool LoadLanguages()
        {
            // Languages is replaced with an empty collection first, so a missing or unreadable
            // file leaves an empty list rather than the previous list or null.
            Languages = new Collection<LanguageItem>();

            var filePath = LanguagePath + LanguagesFileName;

            // check if the languages file exists
            if (!File.Exists(filePath))
            {
                LogManager.GlobalLogger.LogMsg(LogMsg.EErrFileNotFound, filePath);
                return false;
            }

            Stream fileInStream = null;

            try
            {
                fileInStream = File.Open(filePath, FileMode.Open, FileAccess.Read);

                // Any exception thrown while parsing ends up in the catch below, including one
                // from a non-numeric fallback attribute. Languages added before the failure stay
                // in Languages, and the method returns false.
                LoadLanguages(fileInStream);
            }
            catch (Exception ex)
            {
                LogManager.GlobalLogger.LogException("LanguageManager.LoadLanguages()", ex);
                return false;
            }
            finally
            {
                if (fileInStream != null)
                {
                    fileInStream.Close();
                }
            }

            return true;
        }

        private void LoadLanguages(Stream fileInStream)
        {
            // XmlResolver is null so that DTDs and external entities referenced by the file are
            // not fetched.
            var fileInXmlReader = new XmlTextReader(fileInStream)
            {
                WhitespaceHandling = WhitespaceHandling.None,
                XmlResolver = null
            };
            // MoveToContent positions the reader on the root element, and the loop's first Read
            // moves past it, so the root itself is never taken as a language entry.
            fileInXmlReader.MoveToContent();

            while (fileInXmlReader.Read())
            {
                if (fileInXmlReader.NodeType != XmlNodeType.Element ||
                    fileInXmlReader.Name != "language")
                    continue;

                // These are the attributes of each language element. Only key is required, and
                // fileFilter defaults to "*.*", which matches every file in the language folder.
                var keyText = fileInXmlReader.GetAttribute("key");
                var name = fileInXmlReader.GetAttribute("name");
                var image = fileInXmlReader.GetAttribute("image");
                var fallback = fileInXmlReader.GetAttribute("fallback");
                var filter = fileInXmlReader.GetAttribute("fileFilter");
                filter = filter ?? "*.*";

                var fbLang = 0u;
                if (fallback != null)
                {
                    // A missing fallback attribute means 0, which is no fallback. uint.Parse sits
                    // outside the try below, so an invalid value aborts the whole read instead of
                    // skipping one entry.
                    fbLang = uint.Parse(fallback);
                }

                if (!string.IsNullOrEmpty(keyText))
                {
                    try
                    {
                        // A key that is not a valid uint is logged and that entry is skipped.
                        // Duplicate keys are not checked, so both entries are added and
                        // FindItemById returns the first.
                        Languages.Add(new LanguageItem
                        {
                            Key = uint.Parse(keyText),
                            Name = name,
                            Image = image,
                            FallBack = fbLang,
                            FileFilter = filter
                        });
                    }
                    catch (Exception e)
                    {
                        LogManager.GlobalLogger.LogException("LanguageManager.LoadLanguagesFromStream()", e);
                    }
                }
                else
                {
                    // An element with an empty or missing key is skipped with a warning.
                    LogManager.GlobalLogger.LogMsg(LogMsg.EWrnLangManInvalidKey);
                }
            }

            fileInXmlReader.Close();
        }

        /// <summary>
        /// Loads a language.
        /// </summary>
        /// <param name="languageItem">Language item.</param>
        protected virtual bool LoadLanguage(LanguageItem languageItem)
        {
            Dictionary<int, LanguageTextItem> textDictionary;

            // The out dictionary is installed only after all its files have loaded, so a failure
            // keeps the previously loaded texts.
            if (LoadLanguage(languageItem.Key, languageItem.FileFilter, out textDictionary) == false)
            {
                return false;
            }

            TextDictionary = textDictionary;

            // check if we have a fallback language set
            if (languageItem.FallBack != 0)
            {
                Dictionary<int, LanguageTextItem> fallbackTextDictionary;

                // The fallback is read from its own numbered folder but with the primary
                // language's FileFilter. For example, key 2 with fallback 1 and filter "*.xml"
                // reads Languages\2\*.xml, then Languages\1\*.xml. If this step fails the method
                // returns false, but TextDictionary already holds the primary texts.
                if (LoadLanguage(languageItem.FallBack, languageItem.FileFilter, out fallbackTextDictionary) == false)
                {
                    return false;
                }

                FallbackTextDictionary = fallbackTextDictionary;
            }

            return true;
        }

        /// <summary>
        /// Loads a language.
        /// </summary>
        /// <param name="languageId">Language id to load.</param>
        /// <param name="fileFilterPattern">File filter pattern.</param>
        /// <param name="dict">out dictionary.</param>
        protected virtual bool LoadLanguage(uint languageId, string fileFilterPattern, out Dictionary<int, LanguageTextItem> dict)
        {
            // dict is assigned first because it is an out parameter; on failure it may be partly
            // filled, and the caller then discards it.
            dict = new Dictionary<int, LanguageTextItem>();

            // A folder that cannot be listed is logged and fails the whole language.
            string[] files;
            try
            {
                // Texts live in a folder named after the numeric id, for example Languages\7\ for
                // key 7.
                files = Directory.GetFiles(LanguagePath + languageId, fileFilterPattern);
            }
            catch (Exception ex)
            {
                LogManager.GlobalLogger.LogException("LanguageManager.LoadLanguage(" + languageId + ")", ex);
                return false;
            }

            // All matching files are merged into one dictionary, in the order Directory.GetFiles
            // returns them.
            foreach (var file in files)
            {
                Stream fileInStream = null;

                try
                {
                    fileInStream = File.Open(file, FileMode.Open, FileAccess.Read);
                    LoadLanguage(fileInStream, languageId, ref dict);
                }
                catch (Exception ex)
                {
                    // A failure in any file, such as malformed XML, stops the loop and fails the
                    // whole language, even when earlier files were read.
                    LogManager.GlobalLogger.LogException("LanguageManager.LoadLanguage(" + languageId + ")", ex);
                    return false;
                }
                finally
                {
                    if (fileInStream != null)
                    {
                        fileInStream.Close();
                    }
                }
            }

            return true;
        }

        private void LoadLanguage(Stream fileInStream, uint languageId, ref Dictionary<int, LanguageTextItem> dict)
        {
            var fileInXmlReader = new XmlTextReader(fileInStream)
            {
                WhitespaceHandling = WhitespaceHandling.None,
                XmlResolver = null
            };
            fileInXmlReader.MoveToContent();

            // The root element's key attribute is only a consistency check: a mismatch or an
            // unparsable value is logged, and the file is still read.
            var keyText = fileInXmlReader.GetAttribute("key");

            if (keyText != null)
            {
                try
                {
                    var key = uint.Parse(keyText);

                    if (key != languageId)
                    {
                        LogManager.GlobalLogger.LogMsg(LogMsg.EWrnLanguageKeyNotMatch, key, languageId);
                    }
                }
                catch (Exception e)
                {
                    LogManager.GlobalLogger.LogException("LanguageManager.LoadLanguageFromStream(languageId=" + languageId + ")", e);
                }
            }

            while (fileInXmlReader.Read())
            {
                if (fileInXmlReader.NodeType != XmlNodeType.Element ||
                    fileInXmlReader.Name != "item")
                    continue;

                // Elements missing id or text are skipped without logging, while tooltip and
                // tooltipCaption are optional.
                var idText = fileInXmlReader.GetAttribute("id");
                var text = fileInXmlReader.GetAttribute("text");

                if (string.IsNullOrEmpty(idText) || string.IsNullOrEmpty(text))
                {
                    continue;
                }

                var tooltip = fileInXmlReader.GetAttribute("tooltip");
                var tooltipCaption = fileInXmlReader.GetAttribute("tooltipCaption");
                tooltipCaption = tooltipCaption ?? string.Empty;

                // replace linefeeds
                text = text.Replace("\\n", "\n");

                // The two characters backslash and n become a real line break, in the text and,
                // when present, in the tooltip. An empty tooltip is stored as null, while a
                // missing caption becomes an empty string.
                if (!string.IsNullOrEmpty(tooltip))
                {
                    tooltip = tooltip.Replace("\\n", "\n");
                }
                else
                {
                    tooltip = null;
                }

                // @ names are replaced with OEM values after the escapes are expanded.
                // ReplaceVariables returns null unchanged, so an absent tooltip stays null.
                text = OemDataManager.Instance.ReplaceVariables(text);
                tooltip = OemDataManager.Instance.ReplaceVariables(tooltip);
                tooltipCaption = OemDataManager.Instance.ReplaceVariables(tooltipCaption);

                if (!string.IsNullOrEmpty(idText))
                {
                    try
                    {
                        // A non-numeric id, or an id already added from this or an earlier file,
                        // throws here. It is logged and only that item is skipped, so the first
                        // definition of an id wins.
                        var id = int.Parse(idText);

                        dict.Add(id,
                                        new LanguageTextItem
                                        {
                                            Id = id,
                                            Text = text,
                                            Tooltip = tooltip,
                                            TooltipCaption = tooltipCaption
                                        });
                    }
                    catch (Exception e)
                    {
                        LogManager.GlobalLogger.LogException("LanguageManager.LoadLanguageFromStream(id=" + idText + ")", e);
                    }
                }
                else
                {
                    LogManager.GlobalLogger.LogMsg(LogMsg.EWrnLangManInvalidId, idText);
                }
            }

            fileInXmlReader.Close();
        }
    }
}
