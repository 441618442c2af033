using System.Runtime.InteropServices;

namespace Evmenex.DMC.IDE.EtherCAT
{
    /// <summary>
    /// 设备类型
    /// </summary>
    public enum EtherCATDeviceTypes
    {
        /// <summary>
        /// These numeric values can cross process or file boundaries, so existing members should
        /// keep their numbers.
        /// </summary>
        Unkown = 0, // 未知
        ServoDriver = 1, // 伺服驱动器
        StepDriver = 2,// 步进驱动器
        LocateModule = 3,// 运动控制模块
        IOModule = 4,// IO模块
        ADCModule = 5,// 模拟量模块
        MixModule = 6,// 组合模块
    }

    /// <summary>
    /// 从站设备信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct _EC_T_BUS_SLAVE_INFO_EX 
    {
	    public uint dwSlaveId;
	    public uint dwVendorId;
	    public uint dwProductCode;
	    public uint dwRevisionNumber;
	    public uint dwSerialNumber;
	    public ushort wStationAddress;	/**< Geographical address table index (set during initialization) */
	    public ushort wAliasAddress;      /**< Configured station alias (stored in the SII) */ 
    };

    /// <summary>
    /// 从站设备子信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct _EC_T_BUS_SLAVE_SUB_INFO_EX
    {
        public uint dwSlaveId;
        public ushort wSubNumber;
        public ushort wSubIndex;
        /// <summary>
        /// The array is fixed at 4 elements when marshalled, so managed code must supply exactly 4
        /// values.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U4)]
        public uint[] dwProductCode;
    }
}
