/*
 * Shows the current slave's name, address and type read-only and lets the user edit its mailbox
 * polling period, which is written to the slave's settings on every change. SetSlave fills the
 * fields with _IsInit set, so loading the value does not write it back.
 */
using System;
using System.Windows.Forms;
using EcCore;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Slave
{
    public class SlavePropertiesTabControl : SlaveTabPageControl
    {
        private TextBox textBox_name = new TextBox();
        private TextBox textBox_address = new TextBox();
        private TextBox textBox_type = new TextBox();
        private NumericUpDown numericUpDown_polling = new NumericUpDown();
        private bool _IsInit = false;

        public SlavePropertiesTabControl()
        {
            AddRow("名称:", textBox_name, 0);
            AddRow("地址:", textBox_address, 1);
            AddRow("类型:", textBox_type, 2);
            AddRow("邮箱轮询周期(ms):", numericUpDown_polling, 3);
            textBox_name.ReadOnly = textBox_address.ReadOnly = textBox_type.ReadOnly = true;
            numericUpDown_polling.Maximum = 100000;
            numericUpDown_polling.ValueChanged += numericUpDown_polling_ValueChanged;
        }

        /// <summary>
        /// Rows are 30 pixels apart and each label sits 3 pixels below its control's top: row 2
        /// puts the label at y 78 and the control at y 75.
        /// </summary>
        private void AddRow(string text, Control control, int row)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(15, 18 + row * 30, 130, 20);
            control.SetBounds(150, 15 + row * 30, 250, 21);
            Controls.Add(label);
            Controls.Add(control);
        }

        internal override void SetSlave(EcSlave slave)
        {
            base.SetSlave(slave);
            // A null slave leaves the previous values in the fields.
            if (slave == null)
                return;
            _IsInit = true;
            textBox_name.Text = slave.Name;
            textBox_address.Text = slave.Address.ToString();
            textBox_type.Text = slave.Type;
            // Clamps the stored period to 0..100000, because a NumericUpDown throws when given a
            // Value outside its range. A period of -5 shows as 0 and 200000 as 100000, and nothing
            // is written back while _IsInit is set.
            numericUpDown_polling.Value = Math.Min(numericUpDown_polling.Maximum, Math.Max(0, slave.SettingsData.Settings.MailboxPollingPeriod));
            _IsInit = false;
        }

        private void numericUpDown_polling_ValueChanged(object sender, EventArgs e)
        {
            if (_IsInit || Slave == null)
                return;
            // Every change of the control writes the whole settings object at once.
            Slave.SettingsData.Settings.MailboxPollingPeriod = (int)numericUpDown_polling.Value;
            Slave.SettingsData.Write(Slave.SettingsData.Settings, false);
        }
    }
}
