/*
 * Lists the CoE init commands of the current slave and lets the user add, edit and delete them.
 * RefreshList builds one row per command and tags each row with its command; a row holds the
 * command's transitions, its index:subindex and a value decoded through the matching dictionary
 * entry. Add and edit open a modal edit form and refresh the list on OK, and a double-click acts
 * as edit. Delete asks for confirmation, removes the command from the slave's CoE data and
 * refreshes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EcCore;
using DY.Core.Forms;
using Evmenex.DMC.IDE.EtherCAT.Controls;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Slave
{
    public class SlaveInitCommandsTabControl : SlaveTabPageControl
    {
        private ListView listView_cmds = new ListView();

        public SlaveInitCommandsTabControl()
        {
            // The 680x500 size holds the list, which ends at y 450, and the button row from y 460
            // to 483. The anchors keep that layout when the tab is resized.
            Size = new System.Drawing.Size(680, 500);
            listView_cmds.View = View.Details;
            listView_cmds.FullRowSelect = true;
            listView_cmds.MultiSelect = false;
            listView_cmds.HideSelection = false;
            listView_cmds.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listView_cmds.SetBounds(10, 10, 660, 440);
            listView_cmds.Columns.Add("转换", 60);
            listView_cmds.Columns.Add("索引", 100);
            listView_cmds.Columns.Add("值", 150);
            listView_cmds.Columns.Add("注释", 300);
            listView_cmds.DoubleClick += button_edit_Click;
            Controls.Add(listView_cmds);
            // Buttons are placed 85 pixels apart: 75 wide plus a 10-pixel gap.
            AddButton("添加", 10, button_add_Click);
            AddButton("编辑", 95, button_edit_Click);
            AddButton("删除", 180, button_delete_Click);
        }

        private void AddButton(string text, int x, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.SetBounds(x, 460, 75, 23);
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            button.Click += click;
            Controls.Add(button);
        }

        internal override void SetSlave(EcSlave slave)
        {
            base.SetSlave(slave);
            RefreshList();
        }

        public void RefreshList()
        {
            listView_cmds.Items.Clear();
            if (Slave == null)
                return;
            foreach (EcSlaveCfgCoe.InitCmd cmd in Slave.CoeData.InitCmds)
            {
                EcSlaveCfgCoe.OdSubEntry entry = GetOdSubEntity(Slave, cmd);
                // Transitions are joined with commas. The index prints as four hex digits and the
                // subindex as two, so index 0x2000 with subindex 1 shows 0x2000:01.
                ListViewItem item = new ListViewItem(new string[] { string.Join(",", cmd.Transition),
                    string.Format("0x{0:X4}:{1:X2}", cmd.Index, cmd.SubIndex),
                    Convert.ToString(entry == null ? DataEditControl.ToValue(null, cmd.Data) : GetCoeInitCmdValue(entry, cmd)), cmd.Comment });
                item.Tag = cmd;
                listView_cmds.Items.Add(item);
            }
        }

        public EcSlaveCfgCoe.InitCmd SelectedInitCmd
        {
            // MultiSelect is off, so at most one row is selected.
            get { return listView_cmds.SelectedItems.Count == 0 ? null : listView_cmds.SelectedItems[0].Tag as EcSlaveCfgCoe.InitCmd; }
        }

        private void button_add_Click(object sender, EventArgs e)
        {
            // Add shares the edit path, passing null in place of a selected command.
            ShowEditForm(null);
        }

        private void button_edit_Click(object sender, EventArgs e)
        {
            if (SelectedInitCmd != null)
                ShowEditForm(SelectedInitCmd);
        }

        private void ShowEditForm(EcSlaveCfgCoe.InitCmd cmd)
        {
            // The edit form is built around the slave, so without a slave nothing opens.
            if (Slave == null)
                return;
            // The using block disposes the modal form once ShowDialog returns, whatever the
            // result.
            using (SlaveInitCommandEditForm f = new SlaveInitCommandEditForm(Slave, cmd))
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                    RefreshList();
            }
        }

        private void button_delete_Click(object sender, EventArgs e)
        {
            // Short-circuit order means no question is asked when nothing is selected. The prompt
            // text goes through the translation lookup.
            if (SelectedInitCmd != null && MessageBoxEx.ShowSystemQuestion(AppGlobal.GetTransText("是否删除选择的项?")))
                DeleteInitCmd(SelectedInitCmd);
        }

        public void DeleteInitCmd(EcSlaveCfgCoe.InitCmd cmd)
        {
            // Requires a current slave, since Slave is used here without a null check.
            Slave.CoeData.RemoveInitCmd(cmd);
            RefreshList();
        }

        /// <summary>
        /// Dictionary entry the command writes, or null when the slave's dictionary has no such index and subindex.
        /// </summary>
        public static EcSlaveCfgCoe.OdSubEntry GetOdSubEntity(EcSlave slave, EcSlaveCfgCoe.InitCmd cmd)
        {
            // Takes every dictionary object with the command's index, flattens their sub-entries
            // and returns the first one with the command's subindex. A command on 0x2000:03
            // matches only sub-entry 3 of index 0x2000.
            return slave.CoeData.OdEntries.Where(o => o.Index == cmd.Index).SelectMany(o => o.SubEntries).FirstOrDefault(s => s.SubIndex == cmd.SubIndex);
        }

        /// <summary>
        /// The command's data read in the entry's data type.
        /// </summary>
        public static object GetCoeInitCmdValue(EcSlaveCfgCoe.OdSubEntry entry, EcSlaveCfgCoe.InitCmd cmd)
        {
            // Uses the same converter as the fallback in RefreshList, which passes null in place
            // of an entry.
            return DataEditControl.ToValue(entry, cmd.Data);
        }
    }
}
