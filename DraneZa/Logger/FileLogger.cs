using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace DraneZa.Logger
{
    /// <summary>
    /// This class logs all entries to a file.
    /// </summary>
    public class FileLogger : AbstractLogger
    {
        private readonly string _filename;
        private readonly bool _keepFileOpen;
        private TextWriter _streamWriter;

        private readonly object _lock = new object();
        
        /// <summary>
        /// Creates an instance of the FileLogger class.
        /// </summary>
        /// <param name="filename">File name of the log</param>
        /// <param name="keepFileOpen">Keep file open, means don't close file after every log entry, default is true</param>
        /// <param name="maxFileSize">Max file size in bytes, 0 disables the check</param>
        public FileLogger(string filename, bool keepFileOpen = true, long maxFileSize = 0)
        {
            _filename = filename;
            _keepFileOpen = keepFileOpen;

            // Trimming happens only at construction. The file can grow past the limit while the
            // logger runs.
            if (maxFileSize > 0 && File.Exists(filename))
            {
                CheckMaxFileSize(maxFileSize);
            }
        }

        /// <summary>
        /// See base class.
        /// </summary>
        /// <param name="logEntry">Log entry to log</param>
        public override void LogMsg(LogEntry logEntry)
        {
            if(logEntry == null) throw new ArgumentNullException("logEntry");
            // EAny entries skip the level filter and are always written.
            if(logEntry.LogLevel != LogLevel.EAny && !ProcessMessage(logEntry.LogLevel)) return;

            lock (_lock)
            {
                if (_streamWriter == null)
                {
                    // If the file cannot be opened, the entry is dropped with only a console
                    // message. The next entry tries to open it again.
                    if (!OpenStream()) return;
                }

                Debug.Assert(_streamWriter != null);

                _streamWriter.WriteLine(logEntry.ToString());
                // Flushing every line keeps the file complete even while it stays open.
                _streamWriter.Flush();

                // With keepFileOpen false, each entry opens the file, appends and closes it again.
                if (!_keepFileOpen)
                {
                    CloseStream();
                }
            }
        }

        /// <summary>
        /// Opens the log file stream (file).
        /// </summary>
        public bool Open()
        {
            lock (_lock)
            {
                return OpenStream();
            }
        }

        /// <summary>
        /// Closes the log file stream (file).
        /// </summary>
        public void Close()
        {
            lock (_lock)
            {
                CloseStream();
            }
        }

        /// <summary>
        /// Don't use this method, it's only for internal use. It's not thrad-safe.
        /// </summary>
        private bool OpenStream()
        {
            try
            {
                // Appends to an existing file, or creates it if it is absent.
                _streamWriter = new StreamWriter(_filename, true);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Logfile '{0}' couldn't be opened. Reason: {1}", _filename, ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Don't use this method, it's only for internal use. It's not thrad-safe.
        /// </summary>
        private void CloseStream()
        {
            if (_streamWriter != null) _streamWriter.Close();
            _streamWriter = null;
        }

        /// <summary>
        /// If the file exceeds the limit, keeps only the newest lines that fit in about 90% of it.
        /// For example, limit 1000 gives a target of 900. Lines are taken from the end until their
        /// total passes 900, so the kept text may slightly exceed the target.
        /// </summary>
        private void CheckMaxFileSize(long maxFileSize)
        {
            var fi = new FileInfo(_filename);
            
            if (fi.Length > maxFileSize)
            {
                long size = 0;

                var lines = new List<string>();

                // calc 90%
                long fileSize = maxFileSize - (long) ((maxFileSize/100.0)*10.0);

                var lines2 = File.ReadAllLines(_filename);

                Array.Reverse(lines2);

                foreach (string t in lines2)
                {
                    lines.Add(t);

                    // Counts characters, not bytes, and ignores line breaks, so the size on disk
                    // differs from this total.
                    size += t.Length;

                    if (size > fileSize)
                    {
                        break;
                    }
                }

                lines.Reverse();

                File.WriteAllLines(_filename, lines.ToArray());
            }
        }
    }
}
