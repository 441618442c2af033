/*
 * Shows the EtherCAT configuration of one EtherCATContext as nodes under a root TreeNode that
 * lives in a host TreeView, and edits that configuration from context menus. UpdateTreeView
 * reconciles the tree against the configuration: device nodes, then slave nodes under them, then
 * MDP slot-module nodes under slaves. Each node's Tag holds its model object, and that Tag type
 * decides which menu opens, what DoEdit shows and what the selection helpers return. Edit commands
 * change the configuration through the context or AppInstance, then refresh the tree and the
 * config form. The scan commands read slave records from the connected motion controller, rebuild
 * the device's slave list and check for slaves without an ESI file before offering a config
 * download. The context's SlaveChanged event is passed to the UI thread and raised again as
 * RefreshCardListChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using EcCore;
using Evmenex.DMC.IDE.Util;
using DY.Core.Forms;
using System.Collections;
using System.IO;
using Evmenex.DMC.IDE.EtherCAT;
using EcEniEngine;
using Evmenex.DMC.IDE.Motion;
using Evmenex.DMC.IDE.EtherCAT.Env;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Evmenex.DMC.IDE.EtherCAT
{
    public partial class EtherCATTreeView : UserControl
    {
        /// <summary>
        /// Holds the model that every member reads. The constructor subscribes to this object's
        /// SlaveChanged, and the Context setter only swaps the field, so the subscription stays on
        /// the context given at construction.
        /// </summary>
        private EtherCATContext _Context = null;
        public EtherCATContext Context
        {
            get { return _Context; }
            set { _Context = value; }
        }
        /// <summary>
        /// Needs a non-null context, since the getter dereferences it directly. Callers treat a
        /// null result as "controller not connected".
        /// </summary>
        public MotionControllerBase Motion { get { return _Context.Motion; } }
        /// <summary>
        /// Raised by OnRefreshCardListChanged with both sender and event args set to null, so
        /// handlers must not rely on either.
        /// </summary>
        public event EventHandler RefreshCardListChanged;
        /// <summary>
        /// Static, so its value is shared by every instance. ScanDevice sets it to true only just
        /// before asking for a warm reset, and clears it again as soon as that call returns.
        /// </summary>
        public static bool is_Reset = false;
        /// <summary>
        /// Static slot that ScanDevice fills with the current context just before a warm reset, so
        /// code running during the reset can reach that context without an instance.
        /// </summary>
        private static  EtherCATContext _Save_Context = null;
        public static EtherCATContext Save_Context
        { get
            {
                return _Save_Context;
            }
            set
            {
                _Save_Context = value;
            } 
        }
        /// <summary>
        /// Path used by the parameterless SaveProject. It is set after a successful open and by the
        /// first save dialog. SaveAsProject leaves it unchanged, so a later plain save still writes
        /// to the old path.
        /// </summary>
        private string _ProjectPath = null;
        /// <summary>
        /// Checks for subscribers first, because invoking a null delegate would throw when nobody
        /// has subscribed.
        /// </summary>
        internal void OnRefreshCardListChanged()
        {
            if (RefreshCardListChanged != null)
            {
                RefreshCardListChanged.Invoke(null, null);
            }
        }

        /// <summary>
        /// Handles the context's SlaveChanged, which may arrive on a non-UI thread. Control.Invoke
        /// runs the refresh on this control's thread and blocks until it finishes. Any exception,
        /// such as Invoke failing because the control has no window handle yet or is disposed, is
        /// swallowed, so a missed refresh passes silently.
        /// </summary>
        private void EtherCATContext_SlaveChanged(object sender, EventArgs e)
        {
            try
            {
                MethodInvoker action = () => 
                {
                    this.OnRefreshCardListChanged();
                    Console.WriteLine("refresh");
                };
                this.Invoke(action);
            }
            catch (Exception ee)
            {
            }
        }
        /// <summary>
        /// InitializeComponent must run first so the menu fields exist before any handler can fire.
        /// The context must be non-null because it is dereferenced at once to attach the
        /// SlaveChanged handler.
        /// </summary>
        public EtherCATTreeView(EtherCATContext context, TreeNode rootnode)
        {
            this.InitializeComponent();
            this._Context = context;
            this._RootNode = rootnode;
            this._Context.SlaveChanged += new EventHandler(this.EtherCATContext_SlaveChanged);
        }
        /// <summary>
        /// Borrows the host tree's ImageList, so device and slave icons are shared with the rest of
        /// that tree. It returns null without a root node, and it needs the root node to already
        /// sit in a TreeView.
        /// </summary>
        public ImageList ImageList
        {
            get
            {
                if (this._RootNode == null)
                    return null;
                return this._RootNode.TreeView.ImageList;
            }
        }
        /// <summary>
        /// The parent under which device nodes are built. Most members return early when it is null
        /// and otherwise reach the host tree through its TreeView.
        /// </summary>
        private TreeNode _RootNode = null;
        public TreeNode RootNode
        {
            get { return _RootNode; }
            set { _RootNode = value; }
        }
        /// <summary>
        /// Reads through the context on every call. UpdateTreeView and CloseProject treat a null
        /// instance as "nothing loaded".
        /// </summary>
        public EcAppInstance AppInstance
        {
            get { return this._Context.AppInstance; }
        }
        /// <summary>
        /// Set only from outside through SetDeviceEditor. Nothing in this class reads it back
        /// except the DeviceEditor property.
        /// </summary>
        private DeviceEditor _DeviceEditor = null;
        public DeviceEditor DeviceEditor
        {
            get { return this._DeviceEditor; }
        }
        public void SetDeviceEditor(DeviceEditor editor)
        {
            this._DeviceEditor = editor;
        }
        /// <summary>
        /// Returns null here. Derived controls can override it to provide an editor.
        /// </summary>
        protected virtual DeviceEditor GetDeviceEditor()
        {
            return null;
        }
        /// <summary>
        /// Rebuilds the tree from the configuration without discarding nodes that can be reused.
        /// The first N existing child nodes are retagged and relabelled in place, and only the
        /// surplus is removed or the shortfall added.
        /// </summary>
        public void UpdateTreeView(TreeNode rootnode)
        {
            // This reads Nodes[0] of the host tree only when a root node sits in a non-empty tree.
            int iTreeView = (_RootNode != null && _RootNode.TreeView != null && _RootNode.TreeView.Nodes.Count > 0) ? _RootNode.TreeView.Nodes[0].Nodes.Count : 0;
            // A null argument keeps the current root. This lets the parameterless overload refresh
            // the existing tree.
            if (rootnode != null)
            {
                this._RootNode = rootnode;
            }
            if (this._RootNode == null)
                return;
            // With no app instance the device list is emptied, so the tree shows only the root.
            if ( this.AppInstance == null )
            {
                this._RootNode.Nodes.Clear();
            }
            else
            {
                ImageList imagelist = this.ImageList;
                EcConfiguration cfg = this.AppInstance.Configuration;
                List<EcDevice> devices = new List<EcDevice>();
                // An empty configuration gets a default master from the context before the loop.
                // So the tree shows at least one device whenever the context can create one.
                if (!(cfg.Devices.Count > 0))
                {
                    this._Context.AddDefaultMaster();
                }
                // Null entries are skipped. Node i therefore matches the i-th non-null device, not
                // index i of cfg.Devices.
                for (int i = 0; (i < cfg.Devices.Count); i = (i + 1))
                {
                    EcDevice d = cfg.Devices[i];
                    if (d == null)
                    {
                        continue;
                    }
                    devices.Add(d);
                }
                // Example: 3 device nodes and 1 device gives difc 2, so the last two nodes are
                // removed. 0 nodes and 2 devices gives difc -2, so two blank nodes are added and
                // then filled by the loop below.
                int difc = this._RootNode.Nodes.Count - devices.Count;
                if (difc > 0)
                {
                    
                    for (int i = 0; (i < difc); i = (i + 1))
                    {
                        this._RootNode.Nodes.RemoveAt((this._RootNode.Nodes.Count - 1));
                    }
                }
                else if (difc < 0)
                {
                    difc = -difc;
                    for (int i = 0; (i < difc); i = (i + 1))
                    {
                        TreeNode tn = new TreeNode();
                        this._RootNode.Nodes.Add(tn);
                    }
                }
                for (int i = 0; (i < devices.Count); i = (i + 1))
                {
                    EcDevice d = devices[i];
                    TreeNode tnd = this._RootNode.Nodes[i];
                    tnd.Tag = d;
                    // A device with a null Name is shown as "Device". That text also serves as its
                    // image key below.
                    tnd.Text = (d.Name ?? "Device");
                    // The device icon comes from the EMI's 16x14 image bytes. When ArrayToImage
                    // yields null, the built-in resource icon is used instead.
                    byte[] image8bit = d.Emi.ImageData16X14;
                    Bitmap im = Utility.ArrayToImage(image8bit);
                    if (im == null)
                    {
                        im = EtherCAT.Properties.Resources.at;
                    }
                    // Image keys are node texts. When a key with this text already exists, nothing
                    // is added and the node's ImageKey is left as it was. Two devices with the
                    // same name therefore share whichever image was registered first under that
                    // name.
                    bool isSame = false;
                    for (int j = 0; (j < imagelist.Images.Keys.Count); j = (j + 1))
                    {
                        string key = imagelist.Images.Keys[j];
                        if (key == tnd.Text)
                        {
                            isSame = true;
                            break;
                        }
                    }
                    if (!isSame)
                    {
                        string imgkey = tnd.Text;
                        imagelist.Images.Add(imgkey, im);
                        tnd.ImageKey = imgkey;
                        tnd.SelectedImageKey = imgkey;
                    }
                    // Fills this device node's slave and module children. The node's Tag was set
                    // just above, and the method depends on it.
                    this.UpdateTreeViewNodeDevice(tnd);
                }
            }
        }
        public void UpdateTreeView()
        {
            this.UpdateTreeView((TreeNode)null);
        }
        /// <summary>
        /// Flattens the device's slaves into display order: all enabled slaves first, in Slaves
        /// order, then each disabled group as its head followed by its children. The node's Tag
        /// must be an EcDevice.
        /// </summary>
        private void UpdateTreeViewNodeDevice(TreeNode node)
        {
            EcDevice d = (node.Tag as EcDevice);
            List<EcSlave> listTreeView = new List<EcSlave>();
            listTreeView.AddRange(d.Slaves);
            foreach (EcDevice.DisabledSlave ds in d.DisabledSlaves)
            {
                listTreeView.Add(ds.Head);
                listTreeView.AddRange(ds.Children);
            }
            this.AppendTreeViewNodeSlaves(node, listTreeView);
            return;
        }
        /// <summary>
        /// Reconciles pnode's children to the slave list the same way UpdateTreeView does for
        /// devices. Node i is reused for slave i, so slave order decides node order.
        /// </summary>
        private void AppendTreeViewNodeSlaves(TreeNode pnode, List<EcSlave> slaves)
        {
            int difc = pnode.Nodes.Count - slaves.Count;
            if (difc > 0)
            {
                for (int i = 0; (i < difc); i = (i + 1))
                {
                    pnode.Nodes.RemoveAt((pnode.Nodes.Count - 1));
                }
            }
            else if (difc < 0)
            {
                difc = -difc;
                for (int i = 0; (i < difc); i = (i + 1))
                {
                    TreeNode vbTmp = new TreeNode();
                    pnode.Nodes.Add(vbTmp);
                }
            }
            ImageList imagelist = this.ImageList;
            for (int i = 0; (i < slaves.Count); i = (i + 1))
            {
                EcSlave s = slaves[i];
                TreeNode tns = pnode.Nodes[i];
                tns.Tag = s;
                // Only slaves with a DisplayName get their text and module children updated. A
                // root slave without one is shown as "EtherCAT-Master". Any other unnamed slave
                // keeps its previous text and child nodes.
                if (!string.IsNullOrEmpty(s.DisplayName))
                {
                    tns.Text = s.DisplayName;
                    // difc is reused here for the slot-module count. Module nodes are reconciled
                    // against MdpData.SlotModulePairs just as slave nodes are against the slave
                    // list.
                    difc = tns.Nodes.Count - s.MdpData.SlotModulePairs.Count;
                    if (difc > 0)
                    {
                        for (int j = 0; (j < difc); j = (j + 1))
                        {
                            tns.Nodes.RemoveAt((tns.Nodes.Count - 1));
                        }
                    }
                    else if (difc < 0)
                    {
                        difc = -difc;
                        for (int j = 0; (j < difc); j = (j + 1))
                        {
                            TreeNode vbTmp = new TreeNode();
                            tns.Nodes.Add(vbTmp);
                        }
                    }
                    for (int j = 0; (j < s.MdpData.SlotModulePairs.Count); j = (j + 1))
                    {
                        EcSlaveCfgMdp.SlotModule spair = s.MdpData.SlotModulePairs[j];
                        TreeNode tnm = tns.Nodes[j];
                        tnm.Tag = spair;
                        // Module text is the pair name and the module type joined by a dot. A pair
                        // named "Slot1" with type "X" reads "Slot1.X".
                        tnm.Text = ((spair.Name + ".")
                                    + spair.ModuleEntry.ModuleType);
                    }
                }
                else if (s.IsRootSlave)
                {
                    tns.Text = "EtherCAT-Master";
                }
                // Starts from the generic EtherCAT icon. It is replaced only when the slave's ENI
                // entry carries icon bytes.
                Bitmap im = EtherCAT.Properties.Resources.ecat;
                byte[] image8bit;
                if (((s != null) 
                            && ((s.EniSlave != null) 
                            && (s.EniSlave.IconAsBytes != null))))
                {
                    image8bit = s.EniSlave.IconAsBytes;
                    // ArrayToImage may return null here, in which case the default icon is used.
                    im = Utility.ArrayToImage(image8bit) ?? EtherCAT.Properties.Resources.ecat;
                }
                // Uses the same text-as-key lookup as the device nodes, so slaves with the same
                // display text share one image. A node whose key already exists keeps its previous
                // ImageKey.
                bool isSame = false;
                for (int j = 0; (j < imagelist.Images.Keys.Count); j = (j + 1))
                {
                    string key = imagelist.Images.Keys[j];
                    if (key == tns.Text)
                    {
                        isSame = true;
                        break;
                    }
                }
                if (!isSame)
                {
                    string imgkey = tns.Text;
                    imagelist.Images.Add(imgkey, im);
                    tns.ImageKey = imgkey;
                    tns.SelectedImageKey = imgkey;
                }
                // Colour is set on every pass, so a reused node turns grey when its slave becomes
                // disabled and black again when it is re-enabled.
                if (s.IsDisabled)
                {
                    tns.ForeColor = Color.Gray;
                }
                else
                {
                    tns.ForeColor = Color.Black;
                }
            }
            return;
        }
        /// <summary>
        /// Updates only the text of a device or slave node and leaves its image key as it was. A
        /// slave node gets DisplayName even when that is empty. Module nodes and other tags are
        /// left alone.
        /// </summary>
        internal void RefreshNodeText(TreeNode node)
        {
            if (node.Tag is EcDevice)
            {
                EcDevice d = (node.Tag as EcDevice);
                node.Text = (d.Name ?? "Device");
            }
            else if (node.Tag is EcSlave)
            {
                EcSlave s = (node.Tag as EcSlave);
                node.Text = s.DisplayName;
            }
            return;
        }
        /// <summary>
        /// Acts only on the host tree's selected node. It needs the root node to be attached to a
        /// TreeView.
        /// </summary>
        internal void RefreshNodeText()
        {
            if (this._RootNode == null)
                return;
            TreeView tv = this._RootNode.TreeView;
            if (tv.SelectedNode == null)
                return;
            this.RefreshNodeText(tv.SelectedNode);
        }
        /// <summary>
        /// Selects the first device node when there is one, then opens the editor. With no device
        /// nodes, DoEdit works on whatever node is already selected.
        /// </summary>
        internal void SelectMaster()
        {
            if (this._RootNode == null)
                return;
            TreeView tv = this._RootNode.TreeView;
            if (this._RootNode.Nodes.Count > 0)
            {
                tv.SelectedNode = this._RootNode.Nodes[0];
            }
            this.DoEdit();
            return;
        }
        /// <summary>
        /// A device argument always selects the first device node. A slave is looked up by
        /// reference among that node's direct children only. When no node matches, the selection
        /// stays as it was before DoEdit runs.
        /// </summary>
        internal void SelectDevice(object dev)
        {
            if (this._RootNode == null)
                return;
            TreeView tv = this._RootNode.TreeView;
            if (this._RootNode.Nodes.Count > 0)
            {
                if (dev is EcDevice)
                {
                    tv.SelectedNode = this._RootNode.Nodes[0];
                }
                else if (dev is EcSlave)
                {
                    TreeNode devnode = this._RootNode.Nodes[0];
                    for (int i = 0; (i < devnode.Nodes.Count); i = (i + 1))
                    {
                        TreeNode vbTmp = devnode.Nodes[i];
                        if (vbTmp.Tag == dev)
                        {
                            tv.SelectedNode = vbTmp;
                            break;
                        }
                    }
                }
            }
            this.DoEdit();
            return;
        }
        /// <summary>
        /// Creates the device from the EMI and renames it only when a non-empty name is given, so
        /// an empty name keeps whatever CreateDevice assigned. The whole tree is refreshed so the
        /// new node appears.
        /// </summary>
        public EcDevice AddDevice(EcEmi emi, string name)
        {
            EcDevice dev = this.AppInstance.Configuration.CreateDevice(emi);
            if (!string.IsNullOrEmpty(name))
            {
                dev.Name = name;
            }
            this.AppInstance.Configuration.AddDevice(dev);
            this.UpdateTreeView();
            return dev;
        }
        /// <summary>
        /// The slave is created and added through the device itself, so it lands wherever AddSlave
        /// puts it. The tree is then rebuilt.
        /// </summary>
        public EcSlave AppendSlave(EcDevice device, uint vendorId, uint productCode, uint revisionNo)
        {
            EcSlave slave = device.CreateSlave(vendorId, productCode, revisionNo);
            device.AddSlave(slave);
            this.UpdateTreeView();
            return slave;
        }
        /// <summary>
        /// Uses the first EMI known to the EMI manager and names the device after its description.
        /// With no EMIs it does nothing.
        /// </summary>
        protected void AddDefaultMaster()
        {
            List<EcEmi> emislsit = this.AppInstance.EmiManager.Emis;
            if (!(emislsit.Count > 0))
            {
                return;
            }
            EcEmi emi = emislsit[0];
            this.AddDevice(emi, emi.Description);
        }
        /// <summary>
        /// Adds a device only when the dialog ends with OK. The returned device is not used
        /// further.
        /// </summary>
        protected void AddMaster()
        {
            MasterAddForm dlg = new MasterAddForm(this.AppInstance);
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                EcDevice dev = this.AddDevice(dlg.Emi, dlg.EmiName);
            }
        }
        /// <summary>
        /// True only for an enabled root slave, which is the slave that stands for the master.
        /// </summary>
        protected bool CanRemoveMaster(EcSlave slave)
        {
            if (((slave == null)
                        || slave.IsDisabled))
            {
                return false;
            }
            return slave.IsRootSlave;
        }
        /// <summary>
        /// Acts only when the selected node holds an EcDevice, and it expects some node to be
        /// selected. The device is removed only after the user confirms the question, and then the
        /// tree is rebuilt.
        /// </summary>
        protected void RemoveMaster()
        {
            if (this._RootNode == null)
                return;
            TreeView tv = this._RootNode.TreeView;
            TreeNode node = tv.SelectedNode;
            if (!(node.Tag is EcDevice))
            {
                // Do nothing
            }
            else
            {
                EcDevice dev = (node.Tag as EcDevice);
                string content = string.Format("是否移除主站设备:{0}?", dev.Name);
                bool btemp = MessageBoxEx.ShowSystemQuestion(content);
                if ( btemp == false )
                {
                    return;
                }
                this.AppInstance.Configuration.RemoveDevice(dev);
                this.UpdateTreeView();
            }
        }
        /// <summary>
        /// A device node maps to its root slave, and a slave node maps to itself. Module nodes and
        /// foreign nodes give null, which is what cancels the slave context menu.
        /// </summary>
        protected EcSlave GetSelectedSlave()
        {
            if (this._RootNode == null)
                return null;
            TreeView tv = this._RootNode.TreeView;
            TreeNode node = tv.SelectedNode;
            if ((node == null))
            {
                return null;
            }
            EcSlave s = null;
            if (node.Tag is EcDevice)
            {
                EcDevice dev = (node.Tag as EcDevice);
                s = dev.RootSlave;
            }
            else if (node.Tag is EcSlave)
            {
                s = (node.Tag as EcSlave);
            }
            return s;
        }
        /// <summary>
        /// Walks up to the owning device. This relies on the layout UpdateTreeView builds: a slave
        /// node's parent is a device node, and a module node's grandparent is one.
        /// </summary>
        protected EcSlave GetSelectedRootSlave()
        {
            if (this._RootNode == null)
                return null;
            TreeView tv = this._RootNode.TreeView;
            TreeNode node = tv.SelectedNode;
            if ((node == null))
            {
                return null;
            }
            EcSlave s = null;
            if (node.Tag is EcDevice)
            {
                EcDevice dev = (node.Tag as EcDevice);
                s = dev.RootSlave;
            }
            else if (node.Tag is EcSlave)
            {
                EcDevice dev = (node.Parent.Tag as EcDevice);
                s = dev.RootSlave;
            }
            else if (node.Tag is EcSlaveCfgMdp.SlotModule)
            {
                EcDevice dev = (node.Parent.Parent.Tag as EcDevice);
                s = dev.RootSlave;
            }
            return s;
        }
        /// <summary>
        /// Fills slot and slave only for a module node, taking the slave from the parent node. On a
        /// false return both ref arguments keep their incoming values.
        /// </summary>
        protected bool GetSelectedModule(ref EcSlaveCfgMdp.SlotModule slot, ref EcSlave slave)
        {
            if (this._RootNode == null)
                return false;
            TreeView tv = this._RootNode.TreeView;
            TreeNode node = tv.SelectedNode;
            if ((node == null))
            {
                return false;
            }
            else if (node.Tag is EcSlaveCfgMdp.SlotModule)
            {
                slot = (node.Tag as EcSlaveCfgMdp.SlotModule);
                slave = (node.Parent.Tag as EcSlave);
                return true;
            }
            return false;
        }
        /// <summary>
        /// A root slave whose device already has slaves may append, because Append then redirects
        /// to the last slave. Otherwise it is up to the slave's own append rule or an MDP slot
        /// append.
        /// </summary>
        protected bool CanAppend(EcSlave slave)
        {
            if (((slave == null)
                        || slave.IsDisabled))
            {
                return false;
            }
            if (slave.IsRootSlave)
            {
                EcDevice dev = slave.Device;
                if ((dev != null))
                {
                    if ((dev.Slaves.Count > 0))
                    {
                        return true;
                    }
                }
            }
            return (slave.CanAppendSlaves() || this.CanMdpAppend(slave));
        }
        /// <summary>
        /// True only when the ENI entry reports MDP support and GetLastUsedSlotIdx returns -1.
        /// Slaves without MDP support return false before MdpData is read.
        /// </summary>
        protected bool CanMdpAppend(EcSlave slave)
        {
            if (((slave == null)
                        || slave.IsDisabled))
            {
                return false;
            }
            EcSlaveCfgMdp mdp = null;
            if (slave.IsSupportedByEniSlave(EcEniSlave.EFeature.MDP))
            {
                mdp = slave.MdpData;
            }
            else
            {
                return false;
            }
            return ((mdp != null) 
                        && (mdp.GetLastUsedSlotIdx() == -1));
        }
        /// <summary>
        /// When the selection is the root slave of a device that has slaves, the target becomes the
        /// last slave. The dialog therefore appends after the end of the chain instead of directly
        /// after the master.
        /// </summary>
        protected void Append()
        {
            EcSlave slv = this.GetSelectedSlave();
            if ((slv == null))
            {
                MessageBoxEx.ShowErrorMessage("请先选择设备!");
                return;
            }
            if (slv.IsRootSlave)
            {
                EcDevice dev = slv.Device;
                if ((dev != null))
                {
                    if ((dev.Slaves.Count > 0))
                    {
                        slv = dev.Slaves[(dev.Slaves.Count - 1)];
                    }
                }
            }
            // The slave-count limit is checked only when the append cannot go into an MDP slot.
            // Example: with MaxSlaveCount 4 and 4 slaves, 4 + 1 > 4 fails, and the method returns
            // without opening the dialog.
            if (!this.CanMdpAppend(slv))
            {
                if (!(CheckMaxSlaveCount(slv, 1, false)))
                {
                    return;
                }
            }
            EcSlaveCfgMdp.Slot slotToUse = null;
            // When an MDP append is possible, the dialog is given the slave's first slot.
            // Otherwise it gets null.
            if (this.CanMdpAppend(slv))
            {
                slotToUse = slv.MdpData.Slots[0];
            }
            SlaveAddForm dlg = new SlaveAddForm(this._Context, SlaveAddForm.EMode.ESlaveSelectAppend, slv, slotToUse);
            DialogResult result = dlg.ShowDialog();
            // The tree and editor are refreshed on both OK and Cancel, since the dialog may have
            // changed the configuration before being cancelled. Any other result skips the
            // refresh.
            if ((result == DialogResult.OK 
                        || result == DialogResult.Cancel))
            {
                this.UpdateTreeView();
                this.DoEdit();
            }
        }
        /// <summary>
        /// Disabled and null slaves are refused. Everything else is decided by the slave's own
        /// CanInsertAfterSlaves.
        /// </summary>
        protected bool CanInsert(EcSlave slave)
        {
            if (((slave == null)
                        || slave.IsDisabled))
            {
                return false;
            }
            return slave.CanInsertAfterSlaves();
        }
        /// <summary>
        /// Unlike Append, there is no redirect to the last slave and no MDP case. The selected
        /// slave is the insert point, and the count limit is always checked.
        /// </summary>
        protected void Insert()
        {
            EcSlave slv = this.GetSelectedSlave();
            if ((slv == null))
            {
                MessageBoxEx.ShowErrorMessage("请先选择设备!");
                return;
            }
            if (!(CheckMaxSlaveCount(slv, 1, false)))
            {
                return;
            }
            SlaveAddForm dlg = new SlaveAddForm(this._Context, SlaveAddForm.EMode.ESlaveSelectInsert, slv, null);
            DialogResult result = dlg.ShowDialog();
            if ((result == DialogResult.OK 
                        || result == DialogResult.Cancel))
            {
                this.UpdateTreeView();
                this.DoEdit();
            }
        }
        /// <summary>
        /// Refuses null, disabled, linked-copy and root slaves. It then requires every slave that
        /// GetSlaveToRemove would take along to be enabled and not a linked copy. A null set
        /// refuses, and an empty set allows.
        /// </summary>
        protected bool CanRemove(EcSlave slave)
        {
            if (((slave == null)
                        || slave.IsDisabled))
            {
                return false;
            }
            if (slave.LinkedCopyLinkSlave)
            {
                return false;
            }
            if (slave.IsRootSlave)
            {
                return false;
            }
            IEnumerable<EcSlave> removeSlaves = slave.GetSlaveToRemove();
            if ((removeSlaves == null))
            {
                return false;
            }
            foreach ( EcSlave rm  in removeSlaves )
            {
                if (rm.IsDisabled)
                {
                    return false;
                }
                if (rm.LinkedCopyLinkSlave)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// skipAskUser set to true bypasses the confirmation dialog. The context's UpdateAddress
        /// runs before the tree refresh, so the rebuilt tree and editor see the post-removal state.
        /// </summary>
        protected void Remove(bool skipAskUser = false)
        {
            EcSlave slv = this.GetSelectedSlave();
            if ((slv == null))
            {
                return;
            }
            if (!skipAskUser)
            {
                SlaveDeleteForm dlg = new SlaveDeleteForm(this._Context, slv);
                DialogResult result = dlg.ShowDialog();
                if ((result != DialogResult.OK))
                {
                    return;
                }
            }
            slv.Device.RemoveSlave(slv, false);
            this._Context.UpdateAddress();
            this.UpdateTreeView();
            this.DoEdit();
        }
        /// <summary>
        /// The confirmation dialog gets a null slave. After confirmation, the device is taken from
        /// the selected slave, so a device or slave node must be selected.
        /// </summary>
        protected void RemoveAll()
        {
            SlaveDeleteForm dlg = new SlaveDeleteForm(this._Context, null);
            DialogResult result = dlg.ShowDialog();
            if ((result != DialogResult.OK))
            {
                return;
            }
            EcSlave slv = this.GetSelectedSlave();
            // Runs at most the original count of iterations and always removes the current first
            // slave. Example: 3 slaves means 3 passes that each remove index 0. When the list
            // empties early, the remaining passes do nothing.
            for (int i = slv.Device.Slaves.Count; 0 < i; i = i - 1) 
            {
                if (slv.Device.Slaves.Count > 0)
                {
                    slv.Device.Slaves[0].Device.RemoveSlave(slv.Device.Slaves[0], false);
                }
            }
            this._Context.UpdateAddress();
            this.UpdateTreeView();
            this.DoEdit();
        }
        /// <summary>
        /// Reads MaxSlaveCount from the EMI's master group. int.Parse throws when the value is not
        /// an integer, and a value of 0 or below means no limit. Example: max 8, 6 present, adding
        /// 3 gives 9 &gt; 8, so false. With ignoreCurrentCount set, only the 3 new slaves count, so
        /// true.
        /// </summary>
        public static bool CheckMaxSlaveCount(EcSlave slave, int slavesToAdd, bool ignoreCurrentCount = false)
        {
            EcDevice dev = slave.Device;
            int maxSlaveCount = int.Parse(dev.Emi.MasterGrp["MaxSlaveCount"].Value);
            if (maxSlaveCount <= 0)
                return true;
            int curSlaveCount = ignoreCurrentCount ? 0 : dev.Slaves.Count;
            if ((curSlaveCount + slavesToAdd) > maxSlaveCount)
            {
                return false;
            }
            return true;
        }
        public void CloseConfigEdit()
        {
            this._Context.CloseConfigForm();
        }
        /// <summary>
        /// The config form is shown before ConfigForm is read, so f exists by then. A module node
        /// edits its parent slave. Nodes with any other Tag only bring the form up.
        /// </summary>
        public void DoEdit()
        {
            if (this._RootNode == null)
                return;
            TreeView tv = this._RootNode.TreeView;
            TreeNode node = tv.SelectedNode;
            if (node == null)
            {
                return;
            }
            this._Context.ShowConfigForm();
            EtherCATConfigForm f = this._Context.ConfigForm;
            if (node.Tag is EcDevice)
            {
                EcDevice dev = (node.Tag as EcDevice);
                f.SetDevice(dev);
            }
            else if (node.Tag is EcSlave)
            {
                EcSlave s = (node.Tag as EcSlave);
                f.SetSlave(s);
            }
            else if (node.Tag is EcSlaveCfgMdp.SlotModule)
            {
                EcSlave s = node.Parent.Tag as EcSlave;
                f.SetSlave(s);
            }
            return;
        }
        /// <summary>
        /// FileMode.Create creates or truncates the target before generation starts. Any exception
        /// gives false, and the finally block closes the stream on every path.
        /// </summary>
        private bool GenerateEni(EcDevice dev, string filename)
        {
            if( dev == null )
            {
                return false;
            }
            Stream s = null;
            try
            {
                s = File.Open(filename, FileMode.Create, FileAccess.Write);
                return dev.GenerateEni(s, false, false);
            }
            catch (Exception ex)
            {
                return false;
            }
            finally
            {
                if (s != null)
                    s.Close();
            }
        }
        /// <summary>
        /// Returns false for a null device or a missing file without calling the library. Otherwise
        /// it returns the device's own import result.
        /// </summary>
        private bool ImportEni(EcDevice dev, string filename)
        {
            if ( dev == null || !File.Exists(filename) )
            {
                return false;
            }
            return dev.ImportEni(filename);
        }
        /// <summary>
        /// The chosen path is remembered for later saves only when the load succeeds. A failure
        /// shows an error and keeps the previous path.
        /// </summary>
        public void OpenProject()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "EtherCAT Project File|*.ecc";
            dlg.DefaultExt = ".ecc";
            DialogResult result = dlg.ShowDialog();
            if ( result != DialogResult.OK )
                return;
            string filename = dlg.FileName;
            bool ok = this.OpenProject(filename);
            if( ok == false )
            {
                MessageBoxEx.ShowErrorMessage("打开失败!");
            }
            else
            {
                this._ProjectPath = filename;
            }
        }
        /// <summary>
        /// The root node must be in a TreeView before anything else runs. A missing file returns
        /// false before the configuration is touched.
        /// </summary>
        public bool OpenProject(string filename)
        {
            TreeView tv = this._RootNode.TreeView;
            if ( !File.Exists(filename) )
            {
                return false;
            }
            try
            {
                // The configuration is reset before loading. If Load throws, the method returns
                // false and the configuration stays in whatever state the reset and the partial
                // load left it.
                this.AppInstance.Configuration.Reset();
                Stream s = File.Open(filename, FileMode.Open, FileAccess.Read);
                this.AppInstance.Configuration.Load(s, "EtherCAT");
                s.Close();
            }
            catch (Exception ex)
            {
                return false;
            }
            finally
            {
                // Loading may be called from a worker thread, and the tree may only be touched on
                // its own thread. The tree is refreshed after a failed load too.
                if (tv.InvokeRequired)
                {
                    tv.Invoke(new MethodInvoker( () => { this.UpdateTreeView(); }));
                }
                else
                {
                    this.UpdateTreeView();
                }
            }
            return true;
        }
        /// <summary>
        /// Does nothing when the host tree has no nodes. The first save asks for a path and stores
        /// it before saving, so the path is kept even if that save fails.
        /// </summary>
        public void SaveProject()
        {
            TreeView tv = this._RootNode.TreeView;
            if ( !(tv.Nodes.Count > 0) )
            {
                return;
            }
            if (string.IsNullOrEmpty(this._ProjectPath))
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "EtherCAT Project File|*.ecc";
                dlg.DefaultExt = ".ecc";
                DialogResult result = dlg.ShowDialog();
                if (result != DialogResult.OK)
                    return;
                string filename = dlg.FileName;
                this._ProjectPath = filename;
            }
            bool ok = this.SaveProject(this._ProjectPath);
            if( ok == false )
            {
                MessageBoxEx.ShowErrorMessage("保存失败!");
            }
        }
        /// <summary>
        /// Always asks for a path. It writes there without changing _ProjectPath, so the next plain
        /// save still goes to the earlier file.
        /// </summary>
        public void SaveAsProject()
        {
            TreeView tv = this._RootNode.TreeView;
            if ( !(tv.Nodes.Count > 0) )
            {
                return;
            }
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "EtherCAT Project File|*.ecc";
            dlg.DefaultExt = ".ecc";
            DialogResult result = dlg.ShowDialog();
            if (result != DialogResult.OK)
                return;
            string filename = dlg.FileName;
            bool ok = this.SaveProject(filename);
            if( ok == false )
            {
                MessageBoxEx.ShowErrorMessage("保存失败!");
            }
        }
        public bool SaveProject(string filename)
        {
            // The new file is written first and only then replaces the old one, so a failed Save
            // keeps the old project file.
            try
            {
                // Example: "plant.ecc" is first written as "plant.ecc.tmp".
                string tmpname = filename + ".tmp";
                Stream s = File.Open(tmpname, FileMode.Create, FileAccess.Write);
                this.AppInstance.Configuration.Save(s, false);
                s.Close();
                // The old file is deleted first because File.Move throws when the destination
                // already exists. Any IO exception in this sequence returns false.
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }
                File.Move(tmpname, filename);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Resets the configuration and rebuilds the tree. The next UpdateTreeView then adds a
        /// default master through the context, because the configuration is empty.
        /// </summary>
        public void CloseProject()
        {
            if( this.AppInstance == null )
            {
                return;
            }
            this.AppInstance.Configuration.Reset();
            this.UpdateTreeView();
        }
        /// <summary>
        /// Device and slave nodes count as EtherCAT nodes and get the main menu. Module nodes are
        /// classified separately.
        /// </summary>
        public bool IsEtherCATNode(TreeNode node)
        {
            if ((node == null))
            {
                return false;
            }
            else if ((node.Tag is EcDevice 
                        || node.Tag is EcSlave))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// True only for slot-module nodes, which get the slot menu.
        /// </summary>
        public bool IsEtherCATModule(TreeNode node)
        {
            if ((node == null))
            {
                return false;
            }
            else if ((node.Tag is EcSlaveCfgMdp.SlotModule))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Swaps the host tree's ContextMenuStrip to match the clicked node. For other nodes the
        /// previously assigned menu stays attached.
        /// </summary>
        public void OnMouseRightDown(TreeNode node)
        {
            if ( node == null )
                return;
            if ( this.RootNode == null )
                return;
            TreeView tv = this.RootNode.TreeView;
            if (this.IsEtherCATNode(node))
            {
                tv.ContextMenuStrip = this.contextMenuStrip1;
            }
            else if (this.IsEtherCATModule(node))
            {
                tv.ContextMenuStrip = this.contextMenuStrip2;
            }

            return;
        }
        /// <summary>
        /// DoEdit reads the tree's SelectedNode, not the node passed in, so the host must select
        /// the node before calling this.
        /// </summary>
        public void OnMouseDoubleClick(TreeNode node)
        {
            if (node == null)
                return;
            if (this.RootNode == null)
                return;
            if (this.IsEtherCATNode(node))
            {
                this.DoEdit();
            }
            return;
        }
        /// <summary>
        /// Cancels the menu when the selection yields no slave, as for module nodes. Otherwise item
        /// visibility is set from the selected slave. The remove-all entry on a root slave depends
        /// on the context's device, not the selected one.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EcSlave slv = this.GetSelectedSlave();
            if ((slv == null))
            {
                e.Cancel = true;
                return;
            }
            this.toolStripMenuItem_slaveappend.Visible = this.CanAppend(slv);
            this.toolStripMenuItem_slaveinsert.Visible = this.CanInsert(slv);
            this.toolStripMenuItem_slaveremove.Visible = this.CanRemove(slv);
            if (slv.IsRootSlave)
            {
                this.toolStripMenuItem_scan.Visible = true;
                this.toolStripMenuItem_edit.Text = AppGlobal.GetTransText("编辑主站");
                this.toolStripSeparator3.Visible = true;
                this.toolStripMenuItem_eni_exp.Visible = true;
                this.toolStripMenuItem_eni_imp.Visible = true;
                this.toolStripMenuItem_slaveremoveall.Visible = this._Context.Device.Slaves.Count > 0;
            }
            else
            {
                this.toolStripMenuItem_scan.Visible = false;
                this.toolStripMenuItem_edit.Text = AppGlobal.GetTransText("编辑从站");
                this.toolStripSeparator3.Visible = false;
                this.toolStripMenuItem_eni_exp.Visible = false;
                this.toolStripMenuItem_eni_imp.Visible = false;
                this.toolStripMenuItem_slaveremoveall.Visible = true;
            }
            // After both branches, the import item always ends up visible and the upload and
            // download items hidden, whichever slave is selected.
            this.toolStripMenuItem_eni_imp.Visible = false;
            this.toolStripMenuItem_eni_upload.Visible = false;
            this.toolStripMenuItem_eni_download.Visible = false;
            this.toolStripMenuItem_eni_imp.Visible = true;
            return;
        }
        /// <summary>
        /// Separators are fixed up on Opened, not Opening, because ToolStripItem.Visible reports
        /// whether an item is actually displayed, which is only known once the menu is shown.
        /// </summary>
        private void contextMenuStrip1_Opened(object sender, System.EventArgs e)
        {
            this.MenuSeparator(this.contextMenuStrip1);
        }
        /// <summary>
        /// A separator stays visible only when the group before it has at least one visible item.
        /// After the loop, the last separator is hidden when nothing visible follows it. Example:
        /// [scan hidden, sep, append visible, sep, rename hidden]: the first sep sees 0 and hides,
        /// the second sees 1 and shows, then the trailing 0 hides it.
        /// </summary>
        private void MenuSeparator(ToolStrip menu)
        {
            ToolStripSeparator sep = null;
            int vcnt = 0;
            for (int i = 0; (i < menu.Items.Count); i = (i + 1))
            {
                ToolStripItem itm = menu.Items[i];
                if ((itm is ToolStripSeparator))
                {
                    if ((vcnt > 0))
                    {
                        itm.Visible = true;
                    }
                    else
                    {
                        itm.Visible = false;
                    }
                    vcnt = 0;
                    sep = (itm as ToolStripSeparator);
                }
                else
                {
                    if (itm.Visible)
                    {
                       vcnt = (vcnt + 1);
                    }
                }
            }
            if (((vcnt <= 0) 
                        && (sep != null)))
            {
                sep.Visible = false;
            }
            return;
        }
        /// <summary>
        /// The menu handlers below only forward to the shared operations, which read the current
        /// tree selection themselves.
        /// </summary>
        public void toolStripMenuItem_slaveappend_Click(object sender, EventArgs e)
        {
            this.Append();
        }
        public void toolStripMenuItem_slaveinsert_Click(object sender, EventArgs e)
        {
            this.Insert();
        }
        public void toolStripMenuItem_slaveremove_Click(object sender, EventArgs e)
        {
            this.Remove(false);
        }
        public void toolStripMenuItem_slaveremoveall_Click(object sender, EventArgs e)
        {
            this.RemoveAll();
        }
        /// <summary>
        /// Exports only when a device node is selected and a file is chosen. The default file name
        /// is eni.eni, and the result of GenerateEni is not reported to the user.
        /// </summary>
        public void toolStripMenuItem_eni_exp_Click(object sender, EventArgs e)
        {
            if (this._RootNode == null)
                return;
            TreeView tv = this._RootNode.TreeView;
            TreeNode node = tv.SelectedNode;
            if (node == null) 
                return;
            EcDevice dev = (node.Tag as EcDevice);
            if (dev == null) 
                return;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "eni|*.eni";
            dlg.FileName = "eni.eni";
            DialogResult result = dlg.ShowDialog();
            if ((result != DialogResult.OK))
            {
                return;
            }
            this.GenerateEni(dev, dlg.FileName);
        }
        /// <summary>
        /// Imports into the selected device only. Success is followed by a refresh of that device's
        /// subtree, not the whole tree.
        /// </summary>
        public void toolStripMenuItem_eni_imp_Click(object sender, EventArgs e)
        {
            if (this._RootNode == null)
                return;
            TreeView tv = this._RootNode.TreeView;
            TreeNode node = tv.SelectedNode;
            if (node == null) 
                return;
            EcDevice dev = (node.Tag as EcDevice);
            if (dev == null) 
                return;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "eni|*.eni";
            dlg.FileName = "eni.eni";
            DialogResult result = dlg.ShowDialog();
            if ((result != DialogResult.OK))
            {
                return;
            }
            string eniPath = dlg.FileName;
            if (!this.ImportEni(dev, eniPath))
            {
                MessageBoxEx.ShowErrorMessage("导入失败!");
                return;
            }
            this.UpdateTreeViewNodeDevice(node);
            int iCycletimeUs = 0;
            MotionControllerResult rt = (Motion != null) ? Motion.EtherCATGetCycleTime(ref iCycletimeUs) : MotionControllerResult.NotOpened;
            // The controller's cycle time replaces the imported one, but only when the call
            // succeeds.
            if (rt == MotionControllerResult.OK)
            {
                dev.SettingsData.Settings.CycleTimeUs = (uint)iCycletimeUs;
            }
            // Addresses are recomputed after the import and the cycle-time update, so they reflect
            // the imported slaves.
            this._Context.UpdateAddress();
        }
        private void toolStripMenuItem_edit_Click(object sender, EventArgs e)
        {
            this.DoEdit();
        }
        /// <summary>
        /// After a confirmed rename only the selected node's text is refreshed, and the default
        /// solution is saved at once. Its image key stays under the old text.
        /// </summary>
        private void toolStripMenuItem_rename_Click(object sender, EventArgs e)
        {
            if (this._RootNode == null)
                return;
            EcSlave slv = this.GetSelectedSlave();
            if ((slv == null))
            {
                return;
            }
            RenameForm dlg = new RenameForm(slv);
            DialogResult result = dlg.ShowDialog();
            if ((result == DialogResult.OK))
            {
                this.RefreshNodeText();
                this._Context.SaveDefaultSolution();
            }
        }

        /// <summary>
        /// Checks the controller connection, EtherCAT support and simulation mode in that order. A
        /// failing simulate-mode query does not block the scan.
        /// </summary>
        public void toolStripMenuItem_scan_Click(object sender, EventArgs e)
        {
            MotionControllerBase motion = Motion;
            if ((motion == null))
            {
                FormHelper.ShowNeedConnectDialog();
                return;
            }
            if (!motion.EtherCATFeature.Enabled)
            {
                FormHelper.ShowUnsupportDialog();
                return;
            }
            bool isSimulate = false;
            MotionControllerResult simulatedResult = motion.EtherCATGetSimulateMode(ref isSimulate);
            if (simulatedResult == MotionControllerResult.OK && isSimulate == true)
            {
                FormHelper.ShowErrorMessage("设备当前属于仿真模式，无法扫描！");
                return;
            }
            // The dialog-based ScanDevice runs only when ScanDevice_New returns the enum's default
            // value. Any other result ends here.
            if (ScanDevice_New(motion) == default(MotionControllerResult))
            {
                ScanDevice(motion);
            }
        }


        /// <summary>
        /// Same checks and follow-up as ScanDevice_New, with a reset prompt in front and no return
        /// value. One controller type skips the error-code check.
        /// </summary>
        public void toolStripMenuItem_scan_new()
        {
            MotionControllerBase motion = Motion;
            if ((motion == null))
            {
                FormHelper.ShowNeedConnectDialog();
                return;
            }
            if (!motion.EtherCATFeature.Enabled)
            {
                FormHelper.ShowUnsupportDialog();
                return;
            }
            bool isSimulate = false;
            MotionControllerResult simulatedResult = motion.EtherCATGetSimulateMode(ref isSimulate);
            if (simulatedResult == MotionControllerResult.OK && isSimulate == true)
            {
                FormHelper.ShowErrorMessage("设备当前属于仿真模式，无法扫描！");
                return;
            }
            int errorcode;
            MotionControllerResult getres = MotionControllerResult.Fail;
            if (motion is MotionControllerDMCE5264)
            {
                //这张板子重启复位系统耗时间很长的，且目前发现没有必须重启的条件，所以这币这版块拔槽的提示
            }
            else
            {
                errorcode = 0;
                // Reads error code 0 from the controller. Only a successful read that returns one
                // of the three listed codes leads to the question, and only a yes warm-resets the
                // controller.
                getres = motion.EtherCATGetErrorCode(0, ref errorcode);
                if (getres == MotionControllerResult.OK)
                {
                    if (errorcode == 0x001E
                          || errorcode == 0x0229
                          || errorcode == 0x0236
                         )
                    {
                        if (!MessageBoxEx.ShowSystemQuestion("总线网络有插拔从站，是否需要复位系统?"))//This device is brought outside,and need reboot system,do it?
                        {
                        }
                        else
                        {
                            this._Context.MainForm.WarmReset(_Context.Motion);
                        }
                    }
                }
            }

            // A failed scan has already shown its own messages where it produced any, so this
            // method just stops.
            MotionControllerResult flag_scan = EtherCatScanDevice(_Context);
            if (flag_scan != MotionControllerResult.OK)
            {
                return;
            }
            this.UpdateTreeView();
            //判断扫描到的轴是不是不能支持
            EcDevice dev2 = this._Context.Device;
            bool IsUnknow = false;
            string Deviceinfo2 = "";
            string Deviceinfo22 = "";
            string Deviceinfo32 = "";
            string Deviceinfo42 = "";
            string Deviceinfo52 = "";
            // Stops at the first slave with no ESI file name and reports only that one. Example:
            // vendor name "V" with id 2 formats as "V (0x02 / 2)", and product code 26 as "0x1A
            // (26)".
            for (int i = 0; i < dev2.Slaves.Count; i++)
            {
                EcSlave slv = dev2.Slaves[i];
                if (slv.EsiFileName == null)//说明有未知的设备
                {
                    IsUnknow = true;
                    Deviceinfo2 = slv.Name;
                    Deviceinfo22 = slv.Description;
                    Deviceinfo32 = string.IsNullOrEmpty(slv.VendorName) ? slv.VendorId.ToString()
                      : string.Format("{0} (0x{1:X2} / {1})", slv.VendorName, slv.VendorId);
                    Deviceinfo42 = string.Format("0x{0:X} ({1})", slv.ProductCode, slv.ProductCode);
                    Deviceinfo52 = string.Format("0x{0:X} ({1})", slv.RevisionNo, slv.RevisionNo);
                    break;
                }
            }
            if (IsUnknow == true)
            {
                string Deviceinfo_Un = "存在未知设备:  name:" + Deviceinfo2 + "  description:"
                 + Deviceinfo22 + "  vendorn:" + Deviceinfo32 + "  productcode:"
                 + Deviceinfo42 + "  revisionnum:" + Deviceinfo52;
                FormHelper.ShowErrorMessage(Deviceinfo_Un);
            }
            else
            {
                // Selects and edits a device before asking, so the config form exists for the
                // download below.
                this.RefreshEdit();
                if (MessageBoxEx.ShowSystemQuestion("是否先下载默认配置文件?"))
                {
                    EtherCATConfigForm f2 = this._Context.ConfigForm;
                    if (f2 != null)
                    {
                        f2.DownloadConfig();
                    }
                }
            }
        }



        /// <summary>
        /// Scans the bus into a raw word buffer and decodes one fixed-size record per node. It then
        /// replaces every slave of the selected device with the scanned, ESI-matched slaves and
        /// fills MDP slots from the flagged sub-records. Finally it updates addresses and defaults.
        /// It returns NotOpened, Fail or OK, or the controller's own scan result.
        /// </summary>
        public MotionControllerResult EtherCatScanDevice(EtherCATContext context)
        {
            _EC_T_BUS_SLAVE_INFO_EX[] NodeInfo;

            _EC_T_BUS_SLAVE_SUB_INFO_EX subinfo = new _EC_T_BUS_SLAVE_SUB_INFO_EX();

            //扫描设备将信息保存
            MotionControllerBase motion = Motion;


            if (motion == null)
            {
                return MotionControllerResult.NotOpened;
            }

            //扫描设备
            //如果扫描完成，就等待
            ushort[] data = new ushort[3000];
            // The scan fills data and reports how many records it holds. The buffer has 3000
            // words, i.e. 6000 bytes, so nodenum times the record size must fit in that, or
            // BlockCopy throws.
            ushort nodenum = 0;
            MotionControllerResult _res = MotionControllerResult.OK;
            // _res and nodenum are read after Wait returns, so the scan must have finished by then
            // for its results to be seen.
            WaitForm.Wait("扫描进行中，请等待......", (x) =>
            {
                _res = motion.EtherCATScan(ref data, ref nodenum);
            });
            if (_res != MotionControllerResult.OK)
            {
                return _res;
            }
            // An empty scan fails before the configuration is touched.
            if (!(nodenum > 0))
            {
                return MotionControllerResult.Fail;
            }
            NodeInfo = new _EC_T_BUS_SLAVE_INFO_EX[nodenum];

            // Buffer.BlockCopy offsets and counts are in bytes even though data is ushort[].
            // Example: with a 40-byte record, record i starts at byte 40*i, which is word 20*i.
            int getinfotype1length = Marshal.SizeOf(typeof(_EC_T_BUS_SLAVE_INFO_EX));
            int getinfotype1lengthtotal = getinfotype1length * nodenum;
            byte[] result = new byte[getinfotype1lengthtotal];
            Buffer.BlockCopy(data, 0, result, 0, getinfotype1lengthtotal);
            //进行基本信息的转换
            for (int i = 0; i < nodenum; i++)
            {
                // Each pass overwrites the start of result with record i. BytesToStruct reads only
                // the first record-sized bytes, so the rest of result does not matter.
                Buffer.BlockCopy(data, getinfotype1length * i, result, 0, getinfotype1length);
                NodeInfo[i] = (_EC_T_BUS_SLAVE_INFO_EX)BytesToStruct(result, typeof(_EC_T_BUS_SLAVE_INFO_EX));
            }
            List<EcEniSlave> eniSlaves = new List<EcEniSlave>();
            // The selected node must belong to a device subtree. Otherwise the user is told to
            // pick a device and nothing is changed.
            EcSlave sel_slave = this.GetSelectedRootSlave();
            if ((sel_slave == null))
            {
                MessageBoxEx.ShowErrorMessage("请先选择设备!");
                return MotionControllerResult.Fail;
            }
            // Clears the ENI file's ESI slave list and removes the device's existing slaves,
            // always taking index 0. The loop runs at most the old count and stops early once the
            // list is empty.
            int oldslaveCount = sel_slave.Device.Slaves.Count;
            sel_slave.Device.EniFile.EsiSlaves.Clear();
            for (int i = 0; (i < oldslaveCount); i = (i + 1))
            {
                if (sel_slave.Device.Slaves.Count == 0)
                {
                    //有时候第一个为空
                    break;
                }
                sel_slave.Device.Slaves[0].Device.RemoveSlave(sel_slave.Device.Slaves[0], false);//强制删除
            }
            //第一个是主站
            if (sel_slave.IsRootSlave)
            {
                EcDevice dev = sel_slave.Device;
                if ((dev != null))
                {
                    if ((dev.Slaves.Count > 0))
                    {
                        sel_slave = dev.Slaves[(dev.Slaves.Count - 1)];
                    }
                }
            }
            //后续的都是
            if (!this.CanMdpAppend(sel_slave))
            {
                if (!(CheckMaxSlaveCount(sel_slave, 1, false)))
                {
                    return MotionControllerResult.Fail;//以前的判定方式是有问题的，只能添加一个从站的，现在暂时改成这样
                }
            }
            //进行加设备
            EcSlaveCfgMdp.Slot slotToUse = null;
            if (this.CanMdpAppend(sel_slave))
            {
                slotToUse = sel_slave.MdpData.Slots[0];
            }

            EcEniFile eniSlaveindex = sel_slave.Device.EniFile;
            int j = 0;
            int k = 0;
            // A record whose dwSlaveId has bit 31 set is skipped in this pass. Example: 0x80000003
            // masks and shifts to 1 and is skipped, while 0x00000003 gives 0 and is kept. Kept
            // records with no matching ESI entry are logged but not added.
            for (int i = 0; i < nodenum; i++)
            {
                //先过滤掉Idle信息
                if ((NodeInfo[i].dwSlaveId & 0x80000000) >> 31 == 1)//是序号是IDLE的设备
                {
                    continue;
                }
                //刚才发现存在固件版本为00的设备，通过正常的软件添加是添加不进去一样的，
                //所以在EtherCAT库的EcEniFile类的FindEsiSlave方法添加了ignoreversion参数
                //然后在这边进行调用,然后就可以添加进去了
                EcEniSlave temp_eniSlave = eniSlaveindex.FindEsiSlave(NodeInfo[i].dwVendorId,
                                NodeInfo[i].dwProductCode,
                               NodeInfo[i].dwRevisionNumber, true);
                if (temp_eniSlave != null)
                {
                    eniSlaves.Add(temp_eniSlave);

                }
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("第{0}从站\r\n", k);
                sb.AppendFormat("dwSlaveId = {0}\r\n", NodeInfo[i].dwSlaveId);
                sb.AppendFormat("dwVendorId = {0}\r\n", NodeInfo[i].dwVendorId);
                sb.AppendFormat("dwProductCode = {0}\r\n", NodeInfo[i].dwProductCode);
                sb.AppendFormat("dwRevisionNumber = {0}\r\n", NodeInfo[i].dwRevisionNumber);
                sb.AppendFormat("dwSerialNumber = {0}\r\n", NodeInfo[i].dwSerialNumber);
                sb.AppendFormat("wStationAddress = {0}\r\n", NodeInfo[i].wStationAddress);
                sb.AppendFormat("wAliasAddress = {0}\r\n", NodeInfo[i].wAliasAddress);
                MotionControllerContext.OutputMessage(sb.ToString(), false);
                // k counts only the kept records that were logged, so the log numbering skips the
                // flagged ones.
                k++;
            }

            EcEmi emi = sel_slave.Device.Emi;
            //判断是否符合支持SOE
            foreach (EcEniSlave v in eniSlaves)
            {
                if (!emi.FeaturesGrp["SoE"].GetAsBoolean(EcEmiProperty.EObject.ObjectService))
                {
                    if (sel_slave.IsSupportedByEniSlave(EcEniSlave.EFeature.SDO_SERVICE))
                    {
                        eniSlaves.Clear();
                        //如果不支持SOE协议，但是设备是基于SDO的支持SOE协议，则不允许下载，置可以下载的为0（暂时用eniSlaves成员变量代替）
                        break;
                    }


                }
            }
            // Reaching this point with no matches fails. The old slaves have already been removed,
            // so the device is left without slaves.
            if (!(eniSlaves.Count > 0))
            {
                MessageBoxEx.ShowErrorMessage("从设备不支持!");
                return MotionControllerResult.Fail;
            }


            if (eniSlaves.Count > 0)
            {
                // Appends all matched slaves after the target at the name of port index 1. Only
                // Port.Name is used from the wrapper. An exception during the append shows a
                // message and fails, leaving whatever was appended before it.
                EcSlave.SlavePort port = sel_slave.Ports[1];
                OutputPort selOutputPort = new OutputPort()
                {
                    Name = "MII",
                    Port = port
                };
                try
                {
                    sel_slave.AppendSlaves(eniSlaves, selOutputPort.Port.Name, false);
                }
                catch (Exception ex)
                {
                    MessageBoxEx.ShowSystemMessage("存在未更新设备描述文件的从站!请导入相应设备描述文件,并重启软件.");
                    return MotionControllerResult.Fail;
                }
            }

            // Second pass. Unflagged records advance k, and each flagged record is read as a
            // sub-record for slave k-1. The index mapping assumes every kept record matched an ESI
            // entry and was appended in order, and that no flagged record comes before the first
            // kept one.
            k = 0;
            for (int i = 0; i < nodenum; i++)
            {
                if ((NodeInfo[i].dwSlaveId & 0x80000000) >> 31 == 1)
                {
                    Buffer.BlockCopy(data, getinfotype1length * i, result, 0, getinfotype1length);
                    subinfo = (_EC_T_BUS_SLAVE_SUB_INFO_EX)BytesToStruct(result, typeof(_EC_T_BUS_SLAVE_SUB_INFO_EX));
                    // Example: records [S0, F with 2 subs, S1]. S0 sets k=1 and j=0. F's first sub
                    // clears all of Slaves[0]'s slots and fills slot 0, its second sub fills slot
                    // 1, leaving j=2. S1 resets j=0 and sets k=2.
                    for (int m = 0; m < subinfo.wSubNumber; m++)
                    {
                        //根据厂家提供的产品代码将对应的DeviceModle信息放到对应的从站的MDP数据结构上
                        EcSlaveCfgMdp.ModuleEntry temp_me = sel_slave.Device.Slaves[k - 1].MdpData.FindModuleEntry(subinfo.dwProductCode[m]);

                        // The slots of a slave are cleared only before its first module. Later
                        // subs, including those from further flagged records of the same slave,
                        // fill the following slots.
                        if (j == 0)//一次添加之前
                        {
                            //一次添加之前先清空一下
                            for (int h = 0; h < sel_slave.Device.Slaves[k - 1].MdpData.Slots.Count; h++)
                            {
                                EcSlaveCfgMdp.Slot sl = sel_slave.Device.Slaves[k - 1].MdpData.Slots[h];
                                sel_slave.Device.Slaves[k - 1].MdpData.ClearSlot(sl, false);
                            }
                        }
                        //寻找对应的模块信息
                        EcSlaveCfgMdp.Slot slot = sel_slave.Device.Slaves[k - 1].MdpData.Slots[j];
                        sel_slave.Device.Slaves[k - 1].MdpData.ApplySlot(slot, temp_me, false);

                        StringBuilder sb = new StringBuilder();
                        sb.AppendFormat("第{0}从站-第{1}模块\r\n", k - 1, j);
                        sb.AppendFormat("wSubIndex = {0}\r\n", subinfo.wSubIndex);
                        sb.AppendFormat("wSubNumber = {0}\r\n", subinfo.wSubNumber);
                        sb.AppendFormat("dwProductCode = {0}\r\n", subinfo.dwProductCode[m]);
                        MotionControllerContext.OutputMessage(sb.ToString(), false);
                        j++;
                    }
                }
                else
                {
                    j = 0;
                    k++;
                }
            }

            if (eniSlaves.Count > 0)
            {
                // Addresses are set from the raw scan records, then the default axis settings are
                // applied and the context is told the slaves changed.
                _Context.UpdateAddress_ex(NodeInfo);
                _Context.UpdateDefault();//默认轴参数表

                sel_slave = sel_slave.Device.Slaves[(sel_slave.Device.Slaves.Count - 1)];
                this._Context.OnSlaveChanged();
            }

            return MotionControllerResult.OK;
        }
        /// <summary>
        /// 转化结构体
        /// </summary>
        public static object BytesToStruct(byte[] bytes, Type strType)
        {
            int size = Marshal.SizeOf(strType);
            if (size > bytes.Length)
            {
                return null;
            }
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            Marshal.Copy(bytes, 0, structPtr, size);
            object obj = Marshal.PtrToStructure(structPtr, strType);
            Marshal.FreeHGlobal(structPtr);
            return obj;
        }
        /// <summary>
        /// Unlike the other scan paths, this one has no simulate-mode check and no reset question.
        /// The listed error codes warm-reset the controller directly.
        /// </summary>
        public void toolStripMenuItem_scan_download()
        {
            MotionControllerBase motion = Motion;
            if ((motion == null))
            {
                FormHelper.ShowNeedConnectDialog();
                return;
            }
            if (!motion.EtherCATFeature.Enabled)
            {
                FormHelper.ShowUnsupportDialog();
                return;
            }
            int errorcode = 0;
            MotionControllerResult getres = MotionControllerResult.Fail;
            getres = motion.EtherCATGetErrorCode(0, ref errorcode);
            if (getres == MotionControllerResult.OK)
            {
                if (errorcode == 0x001E
                      || errorcode == 0x0229
                      || errorcode == 0x0236
                     )
                {
                    this._Context.MainForm.WarmReset(_Context.Motion);
                }
            }

            ScanDeviceForm dlg = new ScanDeviceForm(this._Context);
            DialogResult result = dlg.ShowDialog();
            // The tree and editor are refreshed whatever the dialog result. The unknown-slave
            // check and the download run only after OK.
            this.UpdateTreeView();
            this.RefreshEdit();
            if ((result != DialogResult.OK))
            {
                return;
            }
            //判断扫描到的轴是不是不能支持
            EcDevice dev = this._Context.Device;
            bool IsUnknow = false;
            string Deviceinfo2 = "";
            string Deviceinfo22 = "";
            string Deviceinfo32 = "";
            string Deviceinfo42 = "";
            string Deviceinfo52 = "";
            for (int i = 0; i < dev.Slaves.Count; i++)
            {
                EcSlave slv = dev.Slaves[i];
                if (slv.EsiFileName == null)//说明有未知的设备
                {
                    IsUnknow = true;
                    Deviceinfo2 = slv.Name;
                    Deviceinfo22 = slv.Description;
                    Deviceinfo32 = string.IsNullOrEmpty(slv.VendorName) ? slv.VendorId.ToString()
                      : string.Format("{0} (0x{1:X2} / {1})", slv.VendorName, slv.VendorId);
                    Deviceinfo42 = string.Format("0x{0:X} ({1})", slv.ProductCode, slv.ProductCode);
                    Deviceinfo52 = string.Format("0x{0:X} ({1})", slv.RevisionNo, slv.RevisionNo);
                    break;
                }
            }
            if (IsUnknow == true)
            {
                string Deviceinfo_Un = "存在未知设备:  name:" + Deviceinfo2 + "  description:"
                 + Deviceinfo22 + "  vendorn:" + Deviceinfo32 + "  productcode:"
                 + Deviceinfo42 + "  revisionnum:" + Deviceinfo52;
                FormHelper.ShowErrorMessage(Deviceinfo_Un);
            }
            else
            {
                // With no unknown slaves, the config is downloaded straight away without asking.
                EtherCATConfigForm f2 = this._Context.ConfigForm;
                if (f2 != null)
                {
                    f2.DownloadConfig();
                }
            }


        }
        /// <summary>
        /// Selects the first device node when nothing is selected, so DoEdit has a node to show.
        /// </summary>
        private void RefreshEdit()
        {
            if (this._RootNode == null)
                return;
            TreeView tv = this._RootNode.TreeView;
            TreeNode node = tv.SelectedNode;
            if (node == null)
            {
                if (this._RootNode.Nodes.Count > 0)
                {
                    tv.SelectedNode = this._RootNode.Nodes[0];
                }
            }
            this.DoEdit();
        }

        public void toolStripMenuItem_esimanage_Click(object sender, EventArgs e)
        {
            EsiManagerForm f = new EsiManagerForm(_Context);
            f.ShowDialog();
        }

        public void toolStripMenuItem_esiedit_Click(object sender, EventArgs e)
        {
            EsiEditForm f = new EsiEditForm(_Context);
            f.ShowDialog();
        }
        private void toolStripMenuItem_debug_Click(object sender, EventArgs e)
        {
            this._Context.ShowDebugForm();
        }

        /// <summary>
        /// Works only on a module node. The tree is refreshed after both OK and Cancel, because the
        /// dialog may already have changed slots.
        /// </summary>
        private void toolStripMenuItem_slotinsert_Click(object sender, EventArgs e)
        {
            EcSlaveCfgMdp.SlotModule module = null;
            EcSlave slv = null;
            if (!this.GetSelectedModule(ref module, ref slv))
            {
                return;
            }
            SlotAddForm dlg = new SlotAddForm(this._Context, slv, module);
            DialogResult result = dlg.ShowDialog();
            if ((result == DialogResult.OK
                    || result == DialogResult.Cancel))
            {
                this._Context.UpdateAddress();
                this.UpdateTreeView();
                this.DoEdit();
            }
            return;
        }
        /// <summary>
        /// Pairs a display name with a slave port. ToString returns Name, so the object shows as
        /// its name wherever it is turned into text.
        /// </summary>
        public class OutputPort
        {
            private string _Name;
            private EcSlave.SlavePort _Port;
            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
            public EcSlave.SlavePort Port
            {
                get { return _Port; }
                set { _Port = value; }
            }
            public override string ToString()
            {
                return this._Name;
            }
        }

        /// <summary>
        /// Dialog-based scan. The same error-code check as in the scan command can lead to a
        /// confirmed warm reset. Afterwards the tree is always refreshed, and the unknown-slave
        /// check and download offer run only after OK.
        /// </summary>
        public void ScanDevice(MotionControllerBase motion)
        {
            if (motion is MotionControllerDMCE5264)
            {
                //这张板子重启复位系统耗时间很长的，且目前发现没有必须重启的条件，所以这币这版块拔槽的提示
            }
            else
            {
                int errorcode = 0;
                MotionControllerResult getres = MotionControllerResult.Fail;
                getres = motion.EtherCATGetErrorCode(0, ref errorcode);
                if (getres == MotionControllerResult.OK)
                {
                    if (errorcode == 0x001E
                         || errorcode == 0x0229
                         || errorcode == 0x0236
                        )
                    {
                        if (!MessageBoxEx.ShowSystemQuestion("总线网络有插拔从站，是否需要复位系统?"))
                        {
                        }
                        else
                        {
                            // The context and flag are published before WarmReset, so code that
                            // runs during the reset can find them.
                            Save_Context = this._Context;
                            is_Reset = true;
                            this._Context.MainForm.WarmReset(_Context.Motion);
                        }
                    }
                }
            }
            // Cleared on every path, once WarmReset has returned or when no reset happened.
            is_Reset = false;//除了上面那个各地方，在正常情况下都是可以完全扫描并处理后面的
            
            ScanDeviceForm dlg = new ScanDeviceForm(this._Context);
            DialogResult result = dlg.ShowDialog();
            this.UpdateTreeView();
            if ((result != DialogResult.OK))
            {
                return;
            }
            //判断扫描到的轴是不是不能支持
            EcDevice dev = this._Context.Device;
            bool IsUnknow = false;
            string Deviceinfo2 = "";
            string Deviceinfo22 = "";
            string Deviceinfo32 = "";
            string Deviceinfo42 = "";
            string Deviceinfo52 = "";
            for (int i = 0; i < dev.Slaves.Count; i++)
            {
                EcSlave slv = dev.Slaves[i];
                if (slv.EsiFileName == null)//说明有未知的设备
                {
                    IsUnknow = true;
                    Deviceinfo2 = slv.Name;
                    Deviceinfo22 = slv.Description;
                    Deviceinfo32 = string.IsNullOrEmpty(slv.VendorName) ? slv.VendorId.ToString()
                      : string.Format("{0} (0x{1:X2} / {1})", slv.VendorName, slv.VendorId);
                    Deviceinfo42 = string.Format("0x{0:X} ({1})", slv.ProductCode, slv.ProductCode);
                    Deviceinfo52 = string.Format("0x{0:X} ({1})", slv.RevisionNo, slv.RevisionNo);
                    break;
                }
            }
            if (IsUnknow == true)
            {
                string Deviceinfo_Un = "存在未知设备:  name:" + Deviceinfo2 + "  description:"
                 + Deviceinfo22 + "  vendorn:" + Deviceinfo32 + "  productcode:"
                 + Deviceinfo42 + "  revisionnum:" + Deviceinfo52;
                FormHelper.ShowErrorMessage(Deviceinfo_Un);
            }
            else
            {
                this.RefreshEdit();
                if (MessageBoxEx.ShowSystemQuestion("是否先下载默认配置文件?"))
                {
                    EtherCATConfigForm f2 = this._Context.ConfigForm;
                    if (f2 != null)
                    {
                        f2.DownloadConfig();
                    }
                }
            }
        }


        /// <summary>
        /// Returns the scan's own failure unchanged and returns Fail when a slave without an ESI
        /// file is found. It returns OK after the download offer, whatever the user answers.
        /// </summary>
        public MotionControllerResult ScanDevice_New(MotionControllerBase motion)
        {
            MotionControllerResult flag_scan = EtherCatScanDevice(_Context);
            if (flag_scan != MotionControllerResult.OK)
            {
               return flag_scan;
            }
            this.UpdateTreeView();
            //判断扫描到的轴是不是不能支持
            EcDevice dev2 = this._Context.Device;
            bool IsUnknow = false;
            string Deviceinfo2 = "";
            string Deviceinfo22 = "";
            string Deviceinfo32 = "";
            string Deviceinfo42 = "";
            string Deviceinfo52 = "";
            for (int i = 0; i < dev2.Slaves.Count; i++)
            {
                EcSlave slv = dev2.Slaves[i];
                if (slv.EsiFileName == null)//说明有未知的设备
                {
                    IsUnknow = true;
                    Deviceinfo2 = slv.Name;
                    Deviceinfo22 = slv.Description;
                    Deviceinfo32 = string.IsNullOrEmpty(slv.VendorName) ? slv.VendorId.ToString()
                      : string.Format("{0} (0x{1:X2} / {1})", slv.VendorName, slv.VendorId);
                    Deviceinfo42 = string.Format("0x{0:X} ({1})", slv.ProductCode, slv.ProductCode);
                    Deviceinfo52 = string.Format("0x{0:X} ({1})", slv.RevisionNo, slv.RevisionNo);
                    break;
                }
            }
            if (IsUnknow == true)
            {
                string Deviceinfo_Un = "存在未知设备:  name:" + Deviceinfo2 + "  description:"
                 + Deviceinfo22 + "  vendorn:" + Deviceinfo32 + "  productcode:"
                 + Deviceinfo42 + "  revisionnum:" + Deviceinfo52;
                FormHelper.ShowErrorMessage(Deviceinfo_Un);
                return MotionControllerResult.Fail;
            }
            else
            {
                this.RefreshEdit();
                if (MessageBoxEx.ShowSystemQuestion("是否先下载默认配置文件?"))
                {
                    EtherCATConfigForm f2 = this._Context.ConfigForm;
                    if (f2 != null)
                    {
                        f2.DownloadConfig();
                    }
                }
                return MotionControllerResult.OK;
            }
        }

        /// <summary>
        /// Runs the same three checks as the scan command, then goes straight to the dialog-based
        /// scan without trying the direct scan first.
        /// </summary>
        private void toolStripMenuItem_scan_old_Click(object sender, EventArgs e)
        {
            MotionControllerBase motion = Motion;
            if ((motion == null))
            {
                FormHelper.ShowNeedConnectDialog();
                return;
            }
            if (!motion.EtherCATFeature.Enabled)
            {
                FormHelper.ShowUnsupportDialog();
                return;
            }
            bool isSimulate = false;
            MotionControllerResult simulatedResult = motion.EtherCATGetSimulateMode(ref isSimulate);
            if (simulatedResult == MotionControllerResult.OK && isSimulate == true)
            {
                FormHelper.ShowErrorMessage("设备当前属于仿真模式，无法扫描！");
                return;
            }
            ScanDevice(motion);
        }
    }
}
