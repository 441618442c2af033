/*
 * Provides a dialog that lists the slaves of the context's device as "[address] name" and returns
 * the chosen EcSlave. Its Item wrapper, Find lookup and InitDialog layout are also used by the
 * variable picker dialog.
 */
using System.Drawing;
using System.Windows.Forms;
using EcCore;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Master
{
    public class DeviceMapSelectSlaveForm : Form
    {
        private ListBox _List = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public DeviceMapSelectSlaveForm(EtherCATContext context)
        {
            Text = "选择映射从站";
            if (context.Device != null)
            {
                foreach (EcSlave s in context.Device.Slaves)
                    _List.Items.Add(new Item(string.Format("[{0}] {1}", s.Address, s.Name), s));
            }
            InitDialog(this, _List);
            // Double-clicking closes the dialog with OK only when an item is selected.
            _List.DoubleClick += (s, e) => { if (_List.SelectedItem != null) DialogResult = DialogResult.OK; };
        }

        public EcSlave Slave
        {
            get { return _List.SelectedItem is Item it ? (EcSlave)it.Value : null; }
            // Setting a slave that is not in the list, or null, clears the selection.
            set { _List.SelectedItem = Find(_List, value); }
        }

        internal class Item
        {
            public string Text;
            public object Value;

            public Item(string text, object value)
            {
                Text = text;
                Value = value;
            }

            public override string ToString()
            {
                return Text;
            }
        }

        internal static Item Find(ListBox list, object value)
        {
            foreach (Item it in list.Items)
            {
                // Values are compared by reference, so only the same slave object matches, not an
                // equal one.
                if (it.Value == value)
                    return it;
            }
            return null;
        }

        /// <summary>
        /// Lays out a list with OK/Cancel below it.
        /// </summary>
        internal static void InitDialog(Form form, Control list)
        {
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right | AnchorStyles.Bottom, Location = new Point(200, 8) };
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right | AnchorStyles.Bottom, Location = new Point(285, 8) };
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Size = new Size(370, 40) };
            bottom.Controls.AddRange(new Control[] { ok, cancel });
            form.ClientSize = new Size(370, 320);
            // The fill list is added before the bottom-docked panel. The panel therefore takes its
            // 40-pixel strip and the list fills the rest.
            form.Controls.Add(list);
            form.Controls.Add(bottom);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowInTaskbar = false;
        }
    }
}
