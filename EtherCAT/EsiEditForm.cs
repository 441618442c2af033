/*
 * Keeps edits to the slave-info entries of catalogue devices in memory until Save. Selecting a
 * device loads its entry into the side panel: the database's entry first, else one edited earlier
 * this session, else a new one. Each change to kind, axis count or PDO lists records that entry in
 * _Pending under its device. Save adds the pending entries the database lacks, writes the
 * database, refreshes their rows and clears _Pending. _IsInit keeps SetDevice's own control
 * updates from counting as edits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EcEniEngine;
using Evmenex.DMC.IDE.EtherCAT.Controls;

namespace Evmenex.DMC.IDE.EtherCAT
{
    /// <summary>
    /// The slave-info editor: picks a catalogue device and edits its entry of the slave-info
    /// database (kind, axes, PDO lists, entries picked with EsiEditPDOSelectForm), then saves the
    /// database.
    /// </summary>
    public class EsiEditForm : Form
    {
        private EtherCATContext _Context = null;
        private EcEsiManager.Device _Device = null;
        private EtherCATSlaveInfo _SlaveInfo = null;
        // Entries of the devices edited since the last Save; new ones reach the database only there.
        private Dictionary<EcEsiManager.Device, EtherCATSlaveInfo> _Pending = new Dictionary<EcEsiManager.Device, EtherCATSlaveInfo>();
        private bool _IsInit = false;

        private EsiEditGroupListView esiEditGroupListView1 = new EsiEditGroupListView();
        private Panel panel_info = new Panel();
        private ComboBox comboBox_type = new ComboBox();
        private NumericUpDown numericUpDown_axis = new NumericUpDown();
        private ComboBox comboBox_pdos = new ComboBox();
        private ListView listView_pdos = new ListView();

        public EsiEditForm(EtherCATContext context)
        {
            _Context = context;
            Text = "ESI编辑";
            ClientSize = new Size(980, 520);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            esiEditGroupListView1.Context = context;
            // Each column binds by name to a property of the grid's row objects through
            // DataPropertyName.
            AddColumn(new GroupListViewColumn(), "Name", "名称", 220);
            AddColumn(new GroupListViewTextColumn(), "DeviceType", "设备类型", 80);
            AddColumn(new GroupListViewTextColumn(), "AxisNum", "轴数", 45);
            AddColumn(new GroupListViewTextColumn(), "IOInNum", "输入", 45);
            AddColumn(new GroupListViewTextColumn(), "IOOutNum", "输出", 45);
            AddColumn(new GroupListViewTextColumn(), "ADInNum", "AD输入", 55);
            AddColumn(new GroupListViewTextColumn(), "ADOutNum", "AD输出", 55);
            esiEditGroupListView1.MultiSelect = false;
            esiEditGroupListView1.SetBounds(10, 10, 600, 500);
            esiEditGroupListView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Every selection change goes through SetDevice, which disables the panel for a null
            // device.
            esiEditGroupListView1.SelectChanged += (s, e) => SetDevice(esiEditGroupListView1.GetSelectedDevice());
            Controls.Add(esiEditGroupListView1);

            panel_info.SetBounds(620, 10, 350, 465);
            panel_info.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            // Stays disabled until SetDevice finds an entry for a device.
            panel_info.Enabled = false;
            Controls.Add(panel_info);
            AddLabel("设备类型:", 3);
            comboBox_type.DropDownStyle = ComboBoxStyle.DropDownList;
            // Box items follow the enum's value order, so a box index and an Enum.GetValues index
            // name the same type. SetDevice and comboBox_type_SelectedIndexChanged both rely on
            // this.
            foreach (EtherCATDeviceTypes type in Enum.GetValues(typeof(EtherCATDeviceTypes)))
                comboBox_type.Items.Add(EtherCATSlaveInfo.GetDeviceTypeString(type));
            comboBox_type.SetBounds(80, 0, 150, 21);
            comboBox_type.SelectedIndexChanged += comboBox_type_SelectedIndexChanged;
            AddLabel("轴数:", 33);
            numericUpDown_axis.SetBounds(80, 30, 150, 21);
            numericUpDown_axis.ValueChanged += numericUpDown_axis_ValueChanged;
            AddLabel("PDO:", 63);
            comboBox_pdos.DropDownStyle = ComboBoxStyle.DropDownList;
            // Positions must stay in step with CurrentPdos, which maps each position to a list,
            // and with button_add_Click, which takes the direction from the position's parity.
            comboBox_pdos.Items.AddRange(new object[] { "IO输入", "IO输出", "AD输入", "AD输出", "寄存器输入", "寄存器输出" });
            comboBox_pdos.SetBounds(80, 60, 150, 21);
            comboBox_pdos.SelectedIndexChanged += (s, e) => RefreshPdoList();
            listView_pdos.View = View.Details;
            listView_pdos.FullRowSelect = true;
            listView_pdos.HideSelection = false;
            listView_pdos.Columns.Add("名称", 170);
            listView_pdos.Columns.Add("索引", 100);
            listView_pdos.Columns.Add("大小", 50);
            listView_pdos.SetBounds(0, 90, 350, 340);
            listView_pdos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel_info.Controls.AddRange(new Control[] { comboBox_type, numericUpDown_axis, comboBox_pdos, listView_pdos });
            AddButton(panel_info, "添加", 0, 440, button_add_Click);
            AddButton(panel_info, "删除", 80, 440, button_delete_Click);
            AddButton(this, "保存", 810, 487, (s, e) => Save());
            AddButton(this, "关闭", 895, 487, (s, e) => Close());
            // Choosing the first list here also runs RefreshPdoList, which shows nothing while no
            // device is set.
            comboBox_pdos.SelectedIndex = 0;
            // The device list is filled on Load, when the form is first shown.
            Load += (s, e) => esiEditGroupListView1.ListDevice();
        }

        private void AddColumn(DataGridViewColumn column, string property, string header, int width)
        {
            column.DataPropertyName = property;
            column.HeaderText = header;
            column.Width = width;
            esiEditGroupListView1.Columns.Add(column);
        }

        private void AddLabel(string text, int y)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(0, y, 75, 20);
            panel_info.Controls.Add(label);
        }

        private void AddButton(Control parent, string text, int x, int y, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.SetBounds(x, y, 75, 23);
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button.Click += click;
            parent.Controls.Add(button);
        }

        public void SetDevice(EcEsiManager.Device device)
        {
            _Device = device;
            // An entry returned by GetItem is edited in place. A new entry reaches _Pending only
            // on its first edit or on Save.
            _SlaveInfo = device == null ? null : _Context.SlaveConfig.SlaveInfos.GetItem(_Context, device) ?? (_Pending.TryGetValue(device, out EtherCATSlaveInfo info) ? info : _Context.SlaveConfig.SlaveInfos.NewItem(_Context, device));
            panel_info.Enabled = _SlaveInfo != null;
            // Set around the two control updates so their change events do not mark the device as
            // edited.
            _IsInit = true;
            // A type missing from the enum's values gives index -1, which clears the box.
            comboBox_type.SelectedIndex = _SlaveInfo == null ? -1 : Array.IndexOf(Enum.GetValues(typeof(EtherCATDeviceTypes)), _SlaveInfo.DeviceType);
            // Caps the count at the control's Maximum, left at its default of 100, because a
            // larger Value throws; 128 axes would show as 100.
            numericUpDown_axis.Value = _SlaveInfo == null ? 0 : Math.Min(numericUpDown_axis.Maximum, _SlaveInfo.AxisNum);
            _IsInit = false;
            // Runs after _IsInit is cleared; it only redraws the list and changes no data.
            RefreshPdoList();
        }

        /// <summary>
        /// The list chosen in the PDO box; the even ones hold device inputs.
        /// </summary>
        private EtherCATSlavePDOCollection CurrentPdos
        {
            get
            {
                if (_SlaveInfo == null)
                    return null;
                // Index 0, and any other index including -1, selects the IO input list.
                switch (comboBox_pdos.SelectedIndex)
                {
                    case 1: return _SlaveInfo.IOOutPDO;
                    case 2: return _SlaveInfo.ADInPDO;
                    case 3: return _SlaveInfo.ADOutPDO;
                    case 4: return _SlaveInfo.RegInPDO;
                    case 5: return _SlaveInfo.RegOutPDO;
                    default: return _SlaveInfo.IOInPDO;
                }
            }
        }

        private void RefreshPdoList()
        {
            listView_pdos.Items.Clear();
            EtherCATSlavePDOCollection pdos = CurrentPdos;
            for (int i = 0; pdos != null && i < pdos.Count; i++)
            {
                EtherCATSlavePDOItem item = pdos[i];
                listView_pdos.Items.Add(new ListViewItem(new string[] { item.Name, string.Format("0x{0:X4}:{1:X2}", item.PDOEntityIndex, item.PDOEntitySubIndex), item.DataSize.ToString() }) { Tag = item });
            }
        }

        private void comboBox_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The assignment in parentheses records the entry as pending and then sets the type on
            // that same entry. The enum value is looked up by box index, in the order set in the
            // constructor.
            if (!_IsInit && _SlaveInfo != null && comboBox_type.SelectedIndex >= 0)
                (_Pending[_Device] = _SlaveInfo).DeviceType = (EtherCATDeviceTypes)Enum.GetValues(typeof(EtherCATDeviceTypes)).GetValue(comboBox_type.SelectedIndex);
        }

        private void numericUpDown_axis_ValueChanged(object sender, EventArgs e)
        {
            if (!_IsInit && _SlaveInfo != null)
                (_Pending[_Device] = _SlaveInfo).AxisNum = (int)numericUpDown_axis.Value;
        }

        private void button_add_Click(object sender, EventArgs e)
        {
            if (_Device == null)
                return;
            // Even positions ask the picker for input PDOs: position 2 asks for inputs and
            // position 3 for outputs.
            using (EsiEditPDOSelectForm f = new EsiEditPDOSelectForm(_Context, _Device, comboBox_pdos.SelectedIndex % 2 == 0))
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                    AddPdoItem(f.PDO, f.PDOEntry);
            }
        }

        /// <summary>
        /// Adds the picked entry to the list chosen in the PDO box.
        /// </summary>
        public void AddPdoItem(EcEniSlavePdo.Pdo pdo, EcEniSlavePdo.PdoEntry entry)
        {
            EtherCATSlavePDOItem item = new EtherCATSlavePDOItem();
            item.Name = entry.Name;
            // A picked entry without a PDO stores PDO index 0, and a missing subindex is stored as
            // 0.
            item.PDOIndex = pdo == null ? 0 : pdo.Index;
            item.PDOEntityIndex = entry.Index;
            item.PDOEntitySubIndex = entry.Subindex ?? 0;
            item.DataSize = entry.BitLen;
            // Requires a shown device with an entry, since CurrentPdos is null otherwise.
            CurrentPdos.Add(item);
            // Marks the device's entry pending so that Save writes it.
            _Pending[_Device] = _SlaveInfo;
            RefreshPdoList();
        }

        private void button_delete_Click(object sender, EventArgs e)
        {
            if (CurrentPdos != null && listView_pdos.SelectedItems.Count > 0)
            {
                // The row's Tag is the item RefreshPdoList stored there.
                CurrentPdos.Remove(listView_pdos.SelectedItems[0].Tag as EtherCATSlavePDOItem);
                _Pending[_Device] = _SlaveInfo;
                RefreshPdoList();
            }
        }

        /// <summary>
        /// Adds the new entries of the shown and the edited devices to the database, writes the database file and refreshes their rows.
        /// </summary>
        public void Save()
        {
            // The shown entry counts as pending even when unedited, so Save also adds a new entry
            // that was only viewed.
            if (_SlaveInfo != null)
                _Pending[_Device] = _SlaveInfo;
            foreach (EcEsiManager.Device device in _Pending.Keys)
            {
                // Entries already in the database were changed through the object GetItem
                // returned. Only new ones are added, so no device gets a second entry.
                if (_Context.SlaveConfig.SlaveInfos.GetItem(_Context, device) == null)
                    _Context.SlaveConfig.SlaveInfos.Add(_Pending[device]);
                esiEditGroupListView1.RefreshDevice(device);
            }
            // The whole database is written once, after the loop.
            _Context.SlaveConfig.Save();
            // Cleared only after the write; if the write throws, the pending entries stay for
            // another Save.
            _Pending.Clear();
        }
    }
}
