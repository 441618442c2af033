/*
 * Dialog that adds or edits one CoE init command of a slave. Given an existing command it
 * pre-fills index, subindex, value and comment; without one it starts empty and waits for a pick
 * in the object-dictionary list. Picking a sub-entry copies its address, value and name into the
 * fields, enables value editing only for writable entries and disables OK when another init
 * command already uses that index and subindex. OK writes the fields into the edited command in
 * place, or into a new command added to the slave.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EcCore;
using EcEniEngine;

using Evmenex.DMC.IDE.EtherCAT.Controls;
using DY.Core.Forms;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Slave
{
    public partial class SlaveInitCommandEditForm : Form
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private EcCore.EcSlave _Slave = null;
        private EcCore.EcSlaveCfgCoe.InitCmd _InitCmd = null;

        /// <summary>
        /// _OdSubEntry is the dictionary entry of the command under edit; _Entry is the one picked
        /// in the list, null until a pick and again whenever the selection is empty.
        /// </summary>
        private EcCore.EcSlaveCfgCoe.OdSubEntry _OdSubEntry = null;
        private EcCore.EcSlaveCfgCoe.OdSubEntry _Entry = null;

        /// <summary>
        /// The value editor is bound to the matching dictionary sub-entry when GetOdSubEntity finds
        /// one; otherwise it shows the command's raw stored bytes.
        /// </summary>
        public SlaveInitCommandEditForm(EcCore.EcSlave slave, EcCore.EcSlaveCfgCoe.InitCmd initcmd)
        {
            InitializeComponent();

            _Slave = slave;
            _InitCmd = initcmd;

            if (_InitCmd != null)
            {
                hexEditTextBox_index.Value = _InitCmd.Index;
                hexEditTextBox_subindex.Value = _InitCmd.SubIndex;

                _OdSubEntry = SlaveInitCommandsTabControl.GetOdSubEntity(_Slave, _InitCmd);
                if (_OdSubEntry != null)
                {
                    dataEditControl_value.CoeOdEntry = _OdSubEntry;
                    dataEditControl_value.EditValue = SlaveInitCommandsTabControl.GetCoeInitCmdValue(_OdSubEntry, _InitCmd);
                }
                else
                {
                    dataEditControl_value.EditValue = _InitCmd.Data;
                }

                textBox_comment.Text = _InitCmd.Comment;
            }
        }

        public SlaveInitCommandEditForm(EcCore.EcSlave slave)
            : this(slave, null)
        {

        }

        private void SlaveInitCommandEditForm_Load(object sender, EventArgs e)
        {
            // Binding selects the first row; that is no pick of the user, so it must not replace
            // the pre-filled values nor count as a selection.
            odGroupListView1.SelectionChanged -= odGroupListView1_SelectionChanged;
            odGroupListView1.Slave = _Slave;
            odGroupListView1.ClearSelection();
            odGroupListView1.SelectionChanged += odGroupListView1_SelectionChanged;
        }

        /// <summary>
        /// True when the flags contain WriteOnly or ReadWrite; an empty flag list gives false.
        /// </summary>
        public bool CanWrite(EcCore.EcSlaveCfgCoe.OdSubEntry entry)
        {
            for (int i = 0; i < entry.Flags.Count; i++)
            {
                if (entry.Flags[i] == EcEniEngine.EcEniSlaveCoe.ECoeOdFlags.WriteOnly
                    || entry.Flags[i] == EcEniEngine.EcEniSlaveCoe.ECoeOdFlags.ReadWrite)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// False when any other init command of the slave has the same index and subindex; null
        /// entries and the command under edit are skipped, so an edited command may keep its own
        /// address.
        /// </summary>
        public bool CanMod(uint index, uint subindex)
        {
            foreach (var x in _Slave.CoeData.InitCmds)
            {
                if (x == null || x == _InitCmd)
                {
                    continue;
                }

                if (x.Index != index)
                {
                    continue;
                }
                if (x.SubIndex != subindex)
                {
                    continue;
                }

                return false;
            }
            return true;
        }

        /// <summary>
        /// With no row selected only _Entry is cleared; the fields keep their last values.
        /// </summary>
        private void odGroupListView1_SelectionChanged(object sender, EventArgs e)
        {
            var entry = this.odGroupListView1.GetSelectedOdSubEntity();
            this._Entry = entry;
            if (entry == null)
            {
                return;
            }

            hexEditTextBox_index.Value = entry.Parent.Index;
            hexEditTextBox_subindex.Value = entry.SubIndex;
            dataEditControl_value.CoeOdEntry = entry;
            dataEditControl_value.EditValue = entry.Value;

            // Read-only entries still fill the fields, but their value cannot be edited.
            dataEditControl_value.Enabled = CanWrite(entry);

            textBox_comment.Text = entry.Name;

            // The address is read back from the boxes just set, so OK reflects the picked entry's
            // index and subindex.
            button_ok.Enabled = CanMod((uint)hexEditTextBox_index.Value, (uint)hexEditTextBox_subindex.Value);
        }

        /// <summary>
        /// Add mode needs a pick first; edit mode saves without one, using the field values as they
        /// stand.
        /// </summary>
        private void button_ok_Click(object sender, EventArgs e)
        {
            if (_InitCmd == null)
            {
                if (_Entry == null)
                {
                    MessageBoxEx.ShowErrorMessage("请先选择!");
                    return;
                }
            }

            // Edit mode changes _InitCmd in place; add mode builds a new command for AddInitCmd.
            EcCore.EcSlaveCfgCoe.InitCmd initCmd = _InitCmd ?? new EcCore.EcSlaveCfgCoe.InitCmd();

            initCmd.Index = (uint)hexEditTextBox_index.Value;
            initCmd.SubIndex = (uint)hexEditTextBox_subindex.Value;
            initCmd.Data = this.dataEditControl_value.EditValueByteArray;
            initCmd.Comment = this.textBox_comment.Text;
            // Every saved command gets complete access off and exactly one transition, PS,
            // whatever it held before.
            initCmd.CompleteAccess = false;
            // Transition
            initCmd.Transition.Clear();
            initCmd.Transition.Add(EcCore.EcSlaveCfgInitCmd.ETransition.PS);
            var entry = (_Entry != null) ? _Entry : _OdSubEntry;
            // Ccs is 1 when the picked entry, or failing that the edited command's entry, is
            // writable, or when neither is known, and 2 otherwise; e.g. a read-only pick gives 2.
            initCmd.Ccs = (uint)((entry == null || this.CanWrite(entry)) ? 1 : 2);

            // Only add mode adds; in edit mode the existing command was already changed in place.
            if (_InitCmd == null) this._Slave.CoeData.AddInitCmd(initCmd);

            DialogResult = DialogResult.OK;
            Close();

        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
