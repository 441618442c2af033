using System.Drawing;
using System.Windows.Forms;

namespace Evmenex.DMC.IDE.EtherCAT.Controls.TreeList
{
    /// <summary>
    /// The tree-list text format: colours, padding and the TextRenderer flags.
    /// </summary>
    public class TextFormatting
    {
        public Color BackColor { get; set; } = Color.Transparent;
        public Color ForeColor { get; set; } = SystemColors.ControlText;
        public Padding Padding { get; set; } = new Padding(0);

        public TextFormatFlags GetFormattingFlags()
        {
            return TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
        }
    }
}
