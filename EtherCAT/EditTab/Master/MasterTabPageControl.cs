/*
 * Base for the master editor pages. It holds the EtherCAT context, the device and the parent tab
 * control, and each one is supplied from outside through a property or an internal setter. It also
 * adds helpers that build a details list filling the page. Subclasses override SetDevice to load
 * their controls and call the base first, so Device is already set when their handlers read it.
 */
using System.Windows.Forms;
using EcCore;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Master
{
    public class MasterTabPageControl : TabPageControlBase
    {
        EtherCATContext _Context = null;

        public EtherCATContext Context
        {
            get { return _Context; }
            set { _Context = value;}
        }

        EcDevice _Device = null;

        public EcDevice Device { get { return _Device; } }

        MasterTabControl _ParentControl = null;
        protected MasterTabControl ParentControl { get { return _ParentControl; } }

        /// <summary>
        /// Overrides should call this before touching their controls, because their change handlers
        /// read Device.
        /// </summary>
        internal virtual void SetDevice(EcDevice dev)
        {
            _Device = dev;
        }

        internal void SetParent(MasterTabControl parent)
        {
            _ParentControl = parent;
        }

        /// <summary>
        /// Read-only detail list filling the page, used by the plain master pages.
        /// </summary>
        protected ListView AddListView(params string[] columns)
        {
            // Each column is added 110 pixels wide; the list docks to fill the page.
            ListView lv = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true, HideSelection = false, MultiSelect = false };
            foreach (string col in columns)
                lv.Columns.Add(col, 110);
            Controls.Add(lv);
            return lv;
        }

        protected static void AddRow(ListView lv, object tag, params object[] values)
        {
            // values[0] becomes the item text and the remaining values become sub-items, each
            // formatted with "{0}" so a null shows as empty; values {"A", 1} give a row reading A
            // | 1. values must hold at least one entry.
            ListViewItem item = new ListViewItem(string.Format("{0}", values[0])) { Tag = tag };
            for (int i = 1; i < values.Length; i++)
                item.SubItems.Add(string.Format("{0}", values[i]));
            lv.Items.Add(item);
        }
    }
}
