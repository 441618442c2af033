using EcCore;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Master
{
    /// <summary>
    /// Base for master view pages. Device, context and parent are null until they are set.
    /// </summary>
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
        /// Overridden so that pages load their controls from the device.
        /// </summary>
        internal virtual void SetDevice(EcDevice dev)
        {
            _Device = dev;
        }

        internal void SetParent(MasterTabControl parent)
        {
            _ParentControl = parent;
        }
    }
}
