// Stands in for the tree-list column collection; every column counts as visible.
using System.Collections.Generic;

namespace Evmenex.DMC.IDE.EtherCAT.Controls.TreeList
{
    public class TreeListColumnCollection : List<TreeListColumn>
    {
        public TreeListColumn[] VisibleColumns
        {
            get { return ToArray(); }
        }
    }
}
