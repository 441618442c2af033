/*
 * Exercises the EtherCAT configuration of a simulated motion card end to end: context start-up and
 * solutions, scans, ENI and map export, download, and the WinForms tree, menus, dialogs and tab
 * pages. The constructor sets the simulator's environment variables, initialises the controller
 * manager and removes the card's EtherCAT folder and the slave-info file; Dispose closes the
 * windows and clears the variables again. Tests build a context either bare with Start or through
 * the main window with StartMain, register slave infos with AddInfos and put the two sample slaves
 * on the bus with Bus. The Guard timer answers modal windows, Dialogs steers it for one action,
 * and Until pumps messages while a test waits.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using EcCore;
using EcEniEngine;
using Evmenex.DMC.IDE.EtherCAT;
using Evmenex.DMC.IDE.EtherCAT.Controls;
using Evmenex.DMC.IDE.EtherCAT.EditTab.Master;
using Evmenex.DMC.IDE.EtherCAT.EditTab.Slave;
using Evmenex.DMC.IDE.EtherCAT.Env;
using Evmenex.DMC.IDE.Forms;
using Evmenex.DMC.IDE.Motion;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;
using R = Evmenex.DMC.IDE.Motion.MotionControllerResult;
using Timer = System.Windows.Forms.Timer;

namespace EvmenexDMCIDE.Tests
{
    // The EtherCAT card 0x15064 with the sample ESI's drive and 16/16 IO device on its bus; card id 5 keeps its
    // simulated state (work mode, cycle time) apart from other tests' cards, and each test starts with a new card 5.
    [Collection("Card")]
    public class EtherCATTests : IDisposable
    {
        /// <summary>
        /// Vendor of the sample ESI devices. AddInfos, Bus and the simulated slave list set in the
        /// constructor all use it, so it must match the vendor given in LTDMC_SIM_SLAVES.
        /// </summary>
        const uint Vendor = 0xABCDEF;
        const string ModularEsi = "TestModular_Devices.xml";
        /// <summary>
        /// Expected slave names in bus order. The numbers follow the addresses 1001 and 1002 that
        /// UpdateAddress gives them (the ENI test checks PhysAddr for the same values).
        /// </summary>
        static readonly string[] Names = { "Slave_1001 [SD402]", "Slave_1002 [SIO16]" };
        readonly MotionControllerBase Motion;
        readonly string Dir;
        /// <summary>
        /// Texts of the message boxes Guard has answered, kept in order. Tests compare the whole
        /// list, so any extra box fails them.
        /// </summary>
        readonly List<string> Shown = new List<string>();
        MainForm Main;
        Timer _Guard;
        /// <summary>
        /// Answer and Box are set only for the duration of a Dialogs call. _Error keeps an
        /// exception thrown by Answer inside the timer tick, so that Dialogs can rethrow it on the
        /// test's own call path.
        /// </summary>
        Action<Form> Answer;
        DialogResult Box = DialogResult.OK;
        Exception _Error;

        public EtherCATTests()
        {
            // The board is first initialised with card 5 set to 0. Only then are the EtherCAT card
            // type and its slaves set for Manager.Init. Each slave entry is
            // vendor:product:revision, matching the lookups that Bus makes for products 0x402 and
            // 0x1616, revision 1.
            Environment.SetEnvironmentVariable("LTDMC_SIM_CARDS", "5=0");
            LTDMC.dmc_board_init();
            Environment.SetEnvironmentVariable("LTDMC_SIM_CARDS", "5=0x15064");
            Environment.SetEnvironmentVariable("LTDMC_SIM_SLAVES", "5=0xABCDEF:0x402:0x1,0xABCDEF:0x1616:0x1");
            MotionControllerContext.Manager.Init();
            Motion = MotionControllerContext.Manager.Items[0];
            // Removing this folder and the slave-info file means the first Start on the card
            // creates the default solution anew, which the first test relies on.
            Dir = Path.Combine(Application.StartupPath, "config", Motion.Name, "device", "ethercat");
            if (Directory.Exists(Dir))
                Directory.Delete(Dir, true);
            File.Delete(EtherCATSlaveConfig.FileName);
        }

        public void Dispose()
        {
            // Main exists only once StartMain has run, and _Guard only once Guard has run; hence
            // the null checks.
            Main?.Close();
            Main?.Dispose();
            _Guard?.Dispose();
            File.Delete(EtherCATSlaveConfig.FileName);
            // Deleting the imported modular ESI here also cleans up when the ESI manager test
            // fails before its own DeleteEsiFile.
            File.Delete(EsiManagerForm.EsiPath + ModularEsi);
            // The variables are cleared so that later tests in the "Card" collection, which xUnit
            // runs one after another, start from their own settings.
            Environment.SetEnvironmentVariable("LTDMC_SIM_CARDS", null);
            Environment.SetEnvironmentVariable("LTDMC_SIM_SLAVES", null);
        }

        /// <summary>
        /// Builds a bare context for card 5 without the main window.
        /// </summary>
        EtherCATContext Start()
        {
            // The guard runs before the context is built, so message boxes raised during
            // initialisation are answered as well.
            Guard();
            var ctx = new EtherCATContext(Motion);
            ctx.InitAppInstance();
            // InitContext follows InitAppInstance. On an emptied Dir it writes the default
            // ethercat.ecc and ethercat.xml, and on later starts it loads them.
            ctx.InitContext();
            return ctx;
        }

        // The main window builds the card's context and tree; the slave infos are added to that context.
        EtherCATContext StartMain()
        {
            Guard();
            Main = new MainForm();
            Main.Show();
            // Index 0 is card 5, which the card-menu test shows stays first even when a second
            // card is simulated.
            var ctx = StartTests.Cards(Main)[0].EtherCATContext;
            AddInfos(ctx);
            return ctx;
        }

        // Slave-info entries: the drive is a one-axis servo, the IO device a mixed module (IO, analog and register PDOs).
        static void AddInfos(EtherCATContext ctx)
        {
            var esi = ctx.AppInstance.EsiManager;
            // Only the vendor's first ESI file is used, and every device in it gets an info. The
            // drive (product 0x402) gets no PDO entries here. Every other device gets one 16-bit
            // entry in each input group (IO, analog, register) and one in each output group.
            foreach (var dev in esi.GetDevicesByEsiFile(esi.GetEsiFilesByVendorId(Vendor)[0].Id))
            {
                var info = ctx.SlaveConfig.SlaveInfos.NewItem(ctx, dev);
                bool drive = dev.ProductCode == 0x402;
                info.DeviceType = drive ? EtherCATDeviceTypes.ServoDriver : EtherCATDeviceTypes.MixModule;
                info.AxisNum = drive ? 1 : 0;
                foreach (var pdos in drive ? new EtherCATSlavePDOCollection[0] : new[] { info.IOInPDO, info.ADInPDO, info.RegInPDO })
                    pdos.Add(new EtherCATSlavePDOItem { Name = "in", PDOIndex = 0x1A00, PDOEntityIndex = 0x6000, PDOEntitySubIndex = 1, DataSize = 16 });
                foreach (var pdos in drive ? new EtherCATSlavePDOCollection[0] : new[] { info.IOOutPDO, info.ADOutPDO, info.RegOutPDO })
                    pdos.Add(new EtherCATSlavePDOItem { Name = "out", PDOIndex = 0x1600, PDOEntityIndex = 0x7000, PDOEntitySubIndex = 1, DataSize = 16 });
                ctx.SlaveConfig.SlaveInfos.Add(info);
            }
            // Writes the infos to EtherCATSlaveConfig.FileName, which the constructor and Dispose
            // delete.
            ctx.SlaveConfig.Save();
        }

        // Drive and IO device put on the bus as the add dialog does it: append, then addresses and defaults.
        static void Bus(EtherCATContext ctx)
        {
            var eni = ctx.AppInstance.EniFile;
            // Both slaves are taken from the ESI catalogue by vendor, product and revision 1, then
            // appended behind the master on port B.
            ctx.Device.RootSlave.AppendSlaves(new List<EcEniSlave> { eni.FindEsiSlave(Vendor, 0x402, 1, true), eni.FindEsiSlave(Vendor, 0x1616, 1, true) },
                EcSlave.SlavePort.PortName.B, false);
            // Numbers the slaves from 1001 and maps their axes and IO from the slave infos. The
            // last test shows that a slave without an info raises a message box here instead.
            ctx.UpdateAddress();
            ctx.UpdateDefault();
        }

        /// <summary>
        /// The map collections offer only Count and an indexer, so this adapts them to LINQ.
        /// </summary>
        static IEnumerable<EtherCATDeviceMapBase> Items(EtherCATDeviceMapCollectionBase c) => Enumerable.Range(0, c.Count).Select(i => c[i]);

        static T Find<T>(Control root, Func<T, bool> match = null) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                T t = c as T;
                // Because && binds tighter than ||, a matching control is returned before its
                // children are searched; otherwise its subtree is searched. The result is the
                // first match in pre-order, or null when nothing matches.
                if (t != null && (match == null || match(t)) || (t = Find(c, match)) != null)
                    return t;
            }
            return null;
        }

        /// <summary>
        /// Matching on Text as well as Name lets buttons be found by their caption, such as "确定",
        /// when their designer name is not known.
        /// </summary>
        static T Named<T>(Control root, string name) where T : Control => Find<T>(root, c => c.Name == name || c.Text == name);

        // Brings the tab pages holding the control to the front: controls on hidden pages take no clicks.
        static T Front<T>(T c) where T : Control
        {
            // For every ancestor whose parent is a TabControl, that ancestor is cast to TabPage
            // and selected, so nested tab pages all come forward from the control outward.
            for (Control p = c; p != null; p = p.Parent)
                (p.Parent as TabControl)?.SelectTab((TabPage)p);
            return c;
        }

        /// <summary>
        /// Calls a protected On... method of Control by reflection. This raises mouse and click
        /// events on controls that have no public way to trigger them.
        /// </summary>
        static void Raise(Control c, string on, EventArgs e) => typeof(Control).GetMethod(on, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });

        // A timer on the test's thread answers modal windows: message boxes with Box (their message is kept in Shown),
        // other windows through Answer; a window still open 10 s later is hidden (which ends its modal loop even when
        // it refuses to close), so a broken dialog fails the test instead of hanging it.
        void Guard()
        {
            // Runs once per test instance. The tests that call Start twice, or Start after
            // StartMain, share the same timer.
            if (_Guard != null)
                return;
            var seen = new Dictionary<Form, DateTime>();
            _Guard = new Timer { Interval = 20 };
            _Guard.Tick += (s, e) =>
            {
                // Only visible modal forms are handled. The list is copied first because closing a
                // form changes Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    // A form is answered only on the first tick that sees it. Later ticks only
                    // check its age against the 10 s limit.
                    if (seen.TryGetValue(f, out DateTime at))
                    {
                        if (DateTime.Now - at > TimeSpan.FromSeconds(10))
                            f.Hide();
                        continue;
                    }
                    seen[f] = DateTime.Now;
                    // A form carrying a private msgbox_text field counts as a message box. Setting
                    // its DialogResult closes it with the answer in Box.
                    var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f) as string;
                    if (text != null)
                    {
                        Shown.Add(text);
                        f.DialogResult = Box;
                    }
                    else
                    {
                        try
                        {
                            Answer?.Invoke(f);
                        }
                        catch (Exception x)
                        {
                            // Only the last exception is kept, and it is not cleared after Dialogs
                            // rethrows it.
                            _Error = x;
                        }
                    }
                }
            };
            _Guard.Start();
        }

        // Runs act with answer for the windows and box for the message boxes that open meanwhile.
        void Dialogs(Action act, Action<Form> answer = null, DialogResult box = DialogResult.OK)
        {
            Answer = answer;
            Box = box;
            try
            {
                act();
            }
            finally
            {
                Answer = null;
                Box = DialogResult.OK;
            }
            if (_Error != null)
                throw _Error;
        }

        static void Until(Func<bool> done)
        {
            // Waits up to 20 s for done. Application.DoEvents lets the guard timer and the form's
            // own UI work run on this thread between checks.
            for (var end = DateTime.Now.AddSeconds(20); !done(); Thread.Sleep(10))
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
            }
        }

        // Right-click on the node, then the named item of the tree's menu.
        static void Menu(EtherCATContext ctx, TreeNode node, string item)
        {
            // The node is selected before the menu is prepared for it. The item is then found by
            // its Name through the ToolStripItemCollection indexer.
            node.TreeView.SelectedNode = node;
            ctx.TreeView.OnMouseRightDown(node);
            node.TreeView.ContextMenuStrip.Items[item].PerformClick();
        }

        /// <summary>
        /// Fails unless the tree root holds exactly one master node.
        /// </summary>
        static TreeNode MasterNode(EtherCATContext ctx) => Assert.Single(ctx.TreeView.RootNode.Nodes.Cast<TreeNode>());

        [Fact]
        public void FirstStartCreatesTheDefaultSolutionWithOneMasterAndTheNextStartLoadsIt()
        {
            var ctx = Start();
            // The first start on the emptied folder has written both solution files.
            Assert.True(File.Exists(Path.Combine(Dir, "ethercat.ecc")) && File.Exists(Path.Combine(Dir, "ethercat.xml")));
            Assert.Equal("EtherCAT Master", Assert.Single(ctx.AppInstance.Configuration.Devices).Name);
            var map = ctx.Config.DeviceMap;
            // The default map binds every local axis with no slave. One input entry and one output
            // entry cover all of the card's local IO.
            Assert.Equal(Motion.AxisFeature.LocalAxisNum, Items(map.AxisMap).Count(m => m.MapType == DeviceMapTypes.Local && m.Slave == null));
            Assert.Equal(Motion.IOFeature.LocalIOInNum, ((EtherCATDeviceIOMap)Assert.Single(Items(map.IOInMap))).IONum);
            Assert.Equal(Motion.IOFeature.LocalIOOutNum, ((EtherCATDeviceIOMap)Assert.Single(Items(map.IOOutMap))).IONum);
            ctx.Device.Name = "M1";
            ctx.Config.Device.CycleTime = 2000;
            Assert.True(ctx.SaveDefaultSolution());

            // A second context on the same card reads back the name and cycle time that
            // SaveDefaultSolution wrote.
            var next = Start();
            Assert.Equal("M1", Assert.Single(next.AppInstance.Configuration.Devices).Name);
            Assert.Equal(2000, next.Config.Device.CycleTime);
            Assert.Equal(map.AxisMap.Count, next.Config.DeviceMap.AxisMap.Count);
        }

        [Fact]
        public void SolutionsSaveAndLoadWithTheirSlavesAndTheMapBoundToThem()
        {
            var ctx = Start();
            AddInfos(ctx);
            Bus(ctx);
            string tmp = Path.Combine(Path.GetTempPath(), "ecat-" + Guid.NewGuid().ToString("N"));
            try
            {
                // The solution is saved to a fresh temp folder and loaded into a second context
                // for the same card.
                Assert.True(ctx.SaveSolution(Path.Combine(tmp, "a"), false));
                var other = Start();
                Assert.True(other.LoadSolution(Path.Combine(tmp, "a")));
                Assert.Equal(Names, other.Device.Slaves.Select(s => s.Name));
                var map = other.Config.DeviceMap;
                // Local axes come first, so the drive's axis is the last entry. IO input entry 1
                // follows the single local entry and is bound to the IO device.
                Assert.Same(other.Device.Slaves[0], map.AxisMap[map.AxisMap.Count - 1].Slave);
                var io = (EtherCATDeviceIOMap)map.IOInMap[1];
                Assert.Same(other.Device.Slaves[1], io.Slave);
                Assert.Equal("Input 1-16", io.VarName);
                // NewSolution resets ctx to one device with no slaves and writes its ecc file into
                // folder b.
                Assert.True(ctx.NewSolution(Path.Combine(tmp, "b"), false));
                Assert.Empty(Assert.Single(ctx.AppInstance.Configuration.Devices).Slaves);
                Assert.True(File.Exists(Path.Combine(tmp, "b", "ethercat.ecc")));
            }
            finally
            {
                Directory.Delete(tmp, true);
            }
        }

        [Fact]
        public void ScanThroughTheCardFindsTheSlavesAndMapsThemAfterTheLocalAxesAndIO()
        {
            var ctx = Start();
            AddInfos(ctx);
            // The scan dialog runs modally. Assert.Empty(Shown) then proves it raised no message
            // box.
            using (var f = new ScanDeviceForm(ctx))
                Assert.Equal(DialogResult.OK, f.ShowDialog());
            Assert.Empty(Shown);

            var slaves = ctx.Device.Slaves;
            Assert.Equal(Names, slaves.Select(s => s.Name));
            // The drive's PDOs get the CiA-402 objects they lack; the IO device keeps its own.
            Assert.Equal(new uint[] { 0x6041, 0x6064, 0x6061, 0x60FD }, slaves[0].PdosData.InputPdos[0].PdoEntries.Select(e => e.Index));
            Assert.Equal(new uint[] { 0x6040, 0x607A, 0x6060 }, slaves[0].PdosData.OutputPdos[0].PdoEntries.Select(e => e.Index));
            Assert.Equal(new uint[] { 0x6000 }, slaves[1].PdosData.InputPdos[0].PdoEntries.Select(e => e.Index));
            // Each scanned slave is given a mailbox polling period of 3.
            Assert.All(slaves, s => Assert.Equal(3, s.SettingsData.Settings.MailboxPollingPeriod));
            var map = ctx.Config.DeviceMap;
            int local = Motion.AxisFeature.LocalAxisNum;
            // The drive's one axis (AxisNum 1 in AddInfos) is added after the local axes, and the
            // IO device adds no axis.
            Assert.Equal(local + 1, map.AxisMap.Count);
            Assert.All(Items(map.AxisMap).Take(local), m => Assert.Equal(DeviceMapTypes.Local, m.MapType));
            Assert.Same(slaves[0], map.AxisMap[local].Slave);
            Assert.Equal(new[] { DeviceMapTypes.Local, DeviceMapTypes.EtherCAT }, Items(map.IOInMap).Select(m => m.MapType).ToArray());
            // The bus input entry has 16 inputs, which is the DataSize of the IO device's input
            // entry.
            Assert.Equal(16, ((EtherCATDeviceIOMap)map.IOInMap[1]).IONum);
        }

        [Fact]
        public void EniAndMapIniDescribeTheBusWithTheLocalAxesAndIOFirst()
        {
            var ctx = Start();
            AddInfos(ctx);
            Bus(ctx);
            string eni = null;
            Assert.True(ctx.SaveEniData(ref eni));
            var slaves = XDocument.Parse(eni).Descendants("Slave").ToList();
            Assert.Equal(Names, slaves.Select(s => (string)s.Element("Info").Element("Name")));
            // PhysAddr holds the addresses assigned by UpdateAddress. The IO device's Recv data
            // starts at bit 88.
            Assert.Equal(new[] { "1001", "1002" }, slaves.Select(s => (string)s.Element("Info").Element("PhysAddr")));
            Assert.Equal("88", (string)slaves[1].Descendants("Recv").Single().Element("BitStart"));

            string ini = new EtherCATConfigPackge().PackIni(ctx, ctx.Device);
            int n = Motion.AxisFeature.LocalAxisNum, i = Motion.IOFeature.LocalIOInNum, q = Motion.IOFeature.LocalIOOutNum;
            // The totals add the bus to the local counts: one drive axis plus 16 inputs and 16
            // outputs from the IO device, and one each of analog in/out and register in/out.
            Assert.StartsWith($"[STRUCT_ETC_MAP]\r\nfw=0\r\nts=2\r\nta={n + 1}\r\nti={i + 16}\r\nto={q + 16}\r\ntai=1\r\ntao=1\r\ntri=1\r\ntro=1\r\n", ini);
            // Worked example: input index i+15 is the 16th bus input and sits at bit 88+15=103.
            // Output index q is the first bus output, at bit 56. Index q-1 is still the last local
            // output with sa=0. The analog and register sections reuse offsets 88 and 56 because
            // all three PDO groups carry the same 16-bit entry.
            foreach (string section in new[]
            {
                $"[STRUCT_BUS_AXIS_MAP{n}]\r\naib=0\r\nft=1\r\nfc=2\r\nsa=1001\r\nssa=0\r\n",
                $"[STRUCT_BUS_OUTIO_MAP{q - 1}]\r\niib={q - 1}\r\nft=3\r\nfc=0\r\nit=0\r\nsa=0\r\no={q - 1}\r\n",
                $"[STRUCT_BUS_OUTIO_MAP{q}]\r\niib={q}\r\nft=1\r\nfc=2\r\nit=0\r\nsa=1002\r\no=56\r\n",
                $"[STRUCT_BUS_INIO_MAP{i + 15}]\r\niib={i + 15}\r\nft=1\r\nfc=2\r\nit=1\r\nsa=1002\r\no=103\r\n",
                "[STRUCT_BUS_ADC_MAP0]\r\naib=0\r\nft=1\r\nfc=2\r\nat=1\r\nsa=1002\r\no=88\r\ndt=6\r\n",
                "[STRUCT_BUS_DAC_MAP0]\r\naib=0\r\nft=1\r\nfc=2\r\nat=0\r\nsa=1002\r\no=56\r\ndt=6\r\n",
                "[STRUCT_BUS_INREG_MAP0]\r\nbii=0\r\nft=1\r\nfc=2\r\no=88\r\nrt=0\r\ns=16\r\n",
                "[STRUCT_BUS_OUTREG_MAP0]\r\nbii=0\r\nft=1\r\nfc=2\r\no=56\r\nrt=1\r\ns=16\r\n",
            })
                Assert.Contains(section, ini);
        }

        [Fact]
        public void DownloadWritesEniAndMapToTheCardSavesTheSolutionAndWarmResets()
        {
            var ctx = StartMain();
            Bus(ctx);
            // The cycle time is changed before the download so the card's value can be checked
            // afterwards.
            ctx.Config.Device.CycleTime = 500;
            var log = new ConcurrentQueue<string>();
            EventHandler<MessageOutputEventArgs> h = (s, e) => log.Enqueue(e.Message);
            // MessageOutput is static, so the handler is removed in finally to keep it out of
            // later tests.
            MotionControllerContext.MessageOutput += h;
            try
            {
                ctx.ShowConfigForm();
                ctx.ConfigForm.DownloadConfig();
                // The warm reset is the last step looked for. Waiting for its log line means the
                // download has finished before the card is read back.
                Until(() => log.Any(m => m.StartsWith("dmc_soft_reset")));
            }
            finally
            {
                MotionControllerContext.MessageOutput -= h;
            }
            Assert.Equal(new[] { "配置文件下载成功,系统将自动重启复位!" }, Shown);
            string want = null, eni = null, ini = null;
            int us = 0;
            ctx.SaveEniData(ref want);
            // The ENI, the map ini and the 500 µs cycle time are read back from the simulated
            // card. They must equal what the context produces now.
            Assert.Equal(R.Success, Motion.EtherCATUploadENI(ref eni));
            Assert.Equal(want, eni);
            Assert.Equal(R.Success, Motion.EtherCATUploadSettings(ref ini));
            Assert.Equal(new EtherCATConfigPackge().PackIni(ctx, ctx.Device), ini);
            Assert.Equal(R.Success, Motion.EtherCATGetCycleTime(ref us));
            Assert.Equal(500, us);
            Assert.Contains(Names[1], File.ReadAllText(Path.Combine(Dir, "ethercat.ecc")));
        }

        [Fact]
        public void CardNodeCarriesTheEtherCATTreeWhoseMenuScansTheBusOutsideSimulateMode()
        {
            var ctx = StartMain();
            // The card tree's EtherCAT node under the first card is the same node the context uses
            // as its root.
            var ecat = StartTests.CardTree(Main).Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "EtherCAT");
            Assert.Same(ecat, ctx.TreeView.RootNode);
            var master = MasterNode(ctx);
            Assert.Equal("EtherCAT Master", master.Text);
            Assert.Same(ctx.Device, master.Tag);

            // While simulate mode is on, the scan shows its message box and adds nothing under the
            // master.
            Assert.Equal(R.Success, Motion.EtherCATSetSimulateMode(true));
            Menu(ctx, master, "toolStripMenuItem_scan_old");
            Assert.Equal(new[] { "设备当前属于仿真模式，无法扫描！" }, Shown);
            Assert.Empty(master.Nodes);
            Assert.Equal(R.Success, Motion.EtherCATSetSimulateMode(false));
            // Once simulate mode is off, the scan first asks a question. Answering No scans
            // without downloading and lists both slaves under the master.
            Dialogs(() => Menu(ctx, master, "toolStripMenuItem_scan_old"), box: DialogResult.No);
            Assert.Equal(new[] { "设备当前属于仿真模式，无法扫描！", "是否先下载默认配置文件?" }, Shown);
            Assert.Equal(Names, master.Nodes.Cast<TreeNode>().Select(n => n.Text));

            // A slave the ESI catalogue does not know is reported instead of offering the download.
            Environment.SetEnvironmentVariable("LTDMC_SIM_SLAVES", "5=0xABCDEF:0x402:0x1,0x77:0x1:0x1");
            Shown.Clear();
            Menu(ctx, master, "toolStripMenuItem_scan_old");
            // The unknown slave has an empty bracket in its name. After the report the tree still
            // holds two nodes.
            Assert.StartsWith("存在未知设备:  name:Slave_1002 []", Shown.Last());
            Assert.Equal(2, master.Nodes.Count);
        }

        [Fact]
        public void PlainScanOfTheTreeMenuPutsTheCardsBusSlavesIntoTheDeviceAndTheTree()
        {
            var ctx = StartMain();
            var master = MasterNode(ctx);
            // Answering No at the same question lets the scan put both slaves into the device and
            // the tree.
            Dialogs(() => Menu(ctx, master, "toolStripMenuItem_scan"), box: DialogResult.No);
            Assert.Equal(new[] { "是否先下载默认配置文件?" }, Shown);
            Assert.Equal(Names, ctx.Device.Slaves.Select(s => s.Name));
            Assert.Equal(Names, master.Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void MasterRenameShowsTheMasterNameAndRenamesTheDeviceInTheTreeAndTheSolution()
        {
            var ctx = StartMain();
            var master = MasterNode(ctx);
            string shown = null;
            Dialogs(() => Menu(ctx, master, "toolStripMenuItem_rename"), f =>
            {
                // The rename box comes prefilled with the current master name. The new name is
                // typed in and OK is pressed.
                shown = Find<TextBox>(f).Text;
                Find<TextBox>(f).Text = "Line 1";
                Named<Button>(f, "确定").PerformClick();
            });
            Assert.Equal("EtherCAT Master", shown);
            Assert.Equal("Line 1", ctx.Device.Name);
            Assert.Equal("Line 1", master.Text);
            // The rename also saves the solution: the ecc file carries the new device name.
            Assert.Contains("Name=\"Line 1\"", File.ReadAllText(Path.Combine(Dir, "ethercat.ecc")));
        }

        // The add dialog, shown non-modal: the drive picked with count 2, then OK; waits until the bus change is done.
        void Add(EtherCATContext ctx, SlaveAddForm.EMode mode, EcSlave anchor)
        {
            // The form is shown modeless so the test can drive its controls without a modal loop.
            using (var f = new SlaveAddForm(ctx, mode, anchor, null))
            {
                f.Show();
                var list = Find<SlaveGroupListView>(f);
                // The list rows hold the ESI device in their Object column. The first row whose
                // product is 0x402 is selected.
                list.Select(Enumerable.Range(0, list.Data.Rows.Count).First(i => list.Data.Rows[i]["Object"] is EcEsiManager.Device d && d.ProductCode == 0x402));
                Find<NumericUpDown>(f).Value = 2;
                var ok = Named<Button>(f, "button_ok");
                ok.PerformClick();
                // The OK button stays disabled while the bus change runs. Until pumps messages so
                // that the change can complete.
                Until(() => ok.Enabled);
            }
        }

        [Fact]
        public void AddDialogAppendsAndInsertsUpToTheMasterLimitAndTheMenuRemovesAndRenames()
        {
            var ctx = StartMain();
            Bus(ctx);
            var dev = ctx.Device;
            // Appending two drives behind the IO device gives 402, 1616, 402, 402.
            Add(ctx, SlaveAddForm.EMode.ESlaveSelectAppend, dev.Slaves[1]);
            // MaxSlaveCount is raised to 6 in the master's ENI settings, so the insert can bring
            // the bus to exactly six slaves. The next add would need eight and is refused as a
            // whole.
            dev.Emi.MasterGrp["MaxSlaveCount"].Value = "6";
            Add(ctx, SlaveAddForm.EMode.ESlaveSelectInsert, dev.Slaves[0]);
            Assert.Equal(new uint[] { 0x402, 0x402, 0x402, 0x1616, 0x402, 0x402 }, dev.Slaves.Select(s => s.ProductCode));
            // Names follow addresses, so the sixth slave is named after 1006.
            Assert.Equal("Slave_1006 [SD402]", dev.Slaves[5].Name);
            // Each of the five drives maps one axis.
            Assert.Equal(5, Items(ctx.Config.DeviceMap.AxisMap).Count(m => m.MapType == DeviceMapTypes.EtherCAT));
            Add(ctx, SlaveAddForm.EMode.ESlaveSelectInsert, dev.Slaves[5]);
            Assert.Equal(new[] { "从设备数量超过最大值!" }, Shown);
            Assert.Equal(6, dev.Slaves.Count);

            ctx.TreeView.UpdateTreeView();
            var master = MasterNode(ctx);
            string[] listed = null;
            // The remove confirmation lists only the selected second slave. Setting DialogResult
            // to OK confirms it.
            Dialogs(() => Menu(ctx, master.Nodes[1], "toolStripMenuItem_slaveremove"), f =>
            {
                listed = Find<ListBox>(f).Items.Cast<string>().ToArray();
                f.DialogResult = DialogResult.OK;
            });
            Assert.Equal(new[] { "Slave_1002 [SD402]" }, listed);
            // After the removal, addresses close the gap to 1001..1005, and the IO device is
            // renamed after its new address, 1003.
            Assert.Equal(Enumerable.Range(1001, 5).Select(a => (uint)a), dev.Slaves.Select(s => s.Address));
            Assert.Equal("Slave_1003 [SIO16]", dev.Slaves[2].Name);
            Assert.Equal(5, master.Nodes.Count);

            bool emptyTaken = true;
            // A blank name must be refused: after clicking OK the button must be disabled or the
            // dialog still open. Then a real name is accepted.
            Dialogs(() => Menu(ctx, master.Nodes[0], "toolStripMenuItem_rename"), f =>
            {
                var ok = Named<Button>(f, "确定");
                Find<TextBox>(f).Text = " ";
                ok.PerformClick();
                emptyTaken = ok.Enabled || f.DialogResult != DialogResult.None;
                Find<TextBox>(f).Text = "Axis X";
                ok.PerformClick();
            });
            Assert.False(emptyTaken);
            Assert.Equal("Axis X", dev.Slaves[0].Name);
            // The node text adds the device type in brackets after the slave's new name, and the
            // rename is saved to the ecc file.
            Assert.Equal("Axis X [SD402]", master.Nodes[0].Text);
            Assert.Contains("Axis X", File.ReadAllText(Path.Combine(Dir, "ethercat.ecc")));

            Dialogs(() => Menu(ctx, master, "toolStripMenuItem_slaveremoveall"), f =>
            {
                listed = Find<ListBox>(f).Items.Cast<string>().ToArray();
                f.DialogResult = DialogResult.OK;
            });
            // Remove all lists all five remaining slaves and empties both the device and the tree.
            Assert.Equal(5, listed.Length);
            Assert.Empty(dev.Slaves);
            Assert.Empty(master.Nodes);
        }

        [Fact]
        public void RemoveConfirmationShowsItsButtonsInsideTheDialog()
        {
            var ctx = StartMain();
            Bus(ctx);
            ctx.TreeView.UpdateTreeView();
            Button[] buttons = null;
            Dialogs(() => Menu(ctx, MasterNode(ctx), "toolStripMenuItem_slaveremoveall"), f =>
            {
                // Only buttons one level below the form's direct children are gathered.
                buttons = f.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<Button>()).ToArray();
                // Each button's bounds are mapped through the screen into the form's client area,
                // and they must lie inside it.
                Assert.All(buttons, b => Assert.True(f.ClientRectangle.Contains(f.RectangleToClient(b.Parent.RectangleToScreen(b.Bounds))), b.Text));
                f.DialogResult = DialogResult.Cancel;
            });
            Assert.Equal(new[] { "确定", "取消" }, buttons.Select(b => b.Text));
            // Cancel leaves both slaves in place.
            Assert.Equal(2, ctx.Device.Slaves.Count);
        }

        [Fact]
        public void ModuleMenuInsertsASecondModuleIntoTheSampleCoupler()
        {
            var ctx = StartMain();
            // Puts a modular coupler (product 0x800) on the bus and opens its module page; Front
            // selects the page's tab.
            var slave = ctx.TreeView.AppendSlave(ctx.Device, Vendor, 0x800, 1);
            ctx.TreeView.SelectDevice(slave);
            var page = Front(Find<SlaveModuleTabControl>(ctx.ConfigForm));
            // The first module goes into the first slot, giving the node "Slot 1.SDI8".
            Named<DataGridView>(page, "dataGridView_modules_info").Rows[0].Selected = true;
            Named<DataGridView>(page, "dataGridView_slots_info").Rows[0].Selected = true;
            Named<Button>(page, "button_add").PerformClick();
            var node = MasterNode(ctx).Nodes[0];
            string shown = null;
            // The slot-insert menu on the slot node offers the modules. Picking list entry 1
            // inserts it as the second slot.
            Dialogs(() => Menu(ctx, node.Nodes[0], "toolStripMenuItem_slotinsert"), f =>
            {
                var list = Find<ListBox>(f);
                list.SelectedIndex = 1;
                shown = list.GetItemText(list.SelectedItem);
                Named<Button>(f, "确定").PerformClick();
            });
            Assert.Equal("SDO8   (Sample 8 Digital Out)", shown);
            Assert.Equal(new[] { "Slot 1.SDI8", "Slot 2.SDO8" }, node.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // The only output PDO belongs to the module in the second slot, and its index is
            // 0x1600 plus one. The modular ESI test shows the same pattern with 0x1A01.
            Assert.Equal(0x1601u, Assert.Single(slave.PdosData.OutputPdos).Index);
        }

        [Fact]
        public void CardMenuOffersTheEtherCATProjectOnTheEtherCATCardWhoseFileKeepsTheBusThroughAClose()
        {
            // A second card, 6, with another card type, is simulated beside card 5.
            Environment.SetEnvironmentVariable("LTDMC_SIM_CARDS", "5=0x15064;6=0x3800");
            var ctx = StartMain();
            var tree = StartTests.CardTree(Main);
            string[] project = { "打开EtherCAT工程...", "保存EtherCAT工程", "EtherCAT工程另存为...", "关闭EtherCAT工程" };
            // Right-clicks card i's node and shows and closes its menu, then returns the four
            // project items. Each one must exist exactly once.
            Func<int, ToolStripItem[]> items = i =>
            {
                var at = tree.Nodes[i].Bounds.Location;
                Raise(tree, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0));
                tree.ContextMenuStrip.Show(tree, at);
                tree.ContextMenuStrip.Close();
                return project.Select(t => tree.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(x => x.Text == t)).ToArray();
            };
            // The other card's menu hides the project items, while the EtherCAT card's menu offers
            // all four.
            Assert.All(items(1), x => Assert.False(x.Available));
            var ecat = items(0);
            Assert.All(ecat, x => Assert.True(x.Available));

            Bus(ctx);
            ctx.TreeView.UpdateTreeView();
            string file = Path.Combine(Path.GetTempPath(), "ecat-" + Guid.NewGuid().ToString("N") + ".ecc");
            try
            {
                Assert.True(ctx.TreeView.SaveProject(file));
                // Item 3 is "close project". It empties the device and the tree, and opening the
                // saved file restores both.
                ecat[3].PerformClick();
                Assert.Empty(ctx.Device.Slaves);
                Assert.Empty(MasterNode(ctx).Nodes);
                Assert.True(ctx.TreeView.OpenProject(file));
                Assert.Equal(Names, ctx.Device.Slaves.Select(s => s.Name));
                Assert.Equal(Names, MasterNode(ctx).Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AFailedProjectOpenShowsTheEmptyConfigurationInTheTree()
        {
            var ctx = StartMain();
            Bus(ctx);
            ctx.TreeView.UpdateTreeView();
            string file = Path.Combine(Path.GetTempPath(), "junk-" + Guid.NewGuid().ToString("N") + ".ecc");
            File.WriteAllText(file, "not an EtherCAT project");
            try
            {
                // After the failed open, the master node still carries the same device. It shows
                // no slaves, not the two that were there before.
                Assert.False(ctx.TreeView.OpenProject(file));
                Assert.Same(ctx.Device, MasterNode(ctx).Tag);
                Assert.Empty(MasterNode(ctx).Nodes);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void EditReusesOneDocumentAndTheMenuExportsAndImportsEniAndShowsTheDebugWindow()
        {
            var ctx = StartMain();
            Bus(ctx);
            ctx.TreeView.UpdateTreeView();
            var master = MasterNode(ctx);
            var tv = master.TreeView;
            tv.SelectedNode = master.Nodes[0];
            // Double-clicking a slave opens the config form as a docked document on that slave's
            // page.
            ctx.TreeView.OnMouseDoubleClick(master.Nodes[0]);
            var form = ctx.ConfigForm;
            Assert.Equal(DockState.Document, form.DockState);
            Assert.Same(ctx.Device.Slaves[0], Find<SlaveTabControl>(form).Slave);
            tv.SelectedNode = master;
            ctx.TreeView.OnMouseDoubleClick(master);
            // Double-clicking the master reuses the same form rather than docking a second one.
            Assert.Same(form, ctx.ConfigForm);
            Assert.Single(Main.GetDockPanel().Contents.OfType<EtherCATConfigForm>());
            Assert.Same(ctx.Device, Find<MasterTabControl>(form).Device);

            string file = Path.Combine(Path.GetTempPath(), "ecat-" + Guid.NewGuid().ToString("N") + ".eni");
            // The file dialogs come up as forms: the path is typed into the editable combo box and
            // Save or Open is pressed.
            Action<Form> pick = f =>
            {
                f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                f.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            };
            try
            {
                Dialogs(() => Menu(ctx, master, "toolStripMenuItem_eni_exp"), pick);
                string eni = null;
                ctx.SaveEniData(ref eni);
                Assert.Equal(eni, File.ReadAllText(file));
                // The second slave is removed and the card's cycle time set to 2000 µs. The import
                // then restores both slaves and takes the cycle time the card reports.
                ctx.Device.RemoveSlave(ctx.Device.Slaves[1], false);
                Assert.Equal(R.Success, Motion.EtherCATSetCycleTime(2000));
                Dialogs(() => Menu(ctx, master, "toolStripMenuItem_eni_imp"), pick);
                Assert.Equal(Names, ctx.Device.Slaves.Select(s => s.Name));
                Assert.Equal(2, master.Nodes.Count);
                Assert.Equal(2000u, ctx.Device.SettingsData.Settings.CycleTimeUs);

                // A file that is no ENI says so and leaves the device as it was.
                Assert.Equal(R.Success, Motion.EtherCATSetCycleTime(1000));
                File.WriteAllText(file, "no ENI");
                // The failed import keeps the device's 2000 µs even though the card now reports
                // 1000.
                Dialogs(() => Menu(ctx, master, "toolStripMenuItem_eni_imp"), pick);
                Assert.Equal("导入失败!", Shown.Last());
                Assert.Equal(2000u, ctx.Device.SettingsData.Settings.CycleTimeUs);
            }
            finally
            {
                File.Delete(file);
            }

            ctx.ShowDebugForm();
            var debug = Assert.Single(Main.GetDockPanel().Contents.OfType<EtherCATDebugForm>());
            ctx.OutputMessage("hello");
            ctx.OutputError("bad");
            // A second ShowDebugForm reuses the open debug window. Errors appear with the "错误: "
            // prefix.
            ctx.ShowDebugForm();
            Assert.Single(Main.GetDockPanel().Contents.OfType<EtherCATDebugForm>());
            Assert.Equal(new[] { "hello", "错误: bad" }, Find<TextBox>(debug).Lines.Where(l => l != "").ToArray());
        }

        [Fact]
        public void MasterPagesSelectTheClickedSlaveEditTheIOMapAndSetTheCycleTime()
        {
            var ctx = StartMain();
            Bus(ctx);
            ctx.TreeView.UpdateTreeView();
            ctx.TreeView.SelectMaster();
            var page = Find<MasterTabControl>(ctx.ConfigForm);
            var picture = Find<PictureBox>(Find<TopFigureControl>(page));
            // Moving over (49, 106) and then clicking selects the first slave in the tree and on
            // the config form.
            Raise(picture, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 49, 106, 0));
            Raise(picture, "OnClick", EventArgs.Empty);
            Assert.Same(ctx.Device.Slaves[0], ctx.TreeView.RootNode.TreeView.SelectedNode.Tag);
            Assert.Same(ctx.Device.Slaves[0], Find<SlaveTabControl>(ctx.ConfigForm).Slave);

            // A figure narrower than one node draws no node and returns; one node wide, the second slave turns into
            // the next row, where a click finds it.
            var figure = new TopFigureControl { Width = 60 };
            foreach (var slave in ctx.Device.Slaves)
                figure.NodeRoot.Nodes.Add(new TopFigureControl.TopNodeItem { Image = new System.Drawing.Bitmap(48, 48), Tag = slave });
            // RefreshUI runs on a background thread. Join(5000) fails the test if drawing a figure
            // too narrow for one node does not return.
            var draw = new Thread(figure.RefreshUI) { IsBackground = true };
            draw.Start();
            Assert.True(draw.Join(5000));
            object hit = null;
            figure.Click += (s, e) => hit = ((TopFigureControl.ClickEventArgs)e).Obj;
            figure.Width = 73;
            // At width 73 the second slave is on the next row, and (49, 174) falls on it.
            Raise(Find<PictureBox>(figure), "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 49, 174, 0));
            Raise(Find<PictureBox>(figure), "OnClick", EventArgs.Empty);
            Assert.Same(ctx.Device.Slaves[1], (hit as TopFigureControl.TopNodeItem)?.Tag);

            var cfg = Front(Find<MasterConfigTabControl>(page));
            // Index 1 shows the input IO map, and list row 1 is its bus entry.
            Find<ComboBox>(cfg).SelectedIndex = 1;
            var inputs = ctx.Config.DeviceMap.IOInMap;
            var bus = (EtherCATDeviceIOMap)inputs[1];
            cfg.List.Items[1].Selected = true;
            Dialogs(() => Named<Button>(cfg, "编辑").PerformClick(), f =>
            {
                Find<CheckBox>(f).Checked = false;
                Find<NumericUpDown>(f).Value = 8;
                Named<Button>(f, "button_ok").PerformClick();
            });
            // Editing changes the selected entry in place: the count stays 2, the entry now holds
            // 8 inputs, and list column 5 shows 8.
            Assert.Equal(2, inputs.Count);
            Assert.Equal(8, bus.IONum);
            Assert.Equal("8", cfg.List.Items[1].SubItems[5].Text);
            // With no row selected, Add appends a new entry. Map type index 2 gives a Virtual
            // entry of 4 inputs as the third row.
            cfg.List.SelectedItems.Clear();
            Dialogs(() => Named<Button>(cfg, "添加").PerformClick(), f =>
            {
                Named<ComboBox>(f, "comboBox_maptype").SelectedIndex = 2;
                Find<NumericUpDown>(f).Value = 4;
                Named<Button>(f, "button_ok").PerformClick();
            });
            var added = (EtherCATDeviceIOMap)inputs[2];
            Assert.Equal(new object[] { DeviceMapTypes.Virtual, 4, 3 }, new object[] { added.MapType, added.IONum, cfg.List.Items.Count });

            ctx.TreeView.SelectMaster();
            // The cycle combo sets both the config's cycle time and the device's CycleTimeUs.
            Named<ComboBox>(page, "comboBox_cycle").SelectedItem = 2000;
            Assert.Equal(2000, ctx.Config.Device.CycleTime);
            Assert.Equal(2000u, ctx.Device.SettingsData.Settings.CycleTimeUs);
        }

        [Fact]
        public void SlavePagesEditTheDriveAndWriteItsDictionaryToTheCard()
        {
            var ctx = Start();
            AddInfos(ctx);
            Bus(ctx);
            var drive = ctx.Device.Slaves[0];
            var errors = new List<string>();
            ctx.ErrorOutput += (s, e) => errors.Add(((EtherCATContext.OutputEventArgs)e).Message);
            using (var host = new Form())
            {
                // The slave pages are hosted on a plain form, without the main window.
                var tab = new SlaveTabControl { Context = ctx, Dock = DockStyle.Fill };
                host.Controls.Add(tab);
                host.Show();
                tab.SetSlave(drive);
                // The parameter page needs the parameter database, which has no provider here: it says so and the other pages load.
                Assert.Contains(errors, m => m.Contains("DATA.mdb"));

                // Unchecking the first PDO unassigns the drive's first input PDO. Loading the
                // drive again shows three variables.
                Find<ListView>(Find<SlavePDOTabControl>(tab)).Items[0].Checked = false;
                Assert.False(drive.PdosData.InputPdos[0].Assigned);
                tab.SetSlave(drive);
                Assert.Equal(3, Find<ListView>(Find<SlaveVariablesTabControl>(tab)).Items.Count);

                var cmds = Front(Find<SlaveInitCommandsTabControl>(tab));
                // Object 0x6060 is added with the add button; any other index edits the selected
                // command. Either way the object is picked, the value entered and OK pressed.
                Action<uint, string> edit = (index, value) => Dialogs(() => Named<Button>(cmds, index == 0x6060 ? "添加" : "编辑").PerformClick(), f =>
                {
                    Find<ODGroupListView>(f).Select(index, 0);
                    Find<DataEditControl>(f).EditValue = value;
                    Named<Button>(f, "button_ok").PerformClick();
                });
                edit(0x6060, "8");
                var cmd = Assert.Single(drive.CoeData.InitCmds);
                Assert.Equal(new byte[] { 8 }, cmd.Data);
                Find<ListView>(cmds).Items[0].Selected = true;
                edit(0x6040, "15");
                // Editing changes the same command object: its index becomes 0x6040 and the list
                // shows 15.
                Assert.Same(cmd, Assert.Single(drive.CoeData.InitCmds));
                Assert.Equal(new object[] { 0x6040u, "15" }, new object[] { cmd.Index, Find<ListView>(cmds).Items[0].SubItems[2].Text });
                Find<ListView>(cmds).Items[0].Selected = true;
                // Deleting needs a Yes at the confirmation box, after which no init command
                // remains.
                Dialogs(() => Named<Button>(cmds, "删除").PerformClick(), box: DialogResult.Yes);
                Assert.Empty(drive.CoeData.InitCmds);

                var opMode = Named<ComboBox>(tab, "comboBox_OPMode");
                opMode.SelectedItem = opMode.Items.Cast<object>().Single(o => o.ToString() == "DC synchron");
                // Choosing "DC synchron" sets the drive's operation mode to the one named DC.
                Assert.Equal("DC", drive.DcData.Settings.OpMode.Name);
                // A stored user-defined Sync1 cycle shows as such when the drive is loaded again.
                drive.DcData.Settings.OpMode.SyncUnit1.Mode = EcSlaveCfgDc.ECylceTime.CT_USER;
                tab.SetSlave(drive);
                Assert.True(Named<RadioButton>(tab, "radioButton_Overwrite_Sync1_User").Checked);

                var coe = Front(Find<SlaveCoETabControl>(tab));
                Find<CoEDictionaryListView>(coe).Select(0x607A, 0);
                // "16#64" is IEC 61131 hexadecimal, so 0x64 = 100 is written to object 0x607A,
                // subindex 0, of the slave at 1001. Reading 32 bits back from the card gives 100.
                Named<TextBox>(coe, "textBox_value").Text = "16#64";
                Named<Button>(coe, "button_write").PerformClick();
                int value = 0;
                Assert.Equal(R.Success, Motion.EtherCATGetSlaveOD(0, 1001, 0x607A, 0, 32, ref value));
                Assert.Equal(100, value);
            }
        }

        /// <summary>
        /// A minimal ESI: vendor 0x123, a coupler with product 0x500 whose slot takes up to two
        /// modules, and one module DI8 (ident 8) with TxPdo 0x1A00 holding an 8-bit entry 0x6000:1.
        /// "#x" marks hexadecimal.
        /// </summary>
        const string ModularXml = "<EtherCATInfo><Vendor><Id>#x123</Id><Name>Test</Name></Vendor><Descriptions><Devices><Device>"
            + "<Type ProductCode=\"#x500\" RevisionNo=\"#x1\">COUPLER</Type><Name>Coupler</Name><Slots><Slot MaxInstances=\"2\"><Name>Slot</Name></Slot></Slots>"
            + "</Device></Devices><Modules><Module><Type ModuleIdent=\"#x8\">DI8</Type><Name>8 DI</Name><TxPdo Sm=\"3\"><Index>#x1A00</Index><Name>DI</Name>"
            + "<Entry><Index>#x6000</Index><SubIndex>1</SubIndex><BitLen>8</BitLen><Name>Inputs</Name><DataType>USINT</DataType></Entry></TxPdo></Module>"
            + "</Modules></Descriptions></EtherCATInfo>";

        [Fact]
        public void EsiManagerImportsAModularDeviceWhoseSlotsTheModulePageFillsAndDeletesItAgain()
        {
            var ctx = StartMain();
            var esi = ctx.AppInstance.EsiManager;
            string src = Path.Combine(Path.GetTempPath(), ModularEsi);
            File.WriteAllText(src, ModularXml);
            using (var manager = new EsiManagerForm(ctx))
            {
                manager.Show();
                // The import copies the file into the ESI folder, which is why the source can be
                // deleted at once and why Dispose deletes EsiPath + ModularEsi.
                manager.ImportEsiFiles(new[] { src });
                File.Delete(src);
                var coupler = Assert.Single(esi.GetDevicesByEsiFile(Assert.Single(esi.GetEsiFilesByVendorId(0x123)).Id));
                var info = ctx.SlaveConfig.SlaveInfos.NewItem(ctx, coupler);
                info.DeviceType = EtherCATDeviceTypes.IOModule;
                ctx.SlaveConfig.SlaveInfos.Add(info);

                var slave = ctx.TreeView.AppendSlave(ctx.Device, 0x123, 0x500, 1);
                ctx.TreeView.SelectDevice(slave);
                var page = Front(Find<SlaveModuleTabControl>(ctx.ConfigForm));
                var slots = Named<DataGridView>(page, "dataGridView_slots_info");
                Named<DataGridView>(page, "dataGridView_modules_info").Rows[0].Selected = true;
                slots.Rows[1].Selected = true;
                // DI8 goes into slots row 1, the second slot. Its TxPdo is renumbered to 0x1A01,
                // and the coupler's node gets the child "Slot 2.DI8".
                Named<Button>(page, "button_add").PerformClick();
                Assert.Equal("DI8", slave.MdpData.Slots[1].ModuleEntry.ModuleType);
                Assert.Equal(0x1A01u, Assert.Single(slave.PdosData.InputPdos).Index);
                Assert.Equal("Slot 2.DI8", Assert.Single(MasterNode(ctx).Nodes[0].Nodes.Cast<TreeNode>()).Text);
                // The slots grid is looked up again before its row is selected for deletion.
                slots = Named<DataGridView>(page, "dataGridView_slots_info");
                slots.Rows[1].Selected = true;
                Named<Button>(page, "button_delete").PerformClick();
                // Deleting the module leaves the second slot empty and the coupler with no input
                // PDO.
                Assert.False(slave.MdpData.Slots[1].IsModuleAssigned);
                Assert.Empty(slave.PdosData.InputPdos);

                manager.DeleteEsiFile(ModularEsi);
                // Deleting the imported ESI removes only vendor 0x123 from the catalogue.
                Assert.Empty(esi.GetEsiFilesByVendorId(0x123));
                Assert.NotEmpty(esi.GetEsiFilesByVendorId(Vendor));
            }
        }

        [Fact]
        public void EsiEditSavesTheDeviceKindThatTheSlaveInfoDatabaseReloadsAndTheMappingUses()
        {
            var ctx = Start();
            Bus(ctx);
            // With no slave infos, Bus shows one message box per slave and maps no bus axes.
            Assert.Equal(Names.Select(n => "从站" + n + "信息未配置,无法自动映射轴或IO!"), Shown);
            Assert.All(Items(ctx.Config.DeviceMap.AxisMap), m => Assert.Equal(DeviceMapTypes.Local, m.MapType));

            var esi = ctx.AppInstance.EsiManager;
            var drive = esi.GetDevicesByEsiFile(esi.GetEsiFilesByVendorId(Vendor)[0].Id).Single(d => d.ProductCode == 0x402);
            using (var edit = new EsiEditForm(ctx))
            {
                edit.Show();
                edit.SetDevice(drive);
                // The drive is set to step driver with two axes. Switching to the IO device and
                // back before Save proves the edits survive a device change.
                Find<ComboBox>(edit).SelectedIndex = (int)EtherCATDeviceTypes.StepDriver;
                Find<NumericUpDown>(edit).Value = 2;
                edit.SetDevice(esi.GetDevicesByEsiFile(drive.FileId).Single(d => d.ProductCode == 0x1616));
                edit.SetDevice(drive);
                edit.Save();
            }
            var db = new EtherCATSlaveConfig();
            // A fresh database loaded from the file gets back every saved field. It finds the info
            // from either the ESI device or the slave on the bus, and has none for the IO device.
            Assert.True(db.Load());
            var info = db.SlaveInfos.GetItem(ctx, drive);
            Assert.Equal(new object[] { "SampleVendor_Devices.xml", Vendor, 0x402u, 1u, EtherCATDeviceTypes.StepDriver, 2 },
                new object[] { info.EsiFileName, info.VendorId, info.ProductCode, info.RevisionNo, info.DeviceType, info.AxisNum });
            Assert.Same(info, db.SlaveInfos.GetItem(ctx, ctx.Device.Slaves[0]));
            Assert.Null(db.SlaveInfos.GetItem(ctx, ctx.Device.Slaves[1]));

            Shown.Clear();
            ctx.SlaveConfig.Load();
            ctx.UpdateAddress();
            Assert.Equal(new[] { "从站" + Names[1] + "信息未配置,无法自动映射轴或IO!" }, Shown);
            // Once the context reloads the infos, only the IO device is reported. The drive now
            // maps two axes, with sub addresses 0 and 1.
            Assert.Equal(new[] { 0, 1 }, Items(ctx.Config.DeviceMap.AxisMap).Where(m => m.Slave == ctx.Device.Slaves[0]).Select(m => m.SubAddress));
        }
    }
}
