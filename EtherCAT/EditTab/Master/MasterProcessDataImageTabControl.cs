/*
 * Lists the process-data variables of all slaves of the current device, slave after slave, with
 * direction, bit offset, bit length and data type. Each SetDevice call clears the table first, and
 * a null device leaves it empty.
 */
using System.Windows.Forms;
using EcCore;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Master
{
    public class MasterProcessDataImageTabControl : MasterTabPageControl
    {
        private ListView _List;

        public MasterProcessDataImageTabControl()
        {
            _List = AddListView("变量", "方向", "偏移(bit)", "位长", "数据类型");
            _List.Columns[0].Width = 300;
        }

        internal override void SetDevice(EcDevice dev)
        {
            base.SetDevice(dev);
            _List.Items.Clear();
            if (dev == null)
                return;
            foreach (EcSlave s in dev.Slaves)
            {
                foreach (EcSlaveCfgVariables.Variable v in s.VariablesData.Variables)
                {
                    AddRow(_List, v, v.FullName, v.IsInput ? "输入" : "输出", v.Offset, v.Size, v.DataType);
                }
            }
        }
    }
}
