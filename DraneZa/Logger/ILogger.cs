namespace DraneZa.Logger
{
    /// <summary>
    /// Common contract of all loggers.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Implementations decide output; callers should expect filtering by level inside this
        /// call.
        /// </summary>
        void LogMsg(LogEntry logEntry);

        void SetLogLevel(LogLevel logLevel);

        /// <summary>
        /// Returns whether a message of the given level would be written under the current setting.
        /// </summary>
        bool ProcessMessage(LogLevel logLevel);
    }
}
