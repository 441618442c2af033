/*
 * Starts the IDE against simulated cards and checks what the main window shows: the culture taken
 * from ide.config, one tree node per card, and a logged line in the output pane for a card call.
 * All walks every nested control, so the card tree and output pane are found wherever they sit.
 * Shares the Card collection with RTEXTests, and Dispose clears the simulated-card variable after
 * each test.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DY.Core.Localization;
using Evmenex.DMC.IDE.Core;
using Evmenex.DMC.IDE.Forms;
using Evmenex.DMC.IDE.Motion;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace EvmenexDMCIDE.Tests
{
    [Collection("Card")]
    public class StartTests : IDisposable
    {
        public void Dispose()
        {
            Environment.SetEnvironmentVariable("LTDMC_SIM_CARDS", null);
        }

        /// <summary>
        /// Depth-first: each control comes before its own children.
        /// </summary>
        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        // The main window's card tree: one node per card, tagged with its CardItem.
        internal static TreeView CardTree(MainForm main) => All(main).OfType<TreeView>().First(t => t.Nodes.Count > 0 && t.Nodes[0].Tag is CardItem);

        internal static List<CardItem> Cards(MainForm main) => CardTree(main).Nodes.Cast<TreeNode>().Select(n => (CardItem)n.Tag).ToList();

        [Fact]
        public void StartTakesTheCultureFromIdeConfigAndListsTheSimulatedCards()
        {
            Environment.SetEnvironmentVariable("LTDMC_SIM_CARDS", "7=0x3800;8=0x23032");
            string file = IDEContext.GetConfigPath("ide.config");
            CultureInfo ui = Thread.CurrentThread.CurrentUICulture, app = AppGlobalBase.AppCulture;
            string culture = null;
            string[] listed = null;
            // A WinForms timer ticks only on a running message loop, so the handler fires once the
            // entry point has shown the main window.
            var look = new Timer { Interval = 50 };
            // Once the main window runs: what it shows, then close it, which ends the program's message loop.
            look.Tick += (s, e) =>
            {
                // Stopping first makes the handler run only once.
                look.Stop();
                culture = Thread.CurrentThread.CurrentUICulture.Name;
                listed = CardTree(FormContext.MainForm).Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                FormContext.MainForm.Close();
            };
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, "<IDEConfig><CultureName>zh-CN</CultureName></IDEConfig>");
                look.Start();
                // Invoking with no arguments returns only after the handler closes the main window
                // and the message loop ends.
                typeof(MainForm).Assembly.EntryPoint.Invoke(null, null);
            }
            finally
            {
                look.Dispose();
                File.Delete(file);
                // Restores the thread and app cultures that the start changed, so later tests keep
                // their own culture.
                Thread.CurrentThread.CurrentUICulture = ui;
                AppGlobalBase.AppCulture = app;
            }
            Assert.Equal("zh-CN", culture);
            // Nodes follow the card order of the variable, 7 then 8, and use the zh-CN text.
            Assert.Equal(new[] { "DMC3800-7 (DMC3800, 已连接)", "DMC-R3032-8 (DMC-R3032, 已连接)" }, listed);
        }

        [Fact]
        public void ACardCallShowsInTheOutputPane()
        {
            Environment.SetEnvironmentVariable("LTDMC_SIM_CARDS", "7=0x3800");
            using (var main = new MainForm())
            {
                var pane = All(main).OfType<TextBox>().Single();
                Assert.Equal(MotionControllerResult.Success, Cards(main).Single().Motion.SetPosition(0, 12));
                // Takes the last non-empty line, since the pane may end with a line break. The
                // line shows card 7, the arguments 0 and 12, and return value 0.
                Assert.Equal("dmc_set_position( 7 , 0 , 12 ) = 0", pane.Lines.Last(l => l != ""));
            }
        }
    }
}
