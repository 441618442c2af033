/*
 * Builds a three-level grouped table of vendors, their ESI files and each file's devices from the
 * context's ESI manager, and shows it in the base grouped grid. ListDevice rebuilds the table
 * through InitTable, binds it with SetData, then collapses or expands all groups depending on the
 * row count. Device rows carry slave-info columns looked up per device, and RefreshDevice rewrites
 * those columns in place for one device. The selection getters read the Object column back and
 * keep only device rows. Row selections are forwarded as SelectChanged unless _IsInit is set.
 * Context must be assigned before listing, since AppInstance reads it with no null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EcCore;
using EcEniEngine;

namespace Evmenex.DMC.IDE.EtherCAT.Controls
{
    /// <summary>
    /// ESI 设备分组列表视图控件。
    /// </summary>
    public class EsiEditGroupListView : GroupListView
    {
        #region ApplicationInstance

        /// <summary>
        /// 获取或设置上下文。
        /// </summary>
        [DefaultValue(null)]
        public EtherCATContext Context
        {
            get { return _Context; }
            set { _Context = value; }
        }
        /// <summary>
        /// 获取上下文中应用实例。
        /// </summary>
        public EcAppInstance AppInstance
        {
            // Dereferences _Context directly, so reading this before Context is set throws instead
            // of returning null.
            get { return _Context.AppInstance; }
        }
        private EtherCATContext _Context = null;
        //-----------------------------------------
        /// <summary>
        /// 获取Esi文件的数量。
        /// </summary>
        public int EsiNum
        {
            // Counts ESI files added by the last InitTable run; reset to zero at the start of each
            // run.
            get { return _EsiNum; }
        }
        private int _EsiNum = 0;

        #endregion

        /// <summary>
        /// 获取从站设备的数量。
        /// </summary>
        public int DevNum
        {
            get { return _DevNum; }
        }
        /// <summary>
        /// Counts device rows added by the last InitTable run; reset together with _EsiNum.
        /// </summary>
        private int _DevNum = 0;

        /// <summary>
        /// True only while InitTable is adding rows; OnRowStateChanged drops SelectChanged while it
        /// is set.
        /// </summary>
        private bool _IsInit = false;
        /// <summary>
        /// Holds the last table built by InitTable; ListDevice binds it and RefreshDevice searches
        /// it, so it stays null until a build has run.
        /// </summary>
        private DataTable _DataTable = null;

        #region SelectChanged

        /// <summary>
        /// 选择项改变事件。
        /// </summary>
        public event EventHandler SelectChanged;

        /// <summary>
        /// 提升 SelectChanged 事件。
        /// </summary>
        protected void OnSelectChanged()
        {
            if (SelectChanged != null)
            {
                // Passes null as the event args, so handlers must not read e.
                SelectChanged(this, null);
            }
        }

        #endregion

        #region EsiEditGroupListView

        /// <summary>
        /// 初始化 EsiEditGroupListView 类的新实例。
        /// </summary>
        public EsiEditGroupListView()
        {
            if (!this.DesignMode)
            {
                // Columns are not generated from the table schema, so only columns defined on the
                // grid itself show table fields; rows are read-only and selected whole, several at
                // a time.
                this.ReadOnly = true;
                this.BackgroundColor = Color.White;
                this.AllowUserToAddRows = false;
                this.AllowUserToDeleteRows = false;
                this.AllowUserToOrderColumns = false;
                this.AllowUserToResizeRows = false;
                this.ColumnHeadersVisible = true;
                this.AutoGenerateColumns = false;
                this.MultiSelect = true;
                this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.RowHeadersVisible = false;
            }
        }

        #endregion

        /// <summary>
        /// Rows are appended depth-first with GroupLevel 0, 1 or 2, so each vendor row is followed
        /// by its files and each file row by its devices. For example, one vendor with two files
        /// holding 3 and 1 devices gives 1 + 2 + 4 = 7 rows, EsiNum 2 and DevNum 4.
        /// </summary>
        private void InitTable()
        {
            // The counters are cleared before the AppInstance check, so a run that returns early
            // reports zero files and devices.
            _EsiNum = 0;
            _DevNum = 0;

            // 判断参数
            if (AppInstance == null)
                return;

            _IsInit = true;

            _DataTable = new DataTable();

            // Only GroupLevel, Collapsed, Image and Object get explicit types; the other columns
            // are string columns, so numbers such as AxisNum are stored as their text.
            _DataTable.Columns.Add("GroupLevel", typeof(int));
            _DataTable.Columns.Add("Collapsed", typeof(bool));
            _DataTable.Columns.Add("Image", typeof(Image));
            _DataTable.Columns.Add("Name");
            _DataTable.Columns.Add("Description");
            _DataTable.Columns.Add("Version");
            _DataTable.Columns.Add("Object", typeof(object));
            _DataTable.Columns.Add("DeviceType");
            _DataTable.Columns.Add("AxisNum");
            _DataTable.Columns.Add("IOInNum");
            _DataTable.Columns.Add("IOOutNum");
            _DataTable.Columns.Add("ADInNum");
            _DataTable.Columns.Add("ADOutNum");


            EcEsiManager esiManager = AppInstance.EsiManager;

            EcEsiManager.Vendor[] vendors = esiManager.GetAllVendors();
            for (int i = 0; i < vendors.Length; i++)
            {
                EcEsiManager.Vendor vendor = vendors[i];

                DataRow row = _DataTable.NewRow();
                // Vendor rows are the top group level and keep the vendor object for later
                // lookups.
                row["GroupLevel"] = 0;
                row["Collapsed"] = false;
                row["Image"] = Utility.ArrayToImage(vendor.ImageData);
                row["Name"] = vendor.Name;
                row["Object"] = vendor;
                // Group rows put empty strings in the count columns so these cells show blank
                // rather than the "--" used for devices without slave info.
                row["DeviceType"] = "";
                row["AxisNum"] = "";
                row["IOInNum"] = "";
                row["IOOutNum"] = "";
                row["ADInNum"] = "";
                row["ADOutNum"] = "";
                _DataTable.Rows.Add(row);

                EcEsiManager.EsiFile[] esiFiles = esiManager.GetEsiFilesByVendorId(vendor.Id);
                for (int j = 0; j < esiFiles.Length; j++)
                {
                    _EsiNum++;
                    EcEsiManager.EsiFile esiFile = esiFiles[j];
                    row = _DataTable.NewRow();
                    // File rows sit at level 1, under the vendor row added just before them.
                    row["GroupLevel"] = 1;
                    row["Collapsed"] = false;
                    row["Name"] = esiFile.FileName;
                    // File rows carry no image.
                    row["Image"] = null;
                    row["Object"] = esiFile;
                    row["DeviceType"] = "";
                    row["AxisNum"] = "";
                    row["IOInNum"] = "";
                    row["IOOutNum"] = "";
                    row["ADInNum"] = "";
                    row["ADOutNum"] = "";
                    _DataTable.Rows.Add(row);

                    EcEsiManager.Device[] devices = esiManager.GetDevicesByEsiFile(esiFile.Id);
                    for (int k = 0; k < devices.Length; k++)
                    {
                        _DevNum++;
                        EcEsiManager.Device device = devices[k];
                        row = _DataTable.NewRow();
                        // Device rows are the leaves; only their Object is an EcEsiManager.Device,
                        // which the selection getters test for.
                        row["GroupLevel"] = 2;
                        row["Collapsed"] = false;
                        row["Image"] = Utility.ArrayToImage(device.ImageData);
                        row["Name"] = device.Name;
                        row["Description"] = device.Description;
                        row["Object"] = device;

                        // Slave info is looked up through the context for each device; when none
                        // is found, every device-specific column shows "--".
                        EtherCATSlaveInfo slaveInfo = _Context.SlaveConfig.SlaveInfos.GetItem(_Context, device);
                        if (slaveInfo == null)
                        {
                            row["DeviceType"] = "--";
                            row["AxisNum"] = "--";
                            row["IOInNum"] = "--";
                            row["IOOutNum"] = "--";
                            row["ADInNum"] = "--";
                            row["ADOutNum"] = "--";
                        }
                        else
                        {
                            row["DeviceType"] = slaveInfo.DeviceTypeString;
                            row["AxisNum"] = slaveInfo.AxisNum;
                        }

                        _DataTable.Rows.Add(row);
                    }
                }
            }

            _IsInit = false;
        }

        /// <summary>
        /// 列出设备列表内容。
        /// </summary>
        public void ListDevice()
        {
            // Rebuilds the whole table on every call and then rebinds it.
            this.InitTable();
            if (_DataTable == null)
                return;

            SetData(_DataTable);

            // The count includes vendor, file and device rows. For example, 1 vendor + 1 file + 9
            // devices = 11 rows, so all groups are collapsed; with 8 devices there are 10 rows, so
            // all groups are expanded.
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
        /// 获取选择项对应的 ESI 设备。
        /// </summary>
        /// <returns>ESI 设备。</returns>
        public EcEsiManager.Device GetSelectedDevice()
        {
            // Returns null when nothing is selected or when the selected row is a vendor or file
            // row.
            DataRow row = GetSelectedRow();
            if (row == null)
                return null;
            object obj = row["Object"];
            if (!(obj is EcEsiManager.Device))
                return null;
            EcEsiManager.Device device = obj as EcEsiManager.Device;
            return device;
        }

        /// <summary>
        /// 获取选择项对应的 ESI 设备。
        /// </summary>
        /// <returns>ESI 设备。</returns>
        public EcEsiManager.Device[] GetSelectedDevices()
        {
            // Group rows in the selection are skipped, so a selection that holds only vendor or
            // file rows yields an empty array; null is returned only when the base returns null.
            DataRow[] rows = GetSelectedRows();
            if (rows == null)
                return null;
            List<EcEsiManager.Device> devices = new List<EcEsiManager.Device>();

            for (int i = 0; i < rows.Length; i++)
            {
                DataRow row = rows[i];
                object obj = row["Object"];
                if (!(obj is EcEsiManager.Device))
                    continue;
                EcEsiManager.Device device = obj as EcEsiManager.Device;
                devices.Add(device);
            }
            return devices.ToArray();
        }

        /// <summary>
        /// Needs a table from an earlier ListDevice call, because _DataTable is used without a null
        /// check. Rows are matched by object reference, and only the first matching row is updated.
        /// A device that is not in the table changes nothing. Unlike InitTable, all six device
        /// columns are written here.
        /// </summary>
        public void RefreshDevice(EcEsiManager.Device device)
        {
            for (int i = 0; i < _DataTable.Rows.Count; i++)
            {
                DataRow row = _DataTable.Rows[i];
                object obj = row["Object"];
                if (obj == device)
                {
                    EtherCATSlaveInfo slaveInfo = _Context.SlaveConfig.SlaveInfos.GetItem(_Context, device);
                    if (slaveInfo == null)
                    {
                        row["DeviceType"] = "--";
                        row["AxisNum"] = "--";
                        row["IOInNum"] = "--";
                        row["IOOutNum"] = "--";
                        row["ADInNum"] = "--";
                        row["ADOutNum"] = "--";
                    }
                    else
                    {
                        row["DeviceType"] = slaveInfo.DeviceTypeString;
                        row["AxisNum"] = slaveInfo.AxisNum;
                        row["IOInNum"] = slaveInfo.IOInNum;
                        row["IOOutNum"] = slaveInfo.IOOutNum;
                        row["ADInNum"] =  slaveInfo.ADInNum;
                        row["ADOutNum"] = slaveInfo.ADOutNum;
                    }
                    return;
                }
            }
        }
        #region OnRowStateChanged

        /// <summary>
        /// Raises SelectChanged once for each row that becomes selected, so selecting several rows
        /// raises it several times; deselection and header rows (index below zero) raise nothing.
        /// </summary>
        protected override void OnRowStateChanged(int rowIndex, DataGridViewRowStateChangedEventArgs e)
        {
            base.OnRowStateChanged(rowIndex, e);
            if ((e.Row.Index >= 0)
                && e.Row.Selected)
            {
                if (_IsInit)
                    return;
                OnSelectChanged();
            }
        }

        #endregion
    }
}
