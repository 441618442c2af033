/*
 * Handlers for the trace configuration dialog. One method reads the controller's trace settings
 * through seven by-reference outputs and copies them into the shared _TraceConfiguration. Another
 * stores the slave number chosen in a combo box on the trace object behind the selected tree node,
 * then relabels that node.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evmenex.DMC.IDE.Motion;

// Description:Trace 配置设定


namespace Evmenex.DMC.IDE.Forms
{
    /// <summary>
    /// trace配置对话框
    /// </summary>
    public partial class MotionTraceConfigForm : Form
    {
        /// <summary>
        /// 获取TRACE配置
        /// </summary>
        private void TraceGetConfig()
        {
            short cycle = 0; short losthandle = 0;
            short tracetype = 0;
            short index = 0;
            short type = 0;
            int mask = 0; long condition = 0;
            MotionControllerResult res = _Motion.TraceGetConfig(
                ref cycle, ref losthandle,
                ref tracetype,
                ref index, ref type,
                ref mask, ref condition);
            // On any non-success result the configuration keeps its previous values, and the
            // zeroed locals are dropped.
            if (res == MotionControllerResult.Success)
            {
                _TraceConfiguration.TraceCycle = cycle;
                _TraceConfiguration.LostHandle = losthandle;
                _TraceConfiguration.TraceType = tracetype;
                _TraceConfiguration.TriggerObjectIndex = index;
                _TraceConfiguration.TriggerType = type;
                _TraceConfiguration.TriggerMask = mask;
                _TraceConfiguration.TriggerCondition = condition;
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
        }

        // 更改跟踪点的从站号
        private void comboBox_slaveid_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Level 0 is the root. Only child nodes stand for trace objects, and a child's sibling
            // index is used as its position in TraceObjects.
            if (treeView_Objects.SelectedNode != null &&
                treeView_Objects.SelectedNode.Level > 0)
            {
                ComboBox box = sender as ComboBox;
                int nodeindex = treeView_Objects.SelectedNode.Index;
                // Combo index 0 maps to slave 1001, and index 3 to 1004.
                _TraceConfiguration.TraceObjects[nodeindex].SlaveID =
                    (short)(1001 + box.SelectedIndex);
                // The label is rebuilt from the updated object so the tree shows the new slave
                // number.
                treeView_Objects.SelectedNode.Text = GetTraceObjectName(
                    _TraceConfiguration.TraceObjects[nodeindex]);
                treeView_Objects.Refresh();
            }
        }
    }
}
