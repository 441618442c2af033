/*
 * Tests the motion controller classes against the simulated LTDMC library. LTDMC_SIM_CARDS picks
 * the cards as card number=model id entries, and LTDMC_SIM_INPUTS sets the input bits. Card<T>
 * sets both variables, rescans the shared manager and returns its first card as the expected
 * class, so each test starts from the card list it names. Small helpers wrap the ref-returning
 * calls and assert success. Settings, Fill and Snap reflect over the setting items to give each
 * one a distinct value, take a string snapshot, and compare it after a download and upload or an
 * ini export and load. Dispose clears both variables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Evmenex.DMC.IDE.Motion;
using Evmenex.DMC.IDE.Util;
using Xunit;
using R = Evmenex.DMC.IDE.Motion.MotionControllerResult;
using Item = Evmenex.DMC.IDE.Motion.MotionControllerSetBase.SetItem;

namespace EvmenexDMCIDE.Tests
{
    // The simulated card list and the manager are process-wide: every test class that touches them joins this collection.
    [CollectionDefinition("Card", DisableParallelization = true)]
    public class CardCollection
    {
    }

    /// <summary>
    /// Runs inside the non-parallel Card collection defined above.
    /// </summary>
    [Collection("Card")]
    public class MotionTests : IDisposable
    {
        /// <summary>
        /// The manager is process-wide, which is why these tests share one collection.
        /// </summary>
        static MotionControllerManager Manager => MotionControllerContext.Manager;

        public void Dispose()
        {
            // Clears both simulated variables so the next test's rescan starts without them.
            Environment.SetEnvironmentVariable("LTDMC_SIM_CARDS", null);
            Environment.SetEnvironmentVariable("LTDMC_SIM_INPUTS", null);
        }

        /// <summary>
        /// A null inputs argument clears LTDMC_SIM_INPUTS, so no input bits carry over from an
        /// earlier call; IsAssignableFrom fails the test when the first card is not a T.
        /// </summary>
        static T Card<T>(string cards, string inputs = null) where T : MotionControllerBase
        {
            Environment.SetEnvironmentVariable("LTDMC_SIM_CARDS", cards);
            Environment.SetEnvironmentVariable("LTDMC_SIM_INPUTS", inputs);
            Manager.Init();
            return Assert.IsAssignableFrom<T>(Manager.Items[0]);
        }

        /// <summary>
        /// A single card, number 0, with model id 0x5800.
        /// </summary>
        static MotionControllerDMC5800 Card5800(string inputs = null) => Card<MotionControllerDMC5800>("0=0x5800", inputs);

        // The calls run in order; each must succeed.
        static void Ok(params R[] results) => Assert.All(results, r => Assert.Equal(R.Success, r));

        /// <summary>
        /// SpinUntil polls for up to 3000 ms and returns false on timeout, so a stuck axis fails
        /// the test instead of hanging it.
        /// </summary>
        static void Wait(Func<bool> done) => Assert.True(SpinWait.SpinUntil(done, 3000));

        static bool Moving(MotionControllerBase m, int axis)
        {
            bool moving = false;
            Ok(m.IsMoving(axis, ref moving));
            return moving;
        }

        static double Pos(MotionControllerBase m, int axis)
        {
            // Starts as NaN so a call that never wrote the value could not pass for position 0.
            double p = double.NaN;
            Ok(m.GetPosition(axis, ref p));
            return p;
        }

        static AxisRunModes RunMode(MotionControllerBase m, int axis)
        {
            var mode = AxisRunModes.Stoping;
            Ok(m.GetAxisRunMode(axis, ref mode));
            return mode;
        }

        /// <summary>
        /// Absolute by default; returns only after the axis reports it has stopped, so the next
        /// read sees the final position.
        /// </summary>
        static void MoveTo(MotionControllerBase m, int axis, double pos, bool abs = true)
        {
            Ok(m.PMove(axis, pos, abs));
            Wait(() => !Moving(m, axis));
        }

        /// <summary>
        /// Only Speed is set; the other profile fields keep their defaults.
        /// </summary>
        static R Speed(MotionControllerBase m, int axis, double speed) => m.SetMoveProfile(axis, new MotionControllerBase.AxisMoveProfile { Speed = speed });

        // Every enabled per-axis or per-coordinate setting except the export switches, which never reach the card.
        static List<Item> Settings(MotionControllerSetBase s) => s.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => !p.Name.StartsWith("ExPort")).Select(p => p.GetValue(s) as Item).Where(i => i != null && i.Enabled && i.Value is Array).ToList();

        /// <summary>
        /// Gives every item a value at the index that differs from the defaults and, for doubles,
        /// from the other items and indexes.
        /// </summary>
        static void Fill(List<Item> items, int index)
        {
            for (int k = 0; k < items.Count; k++)
            {
                var t = items[k].Value.GetType().GetElementType();
                // Distinct drops enum names that share one value, so the chosen element is a real
                // third value.
                var values = t.IsEnum ? Enum.GetValues(t).Cast<object>().Distinct().ToArray() : null;
                // Doubles get 2+k+100*index (k=0 at index 1 gives 102), ints 2+k, bools true,
                // enums their third distinct value or the last if there are fewer, and anything
                // else an input-map item of ORG, 3, 0.25.
                items[k].SetValue(index, t == typeof(double) ? 2.0 + k + 100 * index : t == typeof(int) ? 2 + k : t == typeof(bool) ? true
                    : values != null ? values[Math.Min(2, values.Length - 1)]
                    : new MotionControllerSetBase.AxisIOInMapItem { IOMapType = MotionControllerSetBase.AxisIOInMapTypes.ORG, IOMapIndex = 3, IOFilterTime = 0.25 });
            }
        }

        // The values of one axis or coordinate, or of all when index is -1.
        static string[] Snap(List<Item> items, int index = -1) =>
            items.SelectMany(i => index < 0 ? ((Array)i.Value).Cast<object>() : new[] { i.GetValue(index) })
            .Select(v => v is MotionControllerSetBase.AxisIOInMapItem a ? $"{a.IOMapType}|{a.IOMapIndex}|{a.IOFilterTime}" : Convert.ToString(v)).ToArray();

        /// <summary>
        /// Three cards: a 0x3800, a 0x15264, and the unknown 0x1234.
        /// </summary>
        [Fact]
        public void ScanMakesTheModelClassForEachCardAndRescanKeepsThem()
        {
            Card<MotionControllerDMC3800>("0=0x3800;1=0x15264;2=0x1234");
            var first = Manager.Items.ToArray();
            Assert.IsType<MotionControllerDMCE5264>(first[1]);
            // An unknown model id gets the unknown class, named with the id in hex.
            Assert.Equal("未知:1234", Assert.IsType<MotionControllerDMCUnkown>(first[2]).ControllerFeature.ModelName);
            Assert.Equal(new[] { 0, 1, 2 }, first.Select(m => m.ControllerFeature.CardId));
            Assert.All(first, m => Assert.True(m.IsConnected));
            // A second scan of the same cards must give back the very same objects, and every
            // card's axis list must match its address list in length.
            Manager.Init();
            Assert.Equal(first, Manager.Items);
            Assert.All(first, m => Assert.Equal(m.AxisList.Count, m.AxisAddrList.Count));
        }

        /// <summary>
        /// With no simulated card, the scan must fall back to one DMCE5032 card and log the failed
        /// board init.
        /// </summary>
        [Fact]
        public void NoCardGivesTheDesignModeCard()
        {
            var log = new List<MessageOutputEventArgs>();
            EventHandler<MessageOutputEventArgs> h = (s, e) => log.Add(e);
            Environment.SetEnvironmentVariable("LTDMC_SIM_CARDS", null);
            // The handler is attached only around Init, so only the scan's messages are collected.
            MotionControllerContext.MessageOutput += h;
            Manager.Init();
            MotionControllerContext.MessageOutput -= h;
            Assert.IsType<MotionControllerDMCE5032>(Assert.Single(Manager.Items));
            Assert.Contains(log, e => e.Message == "dmc8801_board_init() = 0" && e.IsError);
        }

        /// <summary>
        /// The old card object stays alive while the rescan leaves only card 1, so its next call
        /// fails.
        /// </summary>
        [Fact]
        public void FailedCallGivesErrorThenTheCardIsDisconnected()
        {
            var m = Card<MotionControllerDMC3800>("0=0x3800");
            MotionControllerBase lost = null;
            EventHandler h = (s, e) => lost = s as MotionControllerBase;
            uint v = 0;
            Manager.ConnectError += h;
            // Card 0 is gone after this rescan, but m still refers to it.
            Card<MotionControllerDMC5800>("1=0x5800");
            // The first failing call returns Error and raises ConnectError with the card as
            // sender; after that the card counts as disconnected and returns NoConnect without
            // trying again.
            Assert.Equal(R.Error, m.GetCardVersion(ref v));
            Manager.ConnectError -= h;
            Assert.Same(m, lost);
            Assert.False(m.IsConnected);
            Assert.Equal(R.NoConnect, m.GetCardVersion(ref v));
        }

        [Fact]
        public void FirmwareUpdateSendsTheFileAndReportsProgress()
        {
            var m = Card<MotionControllerDMCE5264>("0=0x15264");
            var file = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(file, new byte[] { 1, 2, 3, 4 });
                byte[] sent = null;
                double progress = 0;
                // The update runs to the end before GetProgress is read, so progress is 100.
                Ok(m.FirmwareUpdate(file), m.GetProgress(ref progress));
                // The simulated client gives back the bytes the update sent, which must equal the
                // file's four bytes.
                Assert.True(m.Client.UploadMemFile(ref sent, "", 3));
                Assert.Equal(new byte[] { 1, 2, 3, 4 }, sent);
                Assert.Equal(100, progress);
                // A file that does not exist makes the update return Error.
                Assert.Equal(R.Error, m.FirmwareUpdate(file + ".missing"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Each of the three resets must stop a constant-speed move on axis 7; the stored speed is
        /// read only after all three, with OriginalReset last.
        /// </summary>
        [Fact]
        public void EachResetStopsARunningAxisAndOriginalResetDropsTheSettings()
        {
            var m = Card5800();
            Ok(Speed(m, 7, 100));
            foreach (var reset in new Func<R>[] { m.WarmReset, m.ColdReset, m.OriginalReset })
            {
                Ok(m.VMove(7, true));
                Assert.True(Moving(m, 7));
                Ok(reset());
                Assert.False(Moving(m, 7));
            }
            var p = new MotionControllerBase.AxisMoveProfile();
            Ok(m.GetMoveProfile(7, p));
            // The speed of 100 set at the start is gone, which the test name puts down to
            // OriginalReset.
            Assert.Equal(0, p.Speed);
        }

        /// <summary>
        /// Runs on a 0x5800 card and on a 0x15264 card; only index 1 is filled and compared.
        /// </summary>
        [Theory]
        [InlineData("0=0x5800")]
        [InlineData("0=0x15264")]
        public void SettingsDownloadedUploadBackUnchanged(string cards)
        {
            var m = Card<MotionControllerLTDMC>(cards);
            var items = Settings(m.MotionControllerSet);
            Fill(items, 1);
            var want = Snap(items, 1);
            // Both the axis and the coordinate settings of index 1 go to the card.
            Ok(m.DownloadSetting(MotionControllerSetTypes.Axis, 1), m.DownloadSetting(MotionControllerSetTypes.Liner, 1));
            // Init puts the values back to defaults, and the NotEqual check proves the upload
            // below really restores them.
            m.MotionControllerSet.Init();
            Assert.NotEqual(want, Snap(items, 1));
            Ok(m.UploadSetting(MotionControllerSetTypes.Axis, 1), m.UploadSetting(MotionControllerSetTypes.Liner, 1));
            Assert.Equal(want, Snap(items, 1));
            // A card that stops answering fails the download.
            LTDMC.dmc_board_close();
            // After the board is closed, the same download must return Error.
            Assert.Equal(R.Error, m.DownloadSetting(MotionControllerSetTypes.Axis, 1));
        }

        /// <summary>
        /// Runs on 0x5800 and 0x5016 cards; all indexes are compared after index 2 is filled.
        /// </summary>
        [Theory]
        [InlineData("0=0x5800")]
        [InlineData("0=0x5016")]
        public void ExportedIniLoadsBackIntoTheSettings(string cards)
        {
            var m = Card<MotionControllerLTDMC>(cards);
            var items = Settings(m.MotionControllerSet);
            Fill(items, 2);
            // The call without arguments downloads all settings before they are exported.
            Ok(m.DownloadSetting());
            var want = Snap(items);
            // A GUID name keeps parallel test hosts from sharing one ini file.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
            try
            {
                Ok(m.ExportSetting(path));
                m.MotionControllerSet.Init();
                Assert.NotEqual(want, Snap(items));
                // The values must come back from the ini alone, since Init reset them in memory
                // first.
                m.MotionControllerSet.LoadIni(path);
                Assert.Equal(want, Snap(items));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void PointMovesEndAtTheTargetAndPositionCanBeSet()
        {
            // Axis 0 at speed 1000 starts from a set position of 5.
            var m = Card5800();
            Ok(Speed(m, 0, 1000), m.SetPosition(0, 5));
            Assert.Equal(5, Pos(m, 0), 6);
            // An absolute move to 100; the axis must still be moving right after the call returns.
            Ok(m.PMove(0, 100, true));
            Assert.True(Moving(m, 0));
            Wait(() => !Moving(m, 0));
            Assert.Equal(100, Pos(m, 0), 6);
            // A relative move of -30 from 100 ends at 70.
            MoveTo(m, 0, -30, false);
            Assert.Equal(70, Pos(m, 0), 6);
        }

        [Fact]
        public void ContinuousMoveRunsAtTheChangedSpeedUntilStopped()
        {
            var m = Card5800();
            double v = 0;
            // VMove with false runs axis 1 in the negative direction.
            Ok(Speed(m, 1, 500), m.VMove(1, false));
            Assert.Equal(AxisRunModes.VMove, RunMode(m, 1));
            Ok(m.ChangeMoveSpeed(1, 800, 0.1), m.GetSpeed(1, ref v));
            // The new speed of 800 reads back as -800 because the move runs in the negative
            // direction.
            Assert.Equal(-800, v);
            Ok(m.Stop(1, true));
            // Right after Stop returns, the axis reports not moving and an Idle run mode.
            Assert.False(Moving(m, 1));
            Assert.Equal(AxisRunModes.Idle, RunMode(m, 1));
        }

        [Fact]
        public void HomeMoveEndsAtZero()
        {
            var m = Card5800();
            // Homing starts from a set position of 40; it must report Success and end at 0.
            Ok(m.SetPosition(2, 40), m.HomeMove(2));
            Wait(() => !Moving(m, 2));
            var result = HomeResult.Error;
            Ok(m.GetHomeResult(2, ref result));
            Assert.Equal(HomeResult.Success, result);
            Assert.Equal(0, Pos(m, 2), 6);
        }

        [Fact]
        public void IoBitsAndPortsAgree()
        {
            // The input word 0x5 sets bits 0 and 2, which read back as inputs 0 and 2 high.
            var m = Card5800("0=0x5");
            var ins = new bool[16];
            var outs = new bool[40];
            var back = new bool[40];
            outs[3] = outs[33] = true;
            bool b = false;
            // Outputs 3 and 33 are written, 33 is read as a single bit, 3 is inverted, and 4 gets
            // a reverse pulse of 0.1 before all outputs are read back.
            Ok(m.ReadIOIn(ins), m.WriteIOOut(outs), m.ReadIOOut(33, ref b), m.WriteIOOutReverse(3), m.ReverseIOOut(4, 0.1), m.ReadIOOut(back));
            Assert.Equal(new[] { true, false, true, false }, ins.Take(4));
            Assert.True(b);
            // The expected outputs follow the changes: 3 is now off and 4 is on when read just
            // after the pulse started.
            outs[3] = false;
            outs[4] = true;
            Assert.Equal(outs, back);
        }

        [Fact]
        public void EncoderFollowsTheAxis()
        {
            var m = Card5800();
            double enc = 0;
            // The encoder is set to 12.5 and the axis then moves 10 relative.
            Ok(Speed(m, 6, 1000), m.SetEncoderPosition(6, 12.5));
            MoveTo(m, 6, 10, false);
            Ok(m.GetEncoderPosition(6, ref enc));
            // The encoder follows the command one for one, so 12.5 + 10 gives 22.5.
            Assert.Equal(22.5, enc, 6);
        }

        [Fact]
        public void BufferedInterpolationIsBusyWhileRunningAndDoneAfter()
        {
            var m = Card5800();
            var state = LinerStates.Unkown;
            var buffer = LinerBufferStates.Idle;
            Func<LinerStates> st = () =>
            {
                Ok(m.LinerGetState(1, ref state));
                return state;
            };
            // Coordinate 1 in buffered mode on axes 4 and 5, both starting at 0.
            Ok(m.SetPosition(4, 0), m.SetPosition(5, 0), m.LinerSetMode(1, LinerModes.Buffer), m.LinerBegin(1, new[] { 4, 5 }));
            for (int i = 1; i <= 4; i++)
            {
                var line = new MotionControllerBase.LinerLine();
                line.Axis.AddRange(new[] { 4, 5 });
                // Four segments to (100,50), (200,100), (300,150) and (400,200).
                line.Pos.AddRange(new[] { i * 100.0, i * 50.0 });
                m.LinerAdd(1, line);
            }
            // LinerEnd runs on a worker task so this thread can see Busy, pause and restart while
            // it is still pending.
            var end = Task.Run(() => m.LinerEnd(1));
            try
            {
                Wait(() => st() == LinerStates.Busy);
                Ok(m.LinerPause(1), m.LinerGetBufferState(1, ref buffer));
                Assert.Equal(LinerBufferStates.Pause, buffer);
                Ok(m.LinerStart(1));
                // After the restart LinerEnd must finish within 3 seconds and succeed.
                Assert.True(end.Wait(3000));
                Ok(end.Result);
            }
            finally
            {
                // The stop runs even when a check fails, so the coordinate never stays running for
                // later tests.
                m.LinerStop(1, false);
            }
            Assert.Equal(LinerStates.Done, st());
            // The last segment's end point is where both axes stop.
            Assert.Equal(new[] { 400.0, 200.0 }, new[] { Pos(m, 4), Pos(m, 5) });
        }

        [Fact]
        public void PvtTableMovesTheAxisByItsLastPoint()
        {
            var m = Card5800();
            // A three-point table over 0.2 s ends at position 20 with speed 0; PvtMove starts axis
            // 0 on it.
            Ok(m.SetPosition(0, 0), m.PvtTable(0, new[] { 0, 0.1, 0.2 }, new[] { 0, 5.0, 20 }, new[] { 0, 100.0, 0 }), m.PvtMove(new[] { 0 }));
            // The run mode is read at once, while the table is still running.
            Assert.Equal(AxisRunModes.Pvt_Pvts, RunMode(m, 0));
            Wait(() => !Moving(m, 0));
            Assert.Equal(20, Pos(m, 0), 6);
        }

        [Fact]
        public void CompareCountsQueuedPoints()
        {
            var m = Card5800();
            int left = -1;
            Ok(m.CompareSet(0, true, PositionSources.Fdb), m.CompareClear(0));
            // Two compare points at 10 and 20 are queued on an axis that has not moved, so both
            // remain.
            Ok(m.CompareAdd(0, 10, true, CompareActions.SetIO, 1), m.CompareAdd(0, 20, true, CompareActions.SetIO, 1), m.CompareGetRemainCount(0, ref left));
            Assert.Equal(2, left);
        }

        [Fact]
        public void HandwheelGivesBackExactlyTheAxesItWasSetForAndDrivesTheAxis()
        {
            var m = Card5800();
            var mode = HandwheelModes.None;
            int[] axes = null, multi = null;
            // AB mode on axes 1 and 2 with multipliers 10 and -5; the mode, the axes and the
            // multipliers must read back unchanged.
            Ok(m.HandwheelSetMode(HandwheelModes.AB, new[] { 1, 2 }, new[] { 10, -5 }), m.HandwheelGetMode(ref mode, ref axes, ref multi));
            Assert.Equal(HandwheelModes.AB, mode);
            // The axes followed by the multipliers must form exactly these four values, so extra
            // or missing entries fail.
            Assert.Equal(new[] { 1, 2, 10, -5 }, axes.Concat(multi));
            Ok(m.HandwheelMove(1));
            Assert.Equal(AxisRunModes.Handwheel, RunMode(m, 1));
            // Stops the handwheel move so the axis is not left running.
            Ok(m.Stop(1, false));
        }

        [Fact]
        public void CanNodeOutputsReadBack()
        {
            var m = Card5800();
            var outs = new bool[40];
            var back = new bool[40];
            outs[1] = outs[35] = true;
            bool b = false;
            // Node 2's outputs 1 and 35 are written, then read back both as a single bit and as a
            // whole list.
            Ok(m.CANWriteIOOut(2, outs), m.CANReadIOOut(2, 35, ref b), m.CANReadIOOut(2, back));
            Assert.True(b);
            Assert.Equal(outs, back);
        }

        [Fact]
        public void TraceRecordsTheMoveAsTimedSamplesPerAxis()
        {
            var m = Card5800();
            var datas = new List<MotionControllerBase.TraceFileDataCollection>();
            // Traces axis 3 for both command and feedback, starting at position 0 with the encoder
            // at 0.
            Ok(Speed(m, 3, 1000), m.SetPosition(3, 0), m.SetEncoderPosition(3, 0), m.TraceFileStart(new List<int> { 3 }, TraceFileSources.Both));
            MoveTo(m, 3, 50);
            Ok(m.TraceFileStop(), m.TraceFileUpload(0, datas));
            var samples = Assert.Single(datas).Cast<MotionControllerBase.TraceFileDataItem>().ToList();
            // Samples are 0.00025 s apart, that is 250 µs.
            Assert.Equal(0.00025, samples[1].Time - samples[0].Time, 9);
            Assert.Equal(50, samples.Last().Pos, 3);
            Assert.Equal(50, samples.Last().FeedbackPos, 3);
            // The peak traced speed equals the profile speed of 1000.
            Assert.Equal(1000, samples.Max(s => s.Speed), 3);
        }

        [Fact]
        public void ErrorCodeTextsLoadFromConfigAndSaveEditsBack()
        {
            var m = Card<MotionControllerDMC3800>("0=0x3800");
            // The same path the program builds; under the test host it may name a folder beside the output one.
            var path = AppDomain.CurrentDomain.BaseDirectory + "config\\ErrorCode_LTDMC.xml";
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Codes may be hex or decimal: "0x10" is read as code 16 and "7" as code 7.
            File.WriteAllText(path, "<errorcodes><errorcode code=\"0x10\"><zh_cn>甲</zh_cn></errorcode><errorcode code=\"7\"><zh_cn>乙</zh_cn></errorcode></errorcodes>");
            try
            {
                m.LoadErrorCodeFile();
                // A code that is not in the file gives null.
                Assert.Equal(new[] { "甲", "乙", null }, new[] { 16, 7, 99 }.Select(m.GetErrorCodeDescription));
                m.ModErrorCodeDescription(7, "丙", AppLanguages.zh_cn);
                // Changing an existing code and adding a new one both have to survive the save and
                // reload below.
                m.ModErrorCodeDescription(99, "丁", AppLanguages.zh_cn);
                m.SaveErrorCodeFile();
                m.LoadErrorCodeFile();
                Assert.Equal(new[] { "甲", "丙", "丁" }, new[] { 16, 7, 99 }.Select(m.GetErrorCodeDescription));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void RunModeTextNamesKnownModesAndNumbersUnknownOnes()
        {
            Assert.Equal("定速运动", MotionControllerBase.RunModeToString(AxisRunModes.VMove));
            // A value without a name shows its number in brackets after the unknown text.
            Assert.Equal("未知(99)", MotionControllerBase.RunModeToString((AxisRunModes)99));
        }
    }
}
