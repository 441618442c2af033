/*
 * Tab form for editing and deploying the EtherCAT bus configuration of one motion controller,
 * built around a shared EtherCATContext that supplies the controller, configuration, tree view and
 * main form. Toolbar buttons lead to export, download, warm reset and initial reset. Export writes
 * an .eni file and a sibling .ini file. Download runs two thread-pool work items: one sends cycle
 * time, ENI and settings in sequence, and the other polls progress while _IsDownload stays true.
 * Updates from worker threads and from context events reach the UI through Invoke.
 */
using System;
using System.Windows.Forms;

using System.Threading;
using System.IO;

using Evmenex.DMC.IDE.EtherCAT.Env;
using Evmenex.DMC.IDE.Util;
using Evmenex.DMC.IDE.Motion;
using Evmenex.DMC.IDE.EtherCAT.EditTab;

using DY.Core.Forms;

namespace Evmenex.DMC.IDE.EtherCAT
{
    public partial class EtherCATConfigForm : TabForm
    {
        /// <summary>
        /// Public field that backs the protected Context property; it is assigned once, in the
        /// constructor.
        /// </summary>
        public EtherCATContext _Context = null;
        protected EtherCATContext Context
        {
            get { return _Context; }
        }

        public event EventHandler SlaveChanged;
        /// <summary>
        /// Raises SlaveChanged with a null sender and null args, so handlers cannot use either.
        /// </summary>
        internal void OnSlaveChanged()
        {
            if (SlaveChanged != null)
            {
                SlaveChanged(null, null);
            }
        }

        /// <summary>
        /// Blocks overlapping downloads and is also the loop condition that ends the progress
        /// poller. Every outcome clears it before reporting.
        /// </summary>
        bool _IsDownload = false;

        public EtherCATConfigForm(EtherCATContext context)
        {
            InitializeComponent();
            _Context = context;
            // The controller's name goes into the tab caption only when a controller is attached;
            // otherwise TabText is left unchanged.
            if (_Context.Motion != null)
            {
                TabText = string.Format("EtherCAT总线配置 {0}", _Context.Motion.Name);
            }
            // The handler uses Invoke, so the tree refresh also runs on the UI thread when the
            // event is raised from a worker thread.
            _Context.SlaveChanged += new EventHandler(EtherCATContext_SlaveChanged);
            deviceEditor1.Context = _Context;
            关闭所有ToolStripMenuItem.Visible = false;
        }

        private void EtherCATContext_SlaveChanged(object sender, EventArgs e)
        {
            try
            {
                // Invoke blocks until the refresh has run. Exceptions, such as those thrown when
                // the form's handle no longer exists, are swallowed.
                this.Invoke((MethodInvoker)(() =>
                {
                    _Context.TreeView.UpdateTreeView();
                }));
            }
            catch (Exception)
            {
            }
        }

        private void EtherCATConfigForm_Load(object sender, EventArgs e)
        {

        }

        private void EtherCATConfigForm_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        /// <summary>
        /// Writes two files from one save dialog: the ENI text to the chosen path, then the packed
        /// INI settings to the same folder and base name with an .ini extension. For example,
        /// choosing line1.eni also writes line1.ini beside it. Cancelling writes nothing.
        /// </summary>
        public void ExportConfig()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.Filter = "eni|*.eni";
            DialogResult result = saveFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                string file = saveFileDialog.FileName;

                string str = null;
                _Context.SaveEniData(ref  str);

                // FileMode.Create truncates an existing file, so no text from a longer earlier
                // file remains.
                FileStream fs = File.Open(file, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                StreamWriter sw = new StreamWriter(fs);
                sw.Write(str);
                sw.Close();
                fs.Close();

                EtherCATConfig config = _Context.Config;
                string str2 = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
                string file2 = Path.Combine(Path.GetDirectoryName(saveFileDialog.FileName), string.Format("{0}.ini", str2));

                EtherCATConfigPackge builder = new EtherCATConfigPackge();
                string INIConfig = builder.PackIni(_Context, _Context.Device);


                fs = File.Open(file2, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                sw = new StreamWriter(fs);
                sw.Write(INIConfig);
                sw.Close();
                fs.Close();
            }
        }
        
