// Stands in for the plain text column of GroupListView: read-only cells of GroupListViewTextCell.
using System.Windows.Forms;

namespace Evmenex.DMC.IDE.EtherCAT.Controls
{
    public class GroupListViewTextColumn : DataGridViewTextBoxColumn
    {
        public GroupListViewTextColumn()
        {
            this.CellTemplate = new GroupListViewTextCell();
            this.ReadOnly = true;
        }
    }
}
