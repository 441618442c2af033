/*
 * Keeps a flat DataTable displayed as a collapsible tree in a DataGridView. SetData binds a table,
 * and every change to the "Collapsed" flags, whether from Toggle, ExpandAll, CollapseAll or
 * Select, goes through ApplyCollapse, which recomputes which rows are visible. Each helper reads
 * the table by grid row index, so the grid and the table must stay in the same order. Rows out of
 * range read as a missing row, level 0 and not collapsed.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Evmenex.DMC.IDE.EtherCAT.Controls
{
    /// <summary>
    /// The grouped list view: a DataGridView bound to a DataTable whose "GroupLevel" and
    /// "Collapsed" columns give the tree; collapsing hides rows, so grid row i stays table row i.
    /// </summary>
    public class GroupListView : DataGridView
    {
        private DataTable _Data = null;

        public DataTable Data
        {
            get { return _Data; }
        }

        public void SetData(DataTable table)
        {
            // The field is set before binding because binding can raise OnDataBindingComplete,
            // which calls ApplyCollapse and reads _Data.
            _Data = table;
            this.DataSource = table;
            ApplyCollapse();
        }

        internal DataRow GetDataRow(int rowIndex)
        {
            // Returns null for negative or past-the-end indexes, so callers can probe row i + 1 or
            // i - 1 without checking bounds first.
            if (_Data == null || rowIndex < 0 || rowIndex >= _Data.Rows.Count)
                return null;
            return _Data.Rows[rowIndex];
        }

        internal int GetLevel(int rowIndex)
        {
            DataRow row = GetDataRow(rowIndex);
            // A DBNull level counts as 0, which places the row at the top level.
            return row == null || row["GroupLevel"] is System.DBNull ? 0 : (int)row["GroupLevel"];
        }

        internal bool IsCollapsed(int rowIndex)
        {
            DataRow row = GetDataRow(rowIndex);
            return row != null && row["Collapsed"] is bool && (bool)row["Collapsed"];
        }

        internal bool HasChildren(int rowIndex)
        {
            // A row has children only when the row directly below it is one level or more deeper,
            // so the last row never has children.
            return GetDataRow(rowIndex + 1) != null && GetLevel(rowIndex + 1) > GetLevel(rowIndex);
        }

        public void Toggle(int rowIndex)
        {
            // Rows without children are ignored, so a click on a leaf leaves its flag unchanged.
            if (!HasChildren(rowIndex))
                return;
            GetDataRow(rowIndex)["Collapsed"] = !IsCollapsed(rowIndex);
            ApplyCollapse();
        }

        public void ExpandAll()
        {
            SetAllCollapsed(false);
        }

        public void CollapseAll()
        {
            SetAllCollapsed(true);
        }

        private void SetAllCollapsed(bool collapsed)
        {
            if (_Data == null)
                return;
            foreach (DataRow row in _Data.Rows)
            {
                // Leaf rows get the flag too. This is harmless, because a collapsed leaf only
                // hides later rows that are deeper than it, and none follow it.
                row["Collapsed"] = collapsed;
            }
            ApplyCollapse();
        }

        /// <summary>
        /// A row is shown when none of the rows above it at a lower level is collapsed. The current
        /// cell is moved off a row before it is hidden (hiding the current row throws).
        /// </summary>
        private void ApplyCollapse()
        {
            // The smaller of the two counts is used in case the grid has not yet created rows for
            // every table row.
            int count = _Data == null ? 0 : System.Math.Min(_Data.Rows.Count, this.Rows.Count);
            bool[] visible = new bool[count];
            // For levels 0,1,2,1 with only row 1 collapsed, row 0 is shown and hide stays
            // MaxValue. Row 1 is shown and sets hide to 1. Row 2 (level 2 > 1) is hidden. Row 3
            // (level 1 <= 1) is shown. Hidden rows never change hide.
            int hide = int.MaxValue;
            for (int i = 0; i < count; i++)
            {
                int level = GetLevel(i);
                visible[i] = level <= hide;
                if (visible[i])
                    hide = IsCollapsed(i) ? level : int.MaxValue;
            }
            DataGridViewRow cur = this.CurrentRow;
            if (cur != null && cur.Index >= 0 && cur.Index < count && !visible[cur.Index])
            {
                int j = cur.Index;
                // Walks up to the nearest visible ancestor of the current row. Row 0 always starts
                // visible, because hide starts at MaxValue, so the walk ends on a visible row.
                while (j > 0 && !(visible[j] && GetLevel(j) < GetLevel(cur.Index)))
                    j--;
                SetCurrentRow(j);
            }
            for (int i = 0; i < count; i++)
            {
                // Only rows whose visibility differs are written, so an unchanged grid does no
                // work.
                if (this.Rows[i].Visible != visible[i])
                    this.Rows[i].Visible = visible[i];
            }
        }

        private void SetCurrentRow(int rowIndex)
        {
            // The current cell goes to the first visible column. If no column is visible, the
            // current cell is left unchanged.
            foreach (DataGridViewColumn col in this.Columns)
            {
                if (col.Visible)
                {
                    this.CurrentCell = this.Rows[rowIndex].Cells[col.Index];
                    return;
                }
            }
        }

        public DataRow GetSelectedRow()
        {
            DataRow[] rows = GetSelectedRows();
            // The first row is taken in grid order, not in the order the user selected rows.
            return rows.Length > 0 ? rows[0] : null;
        }

        public DataRow[] GetSelectedRows()
        {
            List<DataRow> list = new List<DataRow>();
            for (int i = 0; i < this.Rows.Count; i++)
            {
                DataRow row = GetDataRow(i);
                if (row != null && this.Rows[i].Selected)
                    list.Add(row);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Expands the groups above the row, makes it current and selects it.
        /// </summary>
        public void Select(int rowIndex)
        {
            if (GetDataRow(rowIndex) == null || rowIndex >= this.Rows.Count)
                return;
            // Walks upward, and each row shallower than the last ancestor found is the next
            // ancestor up. Each one is expanded until level 0 is reached.
            for (int i = rowIndex - 1, level = GetLevel(rowIndex); i >= 0 && level > 0; i--)
            {
                if (GetLevel(i) < level)
                {
                    level = GetLevel(i);
                    GetDataRow(i)["Collapsed"] = false;
                }
            }
            ApplyCollapse();
            this.ClearSelection();
            SetCurrentRow(rowIndex);
            this.Rows[rowIndex].Selected = true;
        }

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            // Sorting would break the grid row = table row order the callers rely on.
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
            base.OnColumnAdded(e);
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            // A reset rebinding creates fresh grid rows, so the collapse state is applied to them
            // again.
            if (e.ListChangedType == System.ComponentModel.ListChangedType.Reset)
                ApplyCollapse();
        }
    }
}
