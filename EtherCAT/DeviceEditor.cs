/*
 * Hosts the EtherCAT editing panel and the modal dialog that scans a device. DeviceEditor stacks a
 * master tab control and a slave tab control, hands the same EtherCATContext to both, brings one
 * to the front when a device or slave is chosen, and re-raises the master control's DeviceSelected
 * event. ScanDeviceForm starts a local EtherCATServer on load, except for the DMCE5264 controller.
 * It then writes the connection address into the device's remote-system settings and runs Scan on
 * a thread-pool thread. That thread opens the remote side, connects, chooses scan flags from the
 * master's state and version, scans, refreshes addresses and disconnects. The result goes back to
 * the UI thread, which sets DialogResult and closes the form; until then any other close is
 * cancelled.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Evmenex.DMC.IDE.EtherCAT.EditTab;
using Evmenex.DMC.IDE.EtherCAT.EditTab.Slave;
using Evmenex.DMC.IDE.EtherCAT.EditTab.Master;
using EcEniEngine;
using DY.Core.Forms;
using EcCore;
using Evmenex.DMC.IDE.Motion;


namespace Evmenex.DMC.IDE.EtherCAT
{
    /// <summary>
    /// Panel that shows either the master or the slave editor; both occupy the same area, so the
    /// one last brought to front is the one visible.
    /// </summary>
    public class DeviceEditor : UserControl
    {
        /// <summary>
        /// Only assigned through SetExplorer, and only passed on to the master tab control.
        /// </summary>
        private EtherCATTreeView _Explorer = null;
        private EtherCATContext _Context = null;

        public DeviceEditor()
        {
            InitializeComponent();
        }

        private void DeviceEditor_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 当界面设备被选中时发生该事件
        /// </summary>
        public event EventHandler DeviceSelected;
        /// <summary>
        /// 发生DeviceSelected事件
        /// </summary>
        protected void OnDeviceSelected(Object obj)
        {
            // The event is raised with the selected object as sender and null EventArgs, so
            // handlers must read the sender rather than the args.
            if (this.DeviceSelected != null)
            {
                this.DeviceSelected(obj, null);
            }
        }

        /// <summary>
        /// 获取资源管理器
        /// </summary>
        public EtherCATTreeView Explorer
        {
            get
            {
                return _Explorer;
            }
        }

        public EtherCATContext Context
        {
            get { return _Context; }
            // Assigning here pushes the same context into both tab controls, so callers need to
            // set it once rather than per control.
            set
            {
                _Context = value;

                this.masterTabControl1.Context = _Context;
                slaveTabControl1.Context = _Context;
            }
        }

        internal void SetExplorer(EtherCATTreeView exp)
        {
            _Explorer = exp;

            this.masterTabControl1.SetExplorer(exp);
        }

        /// <summary>
        /// Brings the master editor over the slave editor before loading the device into it.
        /// </summary>
        internal void SetDevice(EcDevice dev)
        {
            this.masterTabControl1.BringToFront();
            this.masterTabControl1.SetDevice(dev);
        }

        /// <summary>
        /// Counterpart of SetDevice: shows the slave editor and loads the given slave.
        /// </summary>
        internal void SetSlave(EcSlave sla)
        {
            this.slaveTabControl1.BringToFront();
            this.slaveTabControl1.SetSlave(sla);
        }

        internal void RefreshCycleTime()
        {
            this.masterTabControl1.RefreshCycleTime();
        }

        /// <summary>
        /// Forwards the master control's selection upward, keeping the master control's sender as
        /// the selected object.
        /// </summary>
        private void masterTabControl1_DeviceSelected(object sender, EventArgs e)
        {
            OnDeviceSelected(sender);
        }

        internal void RefreshCycleTimeUI()
        {
            this.masterTabControl1.SetCycDevice();
        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private MasterTabControl masterTabControl1;
        private SlaveTabControl slaveTabControl1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both tab controls are added to the same Controls collection; the slave control is added
        /// first, so the master control starts on top.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceEditor));
            this.masterTabControl1 = new MasterTabControl();
            this.slaveTabControl1 = new SlaveTabControl();
            this.SuspendLayout();
            // 
            // masterTabControl1
            // 
            resources.ApplyResources(this.masterTabControl1, "masterTabControl1");
            this.masterTabControl1.Context = null;
            this.masterTabControl1.Name = "masterTabControl1";
            this.masterTabControl1.DeviceSelected += new System.EventHandler(this.masterTabControl1_DeviceSelected);
            // 
            // slaveTabControl1
            // 
            resources.ApplyResources(this.slaveTabControl1, "slaveTabControl1");
            this.slaveTabControl1.Context = null;
            this.slaveTabControl1.Name = "slaveTabControl1";
            // 
            // DeviceEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.slaveTabControl1);
            this.Controls.Add(this.masterTabControl1);
            this.Name = "DeviceEditor";
            this.Load += new System.EventHandler(this.DeviceEditor_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// Modal dialog that performs one device scan in the background and reports success through
    /// DialogResult.
    /// </summary>
    public class ScanDeviceForm : System.Windows.Forms.Form
    {
        #region
        EtherCATServer _Server = null;
        EcDevice _Device = null;
        EtherCATContext _Context = null;
        /// <summary>
        /// Static, so the flags are shared by every ScanDeviceForm instance and reset by each Load.
        /// </summary>
        public static bool _DeviceConnected = false;
        public static bool _DeviceOpen = false;

        string _LastError = null;
        /// <summary>
        /// Guard read by ScanDeviceForm_FormClosing; only CloseForm and the worker's completion
        /// callback set it.
        /// </summary>
        bool _IsCloseForm = false;
        #endregion

        /// <summary>
        /// Reads the device from the context at construction, so a device assigned to the context
        /// later is not used by this form.
        /// </summary>
        public ScanDeviceForm(EtherCATContext context)
        {
            InitializeComponent();

            _Context = context;
            _Device = _Context.Device;
        }

        /// <summary>
        /// Resets the context's scan flag to true before anything else, so Scan can tell whether it
        /// turned false during this run.
        /// </summary>
        private void ScanDeviceForm_Load(object sender, EventArgs e)
        {
            //当用户点击扫描从站的时候，是OK的，所以就要开启这边的检查，然后如果这边是有问题的，那么就可以抛出不可以扫描
            _Context.IsScanSucess = true;

            _Server = new EtherCATServer(_Context);
            _DeviceOpen = false;
            _DeviceConnected = false;

            //新开卡不需要扫描，跳过
            if (_Context.Motion is MotionControllerDMCE5264)
            {
            }
            else
            {
                if (!_Server.Start())
                {
                    MessageBoxEx.ShowErrorMessage(AppGlobal.GetTransText("无法启动本地通讯服务!"));
                    //当扫描窗口启动监听服务器，出现未知异常时，由于存在异步问题，因此不可以直接关闭扫描窗口
                    CloseForm();
                    return;
                }
            }

            // With no device, no connection settings are written and Scan returns false at once,
            // closing the dialog with Cancel.
            if (_Device != null)
            {
                string str_ip = _Server.IP;
                string str_port = _Server.Port.ToString();

                //升级为新开卡
                if (_Context.Motion is MotionControllerDMCE5264)
                {
                    // For the DMCE5264 the card's own address and port replace the local server's values.
                    str_ip = EtherCATServer.RemoteIP;
                    // The DMCE5264 branch replaces the local server's address with
                    // EtherCATServer.RemoteIP and this fixed port.
                    str_port = "6000";
                }

                _Device.SettingsData.Settings.Mode = EcDeviceCfgSettings.MasterMode.Expert;
                _Device.Emi.RemoteSystemGrp["IPAddress"].Value = str_ip;
                _Device.Emi.RemoteSystemGrp["Port"].Value = str_port;
                _Device.Emi.RemoteSystemGrp["MasterInstance"].Value = "0";//默认为第1个Master实例
            }

            //后台扫描
            ThreadPool.QueueUserWorkItem(delegate(object a)
            {
                // Runs on a thread-pool thread, so Scan and the server shutdown do not block the
                // UI thread while the label is shown.
                bool res = false;

                res = Scan();

                if (_Context.Motion is MotionControllerDMCE5264)
                {
                }
                else
                {
                    _Server.Stop();
                }

                try
                {
                    // Form members and dialogs must be touched on the UI thread; any exception
                    // raised by Invoke is caught and ignored here.
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        if (!string.IsNullOrEmpty(_LastError))
                        {
                            MessageBoxEx.ShowErrorMessage(_LastError);
                        }

                        // Allowed before DialogResult is set, since a modal form may close as soon
                        // as it is (Mono does), and a cancelled close would drop the result.
                        _IsCloseForm = true;
                        if (!res)
                        {
                            this.DialogResult = DialogResult.Cancel;
                        }
                        else
                        {
                            this.DialogResult = DialogResult.OK;
                        }

                        CloseForm();//关闭
                    }));
                }
                catch (Exception)
                {

                }
            });

        }

        /// <summary>
        /// Asks the controller to begin a scan, then reads scan data five times into a fresh
        /// 1024-byte buffer whose contents are discarded; any non-success result returns false.
        /// </summary>
        private bool OpenRemote()
        {
            MotionControllerBase _Motion = _Context.Motion;

            if (_Motion == null) return false;

            MotionControllerResult res = _Motion.EtherCATBeginScan();
            if (res != MotionControllerResult.SUCCESS)
            {
                return false;
            }

            for (int i = 0; i < 5; i++)
            {
                byte[] btConfigPkt = new byte[1024];
                res = _Motion.EtherCATReadScanData(ref btConfigPkt);
                if (res != MotionControllerResult.SUCCESS)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true only when the device connects (if needed), the scan call succeeds and the
        /// context flag stays true; every failure after connecting disconnects and leaves a message
        /// in _LastError.
        /// </summary>
        private bool Scan()
        {
            //先做连接 因为这边的设备已经添加到这边了，所以这边可以直接开启了
            bool res = false;

            if (_Device == null) return false;

            // An already connected device skips both the remote open and Connect and goes straight
            // to the scan.
            if (!_Device.IsConnected)
            {
                //新开卡不需要打开设备
                if (_Context.Motion is MotionControllerDMCE5264)
                {
                }
                else
                {
                    _DeviceOpen = OpenRemote();
                    if (!_DeviceOpen)//若返回失败
                    {
                        // The local server is stopped here and again by the worker after Scan
                        // returns.
                        _Server.Stop();
                        return false;
                    }
                }

                res = _Device.Connect();//添加设备
                if (!res)
                {
                    _LastError = AppGlobal.GetTransText("\r\n无法连接到远程设备!                                       \r\n\r\n") +
                        AppGlobal.GetTransText("可能原因:\r\n") +
                        AppGlobal.GetTransText("1,驱动器报警需要重新上电;\r\n") +
                        AppGlobal.GetTransText("2,驱动器未找到;\r\n\r\n") +
                        AppGlobal.GetTransText("解决方法:\r\n") +
                        AppGlobal.GetTransText("1,驱动器断电重启,重新扫描从站;\r\n") +
                        AppGlobal.GetTransText("2,控制卡热复位,重新扫描从站;\r\n") +
                        AppGlobal.GetTransText("3,手动添加配置下载从站信息;\r\n");
                    _Device.Disconnect();
                    return false;
                }
            }

            bool b_upload = true;
            bool b_IsErrorFromClearAll = false;
            if (_Device.GetConfigCheckSum() != 0 || ((int)_Device.GetMasterState() >= 2 && _Device.AreAllSlavesInMasterState()))
            {
                b_upload = false;
                b_IsErrorFromClearAll = true;
            }
            else if (_Device.IsMasterVersionSmaller("02.04.02.07", true))
            {
                b_upload = false;
                b_IsErrorFromClearAll = true;
            }
            else if (_Device.IsMasterVersionSmaller("02.05.01.00", true))
            {
                if ((int)_Device.GetMasterState() > 0)
                {
                    b_upload = false;
                    b_IsErrorFromClearAll = true;
                }
            }
            // The context flag is checked both before and after Device.Scan, so a false value seen
            // at either point ends the run with the network error.
            if (_Context.IsScanSucess == false)
            {
                _LastError = AppGlobal.GetTransText("\r\n扫描设备失败!                     \r\n\r\n") +
                    AppGlobal.GetTransText("请检查网络连接\r\n");
                _Device.Disconnect();
                return false;
            }
            res = _Device.Scan(b_upload, b_IsErrorFromClearAll);
            if (_Context.IsScanSucess == false)
            {
                _LastError = AppGlobal.GetTransText("\r\n扫描设备失败!                     \r\n\r\n") +
                    AppGlobal.GetTransText("请检查网络连接\r\n");
                _Device.Disconnect();
                return false;
            }
            // Reset to true only after the post-scan check, so the next run starts from a passing
            // state.
            _Context.IsScanSucess = true;
            if (!res)
            {
                _LastError = AppGlobal.GetTransText("\r\n扫描设备失败!                     \r\n\r\n") +
                    AppGlobal.GetTransText("请检查网络连接\r\n");
                // Addresses are refreshed even on failure, but defaults are only applied on
                // success.
                _Context.UpdateAddress();//扫描失败情况下仍然进入属性窗口
                _Device.Disconnect();
                return false;
            }

            _Context.UpdateAddress();//刷新 控制器显示地址(拨码，Lable地址，Alias地址)
            _Context.UpdateDefault();
            // The device is disconnected after a successful scan as well, so each scan leaves it
            // disconnected.
            _Device.Disconnect();
            return true;
        }

        /// <summary>
        /// Setting the guard before Close lets ScanDeviceForm_FormClosing allow this close.
        /// </summary>
        private void CloseForm()
        {
            _IsCloseForm = true;
            this.Close();
        }

        /// <summary>
        /// Cancels every close not requested through the guard, such as the window's close button
        /// while the scan is still running.
        /// </summary>
        private void ScanDeviceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_IsCloseForm)
            {
                e.Cancel = true;
            }
        }

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanDeviceForm));
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ScanDeviceForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ScanDeviceForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScanDeviceForm_FormClosing);
            this.Load += new System.EventHandler(this.ScanDeviceForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
