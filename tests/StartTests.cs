using Evmenex.DMC.IDE.Forms;
using Evmenex.DMC.IDE.Util;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace EvmenexDMCIDE.Tests
{
    [Collection("Card")]
    public class StartTests
    {
        [Fact]
        public void MainWindowDocksATabFormAsDocumentAndBottomWindow()
        {
            using (var main = new MainForm())
            {
                Assert.Same(main, FormContext.MainForm);
                main.Show();
                var doc = new TabForm { Text = "doc" };
                main.ShowDocumentForm(doc);
                var bottom = new TabForm { Text = "bottom" };
                main.ShowBottomForm(bottom);
                Assert.Equal(DockState.Document, doc.DockState);
                Assert.Same(main.GetDockPanel(), doc.DockPanel);
                Assert.Equal(DockState.DockBottom, bottom.DockState);
                main.Close();
            }
        }
    }
}
