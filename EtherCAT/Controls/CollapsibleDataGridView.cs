using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Evmenex.DMC.IDE.EtherCAT.Controls
{
    /// <summary>
    /// The drive parameter grid: shows one group of _DriverParamList with a check box and an
    /// editable value per row.
    /// </summary>
    public class CollapsibleDataGridView : UserControl
    {
        public List<DriverParamItem> _DriverParamList = new List<DriverParamItem>();
        private DataGridView _Grid = new DataGridView();

        public CollapsibleDataGridView()
        {
            _Grid.Dock = DockStyle.Fill;
            _Grid.AutoGenerateColumns = false;
            _Grid.AllowUserToAddRows = false;
            _Grid.AllowUserToDeleteRows = false;
            _Grid.RowHeadersVisible = false;
            _Grid.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "CheckState", HeaderText = "", Width = 30 });
            AddColumn("Number", "编号", true);
            AddColumn("Name", "名称", true);
            AddColumn("DataValue", "值", false);
            AddColumn("MinValue", "最小值", true);
            AddColumn("MaxValue", "最大值", true);
            AddColumn("DefaultValue", "默认值", true);
            AddColumn("Unit", "单位", true);
            Controls.Add(_Grid);
        }

        private void AddColumn(string property, string header, bool readOnly)
        {
            _Grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = property, HeaderText = header, ReadOnly = readOnly });
        }

        /// <summary>
        /// Shows the parameters of a group; the group is the first number in the parameter's
        /// Number ("P02-05" is in group 2), and a group that is not a number shows every parameter.
        /// With setCheck the shown parameters take the check state.
        /// </summary>
        public void ShowParamGroup(string group, bool setCheck, bool check)
        {
            List<DriverParamItem> items = int.TryParse(group, out int id)
                ? _DriverParamList.Where(p => int.TryParse(new string((p.Number ?? "").SkipWhile(c => !char.IsDigit(c)).TakeWhile(char.IsDigit).ToArray()), out int g) && g == id).ToList()
                : _DriverParamList.ToList();
            if (setCheck)
                items.ForEach(p => p.CheckState = check);
            _Grid.DataSource = new BindingList<DriverParamItem>(items);
        }
    }
}
