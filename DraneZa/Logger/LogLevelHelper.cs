namespace DraneZa.Logger
{
    /// <summary>
    /// Provides helper functions for LogLevel enumeration.
    /// </summary>
    public static class LogLevelHelper
    {
        /// <summary>
        /// Returns the LogLevel descriptor.
        /// </summary>
        /// <param name="input">The LogLevel enumeration input.</param>
        /// <returns>The LogLevel string representation.</returns>
        public static string GetName(this LogLevel input)
        {
            // Three-letter tags keep log columns aligned. Any value not listed, EAny included,
            // gives "NDF".
            switch (input)
            {
                case LogLevel.EDebug:
                    return "DBG";
                case LogLevel.EInfo:
                    return "INF";
                case LogLevel.EWarn:
                    return "WRN";
                case LogLevel.EError:
                    return "ERR";
                default:
                    return "NDF";
            }
        }
    }
}
