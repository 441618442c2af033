/*
 * Declares an internal enum of thirty-two named colors; members take implicit values in
 * declaration order, so Blue is 0 and DarkOliveGreen is 31.
 */
using System.Windows.Forms;

namespace Evmenex.DMC.IDE.Forms
{
    /// <summary>
    /// TraceChartEx控件颜色枚举。
    /// </summary>
    internal enum AutoGraphColor
    {
        /// <summary>
        /// Inserting or reordering members shifts the numeric value of every later member.
        /// </summary>
        Blue,
        Green,
        Brown,
        Gray,
        SkyBlue,
        Tomato,
        Yellow,
        LawnGreen,
        Aqua,
        Gold,
        Violet,
        Olive,
        CadetBlue,
        Magenta,
        Orange,
        Lime,
        DarkKhaki,
        DeepSkyBlue,
        MediumSpringGreen,
        HotPink,
        LightCoral,
        LightPink,
        LightSeaGreen,
        LimeGreen,
        Maroon,
        MediumPurple,
        MediumVioletRed,
        Navy,
        OrangeRed,
        Orchid,
        DimGray,
        DarkOliveGreen
    }
}
