/*
 * Checks the DraneZa support code through its public singletons and loggers: language text lookup
 * with fallback, OEM variable replacement, emergency error text chosen by code and vendor, and
 * level filtering in the console, file, memory and global loggers. The language and error tests
 * first write XML files under LanguageManager's directories and then load them.
 */
using System;
using System.IO;
using System.Linq;
using DraneZa;
using DraneZa.Language;
using DraneZa.Logger;
using Xunit;

namespace EvmenexDMCIDE.Tests
{
    public class DraneZaTests
    {
        private static LogEntry Entry(LogLevel level, string msg)
        {
            // A fixed timestamp lets the logger tests compare whole formatted lines, such as
            // "2023-04-05 14:07:09".
            return new LogEntry { LogLevel = level, Msg = msg, Time = new DateTime(2023, 4, 5, 14, 7, 9) };
        }

        [Fact]
        public void LanguageTextsComeFromActiveLanguageThenFallbackThenDefault()
        {
            // LanguageManager is a singleton that initializes once, so this is the only test that calls Init.
            var dir = LanguageManager.LanguagePath;
            Directory.CreateDirectory(dir + "1");
            Directory.CreateDirectory(dir + "2");
            // Language key 1 names key 2 as its fallback, so ids missing from key 1 are looked up
            // in key 2.
            File.WriteAllText(dir + "Languages.xml",
                "<languages><language key=\"1\" name=\"en\" fallback=\"2\"/><language key=\"2\" name=\"de\"/></languages>");
            File.WriteAllText(Path.Combine(dir + "1", "texts.xml"),
                "<texts key=\"1\"><item id=\"10\" text=\"Hello\\nWorld\" tooltip=\"Tip\"/></texts>");
            File.WriteAllText(Path.Combine(dir + "2", "texts.xml"),
                "<texts key=\"2\"><item id=\"10\" text=\"Hallo\"/><item id=\"11\" text=\"Nur Deutsch\"/></texts>");

            var lang = LanguageManager.Instance;
            lang.Init();

            Assert.Equal(1u, lang.ActiveLanguageKey.Key);
            // The backslash-n written into the XML attribute is expected to come back as a real
            // newline.
            Assert.Equal("Hello\nWorld", lang.GetText(10));
            Assert.Equal("Tip", lang[10].Tooltip);
            // Id 11 exists only in key 2, so it is reached through the fallback.
            Assert.Equal("Nur Deutsch", lang[11].Text);
            // Id 12 is in neither file; without a default the placeholder text carries the id, and
            // with one (next assert) the default is returned.
            Assert.Equal("Text[12]", lang[12].Text);
            Assert.Equal("none", lang.GetText(13, "none"));

            lang.ActiveLanguageKey = lang.FindItemById(2);
            Assert.Equal("Hallo", lang.GetText(10));
        }

        [Fact]
        public void OemVariablesAreReplacedFromTheShippedData()
        {
            Assert.Equal("About Evmenex DMC IDE", OemDataManager.Instance.ReplaceVariables("About @Product"));
            Assert.Equal("About @Unknown", OemDataManager.Instance.ReplaceVariables("About @Unknown"));
        }

        [Fact]
        public void EmergencyErrorTextIsPickedByCodeAndFiltersAndFormatted()
        {
            var dir = Path.Combine(LanguageManager.StartDirectory, "EEC");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "test.xml"), "<errors>" +
                "<error code=\"8130\" vendorId=\"2\" text=\"vendor 2\"/>" +
                "<error code=\"8130\" text=\"slave {0} code {1:X4} reg {2} data {3} {7}\"/>" +
                "<error code=\"FF00\" langid=\"77\"/></errors>");

            var eec = EcEecManager.Instance;
            Assert.True(eec.Load());

