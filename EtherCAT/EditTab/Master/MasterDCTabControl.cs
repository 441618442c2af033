/*
 * Connects a device's distributed clock settings to this page in both directions. SetDevice copies
 * the clock adjustment mode and three option flags into the radio buttons and check boxes. Each
 * control's change handler writes its field back through Device.SettingsData.Write. While
 * SetDevice fills the controls, _IsInit is set so the change events raised by those assignments do
 * not write the values back. The clock adjustment panel is disabled when the device's
 * "ClockAdjustment" group is marked Fixed, and every handler returns early while no device is set.
 */
using System;
using System.Windows.Forms;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Master
{
    public partial class MasterDCTabControl : MasterTabPageControl
    {
        public MasterDCTabControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True only while SetDevice is filling the controls; every change handler tests it first
        /// and returns.
        /// </summary>
        bool _IsInit = false;

        private void MasterDCTabControl_Load(object sender, EventArgs e)
        {
        }

        internal override void SetDevice(EcCore.EcDevice dev)
        {
            base.SetDevice(dev);

            _IsInit = true;
            if (dev != null)
            {
                EcCore.EcDeviceCfgSettings.DeviceSettings ds = dev.SettingsData.Settings;
                // A DcMode other than the two cases leaves both radio buttons as they were.
                switch (ds.DcMode)
                { 
                    case EcCore.EcDeviceCfgSettings.SettingsDcMode.MasterShift:
                        this.radioButton_MasterShift.Checked = true;
                        break;
                    case EcCore.EcDeviceCfgSettings.SettingsDcMode.BusShift:
                        this.radioButton_BusShift.Checked = true;
                        break;
                }

                this.checkBox_ContinuousRunTimeMeasuring.Checked = ds.ContinuousRunTimeMeasuring;
                this.checkBox_SyncWindowMonitoringActive.Checked = ds.SyncWindowMonitoring;
                this.checkBox_SystemTime64BitActive.Checked = ds.SystemTime64Bit;
                panel1.Enabled = !dev.Emi.DcGrp["ClockAdjustment"].Fixed;
            }
            // Cleared after filling, so later edits by the user reach the handlers and are
            // written.
            _IsInit = false;
        }

        private void radioButton_MasterShift_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsInit) return;
            if (Device == null) return;
            // Unchecking a radio button also raises CheckedChanged, so this test lets only the
            // newly selected button write; switching from bus shift to master shift therefore
            // produces one write, not two.
            if (this.radioButton_MasterShift.Checked)
            {
                // Read, modify, write: only DcMode is changed before the settings are passed back
                // to Write.
                EcCore.EcDeviceCfgSettings.DeviceSettings ds = Device.SettingsData.Settings;
                ds.DcMode = EcCore.EcDeviceCfgSettings.SettingsDcMode.MasterShift;
                Device.SettingsData.Write(ds, false);
            }
        }

        private void radioButton_BusShift_CheckedChanged(object sender, EventArgs e)
        {
             if (_IsInit) return;
            if (Device == null) return;
            if (this.radioButton_BusShift.Checked)
            {
                EcCore.EcDeviceCfgSettings.DeviceSettings ds = Device.SettingsData.Settings;
                ds.DcMode = EcCore.EcDeviceCfgSettings.SettingsDcMode.BusShift;
                Device.SettingsData.Write(ds, false);
            }
        }

        /// <summary>
        /// Unlike the radio handlers, this writes on both checking and unchecking, storing the
        /// box's current state.
        /// </summary>
        private void checkBox_ContinuousRunTimeMeasuring_CheckedChanged(object sender, EventArgs e)
        {
             if (_IsInit) return;
            if (Device == null) return;
            {
                EcCore.EcDeviceCfgSettings.DeviceSettings ds = Device.SettingsData.Settings;
                ds.ContinuousRunTimeMeasuring = this.checkBox_ContinuousRunTimeMeasuring.Checked;
                Device.SettingsData.Write(ds, false);
            }
        }

        private void checkBox_SyncWindowMonitoringActive_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsInit) return;
            if (Device == null) return;
            {
                EcCore.EcDeviceCfgSettings.DeviceSettings ds = Device.SettingsData.Settings;
                ds.SyncWindowMonitoring = this.checkBox_SyncWindowMonitoringActive.Checked;
                Device.SettingsData.Write(ds, false);
            }
        }

        private void checkBox_SystemTime64BitActive_CheckedChanged(object sender, EventArgs e)
        {
            if (_IsInit) return;
            if (Device == null) return;
            {
                EcCore.EcDeviceCfgSettings.DeviceSettings ds = Device.SettingsData.Settings;
                ds.SystemTime64Bit = this.checkBox_SystemTime64BitActive.Checked;
                Device.SettingsData.Write(ds, false);
            }
        }
    }
}
