/*
 * Keeps one shared AppGlobal instance and turns a fixed set of Chinese IO-status labels into
 * localized text. Each label is looked up through GetString with its resource key, and the
 * original label is passed as the default. Any other input comes back unchanged.
 */
using System.Text;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.Motion
{
    /// <summary>
    /// Motion库全局对象
    /// </summary>
    public class AppGlobal : AppGlobalBase
    {
        /// <summary>
        /// Built by the static initializer, so every use of Instance sees this one object.
        /// </summary>
        private static AppGlobal _Instance = new AppGlobal();
        /// <summary>
        /// 全局对象实例
        /// </summary>
        public static AppGlobal Instance { get { return _Instance; } }


        /// <summary>
        /// 获取转换后的文本
        /// </summary>
        public static string GetTransText(string StrInput)
        {
            // The match is exact and case-sensitive on the whole string; a null input falls to the
            // default branch and returns null.
            switch (StrInput)
            {
                case "未知": return AppGlobal.Instance.GetString("Evmenex.DMC.IDE.Motion.MotionControllerSetBase_0", "未知");
                case "正限位": return AppGlobal.Instance.GetString("Evmenex.DMC.IDE.Motion.MotionControllerSetBase_1", "正限位");
                case "负限位": return AppGlobal.Instance.GetString("Evmenex.DMC.IDE.Motion.MotionControllerSetBase_2", "负限位");
                case "原点": return AppGlobal.Instance.GetString("Evmenex.DMC.IDE.Motion.MotionControllerSetBase_3", "原点");
                case "伺服报警": return AppGlobal.Instance.GetString("Evmenex.DMC.IDE.Motion.MotionControllerSetBase_4", "伺服报警");
                case "伺服准备": return AppGlobal.Instance.GetString("Evmenex.DMC.IDE.Motion.MotionControllerSetBase_5", "伺服准备");
                case "伺服到位": return AppGlobal.Instance.GetString("Evmenex.DMC.IDE.Motion.MotionControllerSetBase_6", "伺服到位");
                case "通用输入": return AppGlobal.Instance.GetString("Evmenex.DMC.IDE.Motion.MotionControllerSetBase_7", "通用输入");
                // The template is translated before it is formatted, so callers must run
                // string.Format on the result and keep its three placeholders.
                case "{0}:{1},滤波:{2}s": return AppGlobal.Instance.GetString("Evmenex.DMC.IDE.Motion.MotionControllerSetBase_8", "{0}:{1},滤波:{2}s");
                default:
                    return StrInput;
            }

        }

    }
}
