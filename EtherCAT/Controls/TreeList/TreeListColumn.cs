using System.Drawing;
using System.Windows.Forms;

namespace Evmenex.DMC.IDE.EtherCAT.Controls.TreeList
{
    /// <summary>
    /// The tree-list column: caption, bound field, font and the rectangle the list computed for it.
    /// </summary>
    public class TreeListColumn
    {
        public TreeListColumn(string fieldname, string caption)
        {
            Fieldname = fieldname;
            Caption = caption;
        }

        public string Fieldname { get; set; }
        public string Caption { get; set; }
        public Font Font { get; set; } = Control.DefaultFont;
        public Rectangle CalculatedRect { get; set; }
    }
}
