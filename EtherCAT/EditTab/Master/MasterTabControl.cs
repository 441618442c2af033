/*
 * Presents an EtherCAT master device as a set of tabs: six child page controls plus one page with
 * a cycle-time selector and a topology figure of the master and its slaves. The Context setter and
 * SetExplorer pass the shared context and explorer on to the child pages. SetDevice must run after
 * Context is assigned, because it reads the motion controller and configuration from it. SetDevice
 * fills the cycle list, hands the device to every child page and rebuilds the figure. User picks
 * in the cycle list are written into both the configuration and the device settings. Clicks in the
 * figure are re-raised as DeviceSelected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evmenex.DMC.IDE.EtherCAT.Env;
using EcCore;
using Evmenex.DMC.IDE.EtherCAT.Controls;
using Evmenex.DMC.IDE.Motion;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Master
{
    public class MasterTabControl : TabControlBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private MasterPropertiesTabControl masterPropertiesTabControlcs1;
        private System.Windows.Forms.TabPage tabPage2;
        private MasterProcessDataImageTabControl masterProcessDataImageTabControl1;
        private System.Windows.Forms.TabPage tabPage3;
        private MasterConfigTabControl masterConfigTabControl1;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private MasterAdvancedOptionsTabControl masterAdvancedOptionsTabControl1;
        private System.Windows.Forms.TextBox textBox_cycle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Evmenex.DMC.IDE.EtherCAT.Controls.TopFigureControl topFigureControl1;
        private System.Windows.Forms.ComboBox comboBox_cycle;
        private System.Windows.Forms.TabPage tabPage6;
        private MasterNetInfoTabControl masterNetInfoTabControl1;
        private System.Windows.Forms.TabPage tabPage7;
        private MasterDCTabControl masterDCTabControl1;

        /// <summary>
        /// Shared context, copied to every child page by the Context setter; SetDevice and the
        /// cycle handlers dereference it without a null check.
        /// </summary>
        private EtherCATContext _Context = null;
        /// <summary>
        /// Device currently shown; assigned only by SetDevice and exposed read-only through Device.
        /// </summary>
        private EcCore.EcDevice _Device = null;
        /// <summary>
        /// True while code sets the cycle list's selection itself, so
        /// comboBox_cycle_SelectedIndexChanged does not write that programmatic change back to the
        /// configuration and device.
        /// </summary>
        private bool _IsInit = false;
        /// <summary>
        /// Each child page gets a back-reference to this control, and the advanced options page
        /// starts hidden, so it appears only after SetAdvOptVisible(true).
        /// </summary>
        public MasterTabControl()
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                this.masterPropertiesTabControlcs1.SetParent(this);
                this.masterProcessDataImageTabControl1.SetParent(this);
                this.masterConfigTabControl1.SetParent(this);
                this.masterAdvancedOptionsTabControl1.SetParent(this);
                this.masterNetInfoTabControl1.SetParent(this);
                this.masterDCTabControl1.SetParent(this);

                this.SetAdvOptVisible(false);

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout with most sizes and texts loaded from resources. Tab order starts
        /// with tabPage6 and tabPage4; tabPage5 is added here but removed again by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MasterTabControl));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.masterNetInfoTabControl1 = new MasterNetInfoTabControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.textBox_cycle = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.topFigureControl1 = new Evmenex.DMC.IDE.EtherCAT.Controls.TopFigureControl();
            this.comboBox_cycle = new System.Windows.Forms.ComboBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.masterPropertiesTabControlcs1 = new MasterPropertiesTabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.masterProcessDataImageTabControl1 = new MasterProcessDataImageTabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.masterConfigTabControl1 = new MasterConfigTabControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.masterAdvancedOptionsTabControl1 = new MasterAdvancedOptionsTabControl();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.masterDCTabControl1 = new MasterDCTabControl();
            this.tabControl1.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage7);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.SizeChanged += new System.EventHandler(this.tabControl1_SizeChanged);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.masterNetInfoTabControl1);
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // masterNetInfoTabControl1
            // 
            resources.ApplyResources(this.masterNetInfoTabControl1, "masterNetInfoTabControl1");
            this.masterNetInfoTabControl1.Context = null;
            this.masterNetInfoTabControl1.Name = "masterNetInfoTabControl1";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.textBox_cycle);
            this.tabPage4.Controls.Add(this.label2);
            this.tabPage4.Controls.Add(this.label1);
            this.tabPage4.Controls.Add(this.topFigureControl1);
            this.tabPage4.Controls.Add(this.comboBox_cycle);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // textBox_cycle
            // 
            resources.ApplyResources(this.textBox_cycle, "textBox_cycle");
            this.textBox_cycle.Name = "textBox_cycle";
            this.textBox_cycle.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // topFigureControl1
            // 
            resources.ApplyResources(this.topFigureControl1, "topFigureControl1");
            this.topFigureControl1.Name = "topFigureControl1";
            this.topFigureControl1.Click += new System.EventHandler(this.topFigureControl1_Click);
            // 
            // comboBox_cycle
            // 
            this.comboBox_cycle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_cycle.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_cycle, "comboBox_cycle");
            this.comboBox_cycle.Name = "comboBox_cycle";
            this.comboBox_cycle.SelectedIndexChanged += new System.EventHandler(this.comboBox_cycle_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.masterPropertiesTabControlcs1);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // masterPropertiesTabControlcs1
            // 
            this.masterPropertiesTabControlcs1.Context = null;
            resources.ApplyResources(this.masterPropertiesTabControlcs1, "masterPropertiesTabControlcs1");
            this.masterPropertiesTabControlcs1.Name = "masterPropertiesTabControlcs1";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.masterProcessDataImageTabControl1);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // masterProcessDataImageTabControl1
            // 
            resources.ApplyResources(this.masterProcessDataImageTabControl1, "masterProcessDataImageTabControl1");
            this.masterProcessDataImageTabControl1.Context = null;
            this.masterProcessDataImageTabControl1.Name = "masterProcessDataImageTabControl1";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.masterConfigTabControl1);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // masterConfigTabControl1
            // 
            this.masterConfigTabControl1.Context = null;
            resources.ApplyResources(this.masterConfigTabControl1, "masterConfigTabControl1");
            this.masterConfigTabControl1.Name = "masterConfigTabControl1";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.masterAdvancedOptionsTabControl1);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // masterAdvancedOptionsTabControl1
            // 
            resources.ApplyResources(this.masterAdvancedOptionsTabControl1, "masterAdvancedOptionsTabControl1");
            this.masterAdvancedOptionsTabControl1.Context = null;
            this.masterAdvancedOptionsTabControl1.Name = "masterAdvancedOptionsTabControl1";
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.masterDCTabControl1);
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // masterDCTabControl1
            // 
            this.masterDCTabControl1.Context = null;
            resources.ApplyResources(this.masterDCTabControl1, "masterDCTabControl1");
            this.masterDCTabControl1.Name = "masterDCTabControl1";
            // 
            // MasterTabControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "MasterTabControl";
            this.Load += new System.EventHandler(this.MasterTabControl_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void MasterTabControl_Load(object sender, EventArgs e)
        {

        }


        #region property
        public EtherCATContext Context
        {
            get { return _Context; }
            // Each assignment replaces the context on all six child pages. No null check is made,
            // and a null value is passed through as is.
            set
            {
                _Context = value;
                this.masterPropertiesTabControlcs1.Context = _Context;
                this.masterProcessDataImageTabControl1.Context = _Context;
                this.masterConfigTabControl1.Context = _Context;
                this.masterAdvancedOptionsTabControl1.Context = _Context;
                this.masterNetInfoTabControl1.Context = _Context;
                this.masterDCTabControl1.Context = _Context;
            }
        }

        public EcCore.EcDevice Device
        {
            get { return _Device; }
        }
        #endregion

        /// <summary>
        /// The explorer is passed to five child pages; masterNetInfoTabControl1 is not given it.
        /// </summary>
        internal override void SetExplorer(EtherCATTreeView exp)
        {
            base.SetExplorer(exp);
            this.masterPropertiesTabControlcs1.SetExplorer(exp);
            this.masterProcessDataImageTabControl1.SetExplorer(exp);
            this.masterConfigTabControl1.SetExplorer(exp);
            this.masterAdvancedOptionsTabControl1.SetExplorer(exp);
            this.masterDCTabControl1.SetExplorer(exp);
        }

        /// <summary>
        /// 需求修改，右侧Root节点以Master节点交换
        /// </summary>
        internal void SetDevice(EcCore.EcDevice dev)
        {
            // Raised before the cycle list is repopulated, so selecting the configured cycle below
            // does not trigger a settings write.
            _IsInit = true;

            _Device = dev;
            MotionControllerBase mccb = this.Context.Motion;
            EtherCATConfig ecfg = _Context.Config;            
            // The list is rebuilt on every call, so repeated calls do not duplicate entries. It
            // offers five fixed cycle values.
            comboBox_cycle.Items.Clear();
            comboBox_cycle.Items.Add(250);
            comboBox_cycle.Items.Add(500);
            comboBox_cycle.Items.Add(1000);
            comboBox_cycle.Items.Add(2000);
            comboBox_cycle.Items.Add(4000);
            // The entries are boxed ints, so the configured cycle is selected only if it equals
            // one of the five values.
            comboBox_cycle.SelectedItem = ecfg.Device.CycleTime;         
            // The read-only text box shows the cycle reported by the connected controller, while
            // the list holds the configured value.
            this.RefreshCycleTime();
            masterPropertiesTabControlcs1.SetDevice(dev);
            masterProcessDataImageTabControl1.SetDevice(dev);
            masterConfigTabControl1.SetDevice(dev);
            masterAdvancedOptionsTabControl1.SetDevice(dev);
            masterNetInfoTabControl1.SetDevice(dev);
            masterDCTabControl1.SetDevice(dev);

            EcCore.EcConfiguration config = _Context.AppInstance.Configuration;
            if (this.topFigureControl1 != null)
            {
                // With a motion controller, the root node is labelled with the controller's name
                // and tagged with the device, so clicking it raises DeviceSelected with the
                // device. In the other branch, Tag is left unchanged.
                if (mccb != null)
                {
                    this.topFigureControl1.NodeRoot.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.cart;
                    this.topFigureControl1.NodeRoot.Tag = dev;
                    this.topFigureControl1.NodeRoot.Text = mccb.Name;
                    this.topFigureControl1.NodeRoot.ToolTips = mccb.Name;
                }
                else
                {
                    this.topFigureControl1.NodeRoot.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.cart;
                    this.topFigureControl1.NodeRoot.Text = "主站";
                    this.topFigureControl1.NodeRoot.ToolTips = "主站";
                }

                // Active slaves come first, then each disabled group's head followed by its
                // children, so disabled slaves appear after all active ones in the figure.
                List<EcCore.EcSlave> vec = new List<EcCore.EcSlave>();
                vec.AddRange(dev.Slaves);
                foreach (EcCore.EcDevice.DisabledSlave item in dev.DisabledSlaves)
                {
                    vec.Add(item.Head);
                    vec.AddRange(item.Children);
                }

                // The old slave nodes are cleared so a repeated SetDevice does not stack nodes
                // from an earlier device.
                this.topFigureControl1.NodeRoot.Nodes.Clear();

                for (int i = 0; i < vec.Count; i++)
                {
                    EcCore.EcSlave slave = vec[i];
                    TopFigureControl.TopNodeItem item = new TopFigureControl.TopNodeItem();
                    item.Tag = slave;
                    // Slave info drives the icon; when no info is found, the generic timg image is
                    // used.
                    EtherCATSlaveInfo sis = _Context.SlaveConfig.SlaveInfos.GetItem(_Context, slave);
                    if (sis != null)
                    {

                        // The icon is chosen first by device type and then by an exact,
                        // case-sensitive match on the ESI file name. Any file name not listed
                        // falls back to the type's generic image.
                        switch (sis.DeviceType)
                        {
                            case EtherCATDeviceTypes.ServoDriver:
                                item.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.timg;
                                // These checks are separate ifs rather than else-ifs. A servo with
                                // an unlisted file keeps timg, while a listed file overrides it.
                                if (sis.EsiFileName == "IS620N-Ecat_v2.3.xml")
                                {
                                    item.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.huichuan;
                                }
                                if (sis.EsiFileName == "L6E-750_V1.20.xml" || sis.EsiFileName == "L6E-750.xml")
                                {
                                    item.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.L6E;
                                }
                                if (sis.EsiFileName == "Servotronix_CDHD_PC0_RV0_1_41_13.xml" || sis.EsiFileName == "Servotronix_CDHD_PC0_RV0_1_41_09.xml" ||
                                    sis.EsiFileName == "Servotronix_CDHD_PC0_Rv0.xml" || sis.EsiFileName == "Servotronix_CDHD_PC0_RV0 cdhd2.xml")
                                {
                                    item.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.gaochuang;
                                }
                                break;
                            case EtherCATDeviceTypes.StepDriver:
                                item.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.DM3E;
                                if (sis.EsiFileName == "CL3-EC_V1.12.xml")
                                {
                                    item.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.CL3_EC;
                                }
                                else if (sis.EsiFileName == "CL3C-EC_V1.03.xml")
                                {
                                    item.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.CL3_EC;
                                }
                                break;
                            case EtherCATDeviceTypes.LocateModule:
                                if (sis.EsiFileName == "EM02DP-E1.xml")
                                {
                                    item.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.EM02DP_E1;
                                }
                                else if (sis.EsiFileName == "EM06DP-E1.xml")
                                {
                                    item.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.EM06DP_E1;
                                }
                                else
                                {
                                    item.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.module;
                                }
                                break;
                            case EtherCATDeviceTypes.IOModule:
                                if (sis.EsiFileName == "EM32DX-E1_V2.0_Collection.xml" || sis.EsiFileName == "EM96DX-E1.xml")
                                {
                                    item.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.EM32DX_E1;
                                }
                                else if (sis.EsiFileName == "EM64DX-E1_infineon.xml")
                                {
                                    item.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.EM64DX_E1;
                                }
                                else if (sis.EsiFileName == "EM03DE-E4.xml" || sis.EsiFileName == "EM32DI-E4_ETG_infineon.xml" ||
                                   sis.EsiFileName == "EM32DO-E4_infineon.xml" || sis.EsiFileName == "EM32DX-E4_infineon_V30_Collection.xml")
                                {
                                    item.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.module;
                                }
                                else if (sis.EsiFileName == "R2EC-BITS-MAJOR-release-v1.2-20211025.xml")
                                {
                                    item.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.R2EC;
                                }
                                else if (sis.EsiFileName == "PM32EC-A0_v1.1.xml")
                                {
                                    item.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.A0;
                                }
                                else
                                {
                                    item.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.module;
                                }
                                break;
                            case EtherCATDeviceTypes.ADCModule:
                                if (sis.EsiFileName == "EM06AX-E1.xml")
                                {
                                    item.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.EM06AX_E1;
                                }
                                else if (sis.EsiFileName == "EM06AX-E4_infineon_deliver.xml")
                                {
                                    item.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.module;
                                }
                                else
                                {
                                    item.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.module;
                                }
                                break;
                            case EtherCATDeviceTypes.MixModule:
                                item.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.module;
                                break;
                            default:
                                item.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.timg;
                                break;
                        }
                    }
                    else
                    {
                        item.Image = Evmenex.DMC.IDE.EtherCAT.Properties.Resources.timg;
                    }
                    // The node label is the slave type followed by its address in brackets, for
                    // example address 1001 gives "...(1001)". The tooltip shows the display name.
                    item.Text = string.Format("{0}({1})", slave.Type, slave.Address);
                    item.ToolTips = string.Format("{0}", slave.DisplayName);
                    this.topFigureControl1.NodeRoot.Nodes.Add(item);
                }
                // Redrawn once after all nodes are added rather than per node.
                this.topFigureControl1.RefreshUI();
            }
            // Cleared only at the end, so cycle-list changes are suppressed for the whole rebuild.
            _IsInit = false;
        }

        /// <summary>
        /// Re-selects the configured cycle without raising _IsInit. If the selection changes and
        /// Device is set, the change handler writes the value back to the configuration and the
        /// device settings.
        /// </summary>
        internal void SetCycDevice()
        {
            EtherCATConfig ecfg = _Context.Config;
            comboBox_cycle.SelectedItem = ecfg.Device.CycleTime;
        }

        /// <summary>
        /// Both branches first check IsAdvOptVisible, so repeated calls neither insert the page
        /// twice nor fail on removal. When shown, the page is inserted at index 2, after the first
        /// two pages.
        /// </summary>
        public void SetAdvOptVisible(bool visible)
        {
            if (visible)
            {
                if (!this.IsAdvOptVisible)
                {
                    this.tabControl1.TabPages.Insert(2, tabPage5);
                }
            }
            else
            {
                if (this.IsAdvOptVisible)
                {
                    this.tabControl1.TabPages.Remove(tabPage5);
                }
            }
        }

        /// <summary>
        /// Visibility is inferred from the page's presence in the tab collection, which
        /// SetAdvOptVisible is the only code here to change.
        /// </summary>
        public bool IsAdvOptVisible
        {
            get
            {
                return tabControl1.TabPages.Contains(tabPage5);
            }
        }

        /// <summary>
        /// Only the figure's own ClickEventArgs are handled. The root forwards its Tag (the device,
        /// when a controller was present in SetDevice) and a node forwards its slave. Clicks on
        /// empty space (a null Obj) are ignored.
        /// </summary>
        private void topFigureControl1_Click(object sender, EventArgs e)
        {
            if (e is TopFigureControl.ClickEventArgs)
            {
                TopFigureControl.ClickEventArgs evt = e as TopFigureControl.ClickEventArgs;
                if (evt.Obj == null)
                    return;
                if (evt.Obj is TopFigureControl.TopRoot)
                {
                    TopFigureControl.TopRoot root = evt.Obj as TopFigureControl.TopRoot;

                    this.OnDeviceSelected(root.Tag);
                }
                else if (evt.Obj is TopFigureControl.TopNodeItem)
                {
                    TopFigureControl.TopNodeItem node = evt.Obj as TopFigureControl.TopNodeItem;
                    this.OnDeviceSelected(node.Tag);
                }
            }
        }

        public event EventHandler DeviceSelected;

        /// <summary>
        /// The selected object is passed as the sender and the EventArgs are null, so subscribers
        /// must read the selection from sender.
        /// </summary>
        protected void OnDeviceSelected(object obj)
        {
            if (this.DeviceSelected != null)
                this.DeviceSelected(obj, null);
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The properties and network-info pages are refreshed with the current device each
            // time they are opened, picking up changes made elsewhere.
            if(tabControl1.SelectedTab == tabPage1)
            {
                this.masterPropertiesTabControlcs1.SetDevice(Device);
            }
            else if(tabControl1.SelectedTab == tabPage4)
            {
                // Re-selects the configured cycle under the _IsInit guard, so merely opening the
                // tab never writes to the device. The item-count check skips this until SetDevice
                // has filled the list.
                _IsInit = true;
                if (comboBox_cycle.Items.Count > 0)
                {
                    EtherCATConfig ecfg = Context.Config;
                    comboBox_cycle.SelectedItem = ecfg.Device.CycleTime;
                }
                _IsInit = false;
            }
            else if(tabControl1.SelectedTab == tabPage6)
            {
                this.masterNetInfoTabControl1.SetDevice(Device);
            }
        }

        /// <summary>
        /// Writes only for a user selection: it returns before SetDevice has set a device and
        /// during programmatic changes. For example, picking 1000 sets the configured cycle to 1000
        /// and CycleTimeUs to 1000, then writes the device settings.
        /// </summary>
        private void comboBox_cycle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (null == Device)
                return;
            if(_IsInit)
                return;
            EtherCATConfig ecfg = Context.Config;
            ecfg.Device.CycleTime = (int)comboBox_cycle.SelectedItem;
            this.Device.SettingsData.Settings.CycleTimeUs = (uint)ecfg.Device.CycleTime;
            this.Device.SettingsData.Write(this.Device.SettingsData.Settings, false);
        }

        /// <summary>
        /// The controller is queried only while connected. "--" is shown when there is no
        /// controller, when it is disconnected, or when the query fails. Within this class it is
        /// called from SetDevice only, so the box is not refreshed when the list selection changes.
        /// </summary>
        public void RefreshCycleTime()
        {
            MotionControllerBase mc = this.Context.Motion;
            if (mc != null && mc.IsConnected)
            {
                int val = 0;
                MotionControllerResult res = mc.EtherCATGetCycleTime(ref val);
                if (res == MotionControllerResult.Success)
                {
                    textBox_cycle.Text = val.ToString();
                }
                else
                {
                    textBox_cycle.Text = "--";
                }
            }
            else
            {
                textBox_cycle.Text = "--";
            }
        }

        /// <summary>
        /// Forces a full repaint of the tab control whenever its size changes.
        /// </summary>
        private void tabControl1_SizeChanged(object sender, EventArgs e)
        {
            this.tabControl1.Refresh();
        }
    }
}
