using System.Windows.Forms;

namespace Evmenex.DMC.IDE.EtherCAT.Controls
{
    /// <summary>
    /// The plain text column of GroupListView: read-only cells of GroupListViewTextCell.
    /// </summary>
    public class GroupListViewTextColumn : DataGridViewTextBoxColumn
    {
        public GroupListViewTextColumn()
        {
            this.CellTemplate = new GroupListViewTextCell();
            this.ReadOnly = true;
        }
    }
}
