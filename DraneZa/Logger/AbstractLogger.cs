/*
 * Base logger holding a minimum level; subclasses write entries.
 */
namespace DraneZa.Logger
{
    public abstract class AbstractLogger : ILogger
    {
        private LogLevel _logLevel = LogLevel.EInfo;

        public abstract void LogMsg(LogEntry logEntry);

        public void SetLogLevel(LogLevel logLevel) { _logLevel = logLevel; }

        /// <summary>
        /// True when the level's integer value is at or above the threshold.
        /// </summary>
        public bool ProcessMessage(LogLevel logLevel) { return (int)logLevel >= (int)_logLevel; }
    }
}
