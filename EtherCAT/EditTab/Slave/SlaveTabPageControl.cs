/*
 * Tab page base that holds the EcSlave it edits. SetSlave only stores the reference; it is
 * internal and virtual, so subclasses in this assembly may extend it.
 */
using System.Windows.Forms;

namespace Evmenex.DMC.IDE.EtherCAT.EditTab.Slave
{
    public class SlaveTabPageControl : TabPageControlBase
    {
        EcCore.EcSlave _Slave = null;
        public EcCore.EcSlave Slave
        {
            get { return _Slave; }
        }

        internal virtual void SetSlave(EcCore.EcSlave slave)
        {
            _Slave = slave;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SlaveTabPageControl
            // 
            this.Name = "SlaveTabPageControl";
            this.ResumeLayout(false);

        }
    }
}
