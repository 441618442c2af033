/*
 * Lists the current slave's process-data variables in a table that fills the tab, with name,
 * direction, data type, bit offset and bit size. SetSlave clears and refills the table on every
 * call, and a null slave leaves it empty. Rows carry no tag.
 */
using System.Windows.Forms;
using EcCore;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Slave
{
    public class SlaveVariablesTabControl : SlaveTabPageControl
    {
        private ListView listView_vars = new ListView();

        public SlaveVariablesTabControl()
        {
            listView_vars.View = View.Details;
            listView_vars.FullRowSelect = true;
            listView_vars.Dock = DockStyle.Fill;
            listView_vars.Columns.Add("名称", 260);
            listView_vars.Columns.Add("方向", 60);
            listView_vars.Columns.Add("数据类型", 90);
            listView_vars.Columns.Add("偏移(位)", 80);
            listView_vars.Columns.Add("大小(位)", 80);
            Controls.Add(listView_vars);
        }

        internal override void SetSlave(EcSlave slave)
        {
            base.SetSlave(slave);
            listView_vars.Items.Clear();
            if (slave == null)
                return;
            foreach (EcSlaveCfgVariables.Variable v in slave.VariablesData.Variables)
            {
                listView_vars.Items.Add(new ListViewItem(new string[] { v.FullName, v.IsInput ? "输入" : "输出", v.DataType, v.Offset.ToString(), v.Size.ToString() }));
            }
        }
    }
}
