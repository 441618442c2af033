/*
 * Shows the ESI catalogue of an application instance as a three-level grouped grid: vendor rows at
 * level 0, each vendor's ESI files at level 1 and each file's devices at level 2. ListDevice
 * rebuilds a DataTable from the instance's EsiManager, binds it through the base SetData and then
 * collapses or expands every group depending on the row count. Row selection is reported through
 * SelectChanged, which is held back only while InitTable runs, not during the later SetData call.
 * GetSelectedFile returns the object behind the selected row only when that row is an ESI file.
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
    public class EsiGroupListView : GroupListView
    {
        /// <summary>
        /// Source of the catalogue; setting it does not refresh the grid, so ListDevice must be
        /// called afterwards.
        /// </summary>
        private EcCore.EcAppInstance _AppInstance = null;

        [DefaultValue(null)]
        public EcCore.EcAppInstance AppInstance
        {
            get { return _AppInstance; }
            set
            {
                _AppInstance = value;
            }
        }

        /// <summary>
        /// Number of ESI files found by the last InitTable; reset to 0 at its start and left at 0
        /// when no instance is set.
        /// </summary>
        private int _EsiNum = 0;
        public int EsiNum
        {
            get { return _EsiNum; }
        }

        /// <summary>
        /// Number of devices found by the last InitTable, counted across all files; same reset rule
        /// as EsiNum.
        /// </summary>
        private int _DevNum = 0;
        public int DevNum
        {
            get { return _DevNum; }
        }

        public event EventHandler SelectChanged;

        /// <summary>
        /// Raises with null EventArgs, so handlers must not read anything from e.
        /// </summary>
        protected void OnSelectChanged()
        {
            if (SelectChanged != null)
            {
                SelectChanged(this, null);
            }
        }

        /// <summary>
        /// True only between the start and end of row building in InitTable; OnRowStateChanged
        /// checks it to hold back SelectChanged.
        /// </summary>
        private bool _IsInit = false;

        /// <summary>
        /// Last built table; when no instance is set InitTable leaves it unchanged, so ListDevice
        /// rebinds the previous table, or returns if none was ever built.
        /// </summary>
        private DataTable _DataTable = null;

        public EsiGroupListView()
        {
            if (!DesignMode)
            {
                this.ReadOnly = true;
                this.BackgroundColor = Color.White;
                this.AllowUserToAddRows = false;
                this.AllowUserToDeleteRows = false;
                this.AllowUserToOrderColumns = false;
                this.AllowUserToResizeRows = false;
                this.ColumnHeadersVisible = false;
                this.AutoGenerateColumns = false;
                this.MultiSelect = false;
                this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.RowHeadersVisible = false;
            }
        }

        /// <summary>
        /// Rows are added depth-first, so each vendor row is followed by its files and each file
        /// row by its devices; GroupLevel plus row order define the groups. Example: one vendor
        /// with two files of three devices each gives 1 + 2 + 6 = 9 rows, EsiNum 2 and DevNum 6.
        /// </summary>
        private void InitTable()
        {
            _EsiNum = 0;
            _DevNum = 0;

            if (_AppInstance == null)
                return;
            _IsInit = true;
            _DataTable = new DataTable();
            _DataTable.Columns.Add("GroupLevel", typeof(Int32));
            _DataTable.Columns.Add("Collapsed", typeof(bool));
            _DataTable.Columns.Add("Image", typeof(Image));
            _DataTable.Columns.Add("Name");
            _DataTable.Columns.Add("Description");
            _DataTable.Columns.Add("Version");
            // Holds the vendor, ESI file or device behind the row; GetSelectedFile reads it back
            // to tell row kinds apart.
            _DataTable.Columns.Add("Object", typeof(object));

            var em = _AppInstance.EsiManager;

            var vendors = em.GetAllVendors();

            foreach (var vendor in vendors)
            {
                System.Data.DataRow dr = _DataTable.NewRow();

                dr["GroupLevel"] = 0;
                dr["Collapsed"] = false;
                dr["Image"] = Utility.ArrayToImage(vendor.ImageData);
                dr["Name"] = vendor.Name;
                dr["Object"] = vendor;

                _DataTable.Rows.Add(dr);

                var esiList = em.GetEsiFilesByVendorId(vendor.Id);
                foreach (var esiFile in esiList)
                {
                    _EsiNum++;
                    dr = _DataTable.NewRow();

                    dr["GroupLevel"] = 1;
                    dr["Collapsed"] = false;
                    dr["Name"] = esiFile.FileName;
                    // File rows carry no image and no description.
                    dr["Image"] = null;
                    dr["Object"] = esiFile;

                    _DataTable.Rows.Add(dr);

                    var devList = em.GetDevicesByEsiFile(esiFile.Id);
                    foreach (var dev in devList)
                    {
                        _DevNum++;
                        dr = _DataTable.NewRow();

                        dr["GroupLevel"] = 2;
                        dr["Collapsed"] = false;
                        dr["Image"] = Utility.ArrayToImage(dev.ImageData);
                        dr["Name"] = dev.Name;
                        dr["Description"] = dev.Description;
                        dr["Object"] = dev;

                        _DataTable.Rows.Add(dr);
                    }
                }
            }
            _IsInit = false;
        }

        /// <summary>
        /// More than 10 rows start collapsed, 10 or fewer start expanded; the 9-row example above
        /// is shown fully open.
        /// </summary>
        public void ListDevice()
        {
            InitTable();
            if (_DataTable == null)
                return;
            SetData(_DataTable);

            if (_DataTable.Rows.Count > 10)
            {
                CollapseAll();
            }
            else
            {
                ExpandAll();
            }
        }


        /// <summary>
        /// Null when nothing is selected or the selected row is a vendor or device row.
        /// </summary>
        public EcEniEngine.EcEsiManager.EsiFile GetSelectedFile()
        {
            var dr = this.GetSelectedRow();
            if (dr == null)
            {
                return null;
            }

            var devGroup = dr["Object"];
            if (!(devGroup is EcEniEngine.EcEsiManager.EsiFile))
            {
                return null;
            }

            var esiFile = devGroup as EcEniEngine.EcEsiManager.EsiFile;
            return esiFile;
        }

        /// <summary>
        /// The Selected check looks at the row's state, not at which state changed, so any state
        /// change on a selected row raises SelectChanged; Index &gt;= 0 skips shared rows, which
        /// report -1.
        /// </summary>
        protected override void OnRowStateChanged(int rowIndex, DataGridViewRowStateChangedEventArgs e)
        {
            base.OnRowStateChanged(rowIndex, e);
            if (e.Row.Index >= 0 && e.Row.Selected)
            {
                if (_IsInit)
                    return;
                OnSelectChanged();
            }
        }
    }
}
