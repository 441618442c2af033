/*
 * Lists every ModuleEntry of every module in the slave's MDP data. OK or a double-click passes the
 * selected entry to InsertModule. InsertModule finds the given slot module by name, then takes the
 * first unassigned slot after it, or else the first unassigned slot overall, and applies the entry
 * through ApplySlot. The dialog closes with OK only when a slot was filled; otherwise it shows an
 * error and stays open.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DY.Core.Forms;
using EcCore;

namespace Evmenex.DMC.IDE.EtherCAT
{
    /// <summary>
    /// The slot insert dialog of the tree menu: puts a chosen module of the slave into the first
    /// free slot after the selected slot module (or the first free slot).
    /// </summary>
    public class SlotAddForm : Form
    {
        private EcSlave _Slave = null;
        private EcSlaveCfgMdp.SlotModule _Module = null;
        private ListBox listBox_modules = new ListBox();

        public SlotAddForm(EtherCATContext context, EcSlave slave, EcSlaveCfgMdp.SlotModule module)
        {
            _Slave = slave;
            _Module = module;
            Text = "插入模块";
            ClientSize = new Size(360, 300);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            listBox_modules.SetBounds(10, 10, 340, 245);
            listBox_modules.FormattingEnabled = true;
            // Each entry is shown as its type followed by its name in parentheses.
            listBox_modules.Format += (s, e) => e.Value = ((EcSlaveCfgMdp.ModuleEntry)e.ListItem).ModuleType + "   (" + ((EcSlaveCfgMdp.ModuleEntry)e.ListItem).ModuleName + ")";
            listBox_modules.Items.AddRange(slave.MdpData.Modules.SelectMany(m => m.ModuleEntries).ToArray());
            listBox_modules.DoubleClick += (s, e) => button_ok_Click();
            Controls.Add(listBox_modules);
            Button ok = new Button { Text = "确定" };
            ok.SetBounds(194, 267, 75, 23);
            ok.Click += (s, e) => button_ok_Click();
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            cancel.SetBounds(275, 267, 75, 23);
            Controls.Add(ok);
            Controls.Add(cancel);
            CancelButton = cancel;
        }

        private void button_ok_Click()
        {
            EcSlaveCfgMdp.ModuleEntry entry = listBox_modules.SelectedItem as EcSlaveCfgMdp.ModuleEntry;
            if (entry == null)
                return;
            if (!InsertModule(entry))
            {
                MessageBoxEx.ShowErrorMessage("没有空闲的槽!");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        public bool InsertModule(EcSlaveCfgMdp.ModuleEntry entry)
        {
            EcSlaveCfgMdp mdp = _Slave.MdpData;
            // FindIndex gives -1 when no module was passed or the name is not found, so Skip(0)
            // scans from the first slot.
            int after = _Module == null ? -1 : mdp.Slots.FindIndex(s => s.Name == _Module.Name);
            // Example: with slots 0 to 4, the selection at 2 and free slots at 1 and 4, slot 4 is
            // chosen. If only slot 1 is free, the fallback picks slot 1.
            EcSlaveCfgMdp.Slot slot = mdp.Slots.Skip(after + 1).FirstOrDefault(s => !s.IsModuleAssigned) ?? mdp.Slots.FirstOrDefault(s => !s.IsModuleAssigned);
            if (slot == null)
                return false;
            mdp.ApplySlot(slot, entry, false);
            return true;
        }
    }
}
