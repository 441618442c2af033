/*
 * Lets the user assign the modules a modular slave offers to its slots. LoadModules and LoadSlots
 * each rebuild a DataTable from the slave's MdpData and bind it to the module grid or the slot
 * grid. Every row keeps its ModuleEntry or Slot object in a hidden "Object" column. The "<<"
 * button puts the selected module into the selected slot and "X" empties the selected slot. Both
 * then call UpdateSlot, which reloads both grids and has the context update addresses and refresh
 * the tree view, so Context must be set before either button is used.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using EcCore;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Slave
{
    public class SlaveModuleTabControl : SlaveTabPageControl
    {
        private System.Windows.Forms.DataGridView dataGridView_slots_info;
        private System.Windows.Forms.DataGridView dataGridView_modules_info;
        private System.Windows.Forms.Button button_add;
        private System.Windows.Forms.Button button_delete;
        private System.Windows.Forms.DataGridViewImageColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Slot;
        private System.Windows.Forms.DataGridViewImageColumn SlotImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;

        private System.ComponentModel.IContainer components = null;

        public EtherCATContext Context
        {
            get { return _Context; }
            set { _Context = value; }
        }

        private EtherCATContext _Context = null;

        /// <summary>
        /// Replaced with new tables on every load rather than updated in place.
        /// </summary>
        private DataTable _DataTable_Modules = null;
        private DataTable _DataTable_Slots = null;

        public SlaveModuleTabControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The DataPropertyName values Module, ModuleImage, Slot and SlotImage must match the
        /// DataTable column names created in LoadModules and LoadSlots, or those columns stay
        /// empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView_slots_info = new System.Windows.Forms.DataGridView();
            this.dataGridView_modules_info = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Slot = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button_add = new System.Windows.Forms.Button();
            this.button_delete = new System.Windows.Forms.Button();
            this.SlotImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_slots_info)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_modules_info)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView_slots_info
            // 
            this.dataGridView_slots_info.AllowUserToAddRows = false;
            this.dataGridView_slots_info.AllowUserToDeleteRows = false;
            this.dataGridView_slots_info.AllowUserToResizeColumns = false;
            this.dataGridView_slots_info.AllowUserToResizeRows = false;
            this.dataGridView_slots_info.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView_slots_info.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_slots_info.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView_slots_info.ColumnHeadersHeight = 25;
            this.dataGridView_slots_info.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_slots_info.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SlotImage,
            this.dataGridViewTextBoxColumn4});
            this.dataGridView_slots_info.Location = new System.Drawing.Point(23, 33);
            this.dataGridView_slots_info.MultiSelect = false;
            this.dataGridView_slots_info.Name = "dataGridView_slots_info";
            this.dataGridView_slots_info.RowHeadersVisible = false;
            this.dataGridView_slots_info.RowTemplate.Height = 23;
            this.dataGridView_slots_info.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_slots_info.Size = new System.Drawing.Size(210, 418);
            this.dataGridView_slots_info.TabIndex = 9;
            // 
            // dataGridView_modules_info
            // 
            this.dataGridView_modules_info.AllowUserToAddRows = false;
            this.dataGridView_modules_info.AllowUserToDeleteRows = false;
            this.dataGridView_modules_info.AllowUserToResizeColumns = false;
            this.dataGridView_modules_info.AllowUserToResizeRows = false;
            this.dataGridView_modules_info.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView_modules_info.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_modules_info.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView_modules_info.ColumnHeadersHeight = 25;
            this.dataGridView_modules_info.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_modules_info.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Slot});
            this.dataGridView_modules_info.Location = new System.Drawing.Point(326, 33);
            this.dataGridView_modules_info.MultiSelect = false;
            this.dataGridView_modules_info.Name = "dataGridView_modules_info";
            this.dataGridView_modules_info.RowHeadersVisible = false;
            this.dataGridView_modules_info.RowTemplate.Height = 23;
            this.dataGridView_modules_info.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_modules_info.Size = new System.Drawing.Size(344, 418);
            this.dataGridView_modules_info.TabIndex = 8;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "ModuleImage";
            this.Column1.FillWeight = 10F;
            this.Column1.Frozen = true;
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column1.Width = 19;
            // 
            // Slot
            // 
            this.Slot.DataPropertyName = "Module";
            this.Slot.HeaderText = "All Modules";
            this.Slot.Name = "Slot";
            this.Slot.ReadOnly = true;
            this.Slot.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Slot.Width = 77;
            // 
            // button_add
            // 
            this.button_add.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_add.Location = new System.Drawing.Point(266, 78);
            this.button_add.Name = "button_add";
            this.button_add.Size = new System.Drawing.Size(35, 23);
            this.button_add.TabIndex = 10;
            this.button_add.Text = "<<";
            this.button_add.UseVisualStyleBackColor = true;
            this.button_add.Click += new System.EventHandler(this.button_add_Click);
            // 
            // button_delete
            // 
            this.button_delete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_delete.Location = new System.Drawing.Point(266, 116);
            this.button_delete.Name = "button_delete";
            this.button_delete.Size = new System.Drawing.Size(35, 23);
            this.button_delete.TabIndex = 10;
            this.button_delete.Text = "X";
            this.button_delete.UseVisualStyleBackColor = true;
            this.button_delete.Click += new System.EventHandler(this.button_delete_Click);
            // 
            // SlotImage
            // 
            this.SlotImage.DataPropertyName = "SlotImage";
            this.SlotImage.FillWeight = 10F;
            this.SlotImage.Frozen = true;
            this.SlotImage.HeaderText = "";
            this.SlotImage.Name = "SlotImage";
            this.SlotImage.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SlotImage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.SlotImage.Width = 19;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "Slot";
            this.dataGridViewTextBoxColumn4.HeaderText = "Assign Modules";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn4.Width = 95;
            // 
            // SlaveModuleTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button_delete);
            this.Controls.Add(this.button_add);
            this.Controls.Add(this.dataGridView_slots_info);
            this.Controls.Add(this.dataGridView_modules_info);
            this.Name = "SlaveModuleTabControl";
            this.Size = new System.Drawing.Size(693, 496);
            this.Load += new System.EventHandler(this.SlaveModuleTabControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_slots_info)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_modules_info)).EndInit();
            this.ResumeLayout(false);
        }

        private void SlaveModuleTabControl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Base SetSlave runs first so that Slave is set before both tables are filled from it.
        /// </summary>
        internal override void SetSlave(EcSlave slave)
        {
            base.SetSlave(slave);
            LoadModules();
            LoadSlots();
        }
        private void LoadModules()
        {
            EcSlave slave = Slave;

            _DataTable_Modules = new DataTable();
            _DataTable_Modules.Columns.Add("Module");
            _DataTable_Modules.Columns.Add("ModuleImage", typeof(System.Drawing.Image));
            _DataTable_Modules.Columns.Add("Object", typeof(object));
            // With generation off, the "Object" column gets no grid column.
            dataGridView_modules_info.AutoGenerateColumns = false;
            if (slave.MdpData.Modules.Count > 0)
            {
                // Flattens every module's entries into one list of rows.
                for (int x = 0; x < slave.MdpData.Modules.Count; x++)
                {
                    for (int y = 0; y < slave.MdpData.Modules[x].ModuleEntries.Count; y++)
                    {
                        EcSlaveCfgMdp.ModuleEntry entry = slave.MdpData.Modules[x].ModuleEntries[y];

                        DataRow row = _DataTable_Modules.NewRow();
                        // The type, three spaces, then the name in parentheses, e.g. type "A" and
                        // name "B" give "A   (B)".
                        row["Module"] = entry.ModuleType + "   (" + entry.ModuleName + ")";
                        System.Drawing.Bitmap bmp = Utility.ArrayToImage(entry.ImageData);
                        // Falls back to the globe resource when the image data yields no bitmap.
                        if (bmp == null) bmp = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.globe;
                        row["ModuleImage"] = bmp;
                        row["Object"] = entry;

                        _DataTable_Modules.Rows.Add(row);
                    }
                }
            }

            dataGridView_modules_info.DataSource = _DataTable_Modules;
        }
        private void LoadSlots()
        {
            EcSlave slave = Slave;

            _DataTable_Slots = new DataTable();
            _DataTable_Slots.Columns.Add("Slot");
            _DataTable_Slots.Columns.Add("SlotImage", typeof(System.Drawing.Image));
            _DataTable_Slots.Columns.Add("Object", typeof(object));
            dataGridView_slots_info.AutoGenerateColumns = false;
            if (slave.MdpData.Slots.Count > 0)
            {
                for (int x = 0; x < slave.MdpData.Slots.Count; x++)
                {
                    EcSlaveCfgMdp.Slot slot = slave.MdpData.Slots[x];
                    DataRow row = _DataTable_Slots.NewRow();

                    // Unassigned slots get "[--]" and assigned ones the module name in brackets,
                    // joined to the slot name without a space, e.g. "S1[--]" or "S1[B]".
                    string str =  "[--]"  ;
                    if (slot.IsModuleAssigned) str = "[" + slot.ModuleEntry.ModuleName + "]";
                    row["Slot"] = slot.Name + str;
                    System.Drawing.Bitmap bmp = Utility.ArrayToImage(slot.ImageData);
                    if (bmp == null) bmp = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.globe;
                    row["SlotImage"] = bmp;
                    row["Object"] = slot;

                    _DataTable_Slots.Rows.Add(row);
                }
            }

            dataGridView_slots_info.DataSource = _DataTable_Slots;
        }
        /// <summary>
        /// Needs a selected row in both grids. The slot is cleared before the module is applied, so
        /// any earlier assignment is removed first.
        /// </summary>
        private void button_add_Click(object sender, EventArgs e)
        {
            EcSlave slave =Slave;
            if (dataGridView_modules_info.SelectedRows.Count == 0 || dataGridView_slots_info.SelectedRows.Count == 0) return;
            DataGridViewRow row1 = dataGridView_modules_info.SelectedRows[0];
            var v1 = row1.DataBoundItem as DataRowView;
            DataRow r1 = v1.Row;
            EcSlaveCfgMdp.ModuleEntry entry = r1["Object"] as EcSlaveCfgMdp.ModuleEntry;
            DataGridViewRow row2 = dataGridView_slots_info.SelectedRows[0];
            var v2 = row2.DataBoundItem as DataRowView;
            DataRow r2 = v2.Row;
            EcSlaveCfgMdp.Slot slot = r2["Object"] as EcSlaveCfgMdp.Slot;

            slave.MdpData.ClearSlot(slot, false);
            slave.MdpData.ApplySlot(slot, entry, false);

            UpdateSlot();
        }

        private void button_delete_Click(object sender, EventArgs e)
        {
            EcSlave slave = Slave;
            // Only a slot selection is needed here.
            if (dataGridView_slots_info.SelectedRows.Count == 0) return;
            DataGridViewRow row1 = dataGridView_slots_info.SelectedRows[0];
            var v1 = row1.DataBoundItem as DataRowView;
            DataRow r1 = v1.Row;
            EcSlaveCfgMdp.Slot slot = r1["Object"] as EcSlaveCfgMdp.Slot;

            slave.MdpData.ClearSlot(slot, false);

            UpdateSlot();
        }
        /// <summary>
        /// Reloads both grids from the changed MdpData, then asks the context to recalculate
        /// addresses and to update and edit the tree view; it reads _Context, so Context must be
        /// set.
        /// </summary>
        private void UpdateSlot()
        {
            LoadModules();
            LoadSlots();
            EcSlave slave = Slave;
            _Context.UpdateAddress();
            _Context.TreeView.UpdateTreeView();
            _Context.TreeView.DoEdit();
        }
    }
}
