// RTEX twin of 003's Env/EtherCATEnv.cs: the map types, with RTEX added.
namespace Evmenex.DMC.IDE.RTEX.Env
{
    /// <summary>
    /// 设备映射类型 (saved as integers, so members keep their numbers)
    /// </summary>
    public enum DeviceMapTypes
    {
        None = 0,     // 未知
        EtherCAT = 1, // 以太网
        CAN = 2,      // CAN总线
        Virtual = 3,  // 虚拟设备
        Local = 4,    // 本地数字IO
        RTEX = 5,     // RTEX总线
    }
}
