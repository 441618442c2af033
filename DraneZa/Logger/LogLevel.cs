namespace DraneZa.Logger
{
    /// <summary>
    /// Defines log levels for ADS-messages
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Messages only for file logging
        /// </summary>
        ELogFile   = 0,
        /// <summary>
        /// Debug messages
        /// </summary>
        EDebug      = 1,
        /// <summary>
        /// Info messages
        /// </summary>
        EInfo       = 2,
        /// <summary>
        /// Warn messages
        /// </summary>
        EWarn       = 3,
        /// <summary>
        /// Error messages
        /// </summary>
        EError      = 4,
        /// <summary>
        /// Messages written whatever the level filter
        /// </summary>
        EAny        = 5,
    }
}
