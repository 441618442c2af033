/*
 * Keeps the most recent log entries in memory, newest first, for a reader that polls WasChanged
 * and then fetches a copy with GetEntries.
 */
using System;
using System.Collections.Generic;

namespace DraneZa.Logger
{
    public class MemoryLogger : AbstractLogger
    {
        private const int MaxEntries = 32;

        private readonly List<LogEntry> _logBuffer;
        private bool _logBufferChanged;
        private readonly object _lock = new object();

        public MemoryLogger()
        {
            _logBuffer = new List<LogEntry>();
        }

        public override void LogMsg(LogEntry logEntry)
        {
            if (logEntry == null)
                throw new ArgumentNullException(nameof(logEntry));

            /* Nachrichten, deren Level nicht geloggt werden soll, werden nicht geloggt. */
            if (!ProcessMessage(logEntry.LogLevel))
                return;

            /* thread-sicher machen */
            lock (_lock)
            {
                // The newest entry goes to the front and the oldest are dropped from the end; for
                // example, with 32 entries held a new one makes 33, remove is 1, and the last
                // entry goes.
                _logBuffer.Insert(0, logEntry);
                var remove = _logBuffer.Count - MaxEntries;
                if (remove > 0)
                {
                    for (var i = 0; i < remove; i++)
                    {
                        _logBuffer.RemoveAt(_logBuffer.Count - 1);
                    }
                }
                _logBufferChanged = true;
            }
        }

        public bool WasChanged()
        {
            lock (_lock)
            {
                return _logBufferChanged;
            }
        }

        public LogEntry[] GetEntries()
        {
            lock (_lock)
            {
                // Reading resets the changed flag under the same lock, so an entry added
                // afterwards sets it again; the returned array is a copy.
                _logBufferChanged = false;
                return _logBuffer.ToArray();
            }
        }

        public void Clear()
        {
            lock (_lock)
            {
                _logBuffer.Clear();
                _logBufferChanged = true;
            }
        }
    }
}
