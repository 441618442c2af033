/*
 * Shows the current device's main settings as name/value rows: name, description, mode, cycle
 * time, DC mode, slave count and maximum slave count. SetDevice rebuilds the rows on every call,
 * and a null device leaves the table empty.
 */
using System.Windows.Forms;
using EcCore;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Master
{
    public class MasterPropertiesTabControl : MasterTabPageControl
    {
        private ListView _List;

        public MasterPropertiesTabControl()
        {
            _List = AddListView("属性", "值");
            _List.Columns[1].Width = 300;
        }

        internal override void SetDevice(EcDevice dev)
        {
            base.SetDevice(dev);
            _List.Items.Clear();
            if (dev == null)
                return;
            EcDeviceCfgSettings.DeviceSettings ds = dev.SettingsData.Settings;
            AddRow(_List, null, "名称", dev.Name);
            AddRow(_List, null, "描述", dev.Emi.Description);
            AddRow(_List, null, "模式", ds.Mode);
            AddRow(_List, null, "周期(us)", ds.CycleTimeUs);
            AddRow(_List, null, "DC模式", ds.DcMode);
            AddRow(_List, null, "从站数量", dev.Slaves.Count);
            AddRow(_List, null, "最大从站数量", dev.Emi.MasterGrp["MaxSlaveCount"].Value);
        }
    }
}
