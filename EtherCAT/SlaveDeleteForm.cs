using System.Collections.Generic;
using System.Windows.Forms;
using EcCore;
using Evmenex.DMC.IDE.EtherCAT.EditTab.Master;

namespace Evmenex.DMC.IDE.EtherCAT
{
    /// <summary>
    /// The remove-slave confirmation: lists the slaves that would go (for one slave those of
    /// GetSlaveToRemove, for none all slaves of the master); OK confirms.
    /// </summary>
    public class SlaveDeleteForm : Form
    {
        private ListBox _List = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public SlaveDeleteForm(EtherCATContext context, EcSlave slave)
        {
            Text = "是否移除以下从站?";
            IEnumerable<EcSlave> slaves = slave != null ? slave.GetSlaveToRemove() : context.Device?.Slaves;
            foreach (EcSlave s in slaves ?? new EcSlave[0])
                _List.Items.Add(s.DisplayName);
            DeviceMapSelectSlaveForm.InitDialog(this, _List);
        }
    }
}
