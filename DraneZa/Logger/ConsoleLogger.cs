/*
 * Writes log entries as text to standard error, skipping null entries and any level that
 * ProcessMessage rejects.
 */
using System;

namespace DraneZa.Logger
{
    public class ConsoleLogger : AbstractLogger
    {
        public override void LogMsg(LogEntry logEntry)
        {
            if (logEntry == null) return;

            if (!ProcessMessage(logEntry.LogLevel)) return;

            // Uses standard error rather than standard output.
            Console.Error.WriteLine(logEntry.ToString());
        }
    }
}
