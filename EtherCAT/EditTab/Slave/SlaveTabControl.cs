/*
 * Hosts the slave editor pages in one tab control and passes a slave and a context on to them.
 * Setting Context forwards it to four of the pages. SetSlave rebuilds the page set for that slave:
 * it drops the parameter set and EoE pages, keeps the module page only when the slave has slots,
 * and appends the parameter set page again when the slave's ESI file name starts with one of the
 * listed prefixes. It then hands the slave to every page. Outside the designer, Context must be
 * set before SetSlave.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EcCore;
using DY.Core.Util;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Slave
{
    public partial class SlaveTabControl : TabControlBase
    {
        EcSlave _Slave = null;
        public EcSlave Slave { get { return _Slave; } }

        EtherCATContext _Context = null;
        public EtherCATContext Context 
        { 
            get { return _Context; } 
            set 
            { 
                // Only the parameter, module, CoE and PDO pages take the context. SetSlave reads
                // _Context outside the designer, so set Context before calling it.
                _Context = value;
                this.slavePDOTabControl1.Context = _Context;
                this.slaveParamSetTabControl1.Context = _Context;
                this.slaveModuleTabControl1.Context = _Context;
                this.slaveCoETabControl1.Context = _Context;

            } 
        }

        TabPage ParamPage = new TabPage();

        public SlaveTabControl()
        {
            InitializeComponent();
        }

        private void SlaveTabControl_Load(object sender, EventArgs e)
        {
            this.tabControl1.SelectedTab = this.tabPage8;
            this.tabControl1.SelectedTab = this.tabPage1;
            // Holds whichever page is last in the strip when the control loads.
            ParamPage = this.tabControl1.TabPages[this.tabControl1.TabPages.Count - 1];
        }

        /// <summary>
        /// 初始化中保存工程管理组件.
        /// </summary>
        /// <param name="exp">工程管理组件</param>
        override internal void SetExplorer(EtherCATTreeView exp)
        {
            base.SetExplorer(exp);
        }

        internal void SetSlave(EcSlave slave)
        {
            _Slave = slave;

            // Both pages are removed on every call, so the parameter page's presence depends only
            // on the current slave; tabPage9 is not added back anywhere in this method.
            this.tabControl1.TabPages.Remove(this.tabPage6);
            this.tabControl1.TabPages.Remove(this.tabPage9);

                // slave must be non-null, because its MdpData is read here before the later null
                // check.
                if (_Slave.MdpData.Slots.Count <= 0)
                {
                    this.tabControl1.TabPages.Remove(this.tabPage7);
                }
                else
                {
                    // The module page is added back only when it is missing, since an earlier
                    // slave without slots may have removed it; an added page goes to the end of
                    // the strip.
                    if (!this.tabControl1.TabPages.Contains(this.tabPage7))
                    {
                        this.tabControl1.TabPages.Add(this.tabPage7);
                    }
                }

            // When AppUtil.CheckRunInVS returns true, the ESI lookup is skipped and the parameter
            // page stays removed.
            if (DY.Core.Util.AppUtil.CheckRunInVS())
            {
            }
            else
            {
                if (_Slave != null)
                {
                    // This reads _Context, so Context must already be set; a null info leaves the
                    // parameter page out.
                    EtherCATSlaveInfo info = _Context.SlaveConfig.SlaveInfos.GetItem(_Context, _Slave);
                    if (info != null)
                    {
                        // A case-sensitive prefix match on the ESI file name; on a match the
                        // parameter page is appended after the pages already present, so it shows
                        // last.
                        if (info.EsiFileName.StartsWith("L7EC") ||
                            info.EsiFileName.StartsWith("DM3-EC") ||
                            info.EsiFileName.StartsWith("CL3-EC") ||
                            info.EsiFileName.StartsWith("Panasonic_MINAS-A5B") ||
                            info.EsiFileName.StartsWith("Panasonic_MINAS-A6B") ||
                            info.EsiFileName.StartsWith("IS620") ||
                            info.EsiFileName.StartsWith("SV6") ||
                            info.EsiFileName.StartsWith("ESTUN"))
                        {
                            this.tabControl1.TabPages.Add(this.tabPage6);
                        }
                    }
                }
            }


            // Every page receives the slave, including the pages removed from the strip above.
            this.slavePropertiesTabControl1.SetSlave(slave);
            this.slavePDOTabControl1.SetSlave(slave);
            this.slaveInitCommandsTabControl1.SetSlave(slave);
            this.slaveInfoTabControl1.SetSlave(slave);
            this.slaveVariablesTabControl1.SetSlave(slave);
            this.slaveParamSetTabControl1.SetSlave(slave);
            this.slaveModuleTabControl1.SetSlave(slave);
            this.slaveCoETabControl1.SetSlave(slave);
            this.slaveEoETabControl1.SetSlave(slave);
            this.slaveDCTabControl1.SetSlave(slave);
        }
    }
}
