/*
 * Edits the object returned by cloning a trace sampling configuration for a motion controller. It
 * covers the global settings (trace cycle, lost-data handling, trace type, trigger) and an ordered
 * list of trace objects, each shown as a child node under the "Trace" root of an owner-drawn tree.
 * The Load handler reads the real-time cycle and slave count from the controller, fills the
 * controls, and only then attaches most change handlers. Clicking a node decides which tab shows
 * and copies that object's fields into the variable controls; the variable handlers write edits
 * back into TraceObjects at the selected node's Index, so tree child order must always match list
 * order. _TreeNodeReselected tells the data-type handler when a change comes from selecting a
 * node, so it does not clear the loaded values.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Evmenex.DMC.IDE.Forms.Controls;
using Evmenex.DMC.IDE.Motion;

namespace Evmenex.DMC.IDE.Forms
{
    public partial class MotionTraceConfigForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 运动控制器接口
        /// </summary>
        MotionControllerBase _Motion = null;

        /// <summary>
        /// 采样配置
        /// </summary>
        TraceConfiguration _TraceConfiguration = null;

        /// <summary>
        /// 节点重新选择
        /// </summary>
        bool _TreeNodeReselected = false;

        /// <summary>
        /// 从站总数
        /// </summary>
        int _totalslaves = 0;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="motion">运动控制器接口</param>
        /// <param name="config">采样配置</param>
        public MotionTraceConfigForm(MotionControllerBase motion, TraceConfiguration config)
        {
            //
            // Windows Form 设计器支持所必需的
            //
            InitializeComponent();

            // Load and the tree handlers call _Motion and _TraceConfiguration without null checks,
            // so a usable form needs both arguments.
            if (motion != null)
            {
                _Motion = motion;

                // The format template is translated first and then filled with the controller
                // name, so a translation must keep the {0} placeholder.
                this.Text = string.Format(AppGlobal.GetTransText("Trace采样配置-{0}"), motion.Name);
                
            }

            if (config != null)
            {
                // All edits in this form go to the object that Clone returns, not to config, and
                // that object is what the TraceConfiguration property hands back.
                _TraceConfiguration = config.Clone();
            }
        }

        #region 属性

        /// <summary>
        /// 采样配置
        /// </summary>
        public TraceConfiguration TraceConfiguration
        {
            // Returns the edited clone, or null when the form was built without a configuration.
            get { return _TraceConfiguration; }
        }

        #endregion

        /// <summary>
        /// 加载窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MotionTraceConfigForm_Load(object sender, System.EventArgs e)
        {
            MotionControllerResult ret = MotionControllerResult.Success;

            // nCycleTime starts at 0, so a read that leaves it untouched takes the 250 fallback
            // below.
            int nCycleTime = 0;
            //读取实时循环周期
            ret = _Motion.EtherCATGetCycleTime(ref nCycleTime);

            //隐藏变量选项卡
            tabPageVariable.Parent = null;

            //采样周期
            this.numericUpDown_TraceCycle.Value = _TraceConfiguration.TraceCycle;
            // The spin box's upper limit keeps one trace period within 250 ms of real-time cycles.
            // nCycleTime is in microseconds, so a 1000 µs cycle gives 250 / 1.0 = 250 and a 500 µs
            // cycle gives 250 / 0.5 = 500. If the read failed and nCycleTime is still 0, a 1 ms
            // cycle is assumed, so the limit is 250.
            this.numericUpDown_TraceCycle.Maximum = nCycleTime > 0 ? (int)(250 / (nCycleTime / 1000.0)) : 250;

            //丢失处理
            this.comboBox_LostHandle.SelectedIndex = (int)_TraceConfiguration.LostHandle;
            // Each SelectedIndexChanged handler is attached only after the stored value is
            // assigned, so setting the initial index does not run the handler during load.
            this.comboBox_LostHandle.SelectedIndexChanged += new EventHandler(comboBox_LostHandle_SelectedIndexChanged);

            //采样方式
            this.comboBox_TraceType.SelectedIndex = (int)_TraceConfiguration.TraceType;
            // Because this handler is attached after the initial assignment, the enabling or
            // disabling of the trigger controls for the loaded trace type does not run here; it
            // first runs when the user changes the trace type.
            this.comboBox_TraceType.SelectedIndexChanged += new EventHandler(comboBox_TraceType_SelectedIndexChanged);

            //触发方式
            this.comboBox_TriggerType.SelectedIndex = (int)_TraceConfiguration.TriggerType;
            this.comboBox_TriggerType.SelectedIndexChanged += new EventHandler(comboBox_TriggerType_SelectedIndexChanged);

            //触发对象索引
            this.comboBox_TriggerObjectIndex.SelectedIndex = (int)_TraceConfiguration.TriggerObjectIndex;
            // The stored enum or short values are used directly as combo indexes, so each combo's
            // items must be in the same order as those values; an index outside the item range
            // makes ComboBox throw.
            this.comboBox_TriggerObjectIndex.SelectedIndexChanged += new EventHandler(comboBox_TriggerObjectIndex_SelectedIndexChanged);

            //触发掩码
            this.numericUpDown_TriggerMask.Value = _TraceConfiguration.TriggerMask;
            // Assigning a NumericUpDown value outside its Minimum..Maximum throws, so stored
            // trigger values must fit the ranges set on these controls.
            this.numericUpDown_TriggerMask.ValueChanged += new EventHandler(numericUpDown_TriggerMask_ValueChanged);

            //触发值
            this.numericUpDown_TriggerCondition.Value = _TraceConfiguration.TriggerCondition;
            this.numericUpDown_TriggerCondition.ValueChanged += new EventHandler(numericUpDown_TriggerValue_ValueChanged);

            //从站列表
            _totalslaves = 0;
            // The count is reset to 0 first, so a call that fails without writing it leaves 0 and
            // takes the single-entry branch below.
            _Motion.EtherCATGetTotalSlaves(0, ref _totalslaves);

            // Slave numbers are listed as consecutive IDs from 1001, so 3 slaves give 1001, 1002
            // and 1003 at indexes 0, 1 and 2. That is why later code maps SlaveID to an index as
            // SlaveID - 1001.
            if (_totalslaves <= 0)
            {
                comboBox_slaveid.Items.Add(1001);
            }
            else
            {
                for (int i = 0; i < _totalslaves; i++)
                {
                    comboBox_slaveid.Items.Add(1001 + i);
                }
            }
            // The list always holds at least one entry, so index 0 is always valid here.
            comboBox_slaveid.SelectedIndex = 0;

            //采样节点
            TreeNode treeNode = null;

            // One child node is added per trace object in list order; from here on a child's
            // node.Index is used directly as the index into TraceObjects.
            foreach (TraceObject obj in _TraceConfiguration.TraceObjects)
            {
                treeNode = new TreeNode();

                treeNode.Text = GetTraceObjectName(obj);
                
                // Every lookup of the root in this form uses the key "Trace", so the root node
                // must carry that key.
                treeView_Objects.Nodes["Trace"].Nodes.Add(treeNode);
            }

            treeView_Objects.Nodes["Trace"].Expand();
        }

        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView_Objects_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // GetNodeAt hit-tests the click point, so a right-click selects the node under the
            // pointer before the context menu opens. A click on empty space returns null and
            // clears the selection.
            TreeNode node = treeView_Objects.GetNodeAt(e.X, e.Y);
            //没有选中节点
            treeView_Objects.SelectedNode = node;

            // With nothing selected, both menu items are disabled, so the add and remove handlers
            // only run with a selected node.
            if (node == null)
            {
                tabControl1.Visible = false;

                toolStripMenuItem_AddObject.Enabled = false;
                toolStripMenuItem_RemoveObject.Enabled = false;
            }
            else if (node.Level == 0)
            {
                // Setting Parent to null removes the variable tab from the tab control. For the
                // root, Add stays enabled (it appends at the end) and Remove is disabled.
                tabPageVariable.Parent = null;
                tabControl1.SelectedTab = tabPageTrace;
                tabControl1.Visible = true;

                toolStripMenuItem_AddObject.Enabled = true;
                toolStripMenuItem_RemoveObject.Enabled = false;
            }
            else
            {
                // Giving the tab a parent again puts the variable tab back. For a child, Add
                // inserts before it and Remove deletes it.
                tabPageVariable.Parent = tabControl1;
                tabControl1.SelectedTab = tabPageVariable;
                tabControl1.Visible = true;

                toolStripMenuItem_AddObject.Enabled = true;
                toolStripMenuItem_RemoveObject.Enabled = true;

                //标记节点重新选择，避免切换数据类型时清空数据
                _TreeNodeReselected = true;

                // node.Index equals the object's position in TraceObjects because children are
                // always added, inserted and removed at the same index as the list.
                int nObjectIndex = node.Index;

                // The index fields are loaded before the data type on purpose: the data-type
                // handler ends by copying these controls into the object, so they must already
                // hold this object's values when it runs.
                this.numericUpDown_DataIndex.Value = _TraceConfiguration.TraceObjects[nObjectIndex].DataIndex;
                this.numericUpDown_DataSubIndex.Value = _TraceConfiguration.TraceObjects[nObjectIndex].DataSubIndex;
                this.numericUpDown_DataBytes.Value = _TraceConfiguration.TraceObjects[nObjectIndex].DataBytes;

                this.comboBox_GraphColor.SelectedItem = _TraceConfiguration.TraceObjects[nObjectIndex].GraphColor;
                this.comboBox_LineType.SelectedIndex = (int)_TraceConfiguration.TraceObjects[nObjectIndex].LineType;
                this.comboBox_PointType.SelectedIndex = (int)_TraceConfiguration.TraceObjects[nObjectIndex].PointType;

                // SelectedIndexChanged fires only when the index actually changes; when it fires,
                // the flag set above makes the handler keep the values just loaded instead of
                // zeroing them.
                this.comboBox_DataType.SelectedIndex = (int)_TraceConfiguration.TraceObjects[nObjectIndex].DataType;
                // The variable-type combo's handler only writes back for PDO objects, so loading
                // it for other kinds leaves their byte count alone.
                this.comboBox_objectType.SelectedIndex = _TraceConfiguration.TraceObjects[nObjectIndex].VarType;

                //从站号
                int nSlaveIndex = _TraceConfiguration.TraceObjects[nObjectIndex].SlaveID - 1001;
                // A SlaveID outside the listed range falls back to the first entry. For example,
                // SlaveID 1005 with 3 slaves gives index 4, which is not below the item count of
                // 3, so index 0 is selected.
                if (nSlaveIndex < 0 || nSlaveIndex >= comboBox_slaveid.Items.Count)
                {
                    this.comboBox_slaveid.SelectedIndex = 0;
                }
                else
                {
                    this.comboBox_slaveid.SelectedIndex = nSlaveIndex;
                }
            }
            // Right
            if (e.Button == MouseButtons.Right)
            {
                // The menu opens at the screen cursor position only after the selection and the
                // enabled states of the menu items are updated, so it reflects the clicked node.
                contextMenuStrip1.Show(System.Windows.Forms.Control.MousePosition); 
            }
        }

        /// <summary>
        /// 绘制节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView_Objects_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Owner-draw handler: it paints a selection highlight, then the root as plain text, or
            // a child as a color swatch followed by its text.
            Color foreColor = Color.Black;
            Brush br = null;
            Pen pen = null;
            Font font = null;

            Rectangle rect = e.Node.Bounds;

            //绘制节点背景
            if ((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected)
            {
                // The selected background is filled from the node's left edge to 4 px short of the
                // tree's width, so the highlight covers the full row and not just the text bounds.
                foreColor = System.Drawing.Color.FromArgb(199, 227, 255);
                br = new SolidBrush(foreColor);

                rect = new Rectangle(e.Node.Bounds.X, e.Node.Bounds.Y, treeView_Objects.Width - e.Node.Bounds.X - 4, e.Node.Bounds.Height);
                e.Graphics.FillRectangle(br, rect);
                br.Dispose();

                pen = new Pen(System.Drawing.Color.DodgerBlue);
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                // Width and height are reduced by 1 because DrawRectangle also paints the right
                // and bottom edge pixels; this keeps the outline on the filled area.
                rect = new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                e.Graphics.DrawRectangle(pen, rect);
                pen.Dispose();
            }

            // The root node gets only text, shifted 5 px right.
            if (e.Node.Level == 0)
            {
                font = e.Node.NodeFont;
                // A node without its own font falls back to the tree's font.
                if (font == null) font = ((TreeView)sender).Font;

                rect = new Rectangle(e.Node.Bounds.X + 5, e.Node.Bounds.Y, e.Bounds.Width, e.Bounds.Height);

                TextRenderer.DrawText(e.Graphics, e.Node.Text, font, rect, ForeColor, TextFormatFlags.VerticalCenter); 
            }
            else
            {
                // The swatch color comes from the object at the node's Index, looked up by color
                // name; Color.FromName gives a color with ARGB 0 for a name it does not know.
                foreColor = Color.FromName(_TraceConfiguration.TraceObjects[e.Node.Index].GraphColor);
                br = new SolidBrush(foreColor);

                // The 20x8 swatch is centered vertically. For a node 18 px high the top is Y + (18
                // - 8) / 2 = Y + 5.
                rect = new Rectangle(e.Node.Bounds.X + 5, e.Node.Bounds.Y + (e.Node.Bounds.Height - 8) / 2, 20, 8);
                e.Graphics.FillRectangle(br, rect);
                br.Dispose();

                pen = new Pen(Color.Black);
                rect = new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                e.Graphics.DrawRectangle(pen, rect);
                pen.Dispose();

                font = e.Node.NodeFont;
                if (font == null) font = ((TreeView)sender).Font;

                // Child text starts after a 5 px margin, the 20 px swatch and a 5 px gap, at X +
                // 30.
                rect = new Rectangle(e.Node.Bounds.X + 5 + 20 + 5, e.Node.Bounds.Y, e.Bounds.Width, e.Bounds.Height);

                TextRenderer.DrawText(e.Graphics, e.Node.Text, font, rect, ForeColor, TextFormatFlags.VerticalCenter); 
            }
        }

        /// <summary>
        /// 新增采样对象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_AddObject_Click(object sender, EventArgs e)
        {
            // Starts from the default field values of TraceObject; only its color is chosen here.
            TraceObject obj = new TraceObject();
            
            //自动分配颜色
            string[] colorNames = Enum.GetNames(typeof(AutoGraphColor));
            string colorName = null;
            Color color;
            bool find = false;

            // Walks the AutoGraphColor names in declaration order and takes the first whose Color
            // value matches no existing object's color. If every color is taken, obj keeps its
            // default GraphColor.
            foreach (string name in colorNames)
            {
                colorName = name;
                color = Color.FromName(colorName);

                find = false;
                for (int i = 0; i < _TraceConfiguration.TraceObjects.Count; i++)
                {
                    if (color == Color.FromName(_TraceConfiguration.TraceObjects[i].GraphColor))
                    {
                        find = true;
                        break;
                    }
                }

                if (find == false)
                {
                    //颜色不重复
                    obj.GraphColor = color.Name;
                    break;
                }
            }

            // SelectedNode is used without a null check; the menu item is enabled only after
            // MouseDown has selected a node.
            if (treeView_Objects.SelectedNode.Level == 0)
            {
                //添加采样对象
                _TraceConfiguration.TraceObjects.Add(obj);

                TreeNode node = new TreeNode();

                node.Text = GetTraceObjectName(obj);
                treeView_Objects.SelectedNode.Nodes.Add(node);

                // Expanding the root keeps the new child visible.
                treeView_Objects.SelectedNode.Expand();

                //重新选择采样对象
                treeView_Objects.SelectedNode = node;
            }
            else
            {
                //插入采样对象
                int nObjectIndex = treeView_Objects.SelectedNode.Index;

                // Inserting at the selected index pushes the selected object and the ones after it
                // down by one. With 4 objects and index 2 selected, the new object becomes 2 and
                // the old 2 becomes 3.
                _TraceConfiguration.TraceObjects.Insert(nObjectIndex, obj);

                TreeNode node = new TreeNode();

                node.Text = GetTraceObjectName(obj);
                // The node goes into the parent's collection at the same index, so tree order
                // stays equal to list order.
                treeView_Objects.SelectedNode.Parent.Nodes.Insert(nObjectIndex, node);

                //重新选择采样对象
                treeView_Objects.SelectedNode = node;
            }

            //显示变量选项卡
            tabPageVariable.Parent = tabControl1;
            // The new node is already selected here, so the variable handlers triggered below
            // write into the new object.
            tabControl1.SelectedTab = tabPageVariable;

            // The controls are filled from the new object. The data type is set first, so the
            // index and byte values assigned after it are what the controls show at the end.
            this.comboBox_DataType.SelectedIndex = (int)obj.DataType;
            this.numericUpDown_DataIndex.Value = obj.DataIndex;
            this.numericUpDown_DataSubIndex.Value = obj.DataSubIndex;
            this.numericUpDown_DataBytes.Value = obj.DataBytes;

            this.comboBox_GraphColor.SelectedItem = obj.GraphColor;
            // Line and point type are set to fixed indexes 1 and 0 rather than read from obj; when
            // the index changes, their handlers store these values in the new object.
            this.comboBox_LineType.SelectedIndex = 1;
            this.comboBox_PointType.SelectedIndex = 0;
            // The combo index is SlaveID - 1001, so the new object's SlaveID must fall within the
            // listed slave numbers.
            this.comboBox_slaveid.SelectedIndex = obj.SlaveID - 1001;
        }

        /// <summary>
        /// 移除采样对象
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_RemoveObject_Click(object sender, EventArgs e)
        {
            // Only a child node is removed; with the root selected nothing happens.
            if (treeView_Objects.SelectedNode.Level == 1)
            {
                //移除对象
                int nObjectIndex = treeView_Objects.SelectedNode.Index;
                // The object and its node are removed at the same index so the list and tree stay
                // aligned.
                _TraceConfiguration.TraceObjects.RemoveAt(nObjectIndex);

                treeView_Objects.Nodes["Trace"].Nodes.RemoveAt(nObjectIndex);

                int count = treeView_Objects.Nodes["Trace"].Nodes.Count;
                // When the last object is gone, the root becomes selected and the variable tab is
                // removed.
                if (count == 0)
                {
                    //激活采样节点
                    treeView_Objects.SelectedNode = treeView_Objects.Nodes["Trace"];

                    //隐藏变量选项卡
                    tabPageVariable.Parent = null;
                }
                else
                {
                    // Removing the last entry moves the index back. For example, removing index 3
                    // of 4 leaves count 3, so index 2 is selected. Otherwise the index now names
                    // the object that moved up into the removed slot.
                    if (count <= nObjectIndex)
                    {
                        nObjectIndex = count - 1;

                        //选中节点
                        treeView_Objects.SelectedNode = treeView_Objects.Nodes["Trace"].Nodes[nObjectIndex];
                    }

                    //判断对象发生变化，移除索引后面数据填充前面，需判断避开SelectedIndexChang导致覆盖
                    _TreeNodeReselected = true;

                    // The controls are refilled from the object now at nObjectIndex. The data type
                    // is set last, with the flag already set, so its handler keeps these values.
                    this.numericUpDown_DataIndex.Value = _TraceConfiguration.TraceObjects[nObjectIndex].DataIndex;
                    this.numericUpDown_DataSubIndex.Value = _TraceConfiguration.TraceObjects[nObjectIndex].DataSubIndex;
                    this.numericUpDown_SlaveId.Value = _TraceConfiguration.TraceObjects[nObjectIndex].SlaveID;
                    this.numericUpDown_DataBytes.Value = _TraceConfiguration.TraceObjects[nObjectIndex].DataBytes;

                    this.comboBox_GraphColor.SelectedItem = _TraceConfiguration.TraceObjects[nObjectIndex].GraphColor;
                    this.comboBox_LineType.SelectedIndex = (int)_TraceConfiguration.TraceObjects[nObjectIndex].LineType;
                    this.comboBox_PointType.SelectedIndex = (int)_TraceConfiguration.TraceObjects[nObjectIndex].PointType;

                    this.comboBox_DataType.SelectedIndex = (int)_TraceConfiguration.TraceObjects[nObjectIndex].DataType;
                }
            }
        }

        /// <summary>
        /// 采样周期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDown_TraceCycle_ValueChanged(object sender, EventArgs e)
        {
            // The decimal value goes through a string so that short.TryParse can check it. 40000
            // is out of range and 1.5 is not an integer string, so both restore the stored cycle;
            // assigning that value raises this handler again with a valid value.
            short value = 1;

            if (!short.TryParse(numericUpDown_TraceCycle.Value.ToString(), out value))
            {
                numericUpDown_TraceCycle.Value = _TraceConfiguration.TraceCycle;
            }
            else
            {
                _TraceConfiguration.TraceCycle = (short)numericUpDown_TraceCycle.Value;
            }
        }

        /// <summary>
        /// 丢失处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_LostHandle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected index is stored directly, so item order must match the stored values.
            ComboBox comboBox = (ComboBox)sender;
            _TraceConfiguration.LostHandle = (short)comboBox.SelectedIndex;
        }

        /// <summary>
        /// 采样方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_TraceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            _TraceConfiguration.TraceType = (short)comboBox.SelectedIndex;

            // Index 0 disables the trigger controls, but their values stay in the configuration
            // unchanged.
            if (comboBox.SelectedIndex == 0)
            {
                //定周期
                comboBox_TriggerType.Enabled = false;
                comboBox_TriggerObjectIndex.Enabled = false;
                numericUpDown_TriggerMask.Enabled = false;
                numericUpDown_TriggerCondition.Enabled = false;
            }
            else
            {
                //指令触发、反馈触发
                comboBox_TriggerType.Enabled = true;
                comboBox_TriggerObjectIndex.Enabled = true;
                numericUpDown_TriggerMask.Enabled = true;
                numericUpDown_TriggerCondition.Enabled = true;
            }
        }

        /// <summary>
        /// 触发方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_TriggerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // As with the other combos, the index itself is the stored trigger type.
            ComboBox comboBox = (ComboBox)sender;
            _TraceConfiguration.TriggerType = (short)comboBox.SelectedIndex;
        }

        /// <summary>
        /// 触发对象索引
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_TriggerObjectIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index is stored directly as the trigger object index.
            ComboBox comboBox = (ComboBox)sender;
            _TraceConfiguration.TriggerObjectIndex = (short)comboBox.SelectedIndex;
        }

        /// <summary>
        /// 触发掩码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDown_TriggerMask_ValueChanged(object sender, EventArgs e)
        {
            // The value must fit a short (-32768..32767) to be accepted, though it is stored as an
            // int; 40000, for example, reverts to the stored mask.
            short value = 1;

            if (!short.TryParse(numericUpDown_TriggerMask.Value.ToString(), out value))
            {
                numericUpDown_TriggerMask.Value = _TraceConfiguration.TriggerMask;
            }
            else
            {
                _TraceConfiguration.TriggerMask = (int)numericUpDown_TriggerMask.Value;
            }
        }

        /// <summary>
        /// 触发值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDown_TriggerValue_ValueChanged(object sender, EventArgs e)
        {
            // Same rule as the mask: only values that fit a short are stored, otherwise the
            // previous condition is restored.
            short value = 1;

            if (!short.TryParse(numericUpDown_TriggerCondition.Value.ToString(), out value))
            {
                numericUpDown_TriggerCondition.Value = _TraceConfiguration.TriggerCondition;
            }
            else
            {
                _TraceConfiguration.TriggerCondition = (int)numericUpDown_TriggerCondition.Value;
            }
        }

        /// <summary>
        /// 采样类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_DataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes made while no child is selected, for example while the root is selected, are
            // ignored, so the object index below is always valid.
            if (treeView_Objects.SelectedNode == null || treeView_Objects.SelectedNode.Level == 0)
            {
                return;
            }

            ComboBox comboBox = (ComboBox)sender;

            // The combo index is cast straight to TraceDataType, so the items must follow the
            // enum's order.
            TraceDataType dataType = (TraceDataType)comboBox.SelectedIndex;
            int nTraceObjectIndex = treeView_Objects.SelectedNode.Index;

            // The flag is cleared on first use, so one reselect protects only the next type change
            // from clearing the values.
            if (_TreeNodeReselected)
            {
                _TreeNodeReselected = false;
            }
            else
            {
                //切换类型，清空数据
                this.numericUpDown_DataIndex.Value = 0;
                // The zeroed controls raise their own ValueChanged handlers, which store these
                // zeros in the selected object.
                this.numericUpDown_DataSubIndex.Value = 0;
                this.numericUpDown_SlaveId.Value = 0;
                this.numericUpDown_DataBytes.Value = 0;
            }

            switch (dataType)
            {
                case TraceDataType.Invalid:
                    {
                        // Invalid shows all raw fields and sets no byte count.
                        panel_DataIndex.Visible = true;
                        panel_DataSubIndex.Visible = true;
                        panel_SlaveId.Visible = true;
                        panel_DataBytes.Visible = true;
                        panel_objectType.Visible = false;
                    }
                    break;
                case TraceDataType.SetPositionDouble:
                case TraceDataType.ActPositionDouble:
                    {
                        // For position kinds the index field means an axis number and the byte
                        // count is forced to the size of a double.
                        label_DataIndex.Text = AppGlobal.GetTransText("轴号");

                        panel_DataIndex.Visible = true;
                        panel_DataSubIndex.Visible = false;
                        panel_SlaveId.Visible = false;
                        this.numericUpDown_DataBytes.Value = 8;     //浮点8字节
                        panel_DataBytes.Visible = true;
                        panel_objectType.Visible = false;
                    }
                    break;
                case TraceDataType.SetVelocityInt32:
                case TraceDataType.ActVelocityInt32:
                case TraceDataType.SetPositionInt32:
                case TraceDataType.ActPositionInt32:
                case TraceDataType.SetTorqueInt32:
                case TraceDataType.ActTorqueInt32:
                    {
                        // The six 32-bit velocity, position and torque kinds share one layout:
                        // axis number in the index field and 4 bytes.
                        label_DataIndex.Text = AppGlobal.GetTransText("轴号");

                        panel_DataIndex.Visible = true;
                        panel_DataSubIndex.Visible = false;
                        panel_SlaveId.Visible = false;
                        this.numericUpDown_DataBytes.Value = 4;     //32位整型4字节
                        panel_DataBytes.Visible = true;

                        panel_objectType.Visible = false;
                    }
                    break;
                case TraceDataType.DiPort:
                    {
                        // A single input port uses the index field as the port number and takes 1
                        // byte.
                        label_DataIndex.Text = AppGlobal.GetTransText("端口号");

                        panel_DataIndex.Visible = true;
                        panel_DataSubIndex.Visible = false;
                        panel_SlaveId.Visible = false;
                        this.numericUpDown_DataBytes.Value = 1;     //1字节
                        panel_DataBytes.Visible = true;
                        panel_objectType.Visible = false;
                    }
                    break;
                case TraceDataType.DoPort:
                    {
                        // A single output port has the same layout as an input port.
                        label_DataIndex.Text = AppGlobal.GetTransText("端口号");

                        panel_DataIndex.Visible = true;
                        panel_DataSubIndex.Visible = false;
                        panel_SlaveId.Visible = false;
                        this.numericUpDown_DataBytes.Value = 1;     //1字节
                        panel_DataBytes.Visible = true;

                        panel_objectType.Visible = false;
                    }
                    break;
                case TraceDataType.DiGroup:
                    {
                        // A group uses both index fields as start and end port, and its byte count
                        // is left as entered rather than forced.
                        label_DataIndex.Text = AppGlobal.GetTransText("起始端口号");

                        panel_DataIndex.Visible = true;

                        label_DataSubIndex.Text = AppGlobal.GetTransText("结束端口号");

                        panel_DataSubIndex.Visible = true;
                        panel_SlaveId.Visible = false;
                        panel_DataBytes.Visible = true;

                        panel_objectType.Visible = false;
                    }
                    break;
                case TraceDataType.DoGroup:
                    {
                        // Output groups share the input-group layout.
                        label_DataIndex.Text = AppGlobal.GetTransText("起始端口号");

                        panel_DataIndex.Visible = true;

                        label_DataSubIndex.Text = AppGlobal.GetTransText("结束端口号");

                        panel_DataSubIndex.Visible = true;
                        panel_SlaveId.Visible = false;
                        panel_DataBytes.Visible = true;

                        panel_objectType.Visible = false;
                    }
                    break;
                case TraceDataType.AxisMoveStatus:
                case TraceDataType.AxisHomeResult:
                case TraceDataType.AxisStopReason:
                    {
                        // Status, home-result and stop-reason kinds are 1 byte per axis.
                        label_DataIndex.Text = AppGlobal.GetTransText("轴号");

                        panel_DataIndex.Visible = true;
                        panel_DataSubIndex.Visible = false;
                        panel_SlaveId.Visible = false;
                        this.numericUpDown_DataBytes.Value = 1;     //1字节
                        panel_DataBytes.Visible = true;

                        panel_objectType.Visible = false;
                    }
                    break;
                case TraceDataType.AxisMoveMode:
                case TraceDataType.AxisIoStatus:
                    {
                        // Move mode and axis IO status are 2 bytes per axis.
                        label_DataIndex.Text = AppGlobal.GetTransText("轴号");

                        panel_DataIndex.Visible = true;
                        panel_DataSubIndex.Visible = false;
                        panel_SlaveId.Visible = false;
                        this.numericUpDown_DataBytes.Value = 2;     //2字节
                        panel_DataBytes.Visible = true;

                        panel_objectType.Visible = false;
                    }
                    break;
                case TraceDataType.BusErrorCode:
                    {
                        // The bus error code needs no index, so only the byte count (2) is shown.
                        panel_DataIndex.Visible = false;
                        panel_DataSubIndex.Visible = false;
                        panel_SlaveId.Visible = false;
                        this.numericUpDown_DataBytes.Value = 2;     //2字节
                        panel_DataBytes.Visible = true;

                        panel_objectType.Visible = false;
                    }
                    break;
                case TraceDataType.PDO:
                    {
                        // PDO shows the main index, sub-index, slave and variable type; the slave
                        // combo is reset to the first slave.
                        label_DataIndex.Text = AppGlobal.GetTransText("主索引");
                        panel_DataIndex.Visible = true;

                        label_DataSubIndex.Text = AppGlobal.GetTransText("子索引");
                        panel_DataSubIndex.Visible = true;

                        panel_SlaveId.Visible = true;
                        panel_DataBytes.Visible = true;

                        panel_objectType.Visible = true;
                        //选择默认从站
                        comboBox_slaveid.SelectedIndex = 0;

                        // Index and sub-index are reloaded from the stored object, so the controls
                        // show whatever it holds after the clearing step above.
                        this.numericUpDown_DataIndex.Value = _TraceConfiguration.TraceObjects[nTraceObjectIndex].DataIndex;
                        this.numericUpDown_DataSubIndex.Value = _TraceConfiguration.TraceObjects[nTraceObjectIndex].DataSubIndex;
                        comboBox_objectType.SelectedIndex = _TraceConfiguration.TraceObjects[nTraceObjectIndex].VarType;
                        // The byte count follows the variable type: indexes 0-1 give 1, 2-3 give
                        // 2, 4-5 give 4, and 6 gives 8. VarType 3, for example, gives 2 bytes.
                        switch (comboBox_objectType.SelectedIndex)
                        {
                            case 0:
                                {
                                    //1字节 I8
                                    this.numericUpDown_DataBytes.Value = 1;
                                }
                                break;
                            case 1:
                                {
                                    //1字节 U8
                                    this.numericUpDown_DataBytes.Value = 1;
                                }
                                break;
                            case 2:
                                {
                                    //2字节 I16
                                    this.numericUpDown_DataBytes.Value = 2;
                                }
                                break;
                            case 3:
                                {
                                    //2字节 U16
                                    this.numericUpDown_DataBytes.Value = 2;
                                }
                                break;
                            case 4:
                                {
                                    //4字节 I32
                                    this.numericUpDown_DataBytes.Value = 4;
                                }
                                break;
                            case 5:
                                {
                                    //4字节 U32
                                    this.numericUpDown_DataBytes.Value = 4;
                                }
                                break;
                            case 6:
                                {
                                    //8字节 D64
                                    this.numericUpDown_DataBytes.Value = 8;
                                }
                                break;
                        }
                    }
                    break;
            }

            if (dataType == TraceDataType.PDO)
            {
                // PDO indexes are shown in hexadecimal, so a stored 6656 appears as 1A00.
                numericUpDown_DataIndex.Hexadecimal = true;
                labelHex.Visible = true;
            }
            else
            {
                numericUpDown_DataIndex.Hexadecimal = false;
                labelHex.Visible = false;
            }

            // The new kind and the current control values, including any byte count forced above,
            // are written back to the object, each cast to short.
            _TraceConfiguration.TraceObjects[nTraceObjectIndex].DataType = dataType;
            _TraceConfiguration.TraceObjects[nTraceObjectIndex].DataIndex = (short)numericUpDown_DataIndex.Value;
            _TraceConfiguration.TraceObjects[nTraceObjectIndex].DataSubIndex = (short)numericUpDown_DataSubIndex.Value;
            _TraceConfiguration.TraceObjects[nTraceObjectIndex].DataBytes = (short)numericUpDown_DataBytes.Value;

            //修改节点名称
            treeView_Objects.SelectedNode.Text = GetTraceObjectName(_TraceConfiguration.TraceObjects[nTraceObjectIndex]);
            // Refresh repaints the owner-drawn node with its new label.
            treeView_Objects.Refresh();
        }

        /// <summary>
        /// 数据索号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDown_DataIndex_ValueChanged(object sender, EventArgs e)
        {
            // Writes go only to a child's object; with the root or nothing selected the control is
            // held at 0.
            if (treeView_Objects.SelectedNode != null && treeView_Objects.SelectedNode.Level > 0)
            {
                int nTraceObjectIndex = treeView_Objects.SelectedNode.Index;

                short value = 0;

                // Values that do not fit a short revert to the stored index. In hex mode, 8000
                // (32768) is one such value.
                if (!short.TryParse(numericUpDown_DataIndex.Value.ToString(), out value))
                {
                    numericUpDown_DataIndex.Value = _TraceConfiguration.TraceObjects[nTraceObjectIndex].DataIndex;
                }
                else
                {
                    // The node label is rebuilt because most labels include DataIndex.
                    _TraceConfiguration.TraceObjects[nTraceObjectIndex].DataIndex = (short)numericUpDown_DataIndex.Value;
                    //修改节点名称
                    treeView_Objects.SelectedNode.Text = GetTraceObjectName(_TraceConfiguration.TraceObjects[nTraceObjectIndex]);
                    treeView_Objects.Refresh();
                }
            }
            else
            {
                // Assigning 0 when the value is already 0 raises no further event, so this does
                // not loop.
                numericUpDown_DataIndex.Value = 0;
            }
        }

        /// <summary>
        /// 数据子索引
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDown_DataSubIndex_ValueChanged(object sender, EventArgs e)
        {
            // Same rules as the index handler; the sub-index only appears in group and PDO labels.
            if (treeView_Objects.SelectedNode != null && treeView_Objects.SelectedNode.Level > 0)
            {
                int nTraceObjectIndex = treeView_Objects.SelectedNode.Index;

                short value = 0;

                // Values outside the short range restore the stored sub-index.
                if (!short.TryParse(numericUpDown_DataSubIndex.Value.ToString(), out value))
                {
                    numericUpDown_DataSubIndex.Value = _TraceConfiguration.TraceObjects[nTraceObjectIndex].DataSubIndex;
                }
                else
                {
                    _TraceConfiguration.TraceObjects[nTraceObjectIndex].DataSubIndex = (short)numericUpDown_DataSubIndex.Value;
                    //修改节点名称
                    treeView_Objects.SelectedNode.Text = GetTraceObjectName(_TraceConfiguration.TraceObjects[nTraceObjectIndex]);
                    treeView_Objects.Refresh();
                }
            }
            else
            {
                // Without a selected child the sub-index control is held at 0.
                numericUpDown_DataSubIndex.Value = 0;
            }
        }

        /// <summary>
        /// 数据从站
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDown_SlaveId_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stores the selected variable type and sets the matching byte count in both the control
        /// and the object, then relabels the node, whose PDO text ends in DataBytes. For example,
        /// index 4 gives 4 bytes and a label ending in " 4".
        /// </summary>
        private void comboBox_objectType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a PDO object takes its byte count from the variable type; selecting another
            // object sets this combo too, and its own byte count stays.
            if (treeView_Objects.SelectedNode != null && treeView_Objects.SelectedNode.Level > 0
                && _TraceConfiguration.TraceObjects[treeView_Objects.SelectedNode.Index].DataType == TraceDataType.PDO)
            {
                ComboBox comboBox = (ComboBox)sender;
                int nTraceObjectIndex = treeView_Objects.SelectedNode.Index;

                _TraceConfiguration.TraceObjects[nTraceObjectIndex].VarType = comboBox.SelectedIndex;
                switch (comboBox.SelectedIndex)
                {
                    case 0:
                        {
                            //1字节I8
                            this.numericUpDown_DataBytes.Value = 1;
                            _TraceConfiguration.TraceObjects[nTraceObjectIndex].DataBytes = 1;
                        }
                        break;
                    case 1:
                        {
                            //1字节U8
                            this.numericUpDown_DataBytes.Value = 1;
                            _TraceConfiguration.TraceObjects[nTraceObjectIndex].DataBytes = 1;
                        }
                        break;
                    case 2:
                        {
                            //2字节I16
                            this.numericUpDown_DataBytes.Value = 2;
                            _TraceConfiguration.TraceObjects[nTraceObjectIndex].DataBytes = 2;
                        }
                        break;
                    case 3:
                        {
                            //2字节U16
                            this.numericUpDown_DataBytes.Value = 2;
                            _TraceConfiguration.TraceObjects[nTraceObjectIndex].DataBytes = 2;
                        }
                        break;
                    case 4:
                        {
                            //4字节I32
                            this.numericUpDown_DataBytes.Value = 4;
                            _TraceConfiguration.TraceObjects[nTraceObjectIndex].DataBytes = 4;
                        }
                        break;
                    case 5:
                        {
                            //4字节U32
                            this.numericUpDown_DataBytes.Value = 4;
                            _TraceConfiguration.TraceObjects[nTraceObjectIndex].DataBytes = 4;
                        }
                        break;
                    case 6:
                        {
                            //8字节D64
                            this.numericUpDown_DataBytes.Value = 8;
                            _TraceConfiguration.TraceObjects[nTraceObjectIndex].DataBytes = 8;
                        }
                        break;
                }

                //修改节点名称
                treeView_Objects.SelectedNode.Text = GetTraceObjectName(_TraceConfiguration.TraceObjects[nTraceObjectIndex]);
                // Repaints the tree so the new PDO label shows.
                treeView_Objects.Refresh();
            }
        }

        /// <summary>
        /// 颜色改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_GraphColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A node with no parent is the root, so color changes are stored only for a selected
            // child.
            if (treeView_Objects.SelectedNode == null || treeView_Objects.SelectedNode.Parent == null)
            {
                return;
            }

            int nTraceObjectIndex = treeView_Objects.SelectedNode.Index;

            // The color is stored by name; DrawNode turns it back into a Color with
            // Color.FromName.
            _TraceConfiguration.TraceObjects[nTraceObjectIndex].GraphColor = comboBox_GraphColor.SelectedColor.Name;

            // Refresh redraws the swatch in the new color.
            treeView_Objects.Refresh();
        }

        /// <summary>
        /// 连接线型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_LineType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Line-type changes are stored only when a child is selected.
            if (treeView_Objects.SelectedNode == null || treeView_Objects.SelectedNode.Parent == null)
            {
                return;
            }

            int nTraceObjectIndex = treeView_Objects.SelectedNode.Index;

            // The combo index is stored as the line type.
            _TraceConfiguration.TraceObjects[nTraceObjectIndex].LineType = (short)comboBox_LineType.SelectedIndex;
        }

        /// <summary>
        /// 数据点型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_PointType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Point-type changes follow the same child-only rule.
            if (treeView_Objects.SelectedNode == null || treeView_Objects.SelectedNode.Parent == null)
            {
                return;
            }

            int nTraceObjectIndex = treeView_Objects.SelectedNode.Index;

            // The combo index is stored as the point type.
            _TraceConfiguration.TraceObjects[nTraceObjectIndex].PointType = (short)comboBox_PointType.SelectedIndex;
        }

        /// <summary>
        /// 生成节点名称
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private string GetTraceObjectName(TraceObject obj)
        {
            // Builds the tree label from the kind. Axis and port kinds show DataIndex, and groups
            // show a start-end range. Templates are translated before formatting, so translations
            // must keep their placeholders.
            switch (obj.DataType)
            {
                case TraceDataType.Invalid:
                    return AppGlobal.GetTransText("无效");
                    
                case TraceDataType.SetPositionDouble:
                    return string.Format(AppGlobal.GetTransText("指令位置[浮点] Axis-{0}"), obj.DataIndex);

                case TraceDataType.ActPositionDouble:
                    return string.Format(AppGlobal.GetTransText("反馈位置[浮点] Axis-{0}"), obj.DataIndex);

                case TraceDataType.SetVelocityInt32:
                    return string.Format(AppGlobal.GetTransText("指令速度[整型] Axis-{0}"), obj.DataIndex);

                case TraceDataType.ActVelocityInt32:
                    return string.Format(AppGlobal.GetTransText("反馈速度[整型] Axis-{0}"), obj.DataIndex);

                case TraceDataType.SetPositionInt32:
                    return string.Format(AppGlobal.GetTransText("指令位置[整型] Axis-{0}"), obj.DataIndex);

                case TraceDataType.ActPositionInt32:
                    return string.Format(AppGlobal.GetTransText("反馈位置[整型] Axis-{0}"), obj.DataIndex);

                case TraceDataType.SetTorqueInt32:
                    return string.Format(AppGlobal.GetTransText("指令转矩[整型] Axis-{0}"), obj.DataIndex);

                case TraceDataType.ActTorqueInt32:
                    return string.Format(AppGlobal.GetTransText("反馈转矩[整型] Axis-{0}"), obj.DataIndex);

                case TraceDataType.DiPort:
                    return string.Format(AppGlobal.GetTransText("输入 Port-{0}"), obj.DataIndex);
                    
                case TraceDataType.DoPort:
                    return string.Format(AppGlobal.GetTransText("输出 Port-{0}"), obj.DataIndex);

                case TraceDataType.DiGroup:
                    return string.Format(AppGlobal.GetTransText("输入 Group-({0}-{1})"), obj.DataIndex, obj.DataSubIndex);

                case TraceDataType.DoGroup:
                    return string.Format(AppGlobal.GetTransText("输出 Group-({0}-{1})"), obj.DataIndex, obj.DataSubIndex);

                case TraceDataType.AxisMoveStatus:
                    return string.Format(AppGlobal.GetTransText("运动状态 Axis-{0}"), obj.DataIndex);

                case TraceDataType.AxisMoveMode:
                    return string.Format(AppGlobal.GetTransText("运动模式 Axis-{0}"), obj.DataIndex);

                case TraceDataType.AxisIoStatus:
                    return string.Format(AppGlobal.GetTransText("轴IO状态 Axis-{0}"), obj.DataIndex);

                case TraceDataType.AxisHomeResult:
                    return string.Format(AppGlobal.GetTransText("回零状态 Axis-{0}"), obj.DataIndex);

                case TraceDataType.AxisStopReason:
                    return string.Format(AppGlobal.GetTransText("停止原因 Axis-{0}"), obj.DataIndex);

                case TraceDataType.BusErrorCode:
                    return AppGlobal.GetTransText("总线错误码");

                case TraceDataType.PDO:
                    // PDO labels are not translated. Both indexes print as uppercase hex with a
                    // "16#" prefix, and a negative short prints as its 16-bit pattern, for example
                    // -1 as FFFF. Slave 1001, index 6656, sub-index 1 and 4 bytes give "PDO-1001
                    // 16#1A00 16#1 4".
                    string strIndex = string.Format("16#{0}", obj.DataIndex.ToString("X"));
                    string strSubIndex = string.Format("16#{0}", obj.DataSubIndex.ToString("X"));
                    return string.Format("PDO-{0} {1} {2} {3}", obj.SlaveID, strIndex, strSubIndex, obj.DataBytes);

                default:
                    // Any kind not listed above is labelled the same way as Invalid.
                    return AppGlobal.GetTransText("无效");
            }
        }
    }
}