            // The vendor-specific 8130 entry matches VendorId 2; vendor 3 falls through to the
            // generic entry.
            var error = new EcEecManager.EmergencyError { ErrorCode = 0x8130, StationAddress = 1001, ErrorRegister = 1, Data = new byte[] { 9 }, VendorId = 2 };
            Assert.Equal("vendor 2", eec.GetErrorMessage(error));
            error.VendorId = 3;
            // Traced: {0} gives 1001, {1:X4} turns 0x8130 into "8130", {2} gives 1, {3} gives the
            // single data byte 9, and {7} is expected to give 0.
            Assert.Equal("slave 1001 code 8130 reg 1 data 9 0", eec.GetErrorMessage(error));
            // The FF00 entry has only a langid, so its text comes from LanguageManager id 77.
            error.ErrorCode = 0xFF00;
            Assert.Equal(LanguageManager.Instance.GetText(77), eec.GetErrorMessage(error));
            error.ErrorCode = 0x1234;
            // A code with no entry gives null rather than a placeholder.
            Assert.Null(eec.GetErrorMessage(error));
        }

        [Fact]
        public void ConsoleLoggerWritesOnlyEntriesAtOrAboveItsLevel()
        {
            var logger = new ConsoleLogger();
            logger.SetLogLevel(LogLevel.EWarn);
            // Console.Error is restored in the finally block so that a throwing LogMsg cannot
            // leave later output redirected.
            var stderr = Console.Error;
            var output = new StringWriter();
            Console.SetError(output);
            try
            {
                logger.LogMsg(Entry(LogLevel.EInfo, "skipped"));
                logger.LogMsg(Entry(LogLevel.EError, "shown"));
            }
            finally
            {
                Console.SetError(stderr);
            }

            Assert.Contains("ERR | 2023-04-05 14:07:09 | shown", output.ToString());
            Assert.DoesNotContain("skipped", output.ToString());
        }

        [Fact]
        public void FileLoggerTrimsOldLinesAndWritesEAnyPastTheLevelFilter()
        {
            var path = Path.GetTempFileName();
            // Writes 20 old lines, old-line10 to old-line29.
            File.WriteAllLines(path, Enumerable.Range(10, 20).Select(i => "old-line" + i));

            var logger = new FileLogger(path, false, 100);
            logger.SetLogLevel(LogLevel.EError);
            logger.LogMsg(Entry(LogLevel.EWarn, "dropped"));
            logger.LogMsg(Entry(LogLevel.EAny, "always"));
            logger.LogMsg(Entry(LogLevel.EError, "error"));
            var lines = File.ReadAllLines(path);
            File.Delete(path);

            // Twelve lines are expected: old-line10 to old-line19 are trimmed, old-line20 to
            // old-line29 are kept, and the two new entries are appended after them.
            Assert.Equal(12, lines.Length);
            Assert.Equal("old-line20", lines[0]);
            // EAny is written even though the level is EError and is labelled NDF, while the EWarn
            // entry is dropped.
            Assert.Equal("NDF | 2023-04-05 14:07:09 | always", lines[10]);
            Assert.Equal("ERR | 2023-04-05 14:07:09 | error", lines[11]);
        }

        [Fact]
        public void MemoryLoggerKeepsTheNewestEntriesFirstUpToItsLimit()
        {
            var logger = new MemoryLogger();
            for (var i = 0; i < 40; i++)
            {
                logger.LogMsg(Entry(LogLevel.EInfo, "m" + i));
            }
            // Logged at EDebug with the logger's default level; the assertions expect it to be
            // left out, because entries[0] is still m39.
            logger.LogMsg(Entry(LogLevel.EDebug, "dropped"));

            Assert.True(logger.WasChanged());
            var entries = logger.GetEntries();
            // GetEntries clears the changed flag.
            Assert.False(logger.WasChanged());
            Assert.Equal(32, entries.Length);
            Assert.Equal("m39", entries[0].Msg);
            // Of 40 entries only the newest 32 remain, m39 down to m8.
            Assert.Equal("m8", entries[31].Msg);
        }

        [Theory]
        [InlineData(3999, LogLevel.EDebug)]
        [InlineData((int)LogMsg.EInfStartup, LogLevel.EInfo)]
        [InlineData((int)LogMsg.EWrnImageLoadErr, LogLevel.EWarn)]
        [InlineData((int)LogMsg.EErrInternal, LogLevel.EError)]
        public void GlobalMessageIdsReachSubManagersAtTheLevelOfTheirRange(int id, LogLevel expected)
        {
            var memory = new MemoryLogger();
            memory.SetLogLevel(LogLevel.EDebug);
            var manager = new LogManager();
            manager.RegisterLogger(memory);

            // A message sent through the static GlobalLogger is expected to reach a logger
            // registered on a separate LogManager instance, at the level implied by the message
            // id's range.
            LogManager.GlobalLogger.LogMsg((LogMsg)id);
            // Unregistering before the assert keeps this memory logger from collecting messages
            // logged later through the global logger.
            manager.UnregisterLogger(memory);

            Assert.Contains(memory.GetEntries(), e => e.LogLevel == expected && e.Msg == LanguageManager.Instance.GetText(id));
        }
    }
}
