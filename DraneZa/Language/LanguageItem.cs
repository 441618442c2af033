namespace DraneZa.Language
{
    /// <summary>
    /// <para>Lib:       DraneZa</para>
    /// <para>Crdate:    16.10.2007</para>
    /// <para>Chdate:    16.02.2017</para>
    /// <para>Referenz:  DraneZa/Language/LanguageItem.cs#5 - released</para>
    /// <para>Packet:    UIP PM 06 000 Framework _2.0</para>
    /// <para>Description: Represents a Language</para>
    /// </summary>
    public class LanguageItem
    {
        /// <summary>
        /// Identifier number
        /// </summary>
        public uint Key { get; set; }

        /// <summary>
        /// Human Readable name of the language, e.g. "English (US)".
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// filename for flag image.
        /// </summary>
        public string Image { get; set; }

        /// <summary>
        /// fallback language (Key of a LanguageItem); Language is used when a text of the current
        /// language is not available. 0 means no fallback
        /// </summary>
        public uint FallBack { get; set; }

        /// <summary>
        /// File filter pattern for language files. The pattern e.g. can match all laguage files of a specific author: "Languages_*_MyName.xml".
        /// </summary>
        public string FileFilter { get; set; }
    }
}
