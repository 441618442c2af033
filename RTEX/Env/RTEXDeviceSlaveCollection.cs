// RTEX twin of the EtherCAT slave list: the RTEX slaves (MacId, DeviceName) of the device.
namespace Evmenex.DMC.IDE.RTEX.Env
{
    /// <summary>
    /// RTEX从站列表
    /// </summary>
    public class RTEXDeviceSlaveCollection : RTEXDeviceMapCollectionBase
    {
        public override RTEXDeviceMapBase NewItem()
        {
            return new RTEXDeviceMapBase(this);
        }
    }
}
