using System.Windows.Forms;

namespace Evmenex.DMC.IDE.Forms
{
    /// <summary>
    /// 插补回读参数类型。
    /// </summary>
    public enum TraceDataType
    {
        /// <summary>
        /// 无效。
        /// </summary>
        Invalid = 0,

        /// <summary>
        /// DOUBLE类型的设定位置。
        /// </summary>
        SetPositionDouble = 1,

        /// <summary>
        /// DOUBLE类型的反馈位置。
        /// </summary>
        ActPositionDouble = 2,

        /// <summary>
        /// 32位整数类型的设定速度。
        /// </summary>
        SetVelocityInt32 = 3,

        /// <summary>
        /// 32整数类型的反馈速度。
        /// </summary>
        ActVelocityInt32 = 4,

        /// <summary>
        /// 整数类型的设定位置。
        /// </summary>
        SetPositionInt32 = 5,

        /// <summary>
        /// 整数类型的反馈位置。
        /// </summary>
        ActPositionInt32 = 6,

        /// <summary>
        /// 整数类型的设定转矩。
        /// </summary>
        SetTorqueInt32 = 7,

        /// <summary>
        /// 整数类型的反馈转矩。
        /// </summary>
        ActTorqueInt32 = 8,

        /// <summary>
        /// DI端口信号。
        /// </summary>
        DiPort = 9,

        /// <summary>
        /// DO端口信号。
        /// </summary>
        DoPort = 10,

        /// <summary>
        /// DI通用IO信号。
        /// </summary>
        DiGroup = 11,

        /// <summary>
        /// DO通用IO信号。
        /// </summary>
        DoGroup = 12,

        /// <summary>
        /// 各轴状态。
        /// </summary>
        AxisMoveStatus = 13,

        /// <summary>
        /// 各轴运动模式。
        /// </summary>
        AxisMoveMode = 14,

        /// <summary>
        /// 各轴IO状态。
        /// </summary>
        AxisIoStatus = 15,

        /// <summary>
        /// 各轴原点结果。
        /// </summary>
        AxisHomeResult = 16,

        /// <summary>
        /// 各轴减速停止原因。
        /// </summary>
        AxisStopReason = 17,

        /// <summary>
        /// 总线错误码。
        /// </summary>
        BusErrorCode = 18,

        /// <summary>
        /// PDO数据。
        /// </summary>
        PDO = 19
    }

}
