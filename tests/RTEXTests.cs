/*
 * Tests the RTEX bus setup of a simulated motion card: loading and saving the rtex.xml map,
 * packing it into the INI text sent to the card, and downloading that text through the main
 * window. Each card test first calls Card, which points the card manager at one simulated card
 * through an environment variable and deletes its config folder. Write or Context then puts a
 * hand-built rtex.xml in place before an RTEXContext or CardItem reads it. Dump and Section turn a
 * loaded config and a packed INI into one-line strings, so a whole map is compared in one
 * assertion.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Evmenex.DMC.IDE.Core;
using Evmenex.DMC.IDE.Forms;
using Evmenex.DMC.IDE.Motion;
using Evmenex.DMC.IDE.RTEX;
using Evmenex.DMC.IDE.RTEX.Env;
using Xunit;
using T = Evmenex.DMC.IDE.RTEX.Env.DeviceMapTypes;

namespace EvmenexDMCIDE.Tests
{
    /// <summary>
    /// Shares the Card collection with StartTests, so xUnit never runs tests of the two classes at
    /// the same time while they change the process-wide simulated-card variable and card manager.
    /// </summary>
    [Collection("Card")]
    public class RTEXTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance per test and disposes it afterwards, so clearing the variable
        /// here keeps one test's simulated cards out of the next test.
        /// </summary>
        public void Dispose()
        {
            Environment.SetEnvironmentVariable("LTDMC_SIM_CARDS", null);
        }

        // The simulated RTEX card with its config folder removed, as on the first run.
        static MotionControllerBase Card()
        {
            Environment.SetEnvironmentVariable("LTDMC_SIM_CARDS", "5=0x23032");
            // Init runs after the variable is set, so the manager's items hold the simulated card,
            // and Items[0] is that card.
            MotionControllerContext.Manager.Init();
            MotionControllerBase motion = MotionControllerContext.Manager.Items[0];
            // Removing the folder means no rtex.xml exists, so the first-run path that creates a
            // default config is what each test sees, whatever an earlier test left behind.
            if (Directory.Exists(IDEContext.GetConfigPath(motion.Name)))
            {
                Directory.Delete(IDEContext.GetConfigPath(motion.Name), true);
            }
            return motion;
        }

        static string RtexFile(MotionControllerBase m) => Path.Combine(IDEContext.GetConfigPath(m.Name), "device", "rtex", "rtex.xml");

        // One map entry as RTEXConfig.Save writes it; extra holds the entry's own fields (SubAddress, IONum, Offset/DataSize).
        static XElement Item(T type, int port, int macId, string name, params object[] extra) => new XElement("Item",
            new XElement("MapType", (int)type), new XElement("MapPort", port), new XElement("MacId", macId), new XElement("DeviceName", name), extra);

        /// <summary>
        /// Register entries carry MacId 0 and an empty name. ModbusAddress is never written, so any
        /// value seen after loading comes from the config code.
        /// </summary>
        static XElement Reg(T type, int port, uint offset, uint size) => Item(type, port, 0, "", new XElement("Offset", offset), new XElement("DataSize", size));

        static XElement Axis(T type, int port, int macId, int sub) => Item(type, port, macId, "", new XElement("SubAddress", sub));

        static XElement Io(T type, int port, int macId, string name, int num) => Item(type, port, macId, name, new XElement("IONum", num));

        /// <summary>
        /// The device part is fixed: CycleTime 1000, CycleCmdTime 250 and two RTEX slaves with
        /// MacId 1 and 3. A null array adds nothing, so its map is saved as an empty element. The
        /// parameters follow Dump's order, outputs before inputs, though the XML puts IOInMap
        /// first.
        /// </summary>
        static void Write(string file, XElement[] axes = null, XElement[] outs = null, XElement[] ins = null, XElement[] regIns = null, XElement[] regOuts = null)
        {
            // Card deletes the config folder, so the directories must be made again before Save.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            new XElement("RTEX",
                new XElement("Device", new XElement("CycleTime", 1000), new XElement("CycleCmdTime", 250),
                    new XElement("Slaves", Item(T.RTEX, 0, 1, "SERVO"), Item(T.RTEX, 0, 3, "IO16"))),
                new XElement("DeviceMap", new XElement("AxisMap", axes), new XElement("IOInMap", ins), new XElement("IOOutMap", outs),
                    new XElement("RegInMap", regIns), new XElement("RegOutMap", regOuts))).Save(file);
        }

        // The card's RTEX context, started as CardItem starts it, over the given map.
        static RTEXContext Context(MotionControllerBase m, XElement[] axes = null, XElement[] outs = null, XElement[] ins = null, XElement[] regIns = null, XElement[] regOuts = null)
        {
            Write(RtexFile(m), axes, outs, ins, regIns, regOuts);
            var context = new RTEXContext(m);
            // InitContext is called as for a card, so the map that PackIni packs is the one just
            // written.
            context.InitContext();
            return context;
        }

        // The key=value lines of one INI section, joined by spaces.
        static string Section(string ini, string name)
        {
            // Splits only on CRLF. A section's lines run from after its header to the first blank
            // line or next header. For example, "[A]\r\nx=1\r\ny=2\r\n\r\n[B]" gives "x=1 y=2",
            // and a missing section gives an empty string.
            var lines = ini.Split(new[] { "\r\n" }, StringSplitOptions.None);
            return string.Join(" ", lines.SkipWhile(l => l != "[" + name + "]").Skip(1).TakeWhile(l => l.Length > 0 && l[0] != '['));
        }

        /// <summary>
        /// Gives "CycleTime CycleCmdTime [Slaves] [AxisMap] [IOOutMap] [IOInMap] [RegInMap]
        /// [RegOutMap]". Each list holds entries joined by ';', each written as
        /// "MapType,MapPort,MacId,DeviceName" plus SubAddress, IONum, or
        /// Offset,DataSize,ModbusAddress. An empty name leaves two commas, as in "RTEX,1,2,,3".
        /// </summary>
        static string Dump(RTEXConfig c)
        {
            var m = c.DeviceMap;
            Func<RTEXDeviceMapCollectionBase, string> list = l => string.Join(";", Enumerable.Range(0, l.Count).Select(i => l[i]).Select(e =>
                $"{e.MapType},{e.MapPort},{e.MacId},{e.DeviceName}" + (e is RTEXDeviceAxisMap a ? $",{a.SubAddress}" : e is RTEXDeviceIOMap io ? $",{io.IONum}"
                : e is RTEXDeviceRegMap r ? $",{r.Offset},{r.DataSize},{r.ModbusAddress}" : "")));
            return $"{c.Device.CycleTime} {c.Device.CycleCmdTime} [{list(c.Device.Slaves)}] [{list(m.AxisMap)}] [{list(m.IOOutMap)}] [{list(m.IOInMap)}] [{list(m.RegInMap)}] [{list(m.RegOutMap)}]";
        }

        [Fact]
        public void CardStartsItsRTEXContextWithANewConfigThenLoadsTheSavedOne()
        {
            var motion = Card();
            // With no rtex.xml, starting the card's context writes one, and the new config has
            // both cycle times at 500 and every list empty.
            var first = new CardItem(motion).RTEXContext;
            Assert.True(File.Exists(RtexFile(motion)));
            Assert.Equal("500 500 [] [] [] [] [] []", Dump(first.Config));

            first.Config.Device.CycleTime = 1000;
            first.Config.Save(RtexFile(motion));
            // A second CardItem reads the saved file instead of writing a new default, so the
            // CycleTime of 1000 survives.
            Assert.Equal(1000, new CardItem(motion).RTEXContext.Config.Device.CycleTime);
        }

        [Fact]
        public void ConfigKeepsDeviceAndMapThroughSaveAndLoad()
        {
            string a = Path.Combine(Path.GetTempPath(), "rtex-a.xml"), b = Path.Combine(Path.GetTempPath(), "rtex-b.xml");
            Write(a, new[] { Axis(T.RTEX, 1, 2, 3) }, new[] { Io(T.RTEX, 0, 3, "IO16", 16) }, new[] { Io(T.Local, 0, 0, "", 8) },
                new[] { Reg(T.RTEX, 1, 6, 16), Reg(T.RTEX, 1, 8, 32) }, new[] { Reg(T.CAN, 2, 4, 1) });
            // The context has no card; Load only takes it as an argument.
            var context = new RTEXContext(null);
            var loaded = new RTEXConfig();
            Assert.True(loaded.Load(context, a));
            Assert.True(loaded.Save(b));
            var again = new RTEXConfig();
            Assert.True(again.Load(context, b));
            // The XML gave no ModbusAddress, yet the register entries come back numbered 0 and 1
            // in RegInMap and 0 in RegOutMap.
            Assert.Equal("1000 250 [RTEX,0,1,SERVO;RTEX,0,3,IO16] [RTEX,1,2,,3] [RTEX,0,3,IO16,16] [Local,0,0,,8] [RTEX,1,0,,6,16,0;RTEX,1,0,,8,32,1] [CAN,2,0,,4,1,0]", Dump(again));
            File.Delete(a);
            File.Delete(b);
        }

        [Fact]
        public void MapIniListsTotalsAndEverySection()
        {
            var context = Context(Card(), new[] { Axis(T.RTEX, 1, 1, 0) }, new[] { Io(T.RTEX, 0, 3, "IO16", 2) }, new[] { Io(T.RTEX, 0, 3, "IO16", 1) },
                new[] { Reg(T.RTEX, 0, 6, 16), Reg(T.RTEX, 0, 8, 32) }, new[] { Reg(T.RTEX, 0, 4, 1) });
            string ini = new RTEXConfigPackge().PackIni(context);
            Assert.StartsWith("[STRUCT_ETC_MAP]\r\n", ini);
            // ts=2 matches the two slaves Write always adds. to=2 counts output bits, not entries,
            // because the single output entry has IONum 2.
            Assert.Equal("fw=0 ts=2 ta=1 ti=1 to=2 tri=2 tro=1", Section(ini, "STRUCT_ETC_MAP"));
            Assert.Equal("aib=0 ft=2 fc=1 sa=1 ssa=0", Section(ini, "STRUCT_BUS_AXIS_MAP0"));
            // An IO entry with IONum n becomes n sections with consecutive iib, and o rises by one
            // per bit (196640, then 196641). it=0 marks outputs and it=1 marks inputs.
            Assert.Equal("iib=0 ft=2 fc=0 it=0 o=196640", Section(ini, "STRUCT_BUS_OUTIO_MAP0"));
            Assert.Equal("iib=1 ft=2 fc=0 it=0 o=196641", Section(ini, "STRUCT_BUS_OUTIO_MAP1"));
            Assert.Equal("iib=0 ft=2 fc=0 it=1 o=196656", Section(ini, "STRUCT_BUS_INIO_MAP0"));
            // Register sections copy Offset into o and DataSize into s; rt is 0 for inputs and 1
            // for outputs.
            Assert.Equal("bii=0 ft=2 fc=0 o=6 rt=0 s=16", Section(ini, "STRUCT_BUS_INREG_MAP0"));
            Assert.Equal("bii=1 ft=2 fc=0 o=8 rt=0 s=32", Section(ini, "STRUCT_BUS_INREG_MAP1"));
            Assert.Equal("bii=0 ft=2 fc=0 o=4 rt=1 s=1", Section(ini, "STRUCT_BUS_OUTREG_MAP0"));
            // Eight headers: the totals plus 1 axis, 2 output, 1 input, 2 register-input and 1
            // register-output sections.
            Assert.Equal(8, ini.Count(ch => ch == '['));
        }

        [Fact]
        public void MapIniSkipsUnmappedEntriesAndCodesEachBus()
        {
            // The ft codes each bus gets are Virtual 0, EtherCAT 1, RTEX 2, Local 3 and CAN 4;
            // None entries are left out of both sections and totals.
            var context = Context(Card(), new[] { Axis(T.None, 0, 1, 0), Axis(T.EtherCAT, 2, 0, 0), Axis(T.Virtual, 3, 0, 0) }, null,
                new[] { Io(T.RTEX, 0, 2, "EM32DI-R4", 1), Io(T.None, 0, 0, "", 5), Io(T.Local, 1, 0, "", 1), Io(T.RTEX, 0, 2, "EM32DO-R4", 1) },
                null, new[] { Reg(T.None, 0, 0, 16), Reg(T.CAN, 2, 4, 16) });
            string ini = new RTEXConfigPackge().PackIni(context);
            Assert.Equal("fw=0 ts=2 ta=2 ti=3 to=0 tri=0 tro=1", Section(ini, "STRUCT_ETC_MAP"));
            // Axis and register sections keep the entry's list index: the EtherCAT axis and the
            // CAN register, both at index 1, get 1. Input sections instead number bits in order,
            // so the Local entry after the skipped one gets iib=1.
            Assert.Equal("aib=1 ft=1 fc=2 sa=0 ssa=0", Section(ini, "STRUCT_BUS_AXIS_MAP0"));
            // The Virtual axis on port 3 and the Local input on port 1 get fc=0, while EtherCAT
            // and CAN write their port 2.
            Assert.Equal("aib=2 ft=0 fc=0 sa=0 ssa=0", Section(ini, "STRUCT_BUS_AXIS_MAP1"));
            Assert.Equal("iib=0 ft=2 fc=0 it=1 o=131104", Section(ini, "STRUCT_BUS_INIO_MAP0"));
            Assert.Equal("iib=1 ft=3 fc=0 it=1 o=0", Section(ini, "STRUCT_BUS_INIO_MAP1"));
            Assert.Equal("iib=2 ft=2 fc=0 it=1 o=131104", Section(ini, "STRUCT_BUS_INIO_MAP2"));
            Assert.Equal("bii=1 ft=4 fc=2 o=4 rt=1 s=16", Section(ini, "STRUCT_BUS_OUTREG_MAP0"));
            // Seven headers: totals, 2 axis, 3 input and 1 register-output sections; empty maps
            // add none.
            Assert.Equal(7, ini.Count(ch => ch == '['));
        }

        [Fact]
        public void MainWindowDownloadsTheCardsMapIniToTheCard()
        {
            var motion = Card();
            // The map is written before the window opens, so the CardItem the window shows for the
            // card holds it.
            Write(RtexFile(motion), new[] { Axis(T.RTEX, 0, 1, 0) }, new[] { Io(T.RTEX, 0, 3, "IO16", 1) });
            using (var main = new MainForm())
            {
                var card = StartTests.Cards(main).Single();
                Assert.Equal(MotionControllerResult.Success, main.DownloadRTEX(card));
                string uploaded = null;
                // Reading the settings back and comparing them with PackIni on the same context
                // checks that the whole INI text reached the card unchanged.
                Assert.Equal(MotionControllerResult.Success, card.Motion.RTEXUploadSettings(ref uploaded));
                Assert.Equal(new RTEXConfigPackge().PackIni(card.RTEXContext), uploaded);
                Assert.Equal("iib=0 ft=2 fc=0 it=0 o=196640", Section(uploaded, "STRUCT_BUS_OUTIO_MAP0"));
            }
        }
    }
}
