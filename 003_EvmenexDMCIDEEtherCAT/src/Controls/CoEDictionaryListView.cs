// Stands in for the CoE dictionary list of the slave's CoE page: the object dictionary list with the context.
using System.ComponentModel;

namespace Evmenex.DMC.IDE.EtherCAT.Controls
{
    public class CoEDictionaryListView : ODGroupListView
    {
        [DefaultValue(null)]
        public EtherCATContext Context { get; set; }

        /// <summary>
        /// Rebuilds the rows from the current slave's dictionary.
        /// </summary>
        public void ListCoE()
        {
            Slave = Slave;
        }
    }
}
