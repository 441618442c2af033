// Stands in for the slave EoE page; the slave page never shows it, so it only keeps the slave and the context.
using System.ComponentModel;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Slave
{
    public class SlaveEoETabControl : SlaveTabPageControl
    {
        [DefaultValue(null)]
        public EtherCATContext Context { get; set; }
    }
}
