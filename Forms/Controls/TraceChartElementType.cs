using System.Windows.Forms;

namespace Evmenex.DMC.IDE.Forms.Controls
{
    /// <summary>
    /// TraceChartEx类型元素枚举。
    /// </summary>
    public enum TraceChartElementType
    { 
        /// <summary>
        /// 注释。
        /// </summary>
        Annotation,
        /// <summary>
        /// 图表区。
        /// </summary>
        ChartArea,
        /// <summary>
        /// 图例。
        /// </summary>
        Legend,
        /// <summary>
        /// 图表数据系列。
        /// </summary>
        Series,
        /// <summary>
        /// 图表标题。
        /// </summary>
        Title
    }
}
