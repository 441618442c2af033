// Axis entries of the EtherCAT device map; sibling of EtherCATDeviceIOMapCollection.
namespace Evmenex.DMC.IDE.EtherCAT.Env
{
    /// <summary>
    /// 轴映射列表
    /// </summary>
    public class EtherCATDeviceAxisMapCollection : EtherCATDeviceMapCollectionBase
    {
        public override EtherCATDeviceMapBase NewItem()
        {
            return new EtherCATDeviceAxisMap(this);
        }

        public override void Update(EtherCATContext context)
        {
            for (int i = 0; i < this.Count; i++)
            {
                this[i].UpdateSlave(context);
            }
        }
    }
}
