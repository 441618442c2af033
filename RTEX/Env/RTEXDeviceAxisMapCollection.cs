// RTEX twin of 003's EtherCATDeviceAxisMapCollection.
namespace Evmenex.DMC.IDE.RTEX.Env
{
    /// <summary>
    /// 轴映射列表
    /// </summary>
    public class RTEXDeviceAxisMapCollection : RTEXDeviceMapCollectionBase
    {
        public override RTEXDeviceMapBase NewItem()
        {
            return new RTEXDeviceAxisMap(this);
        }
    }
}
