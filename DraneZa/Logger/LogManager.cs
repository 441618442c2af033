using System;
using System.Collections.Generic;
using System.Linq;
using DraneZa.Language;

namespace DraneZa.Logger
{
    /// <summary>
    /// <para>Lib: DraneZa</para>
    /// <para>Crdate: 04.09.2007</para>
    /// <para>Chdate: 16.02.2017</para>
    /// <para>Description: Implements a logger which looks like ILogger and provides
    ///                    a mechanism to dispatch log events to internal implementations
    ///                    of ILogger, e.g. LogFile, MemoryLogger, EventLog ...</para>
    /// </summary>
    public class LogManager : ILogger
    {
        private static LogManager _globalLogger;

        /// <summary>
        /// Created on first read. Assigning a new one affects only later registrations; managers
        /// already attached stay with the old one.
        /// </summary>
        public static LogManager GlobalLogger
        {
            get => _globalLogger ?? (_globalLogger = new LogManager());
            /* Not sure, if this is a good idea, but i can imagine situations, where this would be useful. */
            set => _globalLogger = value;
        }

        readonly List<ILogger> _observers;

        public LogManager()
        {
            _observers = new List<ILogger>();
        }

        /// <summary>
        /// Logs with an observer if it's LogLevel is same or bigger.
        /// </summary>
        /// <param name="logEntry">Lognachricht</param>
        public void LogMsg(LogEntry logEntry)
        {
            // No level check here; each observer filters by its own level.
            foreach (var logger in _observers)
            {
                logger.LogMsg(logEntry);
            }
        }

        /// <summary>
        /// Sets LogLevel for all i_logger.
        /// </summary>
        /// <param name="lvl"></param>
        public void SetLogLevel(LogLevel lvl)
        {
            foreach (var logger in _observers)
            {
                logger.SetLogLevel(lvl);
            }
        }

        /// <summary>
        /// Checks if the log message should be logged by an observer.
        /// </summary>
        /// <param name="lvl">LogLevel</param>
        /// <returns></returns>
        public bool ProcessMessage(LogLevel lvl)
        {
            // False when no observer is registered.
            return _observers.Any(logger => logger.ProcessMessage(lvl));
        }

        /// <summary>
        /// Registers an observer which should be used for logging.
        /// </summary>
        /// <param name="observer">ILogger</param>
        public void RegisterLogger(ILogger observer)
        {
            // Registering the same logger twice is ignored. A manager other than the global one
            // attaches itself to the global one, so its loggers also receive global messages;
            // repeated attachment is ignored by the same check.
            if (!_observers.Contains(observer))
            {
                _observers.Add(observer);

                if (GlobalLogger != this)
                    GlobalLogger.RegisterLogger(this);
            }
        }

        public void UnregisterLogger(ILogger observer)
        {
            if (_observers.Contains(observer))
            {
                _observers.Remove(observer);

                // Once this manager has no loggers left, the global one drops it along with any
                // other empty managers.
                if (GlobalLogger != this)
                    GlobalLogger.RemoveUnusedLogManagers();
            }
        }

        /// <summary>
        /// Convenience-Logging-Method in order to transmit the parameters directly
        /// </summary>
        /// <param name="logLevel">LogLevel</param>
        /// <param name="msg">Message</param>
        public void LogMsg(LogLevel logLevel, string msg)
        {
            var entry = new LogEntry
            {
                LogLevel = logLevel,
                Msg = msg,
                Time = DateTime.Now
            };

            LogMsg(entry);
        }

        /// <summary>
        /// Logs Message from LanguageManager-File (with id).
        /// </summary>
        /// <param name="msgId">LogMsg id</param>
        public void LogMsg(LogMsg msgId, params object[] args)
        {
            var logLevel = LogLevel.EDebug;

            // The id range picks the level: 4150 gives EWarn, 4250 EError, and anything below 4000
            // EDebug.
            if ((int)msgId >= 4200)
                logLevel = LogLevel.EError;
            else if ((int)msgId >= 4100)
                logLevel = LogLevel.EWarn;
            else if ((int)msgId >= 4000)
                logLevel = LogLevel.EInfo;

            // args is null only when null is passed explicitly. Otherwise the text is used as a
            // format string, so its placeholders must match the arguments.
            if (args != null)
                LogMsg(logLevel, string.Format(LanguageManager.Instance[(int)msgId].Text, args));
            else LogMsg(logLevel, LanguageManager.Instance[(int)msgId].Text);
        }

        public void LogInternal(string msg)
        {
            // Logged twice: once through the EErrInternal text with msg as argument, and once as
            // plain debug text.
            LogMsg(Logger.LogMsg.EErrInternal, msg);
            LogMsg(LogLevel.EDebug, msg);
        }

        public void LogDebug(string msg)
        {
            LogMsg(LogLevel.EDebug, msg);
        }

        public void LogWarn(string msg)
        {
            LogMsg(LogLevel.EWarn, msg);
        }

        public void LogError(string msg)
        {
            LogMsg(LogLevel.EError, msg);
        }

        public void LogInfo(string msg)
        {
            LogMsg(LogLevel.EInfo, msg);
        }

        public void LogException(string fname, Exception e)
        {
            // Also appends the current call stack, which differs from the exception's own trace.
            LogMsg(LogLevel.ELogFile, $"Exception in '{fname}':\n{e}\n!STACKTRACE!\n{Environment.StackTrace}");
        }

        private void RemoveUnusedLogManagers()
        {
            // The foreach is left after each removal because changing the list invalidates the
            // enumerator. The scan then starts over until a pass removes nothing.
            while (true)
            {
                var removed = false;
                foreach (var observer in _observers)
                {
                    var subManager = observer as LogManager;
                    if (subManager == null || subManager._observers.Count != 0)
                    {
                        continue;
                    }

                    _observers.Remove(observer);
                    removed = true;
                    break;
                }

                if (!removed) break;
            }
        }
    }
}
