using System.Collections.Generic;

namespace Evmenex.DMC.IDE.EtherCAT.Controls.TreeList
{
    /// <summary>
    /// The tree-list column collection; every column counts as visible.
    /// </summary>
    public class TreeListColumnCollection : List<TreeListColumn>
    {
        public TreeListColumn[] VisibleColumns
        {
            get { return ToArray(); }
        }
    }
}
