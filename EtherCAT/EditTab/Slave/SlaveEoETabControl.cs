/*
 * Holds only a context reference, null by default in the designer, and adds no controls.
 */
using System.ComponentModel;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Slave
{
    public class SlaveEoETabControl : SlaveTabPageControl
    {
        [DefaultValue(null)]
        public EtherCATContext Context { get; set; }
    }
}
