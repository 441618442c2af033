/*
 * Fills a combo box with the description of each EMI in EmiManager.Emis, in list order, so a combo
 * index is also a list index. Picking an entry copies its description into the name box. After OK
 * the caller reads the chosen EcEmi through Emi and the trimmed name through EmiName.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EcCore;

namespace Evmenex.DMC.IDE.EtherCAT
{
    /// <summary>
    /// The add-master dialog: picks a master description (EMI) and a name for it.
    /// </summary>
    public class MasterAddForm : Form
    {
        private ComboBox _Emis = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 12), Width = 340 };
        private TextBox _Name = new TextBox { Location = new Point(12, 42), Width = 340 };
        private List<EcEmi> _EmiList;

        public MasterAddForm(EcAppInstance app)
        {
            Text = "添加主站";
            // Keeps the same list the combo is filled from, so SelectedIndex maps straight to an
            // EcEmi.
            _EmiList = app.EmiManager.Emis;
            foreach (EcEmi emi in app.EmiManager.Emis)
                _Emis.Items.Add(emi.Description);
            // A selection change overwrites any name the user has typed.
            _Emis.SelectedIndexChanged += (s, e) => _Name.Text = Emi.Description;
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(196, 74) };
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(277, 74) };
            Controls.AddRange(new Control[] { _Emis, _Name, ok, cancel });
            ClientSize = new Size(364, 110);
            AcceptButton = ok;
            CancelButton = cancel;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            // Setting index 0 raises SelectedIndexChanged, which fills in the name. With no EMIs
            // the index stays -1, and Emi returns null.
            if (_Emis.Items.Count > 0)
                _Emis.SelectedIndex = 0;
        }

        public EcEmi Emi { get { return _Emis.SelectedIndex < 0 ? null : _EmiList[_Emis.SelectedIndex]; } }

        public string EmiName { get { return _Name.Text.Trim(); } }
    }
}
