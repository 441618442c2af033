/*
 * Lists the CoE object dictionary of one slave as a two-level grouped grid: each dictionary object
 * becomes a level-0 row built from its first sub-entry, and its remaining sub-entries follow as
 * level-1 rows. Setting Slave rebuilds the table through InitDataTable, binds it with SetData and
 * collapses all groups. Filter is read only during that rebuild, so it must be set before Slave to
 * take effect; FilterObject hides a whole object when none of its sub-entries passes FilterEntry.
 * GetSelectedOdSubEntity and Select map between rows and sub-entries through the Object column.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using EcCore;
using EcEniEngine;

using Evmenex.DMC.IDE.EtherCAT.Env;
using DY.Core.Forms;

namespace Evmenex.DMC.IDE.EtherCAT.Controls
{
    public class ODGroupListView : GroupListView
    {
        /// <summary>
        /// Master has no case in FilterEntry, so it hides nothing, like None.
        /// </summary>
        public enum OdFilter
        {
            None,
            Master,
            Tx,
            Rx,
            TxRx,
            ReadOnly,
            WriteOnly,
        }

        private EcCore.EcSlave _Slave = null;

        [DefaultValue(null)]
        public EcCore.EcSlave Slave
        {
            get { return _Slave; }
            // Every assignment, even of the same slave, rebuilds the table and collapses the list;
            // a null slave clears DataSource and the table.
            set
            {
                _Slave = value;

                InitDataTable();
                SetData(_DataTable);
                this.CollapseAll();
            }
        }

        private OdFilter _Filter = OdFilter.None;
        [DefaultValue(typeof(OdFilter), "None")]
        public OdFilter Filter
        {
            get { return _Filter; }
            // Changing the filter does not refresh the list; reassign Slave afterwards.
            set { _Filter = value; }
        }

        private DataTable _DataTable = null;

        public ODGroupListView()
        {
            if (!DesignMode)
            {
                this.ReadOnly = true;
                this.BackgroundColor = Color.White;
                this.AllowUserToAddRows = false;
                this.AllowUserToDeleteRows = false;
                this.AllowUserToOrderColumns = false;
                this.AllowUserToResizeRows = false;                                
                this.ColumnHeadersVisible = true;
                this.ColumnHeadersHeight = 25;
                this.RowHeadersVisible = false;
                this.AutoGenerateColumns = false;
                this.MultiSelect = false;
                this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
        }

        /// <summary>
        /// One row per sub-entry. Index text joins the object index in 4 hex digits with the
        /// subindex in at least 2, e.g. object 0x1600 sub 3 gives "0x1600/0x03". The first
        /// sub-entry's row is the group header and shows the object's name; later rows show their
        /// own names. An object without sub-entries adds no row.
        /// </summary>
        private void InitDataTable()
        {
            if (_Slave == null)
            {
                this.DataSource = null;
                _DataTable = null;
                return;
            }

            _DataTable = new DataTable();
            _DataTable.Columns.Add("GroupLevel", typeof(Int32));
            _DataTable.Columns.Add("Collapsed", typeof(bool));
            _DataTable.Columns.Add("Index");
            _DataTable.Columns.Add("Name");
            _DataTable.Columns.Add("Flags");
            _DataTable.Columns.Add("Type");
            _DataTable.Columns.Add("Value");
            _DataTable.Columns.Add("Object", typeof(object));

            var odEntries = _Slave.CoeData.OdEntries;
            foreach (var coe in odEntries)
            {
                if (FilterObject(coe))
                {
                    continue;
                }
                for (int i = 0; i < coe.SubEntries.Count; i++)
                {
                    var d = coe.SubEntries[i];

                    System.Data.DataRow dr = _DataTable.NewRow();
                    if (i == 0)
                    {
                        dr["GroupLevel"] = 0;
                    }
                    else
                    {
                        dr["GroupLevel"] = 1;
                    }
                    dr["Collapsed"] = false;
                    dr["Index"] = String.Format("{0}/{1}", string.Format("0x{0:X4}", coe.Index), string.Format("0x{0:X2}", d.SubIndex));
                    if (i == 0)
                    {
                        dr["Name"] = coe.Name;
                    }
                    else
                    {
                        dr["Name"] = d.Name;
                    }
                    dr["Flags"] = d.FlagsAsString;
                    dr["Type"] = d.TypeAsString;
                    dr["Value"] = d.ValueAsString;
                    dr["Object"] = d;

                    _DataTable.Rows.Add(dr);
                }
            }
       
        }

        /// <summary>
        /// Returns true to hide the whole object. With a filter set, the object is kept as soon as
        /// one sub-entry passes, and hidden when all are rejected or it has no sub-entries; with
        /// None it is always kept.
        /// </summary>
        private bool FilterObject(EcCore.EcSlaveCfgCoe.OdEntry coe)
        {
            if (_Filter != OdFilter.None)
            {
                bool loadflag = false;
                foreach (var d in coe.SubEntries)
                {
                    if (!FilterEntry(d))
                    {
                        // 有属性不过滤 整组加载
                        loadflag = true;
                        break;
                    }
                }
                if (loadflag == false)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true to reject one sub-entry. Tx keeps entries flagged Read, Rx those flagged
        /// ReadWrite, TxRx either of the two; ReadOnly keeps ReadOnly, TxPDO or MappableTx,
        /// WriteOnly keeps WriteOnly, RxPDO or MappableRx. None and Master keep every entry.
        /// </summary>
        private bool FilterEntry(EcCore.EcSlaveCfgCoe.OdSubEntry entry)
        {
            if (_Filter != OdFilter.None)
            {
                if (_Filter == OdFilter.TxRx)
                {
                    // 读写都没有
                    if (!entry.Flags.Contains(EcEniEngine.EcEniSlaveCoe.ECoeOdFlags.ReadWrite)
                        && !entry.Flags.Contains(EcEniEngine.EcEniSlaveCoe.ECoeOdFlags.Read))
                        return true;
                }
                else if (_Filter == OdFilter.Rx)
                {
                    if (!entry.Flags.Contains(EcEniEngine.EcEniSlaveCoe.ECoeOdFlags.ReadWrite))
                        return true;
                }
                else if (_Filter == OdFilter.Tx)
                {
                    if (!entry.Flags.Contains(EcEniEngine.EcEniSlaveCoe.ECoeOdFlags.Read))
                        return true;
                }
                else if (_Filter == OdFilter.ReadOnly)
                {
                    if (entry.Flags.Contains(EcEniEngine.EcEniSlaveCoe.ECoeOdFlags.ReadOnly)
                        || entry.Flags.Contains(EcEniEngine.EcEniSlaveCoe.ECoeOdFlags.TxPDO)
                        || entry.Flags.Contains(EcEniEngine.EcEniSlaveCoe.ECoeOdFlags.MappableTx))
                        return false;

                    return true;
                }
                else if (_Filter == OdFilter.WriteOnly)
                {
                    if (entry.Flags.Contains(EcEniEngine.EcEniSlaveCoe.ECoeOdFlags.WriteOnly)
                        || entry.Flags.Contains(EcEniEngine.EcEniSlaveCoe.ECoeOdFlags.RxPDO)
                        || entry.Flags.Contains(EcEniEngine.EcEniSlaveCoe.ECoeOdFlags.MappableRx))
                        return false;

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Every data row holds a sub-entry, so a level-0 header row yields its object's first
        /// sub-entry.
        /// </summary>
        public EcCore.EcSlaveCfgCoe.OdSubEntry GetSelectedOdSubEntity()
        {
            var row = GetSelectedRow();
            if (row == null)
                return null;

            if (!(row["Object"] is EcCore.EcSlaveCfgCoe.OdSubEntry))
            {
                return null;
            }

            return row["Object"] as EcCore.EcSlaveCfgCoe.OdSubEntry;
        }

        /// <summary>
        /// Scans the current table for the sub-entry with this object index and subindex and passes
        /// its table position to Select(int). _DataTable is read directly, so a slave must be set
        /// first; the scan does not stop at the first match.
        /// </summary>
        public void Select(uint index, uint subindex)
        {
            for (int i = 0; i < _DataTable.Rows.Count; i++)
            {
                var r = _DataTable.Rows[i];
                var entry = r["Object"] as EcCore.EcSlaveCfgCoe.OdSubEntry;
                if (entry.Parent.Index == index
                    && entry.SubIndex == subindex)
                {
                    Select(i);
                }
            }
        }
    }
}
