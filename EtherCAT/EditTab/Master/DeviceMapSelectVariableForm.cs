/*
 * Provides a dialog that lists the variables of one slave in the direction given by VarType, each
 * shown as "name (size bit)". Slave, VarType and any preset Variable must be set before the form
 * loads, because the list is built in OnLoad.
 */
using System.Windows.Forms;
using EcCore;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Master
{
    public class DeviceMapSelectVariableForm : Form
    {
        public enum VarTypes
        {
            In,
            Out,
        }

        private ListBox _List = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private EcSlaveCfgVariables.Variable _Variable = null;

        public DeviceMapSelectVariableForm()
        {
            Text = "选择映射变量";
            DeviceMapSelectSlaveForm.InitDialog(this, _List);
            _List.DoubleClick += (s, e) => { if (_List.SelectedItem != null) DialogResult = DialogResult.OK; };
        }

        public EcSlave Slave { get; set; }

        public VarTypes VarType { get; set; } = VarTypes.In;

        public EcSlaveCfgVariables.Variable Variable
        {
            // With no selection, the preset variable is returned unchanged.
            get { return _List.SelectedItem is DeviceMapSelectSlaveForm.Item it ? (EcSlaveCfgVariables.Variable)it.Value : _Variable; }
            set { _Variable = value; }
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            _List.Items.Clear();
            if (Slave == null)
                return;
            foreach (EcSlaveCfgVariables.Variable v in Slave.VariablesData.Variables)
            {
                // The In direction lists input variables, and the Out direction lists all the
                // others.
                if (v.IsInput == (VarType == VarTypes.In))
                {
                    _List.Items.Add(new DeviceMapSelectSlaveForm.Item(string.Format("{0} ({1} bit)", v.Name, v.Size), v));
                    // The preset is matched by FullName, so a different object for the same
                    // variable is still preselected.
                    if (_Variable != null && v.FullName == _Variable.FullName)
                        _List.SelectedIndex = _List.Items.Count - 1;
                }
            }
        }
    }
}
