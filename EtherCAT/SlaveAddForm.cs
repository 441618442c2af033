/*
 * A dialog for adding EtherCAT devices next to an existing slave, or for filling an MDP slot with
 * a module. On Load it fills the vendor list, then the output ports of the current slave, then the
 * device list; changing the vendor, the show/hide box, the port or the search text reloads the
 * list, with typing debounced on a pool thread. OK either adds the chosen ESI slaves to the
 * slave's device through the chosen output port, or applies the chosen module to the slot, on a
 * pool thread; the UI is then updated through Invoke. Callers read the Mode, Slave and Slot
 * properties afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evmenex.DMC.IDE.EtherCAT.Properties;
using System.Threading;
using EcCore;
using EcEniEngine;
using System.Drawing;
using Evmenex.DMC.IDE.EtherCAT.Controls;
using DY.Core.Forms;

namespace Evmenex.DMC.IDE.EtherCAT
{
    public partial class SlaveAddForm : Form
    {
        /// <summary>
        /// Picks which output ports are offered and how OK adds devices; the numeric values are
        /// fixed explicitly.
        /// </summary>
        public enum EMode : int
        {
            ESlaveSelectAppend = 0,
            ESlaveSelectInsert = 1,
            EMdpSelectAppend = 2,
            EMdpSelectInsert = 3,
            EMdpOrSlaveSelectAppend = 4,
            EEepromSelect = 5,
        }

        /// <summary>
        /// Item of the vendor drop-down; a null vendor stands for the "all vendors" entry that
        /// ReloadVendors puts first.
        /// </summary>
        private class ComboBoxItemVendor
        {
            private Image _Img = null;
            private String _Text = "";
            private EcEsiManager.Vendor _Vendor = null;

            public Image Img
            {
                get { return _Img; }
            }

            public String Text
            {
                get { return _Text; }
            }

            public EcEsiManager.Vendor Vendor
            {
                get { return _Vendor; }
            }
            public ComboBoxItemVendor(EcEsiManager.Vendor vendor)
            {
                _Vendor = vendor;
                if (_Vendor == null)
                {
                    _Text = AppGlobal.GetTransText("全部厂商");
                    _Img = Resources.globe;
                }
                else
                {
                    _Text = _Vendor.Name;
                    // If the vendor's image data gives no image, the globe icon is used, so the
                    // owner-draw code always has an image to measure.
                    _Img = Utility.ArrayToImage(_Vendor.ImageData);
                    if (_Img == null)
                    {
                        _Img = Resources.globe;
                    }
                }
            }

            public override string ToString()
            {
                return _Text;
            }
        }

        /// <summary>
        /// Item of the output-port drop-down; ToString gives the text the ComboBox shows.
        /// </summary>
        public class OutputPort
        {
            public String Name { get; set; }
            public EcCore.EcSlave.SlavePort Port { get; set; }

            public override string ToString()
            {
                return Name;
            }

        }
        /// <summary>
        /// State passed in by the constructor and read by the rest of the form; none of it is
        /// checked for null here, and _Slave is used without a guard almost everywhere.
        /// </summary>
        private EtherCATContext _Context = null;
        private EcAppInstance _AppInstance = null;
        private EMode _Mode = EMode.ESlaveSelectAppend;
        private EcSlave _Slave = null;
        /// <summary>
        /// MDP slot to fill; when it is set, backplane ports are also offered and the module path
        /// of DoOK can apply a module.
        /// </summary>
        private EcSlaveCfgMdp.Slot _Slot = null;

        //-------------------
        // Search
        //-------------------
        private bool _IsSearch = false;
        /// <summary>
        /// Time of the latest search keystroke; the debounce worker reads it, and _IsSearch marks
        /// that a worker is already waiting.
        /// </summary>
        private DateTime _SearchTime = DateTime.Now;
        public SlaveAddForm(EtherCATContext context, EMode mode, EcSlave slave, EcSlaveCfgMdp.Slot slot)
        {

            InitializeComponent();
            _Context = context;
            _AppInstance = context.AppInstance;
            // Passing a slot overrides the requested mode; ReloadDevices later turns this mode
            // back into ESlaveSelectAppend.
            _Mode = slot != null ? EMode.EMdpOrSlaveSelectAppend : mode;
            _Slave = slave;
            _Slot = slot;

        }

        private void SlaveAddForm_Load(object sender, EventArgs e)
        {
            slaveGroupListView1.AppInstance = _AppInstance;
            // Setting SelectedIndex inside ReloadVendors and InitComboBoxOutputPort raises
            // SelectedIndexChanged, which already runs ReloadDevices; the first of those runs
            // happens before any output port exists, so it lists with no physics filter.
            ReloadVendors();
            InitComboBoxOutputPort();
            ReloadDevices();
        }

        private void ReloadVendors(uint? vendorId = null)
        {
            comboBox_vendors.Items.Clear();
            comboBox_vendors.Items.Add(new ComboBoxItemVendor(null));
            // The optional vendorId is passed straight to the ESI manager; the Load path passes
            // null.
            EcEsiManager.Vendor[] vendors = _AppInstance.EsiManager.GetAllVendors(vendorId);
            for (int i = 0; i < vendors.Length; i++)
            {
                comboBox_vendors.Items.Add(new ComboBoxItemVendor(vendors[i]));
            }
            // Selecting entry 0 makes "all vendors" the default, and it triggers a device reload.
            comboBox_vendors.SelectedIndex = 0;

        }

        private void comboBox_vendors_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            ComboBoxItemVendor item = comboBox_vendors.Items[e.Index] as ComboBoxItemVendor;

            Graphics g = e.Graphics;
            int x = e.Bounds.X + 5;
            // Centres the icon vertically; for a 20-pixel row and a 16-pixel icon, y is Bounds.Y +
            // 2. The text is drawn 5 pixels right of the icon at the same y.
            int y = e.Bounds.Y + (e.Bounds.Height - item.Img.Height) / 2;

            e.DrawBackground();
            e.DrawFocusRectangle();

            g.DrawImage(item.Img, x, y, item.Img.Width, item.Img.Height);
            g.DrawString(item.Text, comboBox_vendors.Font, new SolidBrush(Color.Black), new PointF(x + item.Img.Width + 5, y));
        }

        /// <summary>
        /// Builds the port physics filter for the device list from the selected output port. It
        /// gives null (no filter) when no port is selected, there is no slave, or the port is MDP.
        /// The input filter is the physics of that port on the current slave; the output filter is
        /// the same physics, but only while a port of that name has a connected slave.
        /// </summary>
        private EcEniSlave.SlavePort.PortType[] GetPhysicsFilter(bool forInput)
        {
            OutputPort outputport = comboBox_outputport.SelectedItem as OutputPort;
            if (outputport == null || _Slave == null) return null;
            if (outputport.Port.Name != EcSlave.SlavePort.PortName.MDP)
            {
                if (forInput)
                {
                    return new EcEniSlave.SlavePort.PortType[] { _Slave.GetPortPhysics(outputport.Port.Name) };
                }
                else
                {
                    var port = _Slave.Ports.FirstOrDefault(p => p.Name == outputport.Port.Name && p.ConnectedSlave != null);
                    if (port != null)
                    {
                        return new EcEniSlave.SlavePort.PortType[] { _Slave.GetPortPhysics(outputport.Port.Name) };
                    }
                }

            }
            return null;
        }
        /// <summary>
        /// Gives the ESI slaves to add: one lookup per requested copy of the device selected in the
        /// list. A numeric value below 1 is raised to 1, and lookups that return null are dropped,
        /// so the list can be shorter than the count or empty.
        /// </summary>
        private List<EcEniSlave> GetSelectedEsiSlaves()
        {
            List<EcEniSlave> ret = new List<EcEniSlave>();
            EcEsiManager.Device device = slaveGroupListView1.GetSelectedDevice();
            if (device == null) return ret;
            int count = decimal.ToInt32(numericUpDown_num.Value);
            if (count <= 0)
            {
                count = 1;
            }
            // Lookups go through the ENI file of the current slave's device, matching vendor id,
            // product code and revision.
            EcEniFile file = _Slave.Device.EniFile;
            for (int i = 0; i < count; i++)
            {
                EcEniSlave slave = file.FindEsiSlave(device.VendorId, device.ProductCode, device.RevisionNo, true);
                if (slave != null)
                {
                    ret.Add(slave);
                }
            }

            return ret;
        }
        /// <summary>
        /// Gives at most one module, the one selected in the list; it is empty when a device row or
        /// nothing is selected.
        /// </summary>
        private List<EcSlaveCfgMdp.ModuleEntry> GetSelectedModules()
        {
            List<EcSlaveCfgMdp.ModuleEntry> ret = new List<EcSlaveCfgMdp.ModuleEntry>();
            EcSlaveCfgMdp.ModuleEntry module = slaveGroupListView1.GetSelectedModule();
            if (module == null) return ret;
            ret.Add(module);
            return ret;
        }
        private void DoOK()
        {
            // Both buttons stay disabled while the work runs, and each early return turns them
            // back on.
            button_ok.Enabled = false;
            button_cancel.Enabled = false;
            List<EcEniSlave> slaves = GetSelectedEsiSlaves();
            List<EcSlaveCfgMdp.ModuleEntry> modules = GetSelectedModules();
            // The count and support checks below run only in the two slave-select modes; in other
            // modes a selected device goes straight to the add path.
            if (_Mode == EMode.ESlaveSelectAppend || _Mode == EMode.ESlaveSelectInsert)
            {
                if (slaves.Count <= 0)
                {
                    MessageBoxEx.ShowErrorMessage(AppGlobal.GetTransText("请选择从设备!"));
                    button_ok.Enabled = true;
                    button_cancel.Enabled = true;
                    return;
                }
                if (!CheckMaxSlaveCount(slaves.Count))
                {
                    MessageBoxEx.ShowErrorMessage(AppGlobal.GetTransText("从设备数量超过最大值!"));
                    button_ok.Enabled = true;
                    button_cancel.Enabled = true;
                    return;
                }


                var eemi = _Slave.Device.Emi;
                foreach (EcEniSlave es in slaves)
                {
                    // The test does not depend on the loop element: if the master's SoE feature is
                    // not optional and the current slave supports GetModuleData, the whole
                    // selection is dropped, and the error below is shown.
                    if (!eemi.FeaturesGrp["SoE"].GetAsBoolean(EcEmiProperty.EObject.optional) &&
                       _Slave.IsSupportedByEniSlave( EcEniSlave.EFeature.GetModuleData))
                    {
                        slaves.Clear();
                        break;
                    }
                }
                if (slaves.Count <= 0)
                {
                    MessageBoxEx.ShowErrorMessage(AppGlobal.GetTransText("从设备不支持!"));
                    button_ok.Enabled = true;
                    button_cancel.Enabled = true;
                    return;
                }
            }


            // Selected slaves take precedence over a selected module.
            if (slaves.Count > 0)
            {
                OutputPort port = comboBox_outputport.SelectedItem as OutputPort;
                if (port == null)
                {
                    MessageBoxEx.ShowErrorMessage(AppGlobal.GetTransText("请选择连接输出端口!"));
                    button_ok.Enabled = true;
                    button_cancel.Enabled = true;
                }
                else
                {
                    ThreadPool.QueueUserWorkItem((object o) =>
                    {
                        if (_Mode == EMode.ESlaveSelectAppend)
                        {
                            // ESlaveSelectAppend appends through the chosen port; every other mode
                            // inserts after the current slave.
                            _Slave.AppendSlaves(slaves, port.Port.Name, false);
                        }
                        else
                        {
                            _Slave.InsertAfterSlaves(slaves, port.Port.Name);
                        }


                        // Addresses and defaults are recomputed before listeners are told the
                        // slaves changed.
                        _Context.UpdateAddress();
                        _Context.UpdateDefault();
                        if (_Mode == EMode.ESlaveSelectAppend)
                        {
                            // After an append, _Slave (and so the Slave property) moves to the
                            // last slave of the device, which the next OK then appends after. The
                            // form stays open on this path.
                            _Slave = _Slave.Device.Slaves[_Slave.Device.Slaves.Count - 1];
                        }
                        _Context.OnSlaveChanged();
                        try
                        {
                            // Button updates must run on the UI thread; any exception from Invoke,
                            // such as when the form's handle no longer exists, is ignored.
                            this.Invoke((MethodInvoker)delegate
                            {
                                this.button_ok.Enabled = true;
                                this.button_cancel.Enabled = true;
                            });
                        }
                        catch (Exception)
                        {

                        }
                    });
                }
            }
            else if (modules.Count > 0)
            {
                ThreadPool.QueueUserWorkItem((object a) =>
                {
                    EcSlaveCfgMdp.ModuleEntry module = null;

                    // The module is looked up again by its ident in the slave's own MDP data; it
                    // is applied only when it is found and a slot was given. The form closes with
                    // OK either way.
                    module = _Slave.MdpData.FindModuleEntry(modules[0].ModuleIdent);
                    if (module != null && _Slot != null)
                    {
                        _Slave.MdpData.ApplySlot(_Slot, module, false); 
                    }
                    try
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        });

                    }
                    catch (Exception)
                    {
                    }
                });

            }
            else
            {
                // Nothing was selected that matches this mode, so the buttons are turned back on
                // with no message.
                button_ok.Enabled = true;
                button_cancel.Enabled = true;
            }



        }
        private void button_ok_Click(object sender, EventArgs e)
        {
            DoOK();
        }

        private bool CheckMaxSlaveCount(int slavesToAdd, bool ignoreCurrentCount = false)
        {
            // Shares the slave-count limit check with the tree view; ignoreCurrentCount is passed
            // through.
            return EtherCATTreeView.CheckMaxSlaveCount(_Slave, slavesToAdd, ignoreCurrentCount);
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Lists devices for the selected vendor, or for all vendors using uint.MaxValue, filtered
        /// by the show/hide box, the trimmed search text and the port physics filters.
        /// </summary>
        private void ReloadDevices()
        {
            // A mode forced by a slot becomes ESlaveSelectAppend on the first reload, so DoOK and
            // later port filtering use the slave-append rules.
            if (_Mode == EMode.EMdpOrSlaveSelectAppend) _Mode = EMode.ESlaveSelectAppend;
            ComboBoxItemVendor item = comboBox_vendors.SelectedItem as ComboBoxItemVendor;
            uint vendor = 0;
            if (item.Vendor == null)
            {
                vendor = uint.MaxValue;

            }
            else
            {
                vendor = item.Vendor.Id;
            }
            bool showhide = checkBox_showhide.Checked;
            string search = textBox_search.Text.Trim();

            EcEniSlave.SlavePort.PortType[] pp1 = GetPhysicsFilter(true);
            EcEniSlave.SlavePort.PortType[] pp2 = GetPhysicsFilter(false);

            slaveGroupListView1.ListDevice(vendor, showhide, pp1, pp2, search);
        }

        private void ReloadDevicesFromMdp()
        {
            if (_Mode == EMode.ESlaveSelectAppend) _Mode = EMode.EMdpOrSlaveSelectAppend;
            System.Collections.ObjectModel.ReadOnlyCollection<EcSlaveCfgMdp.Module> modules = _Slave.MdpData.Modules;


        }

        /// <summary>
        /// The first port, if any, is selected, which also reloads the device list with the port's
        /// physics filter.
        /// </summary>
        private void InitComboBoxOutputPort()
        {
            comboBox_outputport.Items.Clear();
            List<OutputPort> collection = FillOutputPorts();
            for (int i = 0; i < collection.Count; i++)
            {
                OutputPort port = collection[i];
                comboBox_outputport.Items.Add(port);
            }
            if (comboBox_outputport.Items.Count > 0)
            {
                comboBox_outputport.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Offers only output ports of the current slave. Backplane ports appear only when a slot
        /// was given. In the append modes, ports that already have a slave are skipped, and a
        /// non-backplane port is also skipped once the device holds MaxSlaveCount slaves (a value
        /// of 0 or less means no limit). The MDP-select modes keep only the MDP port.
        /// </summary>
        private List<OutputPort> FillOutputPorts()
        {
            List<OutputPort> collection = new List<OutputPort>();
            for (int i = 0; i < _Slave.Ports.Count; i++)
            {
                EcSlave.SlavePort port = _Slave.Ports[i];
                if (!port.IsOutput)
                {

                }
                else
                {
                    if (_Slot == null)
                    {
                        if (port.Type == EcSlave.SlavePort.PortType.Backplane) continue;

                    }
                    if (_Mode == EMode.ESlaveSelectAppend || _Mode == EMode.EMdpOrSlaveSelectAppend || _Mode == EMode.EMdpSelectAppend)
                    {
                        if (port.ConnectedSlave != null) continue;
                        if (port.Type != EcSlave.SlavePort.PortType.Backplane)
                        {
                            int max = int.Parse(_Slave.Device.Emi.MasterGrp["MaxSlaveCount"].Value);
                            if (max > 0)
                            {
                                if (_Slave.Device.Slaves.Count >= max) continue;
                            }

                        }
                    }

                    if (Mode == EMode.EMdpSelectInsert || Mode == EMode.EMdpSelectAppend)
                    {
                        if (port.Name != EcSlave.SlavePort.PortName.MDP) continue;
                    }
                    collection.Add(
                          new OutputPort()
                          {
                              Name = GetPortName(port),
                              Port = port
                          });

                }

            }
            return collection;
        }
        /// <summary>
        /// Builds the display text; port A with MII gives "Port A, MII", and a port of type None
        /// gives just "Port A". Other names or types show as "Unknown".
        /// </summary>
        private String GetPortName(EcCore.EcSlave.SlavePort port)
        {
            String portType = "Unknown";
            if (port.Name == EcCore.EcSlave.SlavePort.PortName.A) portType = "Port A";
            else if (port.Name == EcCore.EcSlave.SlavePort.PortName.B) portType = "Port B";
            else if (port.Name == EcCore.EcSlave.SlavePort.PortName.C) portType = "Port C";
            else if (port.Name == EcCore.EcSlave.SlavePort.PortName.D) portType = "Port D";
            else if (port.Name == EcCore.EcSlave.SlavePort.PortName.MDP) portType = "Port MDP";
            String physicsType = "Unknown";
            if (port.Type == EcCore.EcSlave.SlavePort.PortType.MII) physicsType = "MII";
            else if (port.Type == EcCore.EcSlave.SlavePort.PortType.EBus) physicsType = "E-Bus";
            else if (port.Type == EcCore.EcSlave.SlavePort.PortType.Backplane) physicsType = "Backplane";
            if (port.Type == EcCore.EcSlave.SlavePort.PortType.None) return portType;
            return String.Format("{0}, {1}", portType, physicsType);
        }

        private void comboBox_vendors_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReloadDevices();
        }

        private void checkBox_showhide_CheckedChanged(object sender, EventArgs e)
        {
            ReloadDevices();
        }

        private void comboBox_outputport_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReloadDevices();
        }

        /// <summary>
        /// Debounces searching: the first keystroke starts a pool worker and later ones only push
        /// _SearchTime forward. The worker checks every 100 ms and reloads once 500 ms pass without
        /// typing; with keys at 0, 200 and 400 ms the reload comes at roughly 900 to 1000 ms.
        /// </summary>
        private void textBox_search_TextChanged(object sender, EventArgs e)
        {
            if (_IsSearch)
            {
                _SearchTime = DateTime.Now;
                return;
            }
            else
            {
                _IsSearch = true;
                _SearchTime = DateTime.Now;
                ThreadPool.QueueUserWorkItem((object a) =>
                {
                    while (true)
                    {
                        TimeSpan span = DateTime.Now - _SearchTime;
                        if (span.TotalMilliseconds >= 500)
                        {
                            break;
                        }
                        Thread.Sleep(100);
                    }

                    try
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            // ReloadDevices touches controls, so it runs on the UI thread through
                            // Invoke.
                            ReloadDevices();
                        });

                    }
                    catch (Exception)
                    {
                    }
                    // Cleared only after the reload, so a keystroke during the reload changes only
                    // the time and starts no new worker.
                    _IsSearch = false;

                });
            }


        }

        public EMode Mode
        {
            get { return _Mode; }
        }
        /// <summary>
        /// After an append this is the newly added last slave, not the slave passed to the
        /// constructor.
        /// </summary>
        public EcSlave Slave
        {
            get { return _Slave; }
        }
        public EcSlaveCfgMdp.Slot Slot
        {
            get { return _Slot; }
        }


    }
}
