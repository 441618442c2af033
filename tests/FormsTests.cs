/*
 * Tests the IDE's forms layer against simulated motion cards. The cards are chosen through the
 * LTDMC_SIM_CARDS environment variable, whose entries are card number=model id separated by
 * semicolons. The tests cover the CardConfig save/load round trip and its fallback to defaults,
 * the per-card tool list file, the contexts MainForm gives each card, the trace dialog, the curve
 * documents, the card tree menu, continuous-step texts and theory-curve geometry. The environment
 * variable and the ConfigName folder are shared state: Dispose resets both after each test. The
 * helpers drive WinForms by hand: Pump runs the message loop, and RightClick and Item reach the
 * tree's context menu without a real mouse.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DY.Drawing.Graphic2DEntities;
using Evmenex.DMC.IDE.Core;
using Evmenex.DMC.IDE.Forms;
using Evmenex.DMC.IDE.Forms.Controls;
using Evmenex.DMC.IDE.Motion;
using Xunit;
using Cfg = Evmenex.DMC.IDE.Forms.CardConfig;
using Tools = Evmenex.DMC.IDE.Forms.MainForm.FormTypes;

namespace EvmenexDMCIDE.Tests
{
    /// <summary>
    /// Joins the Card collection so these tests never run beside MotionTests, since both rewrite
    /// the same environment variable and the process-wide controller manager.
    /// </summary>
    [Collection("Card")]
    public class FormsTests : IDisposable
    {
        /// <summary>
        /// Folder name used by the CardConfig tests; Dispose deletes it so every test starts with
        /// no saved config under this name.
        /// </summary>
        const string ConfigName = "FormsTests-card";

        public void Dispose()
        {
            // Clears the simulated card list so the next test's Manager.Init sees only the cards
            // it sets itself.
            Environment.SetEnvironmentVariable("LTDMC_SIM_CARDS", null);
            // Checked first because Directory.Delete throws when the folder is missing, which
            // would happen after tests that never save under ConfigName.
            if (Directory.Exists(IDEContext.GetConfigPath(ConfigName)))
            {
                Directory.Delete(IDEContext.GetConfigPath(ConfigName), true);
            }
        }

        // The simulated local card as it starts for the first time: its config folder is removed before the CardItem is built.
        static CardItem FirstRunLocalCard()
        {
            // One simulated card, number 6, with model id 0x3800; Init rescans, so Items[0] is
            // that card.
            Environment.SetEnvironmentVariable("LTDMC_SIM_CARDS", "6=0x3800");
            MotionControllerContext.Manager.Init();
            MotionControllerBase motion = MotionControllerContext.Manager.Items[0];
            // Removing the card's config folder makes the CardItem constructor take its first-run
            // path, which writes a fresh functions.xml holding only IOLocal.
            if (Directory.Exists(IDEContext.GetConfigPath(motion.Name)))
            {
                Directory.Delete(IDEContext.GetConfigPath(motion.Name), true);
            }
            return new CardItem(motion);
        }

        /// <summary>
        /// Runs the WinForms message loop on the test thread for about ms milliseconds, so timers
        /// and posted callbacks of the forms can fire; Pump(200) makes about 40 passes of DoEvents
        /// plus a 5 ms sleep.
        /// </summary>
        static void Pump(int ms)
        {
            for (var w = Stopwatch.StartNew(); w.ElapsedMilliseconds < ms;)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Shorthand for the DY.Drawing points used by the trace-file settings.
        /// </summary>
        static Point2D P(double x, double y) => new Point2D(x, y);

        // A right click on the card tree at the point: the tree's mouse handler, then the menu it chose (none: null) opens there.
        static ContextMenuStrip RightClick(TreeView tree, Point at)
        {
            // OnMouseDown is protected on Control, so it is reached through reflection; this lets
            // the tree pick its menu for the clicked point exactly as for a real right click.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0) });
            tree.ContextMenuStrip?.Show(tree, at);
            return tree.ContextMenuStrip;
        }

        /// <summary>
        /// Single throws when no item or more than one item has this text, so a renamed or
        /// duplicated menu entry fails the test at this point.
        /// </summary>
        static ToolStripItem Item(ContextMenuStrip menu, string text) => menu.Items.Cast<ToolStripItem>().Single(i => i.Text == text);

        /// <summary>
        /// Sets one non-default value in each config section, saves it under ConfigName, loads it
        /// into a new object and checks that each value survived.
        /// </summary>
        [Fact]
        public void CardConfigKeepsEverySectionThroughSaveAndLoad()
        {
            var c = new CardConfig();
            c.AxisNotes.AxisName.Add("X");
            c.AxisNotes.EtcAxisName.Add("E0");
            var crd = new Cfg.ContinuousCrdItem { CrdModeIndex = 1 };
            crd.AxisList.Add(2);
            crd.ContinuousData.Add(new Cfg.ContinuousItem { Type = LinerTypes.ARC2, Radius = 3.5, Speed = 40 });
            c.ContinuousCrds.Add(crd);
            c.Handwheel.Radio.Add(2.5);
            c.Handwheel.Channel = 1;
            c.Handwheel.AxisMode = 3;
            c.PVT.PVTMode = 2;
            c.PVT.Datas.Add(new Cfg.PVTDataItem { Time = 0.5 });
            c.PVT.Datas[0].Pos.Add(10);
            c.SingleCompare.Add(new Cfg.CompareItem { CmpPos = new[] { 1.5, 2.5 }, IO = 3 });
            c.Compare2D.Add(new Cfg.CompareItem { CmpAct = CompareActions.ActionIOToggle, Cycle = 7 });
            c.HomeLatch.MoveDir.Add(true);
            c.CompareH.Poses.Add(11);
            c.CompareHEx.EncMode = 2;
            c.HighLatch.Checked.Add(true);
            c.EncoderEx.SelectedMode = 3;
            c.CurvePath.PathAxisY = 5;
            c.TraceFile.AxisList.Add(new Cfg.TraceFileSet.TraceAxisItem { AxisIndex = 4 });
            c.TraceFile.TraceFileSource = TraceFileSources.Both;
            c.TraceFile.TheoryCurveType = Cfg.TraceFileSet.TheoryCurveTypes.ArcCenter;
            c.TraceFile.StartPoint = P(10, 0);
            c.TraceFile.MidPoint = P(0, 0);
            c.TraceFile.EndPoint = P(0, 10);
            // SaveByName reports success as a bool; the files go to the folder from
            // IDEContext.GetConfigPath(ConfigName).
            Assert.True(c.SaveByName(ConfigName));

            var d = Cfg.LoadByName(ConfigName);
            // A different instance proves the values really came back from disk and not from the
            // object that was saved.
            Assert.NotSame(c, d);
            Assert.Equal(("X", "E0"), (d.AxisNotes.AxisName.Single(), d.AxisNotes.EtcAxisName.Single()));
            var item = d.ContinuousCrds[0].ContinuousData[0];
            Assert.Equal((1, 2, LinerTypes.ARC2, 3.5, 40.0), (d.ContinuousCrds[0].CrdModeIndex, d.ContinuousCrds[0].AxisList.Single(), item.Type, item.Radius, item.Speed));
            Assert.Equal((2.5, 1, 3), (d.Handwheel.Radio.Single(), d.Handwheel.Channel, d.Handwheel.AxisMode));
            Assert.Equal((2, 0.5, 10.0), (d.PVT.PVTMode, d.PVT.Datas[0].Time, d.PVT.Datas[0].Pos.Single()));
            Assert.Equal(new[] { 1.5, 2.5 }, d.SingleCompare[0].CmpPos);
            Assert.Equal((3, CompareActions.ActionIOToggle, 7), (d.SingleCompare[0].IO, d.Compare2D[0].CmpAct, d.Compare2D[0].Cycle));
            Assert.Equal((true, 11.0, 2, true), (d.HomeLatch.MoveDir.Single(), d.CompareH.Poses.Single(), d.CompareHEx.EncMode, d.HighLatch.Checked.Single()));
            Assert.Equal((3, 5), (d.EncoderEx.SelectedMode, d.CurvePath.PathAxisY));
            Assert.Equal((4, TraceFileSources.Both), (d.TraceFile.AxisList.Single().AxisIndex, d.TraceFile.TraceFileSource));
            // With start (10,0), centre (0,0) as MidPoint and end (0,10), the ArcCenter curve is
            // an arc of radius 10 about the origin ending at 90°, that is PI/2, checked to 9
            // decimals.
            var arc = Assert.IsType<Arc2D>(d.TraceFile.GetTheoryEntity());
            Assert.Equal((0.0, 0.0, 10.0), (arc.Center.X, arc.Center.Y, arc.Radius));
            Assert.Equal(Math.PI / 2, arc.EndAngle, 9);
        }

        /// <summary>
        /// The first half damages the saved config in three ways in turn and expects defaults each
        /// time; the second half feeds the tool list a file it cannot use.
        /// </summary>
        [Fact]
        public void BrokenCardConfigLoadsAsDefaultAndAToolListWithoutItsRootHasNoTools()
        {
            string file = Path.Combine(IDEContext.GetConfigPath(ConfigName), "card.config");
            var saved = new CardConfig();
            saved.CurvePath.PathAxisY = 5;
            saved.SaveByName(ConfigName);
            // The three spoilers run in this order: unreadable text, then a valid but empty
            // ConfigBase file, then no file at all; each one replaces what the previous left.
            foreach (Action spoil in new Action[] { () => File.WriteAllText(file, "not a config"), () => new DY.Core.Configs.ConfigBase().Save(file), () => File.Delete(file) })
            {
                spoil();
                var c = Cfg.LoadByName(ConfigName);
                // The saved value was 5, so reading 1 shows the default came back instead of a
                // partly loaded config.
                Assert.Equal(1, c.CurvePath.PathAxisY);
                Assert.Empty(c.ContinuousCrds);
            }

            var card = FirstRunLocalCard();
            string tools = Path.Combine(IDEContext.GetConfigPath(card.Motion.Name), "functions.xml");
            // The XML names IOLocal and PVT under a TOOLS root; InitFuction takes no tools from
            // it, so the list ends up empty rather than falling back to IOLocal.
            File.WriteAllText(tools, "<?xml version=\"1.0\"?><TOOLS><IOLocal>1</IOLocal><PVT>1</PVT></TOOLS>");
            card.InitFuction();
            Assert.Empty(card.fuctionTypes);
        }

        /// <summary>
        /// Checks the first-run tool list, then that a save and reload keeps every tool.
        /// </summary>
        [Fact]
        public void ToolListStartsWithLocalIOAndKeepsEveryToolThroughSave()
        {
            var card = FirstRunLocalCard();
            Assert.Equal(new List<Tools> { Tools.IOLocal }, card.fuctionTypes);
            Assert.True(File.Exists(Path.Combine(IDEContext.GetConfigPath(card.Motion.Name), "functions.xml")));

            // Enum.GetValues lists the tools in ascending value order; saving them reversed and
            // getting that ascending order back shows the reload orders by enum value, not by the
            // saved order.
            var all = Enum.GetValues(typeof(Tools)).Cast<Tools>().ToList();
            card.fuctionTypes.Clear();
            card.fuctionTypes.AddRange(Enumerable.Reverse(all));
            card.Save();
            // A new CardItem on the same motion object reads functions.xml from disk again.
            Assert.Equal(all, new CardItem(card.Motion).fuctionTypes);
        }

        /// <summary>
        /// Three simulated cards of different models; each card's fieldbus contexts must follow its
        /// model.
        /// </summary>
        [Fact]
        public void MainWindowGivesEachCardTheFieldbusContextsOfItsFeatures()
        {
            Environment.SetEnvironmentVariable("LTDMC_SIM_CARDS", "4=0x15064;5=0x23032;6=0x3800");
            using (var main = new MainForm())
            {
                // StartTests.Cards gives the window's card items; keying them by model id makes
                // the checks independent of the order the cards were scanned in.
                var cards = StartTests.Cards(main).ToDictionary(c => c.Motion.ControllerFeature.ModelId);
                Assert.Equal(new[] { 0x3800, 0x15064, 0x23032 }, cards.Keys.OrderBy(k => k));
                Assert.All(cards.Values, c => Assert.NotNull(c.Config));
                // Only 0x15064 gets an EtherCAT context and only 0x23032 gets an RTEX context;
                // 0x3800 gets neither.
                Assert.Equal((true, false), (cards[0x15064].EtherCATContext != null, cards[0x15064].RTEXContext != null));
                Assert.Equal((false, true), (cards[0x23032].EtherCATContext != null, cards[0x23032].RTEXContext != null));
                Assert.Equal((false, false), (cards[0x3800].EtherCATContext != null, cards[0x3800].RTEXContext != null));
                // The RTEX context works on the card's own motion object, not on a separate one.
                Assert.Same(cards[0x23032].Motion, cards[0x23032].RTEXContext.Motion);
            }
        }

        /// <summary>
        /// The trace dialog must change a clone, so Cancel or a later edit can never alter the
        /// card's stored configuration.
        /// </summary>
        [Fact]
        public void TraceDialogEditsACopyOfTheConfiguration()
        {
            var card = FirstRunLocalCard();
            // A fresh card's configuration starts with TraceCycle 1, which the end of the test
            // relies on to see that the original stayed unchanged.
            var original = card.TraceConfiguration;
            original.TraceObjects.Add(new TraceObject { DataType = TraceDataType.SetPositionDouble, DataIndex = 1, DataBytes = 8 });
            original.TraceObjects.Add(new TraceObject { DataType = TraceDataType.ActPositionDouble, DataIndex = 2, DataBytes = 8, VarType = 2 });
            using (var form = new MotionTraceConfigForm(card.Motion, original))
            {
                // The variable page is detached when the dialog loads, so its controls are looked up first.
                Func<string, Control> find = name => form.Controls.Find(name, true).Single();
                var cycle = (NumericUpDown)find("numericUpDown_TraceCycle");
                var tree = (TreeView)find("treeView_Objects");
                var dataType = (ComboBox)find("comboBox_DataType");
                var ok = (Button)find("button_OK");
                form.Show();
                // Edits made through the controls: cycle 5, then the first trace object gets a new
                // data type.
                cycle.Value = 5;
                tree.SelectedNode = tree.Nodes["Trace"].Nodes[0];
                // The combo index is taken straight from the enum value, so the combo lists the
                // data types in enum order.
                dataType.SelectedIndex = (int)TraceDataType.ActVelocityInt32;
                // A click on an axis object sets the PDO variable-type combo from its stored type; its byte count stays.
                var axis = tree.Nodes["Trace"].Nodes[1].Bounds;
                // The click lands 2 pixels inside the second node's bounds, so the hit test surely
                // selects that node.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 1, axis.X + 2, axis.Y + 2, 0) });
                Assert.Same(tree.Nodes["Trace"].Nodes[1], tree.SelectedNode);
                // OK writes the controls back into the dialog's own TraceConfiguration and sets
                // DialogResult.
                ok.PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                var edited = form.TraceConfiguration;
                Assert.NotSame(original, edited);
                Assert.Equal((short)5, edited.TraceCycle);
                // Changing the first object to ActVelocityInt32 reset its index from 1 to 0 and
                // its byte count from 8 to 4.
                Assert.Equal((TraceDataType.ActVelocityInt32, (short)0, (short)4), (edited.TraceObjects[0].DataType, edited.TraceObjects[0].DataIndex, edited.TraceObjects[0].DataBytes));
                // The second object was only selected, so its type, index and 8 bytes stay as they
                // were stored.
                Assert.Equal((TraceDataType.ActPositionDouble, (short)2, (short)8), (edited.TraceObjects[1].DataType, edited.TraceObjects[1].DataIndex, edited.TraceObjects[1].DataBytes));
                // The original still holds cycle 1 and the first object's old type, index and
                // bytes.
                Assert.Equal((short)1, original.TraceCycle);
                Assert.Equal((TraceDataType.SetPositionDouble, (short)1, (short)8), (original.TraceObjects[0].DataType, original.TraceObjects[0].DataIndex, original.TraceObjects[0].DataBytes));
            }
        }

        /// <summary>
        /// Clone must copy the settings and make new trace objects, keeping null entries and a null
        /// list as null.
        /// </summary>
        [Fact]
        public void TraceConfigurationCloneSharesNothing()
        {
            var a = new TraceConfiguration { TraceCycle = 2, LostHandle = 1, TraceType = 2, TriggerType = 3, TriggerObjectIndex = 4, TriggerMask = 5, TriggerCondition = 6 };
            a.TraceObjects.Add(new TraceObject { DataType = TraceDataType.PDO, DataIndex = 0x6064, SlaveID = 1002, VarType = 4, GraphColor = "Red" });
            a.TraceObjects.Add(null);
            var b = a.Clone();
            // The last tuple element is written 6L because TriggerCondition is compared as a long.
            Assert.Equal((2, 1, 2, 3, 4, 5, 6L), (b.TraceCycle, b.LostHandle, b.TraceType, b.TriggerType, b.TriggerObjectIndex, b.TriggerMask, b.TriggerCondition));
            Assert.NotSame(a.TraceObjects, b.TraceObjects);
            Assert.NotSame(a.TraceObjects[0], b.TraceObjects[0]);
            Assert.Equal((TraceDataType.PDO, (short)0x6064, (short)1002, 4, "Red"), (b.TraceObjects[0].DataType, b.TraceObjects[0].DataIndex, b.TraceObjects[0].SlaveID, b.TraceObjects[0].VarType, b.TraceObjects[0].GraphColor));
            Assert.Null(b.TraceObjects[1]);

            // With no list at all, the clone must also have no list instead of an empty one.
            a.TraceObjects = null;
            Assert.Null(a.Clone().TraceObjects);
        }

        /// <summary>
        /// Starts a position curve, moves axis 0 for one second, stops the curve, and checks that
        /// sampling ended and that the drawn curve rises.
        /// </summary>
        [Fact]
        public void PositionCurveSamplesAMovingAxisUntilStopped()
        {
            Environment.SetEnvironmentVariable("LTDMC_SIM_CARDS", "6=0x3800");
            using (var main = new MainForm())
            {
                main.Show();
                var card = StartTests.Cards(main)[0];
                double from = 0;
                // The start position is read first so the move below is always 400 units forward
                // from wherever the axis stands.
                card.Motion.GetPosition(0, ref from);
                main.StartCurvePosition(card);
                var doc = main.GetDockPanel().Documents.Cast<Form>().Single();
                var panel = doc.Controls.OfType<MotionCurvePanel>().Single();
                var drawer = panel.Drawer;
                Assert.Equal(MotionControllerResult.Success, card.Motion.PMove(0, from + 400, true));
                // One second of message pumping lets the curve document collect samples while the
                // move runs.
                Pump(1000);
                main.StopCurvePosition(card);
                int changes = 0;
                // The handler is attached only after the stop; no Changed events in the next 200
                // ms show that sampling has really ended.
                drawer.Changed += (s, e) => changes++;
                Pump(200);
                Assert.Equal(0, changes);

                // What the document shows: axis 0's curve (blue) climbs from the plot's lower left to its upper right.
                Assert.Equal(card.Motion.Name + " 位置", doc.Text);
                var shown = new Bitmap(panel.Width, panel.Height);
                panel.DrawToBitmap(shown, new Rectangle(Point.Empty, shown.Size));
                // A pixel counts as blue when its blue part exceeds both red and green by more
                // than 100; the points are then sorted from left to right.
                var blue = (from x in Enumerable.Range(0, shown.Width) from y in Enumerable.Range(0, shown.Height)
                            let c = shown.GetPixel(x, y) where c.B - Math.Max(c.R, c.G) > 100 select new Point(x, y)).OrderBy(p => p.X).ToList();
                // Screen Y grows downward, so the leftmost blue pixel lying over half the panel
                // height below the rightmost one means the curve climbs.
                Assert.True(blue.First().Y - blue.Last().Y > panel.Height / 2);

                // Closing all forms must also remove every document from the dock panel.
                main.CloseAllForms();
                Assert.Empty(main.GetDockPanel().Documents);
            }
        }

        /// <summary>
        /// Card 6 has a known model, card 7 the unknown 0x9999; the trace item may show only for
        /// card 6, and a click on blank tree space gives no menu at all.
        /// </summary>
        [Fact]
        public void CardMenuOffersTheTraceConfigurationOnlyForAKnownCardAndBlankTreeNoMenu()
        {
            Environment.SetEnvironmentVariable("LTDMC_SIM_CARDS", "6=0x3800;7=0x9999");
            using (var main = new MainForm())
            {
                main.Show();
                var tree = StartTests.CardTree(main);
                Func<int, bool> trace = i =>
                {
                    var menu = RightClick(tree, tree.Nodes[i].Bounds.Location);
                    // The menu is closed before its item is read; Available holds the item's own
                    // setting, which the tree's handler chose for the clicked card.
                    menu.Close();
                    return Item(menu, "跟踪配置...").Available;
                };
                Assert.Equal((true, false), (trace(0), trace(1)));
                // A point 5 pixels above the tree's bottom edge lies below both card nodes, so no
                // node is hit and the tree leaves its menu null.
                Assert.Null(RightClick(tree, new Point(5, tree.Height - 5)));
            }
        }

        /// <summary>
        /// One menu click must open the position, speed and path documents, each titled with the
        /// card name plus its kind, and each must start drawing.
        /// </summary>
        [Fact]
        public void CardMenuStartsThePositionSpeedAndPathCurves()
        {
            Environment.SetEnvironmentVariable("LTDMC_SIM_CARDS", "6=0x3800");
            using (var main = new MainForm())
            {
                main.Show();
                var tree = StartTests.CardTree(main);
                Item(RightClick(tree, tree.Nodes[0].Bounds.Location), "运动曲线").PerformClick();
                var docs = main.GetDockPanel().Documents.Cast<Form>().ToList();
                string name = MotionControllerContext.Manager.Items[0].Name;
                // Both lists are sorted so the check does not depend on the order the documents
                // were opened in.
                Assert.Equal(new[] { "位置", "速度", "路径" }.Select(k => name + " " + k).OrderBy(t => t), docs.Select(d => d.Text).OrderBy(t => t));
                var changes = new int[docs.Count];
                for (int i = 0; i < docs.Count; i++)
                {
                    // A copy of i is captured, since the lambdas run later and the loop variable
                    // would then already equal docs.Count.
                    int k = i;
                    docs[i].Controls.OfType<MotionCurvePanel>().Single().Drawer.Changed += (s, e) => changes[k]++;
                }
                Pump(200);
                // Each of the three drawers must have changed at least once within 200 ms of
                // pumping.
                Assert.All(changes, n => Assert.True(n > 0));
            }
        }

        /// <summary>
        /// A line step: two axes with end points; a new item reads as absolute unless IsAbs is set
        /// false.
        /// </summary>
        [Fact]
        public void ContinuousStepListsItsKindModeAndParameters()
        {
            var line = new Cfg.ContinuousItem { Type = LinerTypes.Line };
            line.AxisList.AddRange(new[] { 0, 1 });
            line.EndPos.AddRange(new[] { 10.0, 20.5 });
            // Each list value is followed by a comma inside the brackets, and each parameter group
            // ends in a space.
            Assert.Equal(("直线插补", "绝对定位", "轴[0,1,] 终点:[10,20.5,] "), (line.GetTypeString(), line.GetPosModeString(), line.GetParamString()));
        }

        /// <summary>
        /// The type picks the kind text first; the action decides only when Type is None.
        /// </summary>
        [Fact]
        public void ContinuousStepTextFollowsTypeThenAction()
        {
            // CCW false gives the clockwise text, and SpeedEnabled adds the five speed fields
            // after the turn count.
            var arc = new Cfg.ContinuousItem { Type = LinerTypes.Arc, IsAbs = false, CCW = false, Circle = 2, SpeedEnabled = true, StartSpeed = 1, Speed = 2, EndSpeed = 3, Acc = 0.1, Dec = 0.2 };
            arc.AxisList.Add(3);
            arc.EndPos.Add(4);
            arc.MidPos.Add(5);
            Assert.Equal(("圆心终点圆弧/螺旋线", "相对定位", "轴[3,] 终点:[4,] 圆心:[5,] 方向:顺时针 圈数:2 起始速度:1 插补速度:2 结束速度:3 加速时间:0.1 减速时间:0.2 "),
                (arc.GetTypeString(), arc.GetPosModeString(), arc.GetParamString()));
            // A Move type with a Delay action still reads as a move, because the type is checked
            // before the action.
            var move = new Cfg.ContinuousItem { Type = LinerTypes.Move, MoveAxisIndex = 2, MovePos = 7.5, MoveIsBlock = true, Action = LinerActions.Delay };
            Assert.Equal(("定位", "轴:2 终点:7.5 模式:阻塞 "), (move.GetTypeString(), move.GetParamString()));
            // With Type None the SynIO_Input action gives the wait-for-input text, an empty
            // position mode, and the high-level text for InputIOState true.
            var wait = new Cfg.ContinuousItem { Type = LinerTypes.None, Action = LinerActions.SynIO_Input, InputIO = 4, InputIOState = true, InputIOTimeOut = 1.5 };
            Assert.Equal(("等待输入", "", "输入IO:4 状态:高电平 超时时间:1.5 "), (wait.GetTypeString(), wait.GetPosModeString(), wait.GetParamString()));
            // The SpeedRatio action prints the Delay field, 80, as a percentage.
            var ratio = new Cfg.ContinuousItem { Type = LinerTypes.None, Action = LinerActions.SpeedRatio, Delay = 80 };
            Assert.Equal("比率:80% ", ratio.GetParamString());
            var none = new Cfg.ContinuousItem { Type = LinerTypes.None };
            // No type and no action leaves all three texts empty.
            Assert.Equal(("", "", ""), (none.GetTypeString(), none.GetPosModeString(), none.GetParamString()));
        }

        /// <summary>
        /// Start and end both at (0,0): the arc types become full circles, the radius type gives
        /// nothing, and a missing end point gives nothing.
        /// </summary>
        [Fact]
        public void TheoryCurveWithCoincidentEndsIsAFullCircleOrNothing()
        {
            var t = new Cfg.TraceFileSet { StartPoint = P(0, 0), EndPoint = P(0, 0), MidPoint = P(10, 0), ArcRadius = 5 };
            t.TheoryCurveType = Cfg.TraceFileSet.TheoryCurveTypes.ArcCenter;
            // ArcCenter takes MidPoint (10,0) as the centre and the distance to the start, 10, as
            // the radius.
            var c = Assert.IsType<Circle2D>(t.GetTheoryEntity());
            Assert.Equal((10.0, 0.0, 10.0), (c.Center.X, c.Center.Y, c.Radius));
            t.TheoryCurveType = Cfg.TraceFileSet.TheoryCurveTypes.Arc3Point;
            // Arc3Point takes start and mid as the two ends of a diameter: centre (5,0), radius 5.
            c = Assert.IsType<Circle2D>(t.GetTheoryEntity());
            Assert.Equal((5.0, 0.0, 5.0), (c.Center.X, c.Center.Y, c.Radius));
            t.TheoryCurveType = Cfg.TraceFileSet.TheoryCurveTypes.ArcRadius;
            // ArcRadius with coincident ends has no single arc, so no entity is built.
            Assert.Null(t.GetTheoryEntity());
            t.TheoryCurveType = Cfg.TraceFileSet.TheoryCurveTypes.Line;
            t.EndPoint = null;
            Assert.Null(t.GetTheoryEntity());
        }
    }
}
