/*
 * Shows the current slave's input and output PDOs with check boxes for their assignment, and below
 * them the entries of the selected PDO, and lets the user add or remove entries. Checking a PDO
 * writes its assignment through the slave's PDO data, but only once SetSlave has finished filling
 * the list, which _IsInit enforces. Add picks an entry from the slave's catalogue device in
 * EsiEditPDOSelectForm. Add and delete both build the PDO's full new entry list and hand it to
 * WriteEntries, which writes the PDO and refreshes the lower list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using EcCore;
using EcEniEngine;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Slave
{
    public class SlavePDOTabControl : SlaveTabPageControl
    {
        private ListView listView_pdos = new ListView();
        private ListView listView_entries = new ListView();
        /// <summary>
        /// True while SetSlave fills the PDO list, so the checked state of new rows is not written
        /// back as an assignment change.
        /// </summary>
        private bool _IsInit = false;

        [DefaultValue(null)]
        public EtherCATContext Context { get; set; }

        public SlavePDOTabControl()
        {
            // Sized for the PDO list at y 10 to 230, the entry list at y 240 to 440 and the button
            // row at y 448.
            Size = new System.Drawing.Size(680, 480);
            InitList(listView_pdos, 10, 220);
            listView_pdos.CheckBoxes = true;
            listView_pdos.Columns.Add("索引", 80);
            listView_pdos.Columns.Add("名称", 300);
            listView_pdos.Columns.Add("方向", 60);
            listView_pdos.Columns.Add("SM", 50);
            listView_pdos.ItemChecked += listView_pdos_ItemChecked;
            listView_pdos.SelectedIndexChanged += (s, e) => RefreshEntries();
            InitList(listView_entries, 240, 200);
            // Only the entry list stretches downward; the PDO list keeps its height.
            listView_entries.Anchor |= AnchorStyles.Bottom;
            listView_entries.Columns.Add("索引", 100);
            listView_entries.Columns.Add("名称", 260);
            listView_entries.Columns.Add("位长", 60);
            listView_entries.Columns.Add("数据类型", 90);
            AddButton("添加条目", 10, button_add_Click);
            AddButton("删除条目", 100, button_delete_Click);
        }

        private void InitList(ListView list, int y, int height)
        {
            list.View = View.Details;
            list.FullRowSelect = true;
            list.MultiSelect = false;
            list.HideSelection = false;
            list.SetBounds(10, y, 660, height);
            list.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(list);
        }

        private void AddButton(string text, int x, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.SetBounds(x, 448, 85, 23);
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            button.Click += click;
            Controls.Add(button);
        }

        internal override void SetSlave(EcSlave slave)
        {
            base.SetSlave(slave);
            // Set before the rows are cleared and added, so any ItemChecked raised while they are
            // filled is ignored.
            _IsInit = true;
            listView_pdos.Items.Clear();
            if (slave != null)
            {
                // Input PDOs are listed first, then output PDOs, each in its collection's order.
                foreach (bool input in new bool[] { true, false })
                {
                    foreach (EcSlaveCfgPdo.Pdo pdo in input ? slave.PdosData.InputPdos : slave.PdosData.OutputPdos)
                    {
                        ListViewItem item = new ListViewItem(new string[] { string.Format("0x{0:X4}", pdo.Index), pdo.Name, input ? "输入" : "输出", Convert.ToString(pdo.Sm) });
                        item.Checked = pdo.Assigned;
                        item.Tag = pdo;
                        listView_pdos.Items.Add(item);
                    }
                }
            }
            // Cleared before RefreshEntries. The Clear above also dropped the selection, so the
            // entry list stays empty until a PDO is selected.
            _IsInit = false;
            RefreshEntries();
        }

        public EcSlaveCfgPdo.Pdo SelectedPdo
        {
            get { return listView_pdos.SelectedItems.Count == 0 ? null : listView_pdos.SelectedItems[0].Tag as EcSlaveCfgPdo.Pdo; }
        }

        private void RefreshEntries()
        {
            listView_entries.Items.Clear();
            if (SelectedPdo == null)
                return;
            foreach (EcSlaveCfgPdo.PdoEntry entry in SelectedPdo.PdoEntries)
            {
                // Index and subindex print as four and two hex digits, so index 0x1A00 with
                // subindex 1 reads 0x1A00:01.
                ListViewItem item = new ListViewItem(new string[] { string.Format("0x{0:X4}:{1:X2}", entry.Index, entry.Subindex), entry.Name, entry.BitLen.ToString(), entry.Datatype });
                item.Tag = entry;
                listView_entries.Items.Add(item);
            }
        }

        private void listView_pdos_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (_IsInit)
                return;
            // A slave is set whenever rows exist, because SetSlave adds rows only for a non-null
            // slave and clears them otherwise.
            Slave.PdosData.ChangeAssignment(e.Item.Tag as EcSlaveCfgPdo.Pdo, e.Item.Checked, false);
        }

        /// <summary>
        /// Writes the PDO with the given entries; the PDO keeps its assignment.
        /// </summary>
        public void WriteEntries(EcSlaveCfgPdo.Pdo pdo, List<EcSlaveCfgPdo.PdoEntry> entries)
        {
            // The entry list replaces the PDO's entries, so callers must pass every entry the PDO
            // should keep, not only the changes. Requires a current slave.
            Slave.PdosData.Write(pdo, new List<uint>(), entries, false);
            RefreshEntries();
        }

        /// <summary>
        /// Adds an entry of the slave's ESI device to the selected PDO; the data type comes from the slave's dictionary.
        /// </summary>
        private void button_add_Click(object sender, EventArgs e)
        {
            EcSlaveCfgPdo.Pdo pdo = SelectedPdo;
            EcEsiManager.Device device = GetEsiDevice(Context, Slave);
            // Needs both a selected PDO and a catalogue device; if either is missing, nothing
            // opens.
            if (pdo == null || device == null)
                return;
            // The last argument is true when the PDO is among the slave's input PDOs.
            using (EsiEditPDOSelectForm f = new EsiEditPDOSelectForm(Context, device, Slave.PdosData.InputPdos.Contains(pdo)))
            {
                if (f.ShowDialog(this) != DialogResult.OK)
                    return;
                EcSlaveCfgPdo.PdoEntry entry = new EcSlaveCfgPdo.PdoEntry();
                entry.Index = f.PDOEntry.Index;
                // A picked entry without a subindex is stored with subindex 0.
                entry.Subindex = f.PDOEntry.Subindex ?? 0;
                entry.BitLen = f.PDOEntry.BitLen;
                entry.Name = f.PDOEntry.Name;
                // Same lookup as SlaveInitCommandsTabControl.GetOdSubEntity: by index, then by
                // subindex. With no dictionary entry the data type stays empty.
                EcSlaveCfgCoe.OdSubEntry od = Slave.CoeData.OdEntries.Where(o => o.Index == entry.Index).SelectMany(o => o.SubEntries).FirstOrDefault(s => s.SubIndex == entry.Subindex);
                entry.Datatype = od == null ? "" : od.TypeAsString;
                // Copies the current entries and appends the new one, so it ends up last.
                WriteEntries(pdo, new List<EcSlaveCfgPdo.PdoEntry>(pdo.PdoEntries) { entry });
            }
        }

        private void button_delete_Click(object sender, EventArgs e)
        {
            EcSlaveCfgPdo.Pdo pdo = SelectedPdo;
            if (pdo == null || listView_entries.SelectedItems.Count == 0)
                return;
            // Keeps every entry except the selected row's, compared by reference because Tag is
            // typed object. The remaining list is then written like an add.
            WriteEntries(pdo, pdo.PdoEntries.Where(x => x != listView_entries.SelectedItems[0].Tag).ToList());
        }

        /// <summary>
        /// The catalogue device of the slave: same ESI file, vendor, product and revision.
        /// </summary>
        public static EcEsiManager.Device GetEsiDevice(EtherCATContext context, EcSlave slave)
        {
            // A null context or slave, or a slave with no ESI file, yields null.
            EcEsiManager.EsiFile file = context == null || slave == null ? null : context.GetDeviceEsiFile(slave);
            if (file == null)
                return null;
            // Among that file's devices, returns the first that matches all three codes, or null
            // if none does.
            return context.AppInstance.EsiManager.GetDevicesByEsiFile(file.Id).FirstOrDefault(d => d.VendorId == slave.VendorId
                && d.ProductCode == slave.ProductCode && d.RevisionNo == slave.RevisionNo);
        }
    }
}