        /// <summary>
        /// Runs the controller checks, then starts the download. The method returns as soon as both
        /// work items are queued.
        /// </summary>
        public void DownloadConfig()
        {
            MotionControllerBase motion = _Context.Motion;
            if (motion != null) motion.IsConnected = true;

            if (motion == null)
            {
                FormHelper.ShowNeedConnectDialog();
                return;
            }
            else if (!motion.EtherCATFeature.Enabled)
            {
                FormHelper.ShowUnsupportDialog();
                return;
            }

            // A second call made while a download is running returns without any message.
            if (_IsDownload) return;
            _IsDownload = true;
            MotionControllerResult res = MotionControllerResult.Fail;
            EtherCATConfig config = _Context.Config;

            ProgressBegin();
            ProgressSet(0);

            // Worker sequence: set the cycle time, download the ENI, then download the INI
            // settings. The ENI result overwrites the cycle-time result, so only the two later
            // steps can stop the sequence.
            ThreadPool.QueueUserWorkItem((state) =>
            {
                res = motion.EtherCATSetCycleTime(config.Device.CycleTime);

                string str = null;
                _Context.SaveEniData(ref str);
                res = motion.EtherCATDownloadENI(str);
                if (res != MotionControllerResult.Success)
                {
                    _IsDownload = false;
                    try
                    {
                        // Each outcome clears _IsDownload first, which ends the polling loop, and
                        // then ends the progress bar and reports on the UI thread.
                        this.Invoke((MethodInvoker)(() =>
                        {
                            ProgressEnd();
                            FormHelper.ShowErrorMessage("ENI文件下载失败!");
                        }));
                    }
                    catch (Exception e)
                    {
                    }
                    return;
                }
                else
                {
                    EtherCATConfigPackge builder = new EtherCATConfigPackge();
                    string iniStr = builder.PackIni(_Context, _Context.Device);
                    res = motion.EtherCATDownloadSettings(iniStr);
                    if (res != MotionControllerResult.Success)
                    {
                        _IsDownload = false;
                        try
                        {
                            this.Invoke((MethodInvoker)(() =>
                            {
                                ProgressEnd();
                                FormHelper.ShowErrorMessage("映射文件下载失败!");
                            }));
                        }
                        catch (Exception e)
                        {
                        }
                        return;
                    }
                    else
                    {
                        _IsDownload = false;
                        try
                        {
                            this.Invoke((MethodInvoker)(() =>
                            {
                                ProgressEnd();
                                deviceEditor1.RefreshCycleTime();
                                FormHelper.ShowSystemMessage("配置文件下载成功,系统将自动重启复位!");
                                // On success, the project save is passed to WaitForm.Wait, and
                                // SystemReset then asks the main form for a warm reset.
                                WaitForm.Wait("正在保存工程文件,请等待...", (ar) =>
                                {
                                    _Context.SaveDefaultSolution();
                                });
                                SystemReset();
                            }));

                        }
                        catch (Exception e)
                        {
                        }
                        return;
                    }
                }
            });

            ThreadPool.QueueUserWorkItem((state) =>
                {
                    double progress = 0;
                    // Reads the controller's progress every 100 ms and shows it through the main
                    // form until the download worker clears the flag.
                    while (_IsDownload)
                    {
                        motion.GetProgress(ref progress);
                        try
                        {
                            this.Invoke((MethodInvoker)(() =>
                            {
                                ProgressSet(progress);
                            }));
                        }
                        catch (Exception) { }
                        Thread.Sleep(100);

                    }

                });

        }
        
        private void toolStripButton_download_Click(object sender, EventArgs e)
        {
            // DownloadConfig runs the same null and feature checks again.
            MotionControllerBase motion = _Context.Motion;//使用总线配置保存好的
            if (motion == null)
            {
                FormHelper.ShowNeedConnectDialog();
                return;
            }
            else if (!motion.EtherCATFeature.Enabled)
            {
                FormHelper.ShowUnsupportDialog();
                return;
            }

            DownloadConfig();
        }

        private void toolStripButton_reset_Click(object sender, EventArgs e)
        {
            // Both reset buttons ask for confirmation and do nothing when the user declines.
            if (!MessageBoxEx.ShowSystemQuestion("是否热复位系统?"))
            {
                return;
            }
            SystemReset();
        }

        private void toolStripButton__originalreset_Click(object sender, EventArgs e)
        {
            if (!MessageBoxEx.ShowSystemQuestion("是否初始复位系统?"))
            {
                return;
            }
            OriginalReset();
        }

        private void toolStripButton_export_Click(object sender, EventArgs e)
        {
            ExportConfig();
        }

        private void deviceEditor1_DeviceSelected(object sender, EventArgs e)
        {
            // The sender from the editor is passed unchanged to the tree view's SelectDevice.
            _Context.TreeView.SelectDevice(sender);
        }

        public void SetDevice(EcCore.EcDevice device)
        {
            deviceEditor1.SetDevice(device);
        }

        public void SetSlave(EcCore.EcSlave slave)
        {
            deviceEditor1.SetSlave(slave);
        }

        /// <summary>
        /// The progress helpers delegate to the context's main form, so download progress appears
        /// in that form's shared indicator.
        /// </summary>
        protected void ProgressBegin()
        {
            _Context.MainForm.ProgressBegin();
        }

        protected void ProgressEnd()
        {
            _Context.MainForm.ProgressEnd();
        }

        protected void ProgressSet(double progress)
        {
            _Context.MainForm.ProgressSet(progress);
        }

        public void SystemReset()
        {
            // Warm reset and initial reset both act on the context's controller through the main
            // form.
            _Context.MainForm.WarmReset(_Context.Motion);
        }
        public void OriginalReset()
        {
            _Context.MainForm.OriginalReset(_Context.Motion);
        }

        /// <summary>
        /// Overrides the base close handler so that only this form closes.
        /// </summary>
        public override void toolStripMenuItem_close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
