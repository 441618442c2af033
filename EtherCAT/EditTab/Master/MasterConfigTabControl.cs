/*
 * Shows one of seven device-map lists of the loaded configuration and lets the user add or edit
 * entries of the IO lists through a modal dialog. The combo box index picks the list: SelectedMap
 * maps it onto the seven collections of Context.Config.DeviceMap in the same order as MapNames, so
 * the two arrays must stay aligned. SetDevice, a change of selection and an accepted dialog all
 * end in RefreshList. RefreshList rebuilds the rows and turns the buttons on only for IO
 * collections.
 */
using System;
using System.Windows.Forms;
using EcCore;
using Evmenex.DMC.IDE.EtherCAT.Env;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Master
{
    public class MasterConfigTabControl : MasterTabPageControl
    {
        private static readonly string[] MapNames = { "轴映射", "数字输入", "数字输出", "模拟输入", "模拟输出", "寄存器输入", "寄存器输出" };
        private ComboBox _Maps = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150, Location = new System.Drawing.Point(3, 4) };
        private Button _Add = new Button { Text = "添加", Location = new System.Drawing.Point(160, 3) };
        private Button _Edit = new Button { Text = "编辑", Location = new System.Drawing.Point(240, 3) };
        private ListView _List;

        public MasterConfigTabControl()
        {
            _List = AddListView("序号", "映射类型", "从站地址", "从站名称", "变量", "数量");
            Panel top = new Panel { Dock = DockStyle.Top, Height = 30 };
            top.Controls.AddRange(new Control[] { _Maps, _Add, _Edit });
            Controls.Add(top);
            _Maps.Items.AddRange(MapNames);
            _Maps.SelectedIndexChanged += (s, e) => RefreshList();
            _Add.Click += (s, e) => EditItem(false);
            _Edit.Click += (s, e) => EditItem(true);
            _List.DoubleClick += (s, e) => EditItem(true);
        }

        public EtherCATDeviceMapCollectionBase SelectedMap
        {
            get
            {
                if (Context == null || _Maps.SelectedIndex < 0)
                    return null;
                EtherCATDeviceMap map = Context.Config.DeviceMap;
                // Order must match MapNames, from AxisMap at index 0 to RegOutMap at index 6.
                EtherCATDeviceMapCollectionBase[] maps = { map.AxisMap, map.IOInMap, map.IOOutMap, map.AdcInMap, map.AdcOutMap, map.RegInMap, map.RegOutMap };
                return maps[_Maps.SelectedIndex];
            }
        }

        public ListView List { get { return _List; } }

        internal override void SetDevice(EcDevice dev)
        {
            base.SetDevice(dev);
            // On the first device the box starts at index 1 (IOInMap). Setting the index raises
            // SelectedIndexChanged, which refreshes the list, so the else branch only covers a
            // device change with the index unchanged.
            if (_Maps.SelectedIndex < 0)
                _Maps.SelectedIndex = 1;
            else
                RefreshList();
        }

        public void RefreshList()
        {
            _List.Items.Clear();
            EtherCATDeviceMapCollectionBase items = SelectedMap;
            // A null map also disables both buttons, because null is not an IO collection.
            _Add.Enabled = _Edit.Enabled = items is EtherCATDeviceIOMapCollection;
            if (items == null)
                return;
            for (int i = 0; i < items.Count; i++)
            {
                EtherCATDeviceMapBase m = items[i];
                EtherCATDeviceIOMap io = m as EtherCATDeviceIOMap;
                EtherCATDeviceRegMap reg = m as EtherCATDeviceRegMap;
                // Only IO and register entries carry a variable name; any other entry shows an
                // empty cell.
                object var = io != null ? io.VarName : reg != null ? reg.VarName : "";
                // The count column shows IONum for IO entries, DataSize for register entries and
                // SubAddress otherwise. The casts to object give the nested conditional one result
                // type.
                object num = io != null ? (object)io.IONum : reg != null ? (object)reg.DataSize : m.SubAddress;
                AddRow(_List, m, i, m.MapType, m.Address, m.DeviceName, var, num);
            }
        }

        /// <summary>
        /// Opens DeviceMapIOEditForm modally: for the selected entry, or (add) to insert before the
        /// selected entry, or append when none is selected.
        /// </summary>
        public void EditItem(bool edit)
        {
            // Only IO collections can be edited; any other map leaves without a dialog.
            EtherCATDeviceIOMapCollection items = SelectedMap as EtherCATDeviceIOMapCollection;
            if (items == null)
                return;
            // Only the first selected row counts, and its Tag must be an IO entry, or the
            // selection is treated as empty.
            EtherCATDeviceIOMap sel = _List.SelectedItems.Count > 0 ? _List.SelectedItems[0].Tag as EtherCATDeviceIOMap : null;
            if (edit && sel == null)
                return;
            // Adding passes the position of the selected entry in the collection, or -1 with no
            // selection: with the third entry selected, the dialog gets 2.
            DeviceMapIOEditForm dlg = edit ? new DeviceMapIOEditForm(Context, items, sel)
                : new DeviceMapIOEditForm(Context, items, sel == null ? -1 : items.IndexOf(sel));
            // The rows are rebuilt only after OK; a cancelled dialog leaves them untouched.
            if (dlg.ShowDialog() == DialogResult.OK)
                RefreshList();
        }
    }
}
