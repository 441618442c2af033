/*
 * Edits the device's settings in a property grid.
 */
using System.Windows.Forms;
using EcCore;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Master
{
    public class MasterAdvancedOptionsTabControl : MasterTabPageControl
    {
        private PropertyGrid _Grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };

        public MasterAdvancedOptionsTabControl()
        {
            Controls.Add(_Grid);
            // Each edited property is written back to the device settings immediately.
            _Grid.PropertyValueChanged += (s, e) => Device.SettingsData.Write(Device.SettingsData.Settings, false);
        }

        internal override void SetDevice(EcDevice dev)
        {
            base.SetDevice(dev);
            _Grid.SelectedObject = dev == null ? null : dev.SettingsData.Settings;
        }
    }
}
