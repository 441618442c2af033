using System.ComponentModel;

namespace Evmenex.DMC.IDE.EtherCAT.Controls
{
    /// <summary>
    /// The CoE dictionary list of the slave's CoE page: the object dictionary list with the
    /// context.
    /// </summary>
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
