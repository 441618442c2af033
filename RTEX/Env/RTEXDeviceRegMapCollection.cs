// RTEX twin of 003's Env/EtherCATDeviceRegMapCollection.cs (NewItem and the Modbus renumbering).
namespace Evmenex.DMC.IDE.RTEX.Env
{
    /// <summary>
    /// 寄存器映射列表
    /// </summary>
    public class RTEXDeviceRegMapCollection : RTEXDeviceMapCollectionBase
    {
        public override RTEXDeviceMapBase NewItem()
        {
            return new RTEXDeviceRegMap(this);
        }

        /// <summary>
        /// Numbers bits (DataSize 1) and words (DataSize rounded up to 16-bit words) separately from
        /// 0, in list order; a DataSize of 0 keeps its address and takes no space.
        /// </summary>
        public void UpdateModbusAddress()
        {
            int bitaddress = 0;
            int wordaddress = 0;
            for (int i = 0; i < Count; i++)
            {
                RTEXDeviceRegMap item = this[i] as RTEXDeviceRegMap;
                if (item.DataSize == 1)
                {
                    item.ModbusAddress = bitaddress++;
                }
                else if (item.DataSize > 1)
                {
                    item.ModbusAddress = wordaddress;
                    wordaddress += (int)((item.DataSize + 15) / 16);
                }
            }
        }
    }
}
