/*
 * Mutable log record of level, time and message, formatted as one text line.
 */
namespace DraneZa.Logger
{
    using System;

    public class LogEntry
    {
        private LogLevel _logLevel;
        private DateTime _time;
        private string _msg;

        public LogLevel LogLevel
        {
            get { return _logLevel; }
            set { _logLevel = value; }
        }
        /// <summary>
        /// Looked up through LogLevelHelper on each read, not stored.
        /// </summary>
        public string LogLevelName { get { return LogLevelHelper.GetName(LogLevel); } }
        public DateTime Time
        {
            get { return _time; }
            set { _time = value; }
        }
        public string Msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        public override string ToString()
        {
            string msg = Msg;
            // Joins the name, the 24-hour time to the second and the message with " | "; a null
            // message gives an empty last field.
            return ($"{LogLevelName} | {Time.ToString("yyyy-MM-dd HH:mm:ss")} | {msg}");
        }
    }
}
