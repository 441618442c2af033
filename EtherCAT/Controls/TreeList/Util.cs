using System.Drawing;
using System.Windows.Forms;

namespace Evmenex.DMC.IDE.EtherCAT.Controls.TreeList
{
    /// <summary>
    /// The tree-list drawing helper (named Util so the painters bind to it, not to
    /// Evmenex.DMC.IDE.Util).
    /// </summary>
    internal static class Util
    {
        public static Rectangle AdjustRectangle(Rectangle r, Padding padding)
        {
            return new Rectangle(r.Left + padding.Left, r.Top + padding.Top, r.Width - padding.Horizontal, r.Height - padding.Vertical);
        }
    }
}
