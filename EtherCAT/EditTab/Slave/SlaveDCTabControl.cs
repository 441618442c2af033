/*
 * Lets the user view and edit the distributed-clock operation mode of one EtherCAT slave,
 * including two sync units that each have a cycle-time mode, a cycle time and a shift time.
 * SetSlave fills the factor lists, then loads the slave's state into the controls through
 * RefreshOpMode, RefreshValue and RefreshCycle, in that order. Each control event writes its
 * change straight into slave.DcData.Settings.OpMode and calls DcData.Write, and some events then
 * refresh the displayed times. All of these share the _IsInit flag: while it is set, every event
 * handler returns at once, so changes the code makes to the controls are not written back as user
 * edits.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using EcCore;

using Evmenex.DMC.IDE.Util;
using Evmenex.DMC.IDE.Motion;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Slave
{
    public partial class SlaveDCTabControl : SlaveTabPageControl
    {
        /// <summary>
        /// Wraps an op-mode entry so the combo box shows its Description while SelectedItem still
        /// returns the entry itself.
        /// </summary>
        private class ComboBoxOpMode
        {
            public EcSlaveCfgDc.OpModeEntry Entry { get { return _Entry; } }
            private EcSlaveCfgDc.OpModeEntry _Entry = null;

            public ComboBoxOpMode(EcSlaveCfgDc.OpModeEntry entry)
            {
                _Entry = entry;
            }

            /// <summary>
            /// The combo box calls this to get the display text; a null entry shows as an empty
            /// line.
            /// </summary>
            public override string ToString()
            {
                if (_Entry == null) return "";
                return _Entry.Description;
            }
        }

        /// <summary>
        /// Combo item holding a multiplier for a base cycle time; the handlers read Factor from the
        /// selected item.
        /// </summary>
        private class ComboBoxMulti
        {
            public double Factor { get { return _Factor; } }
            private double _Factor = 0;

            public ComboBoxMulti(double factor)
            {
                _Factor = factor;
            }

            /// <summary>
            /// Factors of one or more show as a multiplication, and smaller ones as a division by
            /// their reciprocal. For example, 3 gives "X 3" and 0.25 gives "/ 4".
            /// </summary>
            public override string ToString()
            {
                if (_Factor >= 1)
                {
                    return String.Format("X {0}", _Factor);
                }
                else
                {
                    return String.Format("/ {0}", 1/_Factor);
                }
            }
        }

        /// <summary>
        /// Set while code updates the controls, so the CheckedChanged, SelectedIndexChanged and
        /// ValueChanged handlers ignore those changes. Each refresh method sets it on entry and
        /// clears it before it returns or calls the next refresh.
        /// </summary>
        private bool _IsInit = false;

        public SlaveDCTabControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Nothing happens on Load; the controls are filled in SetSlave.
        /// </summary>
        private void SlaveDCTabControl_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Binds the control to a slave and loads its settings. The factor lists are rebuilt under
        /// _IsInit, so setting their default selections does not write to the slave.
        /// </summary>
        internal override void SetSlave(EcCore.EcSlave slave)
        {
            base.SetSlave(slave);
            _IsInit = true;
            
            // Sync0 offers 27 fixed factors of the device cycle, from 1/100 up to 100.
            comboBox_Overwrite_Sync0_Cycle.Items.Clear();
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(1 / 100d));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(1 / 50d));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(1 / 40d));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(1 / 30d));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(1 / 25d));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(1 / 20d));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(1 / 16d));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(1 / 10d));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(1 / 8d));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(1 / 5d));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(1 / 4d));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(1 / 3d));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(1 / 2d));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(1 / 1f));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(2 / 1f));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(3 / 1f));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(4 / 1f));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(5 / 1f));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(8 / 1f));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(10 / 1f));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(16 / 1f));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(20 / 1f));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(25 / 1f));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(30 / 1f));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(40 / 1f));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(50 / 1f));
            comboBox_Overwrite_Sync0_Cycle.Items.Add(new ComboBoxMulti(100 / 1f));
            // Index 13 is the 1/1 entry, so the default is the plain device cycle.
            comboBox_Overwrite_Sync0_Cycle.SelectedIndex = 13;
            
            // For Sync1 relative to the device cycle, the list offers whole multiples from 1 to
            // 1024; index 0 selects factor 1.
            comboBox_Overwrite_Sync1_Cycle.Items.Clear();
            for (Int32 i = 1; i <= 1024; i++)
            {
                comboBox_Overwrite_Sync1_Cycle.Items.Add(new ComboBoxMulti(1 * i));
            }
            comboBox_Overwrite_Sync1_Cycle.SelectedIndex = 0;

            // For Sync1 relative to Sync0, the list offers the same multiples from 1 to 1024 and
            // defaults to 1.
            comboBox_Overwrite_Sync1_Cycle0.Items.Clear();
            for (Int32 i = 1; i <= 1024; i++)
            {
                comboBox_Overwrite_Sync1_Cycle0.Items.Add(new ComboBoxMulti(1 * i));
            }
            comboBox_Overwrite_Sync1_Cycle0.SelectedIndex = 0;
            
            _IsInit = false;

            // Without a slave, only the op-mode list is emptied; the other controls keep what they
            // showed.
            if (this.Slave == null)
            {
                _IsInit = true;
                comboBox_OPMode.Items.Clear();
                _IsInit = false;
                return;
            }
            EcSlaveCfgDc.OpModeEntry opMode = slave.DcData.Settings.OpMode;
            UInt32 cycleUs = slave.Device.SettingsData.Settings.CycleTimeUs;
            // RefreshOpMode manages _IsInit itself and clears it on return, so the flag is set
            // again here before the text box and check box change.
            RefreshOpMode();
            _IsInit = true;
            textBox_SyncCycle.Text = cycleUs.ToString();

            // Setting Checked while _IsInit is set keeps checkBox_OverwriteMode_CheckedChanged
            // from switching the slave to another op mode. When opMode is null, the box keeps its
            // prior state.
            if (opMode != null)
            {
                checkBox_OverwriteMode.Checked = opMode.IsUserDefined;
            }
            _IsInit = false;
            // RefreshValue runs with _IsInit cleared because it sets and clears the flag itself.
            RefreshValue();            
        }

        /// <summary>
        /// Rebuilds the op-mode list and selects the entry whose Name matches the slave's current
        /// op mode. User-defined entries are listed only when the current mode is itself
        /// user-defined; otherwise they are skipped, including when there is no current mode. If no
        /// entry matches, no item is selected. _IsInit stays set for the whole rebuild, so clearing
        /// and selecting are not taken as a user choice.
        /// </summary>
        private void RefreshOpMode()
        {
            _IsInit = true;
            EcSlave slave = this.Slave;
            EcSlaveCfgDc.OpModeEntry opMode = slave.DcData.Settings.OpMode;
            UInt32 cycleUs = slave.Device.SettingsData.Settings.CycleTimeUs;

            comboBox_OPMode.Items.Clear();
            foreach (EcSlaveCfgDc.OpModeEntry op in slave.DcData.OpModes)
            {
                if ((opMode == null || !opMode.IsUserDefined) && op.IsUserDefined)
                {
                    continue;
                }
                comboBox_OPMode.Items.Add(new ComboBoxOpMode(op));
            }
            for (Int32 i = 0; i < comboBox_OPMode.Items.Count; i++)
            {
                // Every item was added above as a ComboBoxOpMode, so the cast does not yield null.
                ComboBoxOpMode entry = comboBox_OPMode.Items[i] as ComboBoxOpMode;
                if (opMode != null && entry.Entry.Name == opMode.Name)
                {
                    comboBox_OPMode.SelectedItem = entry;
                    break;
                }
            }
            _IsInit = false;
        }

        /// <summary>
        /// Copies the current op mode's sync-unit settings into the check boxes, radio buttons,
        /// factor lists and numeric fields. It then sets each control's Enabled state to match and
        /// finally calls RefreshCycle. With no current op mode, it returns without touching any
        /// control.
        /// </summary>
        private void RefreshValue()
        {
            _IsInit = true;
            EcSlave slave = this.Slave;
            EcSlaveCfgDc.OpModeEntry opMode = slave.DcData.Settings.OpMode;
            if (opMode == null)
            {
                _IsInit = false;
                return;
            }
            // Base device cycle in microseconds. The device-relative factors are recovered by
            // dividing the stored cycle times by it.
            UInt32 cycleUs = slave.Device.SettingsData.Settings.CycleTimeUs;

            checkBox_Overwrite_Sync.Checked = opMode.UseSyncUnits;
            checkBox_Overwrite_Sync0.Checked = opMode.SyncUnit0.Mode != EcSlaveCfgDc.ECylceTime.CT_OFF;
            radioButton_Overwrite_Sync0_Cycle.Checked = opMode.SyncUnit0.Mode == EcSlaveCfgDc.ECylceTime.CT_MULTIPLE;
            if (radioButton_Overwrite_Sync0_Cycle.Checked)
            {
                // Recovers the factor from the stored time. For example, 500 us over a 1000 us
                // cycle gives 0.5, which selects the "/ 2" item. The match uses exact equality, so
                // a time that is not one of the listed multiples leaves the previous selection in
                // place. A cycleUs of 0 gives an infinite or NaN factor, which matches no item.
                Double factor = opMode.SyncUnit0.CycleTime / cycleUs;
                foreach (Object item in comboBox_Overwrite_Sync0_Cycle.Items)
                {
                    ComboBoxMulti cbxItem = (ComboBoxMulti)item;
                    if (factor == cbxItem.Factor)
                    {
                        comboBox_Overwrite_Sync0_Cycle.SelectedItem = cbxItem;
                        break;
                    }
                }
            }
            radioButton_Overwrite_Sync0_User.Checked = opMode.SyncUnit0.Mode == EcSlaveCfgDc.ECylceTime.CT_USER;
            // The user field receives the stored cycle time whatever mode is active. NumericUpDown
            // rejects values outside its Minimum and Maximum, so stored times must lie in that
            // range.
            numericUpDown_Overwrite_Sync0_User.Value = (Decimal)(opMode.SyncUnit0.CycleTime);
            numericUpDown_Overwrite_Sync0_Shift.Value = (Decimal)(opMode.SyncUnit0.ShiftTime);

            // Sync1 is mapped the same way, plus a third mode, CT_SYNC0, whose factor is relative
            // to Sync0's cycle time instead of the device cycle.
            checkBox_Overwrite_Sync1.Checked = opMode.SyncUnit1.Mode != EcSlaveCfgDc.ECylceTime.CT_OFF;
            radioButton_Overwrite_Sync1_Cycle.Checked = opMode.SyncUnit1.Mode == EcSlaveCfgDc.ECylceTime.CT_MULTIPLE;
            if (radioButton_Overwrite_Sync1_Cycle.Checked)
            {
                Double factor = opMode.SyncUnit1.CycleTime / cycleUs;
                foreach (Object item in comboBox_Overwrite_Sync1_Cycle.Items)
                {
                    ComboBoxMulti cbxItem = (ComboBoxMulti)item;
                    if (factor == cbxItem.Factor)
                    {
                        comboBox_Overwrite_Sync1_Cycle.SelectedItem = cbxItem;
                        break;
                    }
                }
            }
            radioButton_Overwrite_Sync1_Cycle0.Checked = opMode.SyncUnit1.Mode == EcSlaveCfgDc.ECylceTime.CT_SYNC0;
            if (radioButton_Overwrite_Sync1_Cycle0.Checked)
            {
                // Example: Sync1 at 1500 us with Sync0 at 500 us gives 3, which selects "X 3".
                Double factor = opMode.SyncUnit1.CycleTime / opMode.SyncUnit0.CycleTime;
                foreach (Object item in comboBox_Overwrite_Sync1_Cycle0.Items)
                {
                    ComboBoxMulti cbxItem = (ComboBoxMulti)item;
                    if (factor == cbxItem.Factor)
                    {
                        comboBox_Overwrite_Sync1_Cycle0.SelectedItem = cbxItem;
                        break;
                    }
                }
            }
            radioButton_Overwrite_Sync1_User.Checked = opMode.SyncUnit1.Mode == EcSlaveCfgDc.ECylceTime.CT_USER;
            numericUpDown_Overwrite_Sync1_User.Value = (Decimal)(opMode.SyncUnit1.CycleTime);
            numericUpDown_Overwrite_Sync1_Shift.Value = (Decimal)(opMode.SyncUnit1.ShiftTime);

            // Enabled states are set here because _IsInit suppressed the handlers that normally
            // set them. Overwrite mode and the op-mode list exclude each other: one is enabled
            // exactly when the other is not.
            comboBox_OPMode.Enabled = !checkBox_OverwriteMode.Checked;
            panel_OverwriteMode.Enabled = checkBox_OverwriteMode.Checked;
            panel_Overwrite_Sync.Enabled = checkBox_Overwrite_Sync.Checked;

            panel_Overwrite_Sync0.Enabled = checkBox_Overwrite_Sync0.Checked;
            comboBox_Overwrite_Sync0_Cycle.Enabled = radioButton_Overwrite_Sync0_Cycle.Checked;
            numericUpDown_Overwrite_Sync0_User.Enabled = radioButton_Overwrite_Sync0_User.Checked;

            panel_Overwrite_Sync1.Enabled = checkBox_Overwrite_Sync1.Checked;            
            comboBox_Overwrite_Sync1_Cycle.Enabled = radioButton_Overwrite_Sync1_Cycle.Checked;
            comboBox_Overwrite_Sync1_Cycle0.Enabled = radioButton_Overwrite_Sync1_Cycle0.Checked;
            numericUpDown_Overwrite_Sync1_User.Enabled = radioButton_Overwrite_Sync1_User.Checked;
            
            _IsInit = false;
            RefreshCycle();
        }

        /// <summary>
        /// Shows the current Sync0 and Sync1 cycle times in the labels beside the factor lists and
        /// loads them into the user fields, so switching to a user-defined time starts from the
        /// value in effect. Both Sync1 labels show the same Sync1 time. OpMode is read without a
        /// null check, so callers must have a current op mode.
        /// </summary>
        private void RefreshCycle()
        {
            _IsInit = true;
            EcSlave slave = this.Slave;
            EcSlaveCfgDc.OpModeEntry opMode = slave.DcData.Settings.OpMode;

            label_Overwrite_Sync0_Cycle.Text = String.Format("{0}us", opMode.SyncUnit0.CycleTime);
            label_Overwrite_Sync1_Cycle.Text = String.Format("{0}us", opMode.SyncUnit1.CycleTime);
            label_Overwrite_Sync1_Cycle0.Text = String.Format("{0}us", opMode.SyncUnit1.CycleTime);

            // These assignments happen under _IsInit, so the ValueChanged handlers that call this
            // method do not run again in response.
            numericUpDown_Overwrite_Sync0_User.Value = (Decimal)(opMode.SyncUnit0.CycleTime);
            numericUpDown_Overwrite_Sync1_User.Value = (Decimal)(opMode.SyncUnit1.CycleTime);
            _IsInit = false;
        }

        /// <summary>
        /// Switching overwrite mode moves the slave to the first op mode whose IsUserDefined equals
        /// the new check state. Before the switch, the old and new entries are passed to
        /// EcSlaveCfgDc.UpdateUserDefinedOpMode. The list is then rebuilt, so the user-defined
        /// entry appears or disappears, and the controls are reloaded. If no such op mode exists,
        /// the slave is left unchanged, though the enabled states already follow the check box.
        /// </summary>
        private void checkBox_OverwriteMode_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsInit) return;
            comboBox_OPMode.Enabled = !checkBox_OverwriteMode.Checked;
            panel_OverwriteMode.Enabled = checkBox_OverwriteMode.Checked;
            bool userdef = checkBox_OverwriteMode.Checked;

            EcSlave slave = this.Slave;
            EcSlaveCfgDc.OpModeEntry opMode = slave.DcData.OpModes.FirstOrDefault(o => userdef ? o.IsUserDefined : !(o.IsUserDefined));
            if (opMode != null)
            {
                EcSlaveCfgDc.UpdateUserDefinedOpMode(slave.DcData.Settings.OpMode, opMode);
                slave.DcData.Settings.OpMode = opMode;
                slave.DcData.Write(slave.DcData.Settings, false);
                RefreshOpMode();
                RefreshValue();
            }
        }

        /// <summary>
        /// Stores whether the sync units are used at all and enables their panel to match; the
        /// individual unit settings stay as they are.
        /// </summary>
        private void checkBox_Overwrite_Sync_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsInit) return;
            panel_Overwrite_Sync.Enabled = checkBox_Overwrite_Sync.Checked;
            Boolean useSyncUnit = checkBox_Overwrite_Sync.Checked;

            EcSlave slave = this.Slave;
            slave.DcData.Settings.OpMode.UseSyncUnits = useSyncUnit;
            slave.DcData.Write(slave.DcData.Settings, false);
        }

        /// <summary>
        /// Turning Sync0 on sets CT_MULTIPLE, and turning it off sets CT_OFF. Either way the cycle
        /// time is reset to the device cycle, which is factor 1. The slave is written only when the
        /// mode actually changes.
        /// </summary>
        private void checkBox_Overwrite_Sync0_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsInit) return;
            panel_Overwrite_Sync0.Enabled = checkBox_Overwrite_Sync0.Checked;
            EcSlaveCfgDc.ECylceTime cycleMode = checkBox_Overwrite_Sync0.Checked ? EcSlaveCfgDc.ECylceTime.CT_MULTIPLE : EcSlaveCfgDc.ECylceTime.CT_OFF;

            EcSlave slave = this.Slave;
            if (slave.DcData.Settings.OpMode.SyncUnit0.Mode != cycleMode)
            {
                slave.DcData.Settings.OpMode.SyncUnit0.Mode = cycleMode;
                slave.DcData.Settings.OpMode.SyncUnit0.CycleTime = slave.Device.SettingsData.Settings.CycleTimeUs;
                slave.DcData.Write(slave.DcData.Settings, false);
            }
        }

        /// <summary>
        /// Same as for Sync0, applied to Sync1; its cycle time is reset to the device cycle, not
        /// derived from Sync0.
        /// </summary>
        private void checkBox_Overwrite_Sync1_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsInit) return;
            panel_Overwrite_Sync1.Enabled = checkBox_Overwrite_Sync1.Checked;
            EcSlaveCfgDc.ECylceTime cycleMode = checkBox_Overwrite_Sync1.Checked ? EcSlaveCfgDc.ECylceTime.CT_MULTIPLE : EcSlaveCfgDc.ECylceTime.CT_OFF;

            EcSlave slave = this.Slave;
            if (slave.DcData.Settings.OpMode.SyncUnit1.Mode != cycleMode)
            {
                slave.DcData.Settings.OpMode.SyncUnit1.Mode = cycleMode;
                slave.DcData.Settings.OpMode.SyncUnit1.CycleTime = slave.Device.SettingsData.Settings.CycleTimeUs;
                slave.DcData.Write(slave.DcData.Settings, false);
            }
        }

        /// <summary>
        /// A null SelectedItem, as while the list is being cleared, is ignored. Only the sync-unit
        /// controls are reloaded; the list itself is not rebuilt.
        /// </summary>
        private void comboBox_OPMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_IsInit) return;
            ComboBoxOpMode op = comboBox_OPMode.SelectedItem as ComboBoxOpMode;
            if (op == null) return;

            EcSlave slave = this.Slave;
            slave.DcData.Settings.OpMode = op.Entry;
            slave.DcData.Write(slave.DcData.Settings, false);
            RefreshValue();
        }

        /// <summary>
        /// Radio buttons raise CheckedChanged both when checked and when unchecked. Only the newly
        /// checked one stores its mode, so each switch is written once. Example: "/ 4" over a 1000
        /// us device cycle stores 250 us; with nothing selected, the factor stays 1.
        /// </summary>
        private void radioButton_Overwrite_Sync0_Cycle_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsInit) return;
            comboBox_Overwrite_Sync0_Cycle.Enabled = radioButton_Overwrite_Sync0_Cycle.Checked;
            if (radioButton_Overwrite_Sync0_Cycle.Checked)
            {
                EcSlave slave = this.Slave;
                slave.DcData.Settings.OpMode.SyncUnit0.Mode = EcSlaveCfgDc.ECylceTime.CT_MULTIPLE;
                Double factor = 1;
                ComboBoxMulti cbxItem = comboBox_Overwrite_Sync0_Cycle.SelectedItem as ComboBoxMulti;
                if (cbxItem != null)
                {
                    factor = cbxItem.Factor;
                }
                slave.DcData.Settings.OpMode.SyncUnit0.CycleTime = factor * slave.Device.SettingsData.Settings.CycleTimeUs;
                slave.DcData.Write(slave.DcData.Settings, false);
            }
        }

        /// <summary>
        /// A non-positive user value falls back to the device cycle, so a user time of 0 stores the
        /// device cycle instead.
        /// </summary>
        private void radioButton_Overwrite_Sync0_User_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsInit) return;
            numericUpDown_Overwrite_Sync0_User.Enabled = radioButton_Overwrite_Sync0_User.Checked;
            if (radioButton_Overwrite_Sync0_User.Checked)
            {
                EcSlave slave = this.Slave;
                slave.DcData.Settings.OpMode.SyncUnit0.Mode = EcSlaveCfgDc.ECylceTime.CT_USER;
                // NumericUpDown.Value is a decimal, converted here to the double that the sync
                // unit stores.
                Double factor = (Double)(numericUpDown_Overwrite_Sync0_User.Value);
                if (factor <= 0)
                {
                    factor = slave.Device.SettingsData.Settings.CycleTimeUs;
                }
                slave.DcData.Settings.OpMode.SyncUnit0.CycleTime = factor;
                slave.DcData.Write(slave.DcData.Settings, false);
            }
        }

        /// <summary>
        /// Same as the Sync0 multiple handler, with a factor from 1 to 1024 applied to the device
        /// cycle.
        /// </summary>
        private void radioButton_Overwrite_Sync1_Cycle_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsInit) return;
            comboBox_Overwrite_Sync1_Cycle.Enabled = radioButton_Overwrite_Sync1_Cycle.Checked;
            if (radioButton_Overwrite_Sync1_Cycle.Checked)
            {
                EcSlave slave = this.Slave;
                slave.DcData.Settings.OpMode.SyncUnit1.Mode = EcSlaveCfgDc.ECylceTime.CT_MULTIPLE;
                Double factor = 1;
                ComboBoxMulti cbxItem = comboBox_Overwrite_Sync1_Cycle.SelectedItem as ComboBoxMulti;
                if (cbxItem != null)
                {
                    factor = cbxItem.Factor;
                }
                slave.DcData.Settings.OpMode.SyncUnit1.CycleTime = factor * slave.Device.SettingsData.Settings.CycleTimeUs;
                slave.DcData.Write(slave.DcData.Settings, false);
            }
        }

        /// <summary>
        /// Ties Sync1 to Sync0: the stored time is the factor times Sync0's cycle time at this
        /// moment. For example, factor 2 with Sync0 at 500 us stores 1000 us.
        /// </summary>
        private void radioButton_Overwrite_Sync1_Cycle0_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsInit) return;
            comboBox_Overwrite_Sync1_Cycle0.Enabled = radioButton_Overwrite_Sync1_Cycle0.Checked;
            if (radioButton_Overwrite_Sync1_Cycle0.Checked)
            {
                EcSlave slave = this.Slave;
                slave.DcData.Settings.OpMode.SyncUnit1.Mode = EcSlaveCfgDc.ECylceTime.CT_SYNC0;
                Double factor = 1;
                ComboBoxMulti cbxItem = comboBox_Overwrite_Sync1_Cycle0.SelectedItem as ComboBoxMulti;
                if (cbxItem != null)
                {
                    factor = cbxItem.Factor;
                }
                slave.DcData.Settings.OpMode.SyncUnit1.CycleTime = factor * slave.DcData.Settings.OpMode.SyncUnit0.CycleTime;
                slave.DcData.Write(slave.DcData.Settings, false);
            }
        }

        private void radioButton_Overwrite_Sync1_User_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsInit) return;
            numericUpDown_Overwrite_Sync1_User.Enabled = radioButton_Overwrite_Sync1_User.Checked;
            if (radioButton_Overwrite_Sync1_User.Checked)
            {
                EcSlave slave = this.Slave;
                slave.DcData.Settings.OpMode.SyncUnit1.Mode = EcSlaveCfgDc.ECylceTime.CT_USER;
                Double factor = (Double)(numericUpDown_Overwrite_Sync1_User.Value);
                if (factor <= 0)
                {
                    factor = slave.Device.SettingsData.Settings.CycleTimeUs;
                }
                slave.DcData.Settings.OpMode.SyncUnit1.CycleTime = factor;
                slave.DcData.Write(slave.DcData.Settings, false);
            }
        }

        /// <summary>
        /// A new factor is written only while the multiple mode is selected; otherwise the list
        /// choice waits until that radio button is checked. RefreshCycle then updates the labels
        /// and the user field.
        /// </summary>
        private void comboBox_Overwrite_Sync0_Cycle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_IsInit) return;
            if (radioButton_Overwrite_Sync0_Cycle.Checked)
            {
                EcSlave slave = this.Slave;
                slave.DcData.Settings.OpMode.SyncUnit0.Mode = EcSlaveCfgDc.ECylceTime.CT_MULTIPLE;
                Double factor = 1;
                ComboBoxMulti cbxItem = comboBox_Overwrite_Sync0_Cycle.SelectedItem as ComboBoxMulti;
                if (cbxItem != null)
                {
                    factor = cbxItem.Factor;
                }
                slave.DcData.Settings.OpMode.SyncUnit0.CycleTime = factor * slave.Device.SettingsData.Settings.CycleTimeUs;
                slave.DcData.Write(slave.DcData.Settings, false);
                RefreshCycle();
            }
        }

        /// <summary>
        /// Runs on every change of the user field, including each arrow click, but stores the value
        /// only in user mode. RefreshCycle then writes the stored time back, so an entered 0 is
        /// replaced in the field by the device cycle.
        /// </summary>
        private void numericUpDown_Overwrite_Sync0_User_ValueChanged(object sender, EventArgs e)
        {
            if (_IsInit) return;
            if (radioButton_Overwrite_Sync0_User.Checked)
            {
                EcSlave slave = this.Slave;
                slave.DcData.Settings.OpMode.SyncUnit0.Mode = EcSlaveCfgDc.ECylceTime.CT_USER;
                Double factor = (Double)(numericUpDown_Overwrite_Sync0_User.Value);
                if (factor <= 0)
                {
                    factor = slave.Device.SettingsData.Settings.CycleTimeUs;
                }
                slave.DcData.Settings.OpMode.SyncUnit0.CycleTime = factor;
                slave.DcData.Write(slave.DcData.Settings, false);
                RefreshCycle();
            }
        }

        /// <summary>
        /// The shift time is stored whatever the cycle mode, and nothing is refreshed afterward.
        /// </summary>
        private void numericUpDown_Overwrite_Sync0_Shift_ValueChanged(object sender, EventArgs e)
        {
            if (_IsInit) return;
            EcSlave slave = this.Slave;
            Double factor = (Double)(numericUpDown_Overwrite_Sync0_Shift.Value);
            slave.DcData.Settings.OpMode.SyncUnit0.ShiftTime = factor;
            slave.DcData.Write(slave.DcData.Settings, false);
        }

        /// <summary>
        /// Same as the Sync0 list handler, for Sync1 multiples of the device cycle.
        /// </summary>
        private void comboBox_Overwrite_Sync1_Cycle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_IsInit) return;
            if (radioButton_Overwrite_Sync1_Cycle.Checked)
            {
                EcSlave slave = this.Slave;
                slave.DcData.Settings.OpMode.SyncUnit1.Mode = EcSlaveCfgDc.ECylceTime.CT_MULTIPLE;
                Double factor = 1;
                ComboBoxMulti cbxItem = comboBox_Overwrite_Sync1_Cycle.SelectedItem as ComboBoxMulti;
                if (cbxItem != null)
                {
                    factor = cbxItem.Factor;
                }
                slave.DcData.Settings.OpMode.SyncUnit1.CycleTime = factor * slave.Device.SettingsData.Settings.CycleTimeUs;
                slave.DcData.Write(slave.DcData.Settings, false);
                RefreshCycle();
            }
        }

        /// <summary>
        /// While the Sync0-relative mode is selected, stores the factor times the current Sync0
        /// cycle time, then refreshes the labels.
        /// </summary>
        private void comboBox_Overwrite_Sync1_Cycle0_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_IsInit) return;
            if (radioButton_Overwrite_Sync1_Cycle0.Checked)
            {
                EcSlave slave = this.Slave;
                slave.DcData.Settings.OpMode.SyncUnit1.Mode = EcSlaveCfgDc.ECylceTime.CT_SYNC0;
                Double factor = 1;
                ComboBoxMulti cbxItem = comboBox_Overwrite_Sync1_Cycle0.SelectedItem as ComboBoxMulti;
                if (cbxItem != null)
                {
                    factor = cbxItem.Factor;
                }
                slave.DcData.Settings.OpMode.SyncUnit1.CycleTime = factor * slave.DcData.Settings.OpMode.SyncUnit0.CycleTime;
                slave.DcData.Write(slave.DcData.Settings, false);
                RefreshCycle();
            }
        }

        /// <summary>
        /// Same as the Sync0 user-field handler, for Sync1, including the fallback to the device
        /// cycle for non-positive values.
        /// </summary>
        private void numericUpDown_Overwrite_Sync1_User_ValueChanged(object sender, EventArgs e)
        {
            if (_IsInit) return;
            if (radioButton_Overwrite_Sync1_User.Checked)
            {
                EcSlave slave = this.Slave;
                slave.DcData.Settings.OpMode.SyncUnit1.Mode = EcSlaveCfgDc.ECylceTime.CT_USER;
                Double factor = (Double)(numericUpDown_Overwrite_Sync1_User.Value);
                if (factor <= 0)
                {
                    factor = slave.Device.SettingsData.Settings.CycleTimeUs;
                }
                slave.DcData.Settings.OpMode.SyncUnit1.CycleTime = factor;
                slave.DcData.Write(slave.DcData.Settings, false);
                RefreshCycle();
            }
        }

        /// <summary>
        /// Same as the Sync0 shift handler, for Sync1.
        /// </summary>
        private void numericUpDown_Overwrite_Sync1_Shift_ValueChanged(object sender, EventArgs e)
        {
            if (_IsInit) return;
            EcSlave slave = this.Slave;
            Double factor = (Double)(numericUpDown_Overwrite_Sync1_Shift.Value);
            slave.DcData.Settings.OpMode.SyncUnit1.ShiftTime = factor;
            slave.DcData.Write(slave.DcData.Settings, false);
        }
    }
}
