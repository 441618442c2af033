/*
 * Lists every slave of the current device with its address, name, type, vendor and its product and
 * revision codes in hex. SetDevice clears and refills the table on each call, and a null device
 * leaves it empty.
 */
using System.Windows.Forms;
using EcCore;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Master
{
    public class MasterNetInfoTabControl : MasterTabPageControl
    {
        private ListView _List;

        public MasterNetInfoTabControl()
        {
            _List = AddListView("地址", "名称", "类型", "厂商", "产品码", "版本");
        }

        internal override void SetDevice(EcDevice dev)
        {
            base.SetDevice(dev);
            _List.Items.Clear();
            if (dev == null)
                return;
            foreach (EcSlave s in dev.Slaves)
            {
                // When no vendor name is known, the numeric vendor id is shown instead.
                AddRow(_List, s, s.Address, s.DisplayName, s.Type, s.VendorName ?? s.VendorId.ToString(),
                    string.Format("0x{0:X8}", s.ProductCode), string.Format("0x{0:X8}", s.RevisionNo));
            }
        }
    }
}
