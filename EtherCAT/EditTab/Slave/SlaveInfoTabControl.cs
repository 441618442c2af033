/*
 * Shows the selected slave's identity as name/value rows in a list that fills the tab: name, type,
 * description, vendor, the vendor, product and revision codes, and the ESI file name. SetSlave
 * rebuilds the rows on every call and leaves the list empty for a null slave.
 */
using System.Windows.Forms;
using EcCore;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Slave
{
    public class SlaveInfoTabControl : SlaveTabPageControl
    {
        private ListView listView_info = new ListView();

        public SlaveInfoTabControl()
        {
            listView_info.View = View.Details;
            listView_info.FullRowSelect = true;
            listView_info.Dock = DockStyle.Fill;
            listView_info.Columns.Add("项", 120);
            listView_info.Columns.Add("值", 400);
            Controls.Add(listView_info);
        }

        internal override void SetSlave(EcSlave slave)
        {
            base.SetSlave(slave);
            listView_info.Items.Clear();
            if (slave == null)
                return;
            Add("名称", slave.Name);
            Add("类型", slave.Type);
            Add("描述", slave.Description);
            Add("厂商", slave.VendorName);
            // Codes print as eight uppercase hex digits, so a vendor id of 2 reads 0x00000002.
            Add("厂商ID", string.Format("0x{0:X8}", slave.VendorId));
            Add("产品码", string.Format("0x{0:X8}", slave.ProductCode));
            Add("版本号", string.Format("0x{0:X8}", slave.RevisionNo));
            Add("ESI文件", slave.EsiFileName);
        }

        private void Add(string name, string value)
        {
            listView_info.Items.Add(new ListViewItem(new string[] { name, value }));
        }
    }
}
