using System.Windows.Forms;
using EcCore;

using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.EtherCAT.Env
{
    /// <summary>
    /// 虚拟设备映射枚举
    /// </summary>
    public enum DeviceMapTypes
    {
        /// <summary>
        /// Values are stored as integers, so existing members must keep their numbers.
        /// </summary>
        None = 0, // 未知
        EtherCAT = 1, // 以太网
        CAN = 2,      // CAN总线
        Virtual = 3,  // 虚拟设备
        Local = 4,    // 本地数字IO
    }

    /// <summary>
    /// 设备轴类型
    /// </summary>
    public enum DeviceAxisTypes
    {
        None = 0,  // 未知
        Driver = 1, // 驱动器
        Locate = 2, // 运动控制器
    }

    /// <summary>
    /// 设备IO类型
    /// </summary>
    public enum DeviceIOTypes
    {
        None = 0, // 未知
        Digital = 1, // 数字IO
        Analog = 2,//模拟IO
    }

    /// <summary>
    /// 轴间映射枚举
    /// </summary>
    public enum EtherCATDeviceRegMapTypes
    {
        /// <summary>
        /// In and Out are 0 and 1, and the same values are used in EtherCATDeviceIOMapTypes.
        /// </summary>
        In = 0, // 输入
        Out = 1,// 输出
    }

    /// <summary>
    /// 站间IO映射枚举
    /// </summary>
    public enum EtherCATDeviceIOMapTypes
    {
        In = 0, // 输入
        Out = 1,// 输出
    }
}
