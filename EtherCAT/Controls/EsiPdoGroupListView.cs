/*
 * Lists the input or output PDOs of one device, with the entries of each, in a two-level grouped
 * grid. ListPDO stores the device and direction, and InitTable finds the matching slave in the
 * context's ENI file and rebuilds a flat DataTable. In that table every PDO row (group level 0) is
 * followed by its entry rows (level 1), and ListPDO then binds and expands it. GetPdo and
 * SetSelectedPDOEntry depend on that row order, and Context must be set before ListPDO because
 * InitTable reads the ENI file through it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using EcEniEngine;
using System.Drawing;

namespace Evmenex.DMC.IDE.EtherCAT.Controls
{
    public class EsiPDOGroupListView : GroupListView
    {
        public EtherCATContext Context
        {
            get { return _Context; }
            set { _Context = value; }
        }

        private EtherCATContext _Context = null;

        private EcEsiManager.Device _Device = null;

        /// <summary>
        /// True selects InputPdos, false selects OutputPdos.
        /// </summary>
        private bool _IsInput = true;

        /// <summary>
        /// True only while InitTable is building the table.
        /// </summary>
        private bool _IsInit = false;

        /// <summary>
        /// Replaced on each ListPDO call; its "Object" column holds the Pdo or PdoEntry each row
        /// shows, which the lookup methods compare against.
        /// </summary>
        private DataTable _DataTable = null;

        public EsiPDOGroupListView()
        {
            if (!this.DesignMode)
            {
                this.ReadOnly = true;
                this.BackgroundColor = Color.White;
                this.AllowUserToAddRows = false;
                this.AllowUserToDeleteRows = false;
                this.AllowUserToOrderColumns = false;
                this.AllowUserToResizeRows = false;
                this.ColumnHeadersVisible = true;
                // With generation off, table columns such as "Object" appear only if a grid column
                // binds to them.
                this.AutoGenerateColumns = false;
                this.MultiSelect = false;
                this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.RowHeadersVisible = false;
            }
        }
        private void InitTable()
        {
            // Without a device the method returns before replacing _DataTable, so ListPDO binds
            // the previous table again (null on first use).
            if (_Device == null) return;
            _IsInit = true;

            _DataTable = new DataTable();
            _DataTable.Columns.Add("GroupLevel", typeof(int));
            _DataTable.Columns.Add("Collapsed", typeof(bool));
            _DataTable.Columns.Add("Image", typeof(Image));
            _DataTable.Columns.Add("Index", typeof(string));
            _DataTable.Columns.Add("Name", typeof(string));
            _DataTable.Columns.Add("DataSize", typeof(string));
            _DataTable.Columns.Add("Object", typeof(object));

            EcEniFile eni = _Context.AppInstance.EniFile;
            if (eni != null)
            {
                // Matched by vendor id, product code and revision; no ENI file or no match leaves
                // a table with columns but no rows.
                EcEniSlave entry = eni.FindEsiSlave(_Device.VendorId, _Device.ProductCode, _Device.RevisionNo, true);
                if (entry != null)
                {
                    System.Collections.ObjectModel.ReadOnlyCollection<EcEniSlavePdo.Pdo> col = new List<EcEniSlavePdo.Pdo>().AsReadOnly();
                    if (_IsInput)
                    {
                        col = entry.PdosData.InputPdos;
                    }
                    else
                    {
                        col = entry.PdosData.OutputPdos;
                    }

                    for (int x = 0; x < col.Count; x++)
                    {
                        var pdo = col[x];
                        DataRow row = _DataTable.NewRow();

                        row["GroupLevel"] = 0;
                        row["Collapsed"] = false;

                        // Four uppercase hex digits, e.g. 0x1A00 becomes "1A00".
                        row["Index"] = pdo.Index.ToString("X4");
                        row["Name"] = pdo.Name;
                        // PDO rows carry no size; entry rows show BitLen in decimal.
                        row["DataSize"] = "";
                        row["Object"] = pdo;

                        _DataTable.Rows.Add(row);

                        for (int y = 0; y < pdo.PdoEntries.Count; y++)
                        {
                            var entry2 = pdo.PdoEntries[y];

                            row = _DataTable.NewRow();
                            row["GroupLevel"] = 1;
                            row["Collapsed"] = false;

                            // Without a subindex only the index is shown; with one, index 0x6041
                            // and subindex 0 give "6041:00".
                            row["Index"] = entry2.Subindex.HasValue == false ? entry2.Index.ToString("X4") : string.Format("{0}:{1}", entry2.Index.ToString("X4"), entry2.Subindex.Value.ToString("X2"));
                            row["Name"] = entry2.Name;
                            row["DataSize"] = entry2.BitLen.ToString();
                            row["Object"] = entry2;

                            _DataTable.Rows.Add(row);
                        }
                    }
                }
            }

            _IsInit = false;
        }
        public void ListPDO(EcEsiManager.Device device,bool isinput)
        {
            _Device = device;
            _IsInput = isinput;
            InitTable();

            SetData(_DataTable);
            ExpandAll();
        }
        /// <summary>
        /// Walks the rows in order, remembering the last PDO row seen, and returns it on reaching
        /// the row whose object is this exact entry (reference equality). Returns null if the entry
        /// is not in the table; ListPDO must have run first.
        /// </summary>
        public EcEniSlavePdo.Pdo GetPdo(EcEniSlavePdo.PdoEntry entry)
        {
            EcEniSlavePdo.Pdo pdo = null;
            for (int i = 0; i < _DataTable.Rows.Count; i++)
            {
                DataRow row= _DataTable.Rows[i];
                object obj = row["Object"];
                if (obj is EcEniSlavePdo.Pdo)
                {
                    pdo = obj as EcEniSlavePdo.Pdo;
                }
                else
                {
                    if (obj == entry) return pdo;
                }
            }
            return null;
        }
        public EcEniSlavePdo.PdoEntry GetSelectedPDOEntry()
        {
            DataRow row = this.GetSelectedRow();
            if (row == null) return null;
            object obj = row["Object"];
            // A selected PDO header row also yields null.
            if ((obj is EcEniSlavePdo.PdoEntry) == false) return null;
            EcEniSlavePdo.PdoEntry entry = obj as EcEniSlavePdo.PdoEntry;
            return entry;
        }
        /// <summary>
        /// Selects the grid row at the same position as the table row holding this entry by
        /// reference, taking grid row i to show table row i. If no row matches, the selection stays
        /// cleared.
        /// </summary>
        public void SetSelectedPDOEntry(EcEniSlavePdo.PdoEntry entry)
        {
            this.ClearSelection();
            for (int i = 0; i < _DataTable.Rows.Count; i++)
            {
                DataRow row = _DataTable.Rows[i];

                if (row["Object"] == entry)
                {
                    this.Rows[i].Selected = true;
                    return;
                }
            }
        }
    }
}
