/*
 * Opens with the slave's DisplayName in the text box. TextChanged enables OK only when the trimmed
 * text is non-empty. Rename stores the trimmed text in the slave's Name and closes the dialog with
 * OK.
 */
using System.Drawing;
using System.Windows.Forms;
using EcCore;

namespace Evmenex.DMC.IDE.EtherCAT
{
    /// <summary>
    /// The rename dialog: edits the slave's display name; an empty name is not taken.
    /// </summary>
    public class RenameForm : Form
    {
        private EcSlave _Slave;
        private TextBox _Name = new TextBox { Location = new Point(12, 12), Width = 340 };
        /// <summary>
        /// OK has no DialogResult, so a click or Enter closes the dialog only through Rename, after
        /// the name has been checked.
        /// </summary>
        private Button _OK = new Button { Text = "确定", Location = new Point(196, 44) };
        private Button _Cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(277, 44) };

        public RenameForm(EcSlave slave)
        {
            _Slave = slave;
            Text = "重命名";
            ClientSize = new Size(364, 80);
            Controls.AddRange(new Control[] { _Name, _OK, _Cancel });
            AcceptButton = _OK;
            CancelButton = _Cancel;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            _Name.Text = slave.DisplayName;
            // Enabling is updated only when the text changes, so OK starts enabled even when
            // DisplayName is empty; the check in Rename still refuses an empty name.
            _Name.TextChanged += (s, e) => _OK.Enabled = _Name.Text.Trim().Length > 0;
            _OK.Click += (s, e) => Rename();
        }

        private void Rename()
        {
            string name = _Name.Text.Trim();
            if (name.Length == 0)
                return;
            // The trimmed text is written to Name, not DisplayName; for example, "  Axis1 " is
            // saved as "Axis1".
            _Slave.Name = name;
            DialogResult = DialogResult.OK;
        }
    }
}
