using System.Windows.Forms;
using System.Xml.Serialization;

namespace Evmenex.DMC.IDE.Forms.Controls
{
    /// <summary>
    /// 滑动条。
    /// </summary>
    public class TrackBarEx : TrackBar
    {
        /// <summary>
        ///  构造函数。
        /// </summary>
        public TrackBarEx()
            :base()
        {

        }
    }
}
