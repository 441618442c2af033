/*
 * A slave tab page that lists drive parameters from a Jet .mdb database and transfers the checked
 * ones to and from the slave through EtherCAT object-dictionary reads and writes. SetSlave picks a
 * pair of database tables by the prefix of the slave's ESI file name, then Init fills the group
 * tree and the grid's parameter list, and the grid shows the whole list. Upload reads each checked
 * parameter into its DataValue and redraws the selected group; Download writes each checked
 * DataValue to the drive. Clicks in the tree choose which group the grid shows or checks. Context
 * must be set before SetSlave is called.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EcCore;
using Evmenex.DMC.IDE.EtherCAT.Controls;
using EcEniEngine;
using System.Data.OleDb;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Slave
{
    public partial class SlaveParamSetTabControl : SlaveTabPageControl
    {
        private Button button_Save;
        private Button button_Upload;
        private Button button_Download;
        private Button button_Read;
        private TreeView treeView_group;
        private CollapsibleDataGridView DataGridView_Param;
        private Button button_Confirm;
        private ToolTip toolTip_button;
        
        #region Context
        /// <summary>
        /// 获取或设置上下文。
        /// </summary>
        public EtherCATContext Context
        {
            get { return _Context; }
            set { _Context = value; }
        }
        private EtherCATContext _Context = null;

        #endregion

        #region 参数变量

        /// <summary>
        /// Built once when the control is created, so DATA.mdb is looked for in the working
        /// directory at that moment.
        /// </summary>
        private string _strConnection = "Provider = Microsoft.Jet.OLEDB.4.0;Data Source = " + Environment.CurrentDirectory + @"\DATA.mdb;Jet OLEDB:Database Password = DB_PASSWORD";
        /// <summary>
        /// These table names are overwritten in SetSlave only when a prefix matches, so a slave
        /// with no known prefix keeps the pair chosen last (at first, these defaults).
        /// </summary>
        private string _dataTableName = "ObjectDictionaryTable_L7EC";
        private string _showTableName = "ParameterTable_L7EC";
        /// <summary>
        /// Passed to ShowParamGroup after Init as the group to show first.
        /// </summary>
        private string _stringAll = "全部参数";
        #endregion

        public SlaveParamSetTabControl()
        {
            InitializeComponent();
        }
        private void SlaveParamSetTabControl_Load(object sender, EventArgs e)
        {

        }
        public void RefreshTreeView()
        {
            
        }
        /// <summary>
        /// 设置从站。
        /// </summary>
        /// <param name="slave">从站。</param>
        internal override void SetSlave(EcCore.EcSlave slave)
        {
            base.SetSlave(slave);

            // Uses _Context without a null check. When no slave info is found, nothing is reloaded
            // and the grid keeps its earlier contents. The prefix tests are separate ifs, so if
            // several matched, the last one would win.
            EtherCATSlaveInfo slaveInfo = _Context.SlaveConfig.SlaveInfos.GetItem(_Context, slave);

            if (slaveInfo != null)
            {
                if (slaveInfo.EsiFileName.StartsWith("L7EC"))
                {
                    _dataTableName = "ObjectDictionaryTable_L7EC";
                    _showTableName = "ParameterTable_L7EC";
                }
                if (slaveInfo.EsiFileName.StartsWith("DM3-EC"))
                {
                    _dataTableName = "ObjectDictionaryTable_DMECAT";
                    _showTableName = "ParameterTable_DMECAT";
                }
                if (slaveInfo.EsiFileName.StartsWith("CL3-EC"))
                {
                    _dataTableName = "ObjectDictionaryTable_CLECAT";
                    _showTableName = "ParameterTable_CLECAT";
                }
                if (slaveInfo.EsiFileName.StartsWith("Panasonic_MINAS-A5B") || slaveInfo.EsiFileName.StartsWith("Panasonic_MINAS-A6B"))
                {
                    _dataTableName = "ObjectDictionaryTable_Panasonic";
                    _showTableName = "ParameterTable_Panasonic";
                }
                if (slaveInfo.EsiFileName.StartsWith("ESTUN"))
                {
                    _dataTableName = "ObjectDictionaryTable_ESTUN";
                    _showTableName = "ParameterTable_ESTUN";
                }
                if (slaveInfo.EsiFileName.StartsWith("IS620"))
                {
                    _dataTableName = "ObjectDictionaryTable_IS620";
                    _showTableName = "ParameterTable_IS620";
                }
                if (slaveInfo.EsiFileName.StartsWith("SV6"))
                {
                    _dataTableName = "ObjectDictionaryTable_SV630";
                    _showTableName = "ParameterTable_SV630";
                }
                // Init must run before ShowParamGroup, because it refills the tree and the
                // parameter list that the grid draws from. Without the parameter database (or its
                // OLE DB provider) the page stays empty and the other slave pages still load.
                try
                {
                    Init();

                    DataGridView_Param.ShowParamGroup(_stringAll, false, false);
                }
                catch (Exception ex)
                {
                    _Context.OutputError(ex.Message);
                }
            }
        }
        public void Init()
        {
            // Jet OLE DB is Windows only. Under Mono even building the connection throws, and the
            // half-built object's finalizer then ends the process, so it is not tried there.
            if (Type.GetType("Mono.Runtime") != null)
            {
                throw new PlatformNotSupportedException("Jet OLE DB 不可用, 无法读取 DATA.mdb");
            }
            // The connection is opened for the whole load and closed at the end of Init.
            OleDbConnection con = new OleDbConnection(_strConnection);

            con.Open();

            OleDbCommand cmd_group = con.CreateCommand();

            cmd_group.CommandText = "select * from ParameterClassTable where ClassName ";

            OleDbDataReader rd_group = cmd_group.ExecuteReader();

            treeView_group.Nodes.Clear();

            treeView_group.CheckBoxes = true;

            // The first class row becomes the single root node and every later row becomes its
            // child; column 1 supplies the node text, which clicks later split at the first '.' to
            // get a group id.
            if (rd_group.HasRows)
            {
                rd_group.Read();

                TreeNode parentNode = new TreeNode();

                parentNode.Text = rd_group[1].ToString();
                parentNode.Checked = false;

                treeView_group.Nodes.Add(parentNode);
                treeView_group.SelectedNode = parentNode;

                TreeNode pNode = treeView_group.Nodes[0];

                while (rd_group.Read())
                {
                    TreeNode childNode = new TreeNode();

                    childNode.Text = rd_group[1].ToString();
                    childNode.Checked = false;

                    pNode.Nodes.Add(childNode);
                }
                pNode.Expand();
            }


            // The list is cleared before reloading, so it never mixes parameters from two devices.
            DataGridView_Param._DriverParamList.Clear();

            OleDbCommand cmd_show = con.CreateCommand();
            OleDbCommand cmd_data = con.CreateCommand();
            
            cmd_show.CommandText = "select * from " + _showTableName + " order by Address";
            cmd_data.CommandText = "select * from " + _dataTableName + " order by Address";
          
            OleDbDataReader rd_show = cmd_show.ExecuteReader();
            OleDbDataReader rd_data = cmd_data.ExecuteReader();
       
            // Rows are paired by position: both queries sort by Address, and the i-th display row
            // takes its Index, SubIndex and DataType from the i-th dictionary row. Both tables
            // must therefore list the same addresses in the same order. Columns 1–7 of the display
            // table give number, name, value, min, max, default and unit.
            if (rd_data.HasRows)
            {
                while (rd_show.Read())
                {
                    rd_data.Read();

                    DriverParamItem driParaItem = new DriverParamItem();

                    driParaItem.GroupLevel = 2;
                    driParaItem.Collapsed = false;
                    driParaItem.CheckState = false;

                    driParaItem.Number = rd_show[1].ToString();
                    driParaItem.Name = rd_show[2].ToString();
                    driParaItem.DataValue = rd_show[3].ToString();
                    driParaItem.MinValue = rd_show[4].ToString();
                    driParaItem.MaxValue = rd_show[5].ToString();
                    driParaItem.DefaultValue = rd_show[6].ToString();
                    driParaItem.Unit = rd_show[7].ToString();

                    driParaItem.Index = rd_data[2].ToString();
                    driParaItem.SubIndex = rd_data[3].ToString();
                    driParaItem.DataType = rd_data[5].ToString();
                  
                    DataGridView_Param._DriverParamList.Add(driParaItem);

                }
            }

            cmd_group.Dispose();
            cmd_show.Dispose();
            cmd_data.Dispose();
            con.Close();
        }
        public void RefreshDataList()
        {
            
        }
        /// <summary>
        /// For each checked item, Index and SubIndex are parsed as hex text (for example "6040"
        /// gives 24640) and DataType sets the bit width; the value read is stored as decimal text.
        /// Bus device 0 is always used. A failure on one item leaves its value unchanged and moves
        /// on, and a 1 ms pause follows each read.
        /// </summary>
        private bool upload_param()
        {
            int devId = 0;
            int slaveAddr = 0;

            int index = 0;
            int subIndex = 0;
            int len = 0;

            int val = 0;


            for (int i = 0; i < DataGridView_Param._DriverParamList.Count; i++)
            {
                DriverParamItem driParaItem = DataGridView_Param._DriverParamList[i];
                if (driParaItem.CheckState)
                {
                    try
                    {
                        slaveAddr = (int)this.Slave.Address;
                        index = Convert.ToInt32(driParaItem.Index, 16);
                        subIndex = Convert.ToInt32(driParaItem.SubIndex, 16);
                        len = ConvertDataType(driParaItem.DataType);

                        _Context.Motion.EtherCATGetSlaveOD(devId, slaveAddr, index, subIndex, len, ref val);
                        
                        driParaItem.DataValue = string.Format("{0}", val.ToString());

                        System.Threading.Thread.Sleep(1);
                    }
                    catch (Exception)
                    {

                    }
                }

            }

            if (treeView_group.SelectedNode != null)
            {
                string group_id = "0";

                // The group id is the node text before its first '.'; for example, "3.Gain" gives
                // "3".
                string[] g_id = treeView_group.SelectedNode.Text.Split('.');
                bool b_check = treeView_group.SelectedNode.Checked;
                group_id = g_id[0];

                DataGridView_Param.ShowParamGroup(group_id, false, b_check);
            }
          
            return true;
        }
        //下发参数
        private bool download_param()
        {
            // Same per-item loop as upload_param, but it writes instead. Text starting with 0x is
            // parsed as hex, so "0x1F" gives 31 and "0xFFFFFFFF" gives -1 with the same 32 bits
            // sent. Other text is parsed as decimal. An item whose text or indices fail to parse
            // is skipped.
            int devId = 0;
            int slaveAddr = 0;

            int index = 0;
            int subIndex = 0;
            int len = 0;

            int val = 0;

            for (int i = 0; i < DataGridView_Param._DriverParamList.Count; i++)
            {
                DriverParamItem driParaItem = DataGridView_Param._DriverParamList[i];
                if (driParaItem.CheckState)
                {

                    try
                    {
                        slaveAddr = (int)this.Slave.Address;

                        if (driParaItem.DataValue.StartsWith("0x") || driParaItem.DataValue.StartsWith("0X") || driParaItem.DataValue.StartsWith("-0x") || driParaItem.DataValue.StartsWith("-0X"))
                        {
                            val = Convert.ToInt32(driParaItem.DataValue, 16);
                        }
                        else
                        {
                            val = Convert.ToInt32(driParaItem.DataValue);
                        }

                        index = Convert.ToInt32(driParaItem.Index, 16);
                        subIndex = Convert.ToInt32(driParaItem.SubIndex, 16);
                        len = ConvertDataType(driParaItem.DataType);

                        _Context.Motion.EtherCATSetSlaveOD(devId, slaveAddr, index, subIndex, len, val);
                        
                        System.Threading.Thread.Sleep(1);
                    }
                    catch (Exception)
                    {

                    }
                 
                }

            }

            return true;
        }
        /// <summary>
        /// Maps a type name to a bit width: "INT16" or "UINT16" gives 16. Names not listed,
        /// including null, fall back to 32.
        /// </summary>
        private int ConvertDataType(string datatype)
        {
            int type = 32;

            switch (datatype)
            {
                case "INT32":
                    type = 32;
                    break;
                case "INT16":
                    type = 16;
                    break;
                case "INT8":
                    type = 8;
                    break;
                case "INT1":
                    type = 1;
                    break;
                case "UINT32":
                    type = 32;
                    break;
                case "UINT16":
                    type = 16;
                    break;
                case "UINT8":
                    type = 8;
                    break;
                case "UINT1":
                    type = 1;
                    break;

            }

            return type;
        }
        private void button_Read_Click(object sender, EventArgs e)
        {
            
        }

        private void button_Save_Click(object sender, EventArgs e)
        {
        }

        private void button_Upload_Click(object sender, EventArgs e)
        {
            upload_param();
        }

        private void button_Download_Click(object sender, EventArgs e)
        {
            download_param();
        }

        /// <summary>
        /// A left click selects the node under the cursor and shows its group. A click on the
        /// checkbox passes true and the node's checked state to ShowParamGroup. On the root node,
        /// that state is then copied to all of its children. The tree is disabled while this runs
        /// and enabled again afterwards. A click on empty space shows group "0".
        /// </summary>
        private void treeView_group_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                string group_id = "0";
                //节点命中对象
                TreeViewHitTestInfo info = treeView_group.HitTest(e.Location);

                //判断节点复选框是否被选中
                bool bChecked = info.Node != null && info.Node.Checked;

                if (info.Node != null)
                {
                    treeView_group.SelectedNode = info.Node;
                    string[] str = info.Node.Text.Split('.');
                    group_id = str[0];
                }
              
                if (info.Location == TreeViewHitTestLocations.StateImage)
                {
                    treeView_group.Enabled = false;


                    DataGridView_Param.ShowParamGroup(group_id, true, bChecked);

                    if (info.Node.Parent == null)
                    {
                        for (int i = 0; i < treeView_group.Nodes[0].Nodes.Count; i++)
                        {
                            treeView_group.Nodes[0].Nodes[i].Checked = bChecked;
                        }
                    }
                    treeView_group.Enabled = true;
                }
                else
                {
                    DataGridView_Param.ShowParamGroup(group_id, false, bChecked);
                }
                
            }
        }

        /// <summary>
        /// Writes one fixed 32-bit value to object 0x1010 sub-index 1 of this slave on bus device
        /// 0; its tooltip labels it as saving drive parameters.
        /// </summary>
        private void button_Confirm_Click(object sender, EventArgs e)
        {
            int devId = 0;
            int slaveAddr = 0;

            int index = 0;
            int subIndex = 0;
            int len = 0;

            int val = 0;

            slaveAddr = (int)this.Slave.Address;
            index = 0x1010;
            subIndex = 1;
            len = 32; 
            val = 1702257011;

            _Context.Motion.EtherCATSetSlaveOD(devId, slaveAddr, index, subIndex, len, val);
        }
      
    }
}
