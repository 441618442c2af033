// Stands in for the DY framework's localization base: program culture and resources.
using System.Globalization;
using System.Resources;
using System.Threading;

namespace DY.Core.Localization
{
    /// <summary>
    /// 程序全局语言基类
    /// </summary>
    public class AppGlobalBase
    {
        /// <summary>
        /// 程序区域性, null 时使用系统区域性
        /// </summary>
        public static CultureInfo AppCulture { get; set; }

        /// <summary>
        /// 把程序区域性设为当前线程的界面区域性
        /// </summary>
        public static void SetCurrentCulture()
        {
            if (AppCulture != null)
                Thread.CurrentThread.CurrentUICulture = AppCulture;
        }

        private ResourceManager _Resources;

        /// <summary>
        /// 派生类所在程序集的 Properties.Resources 资源
        /// </summary>
        public ResourceManager Resources
        {
            get
            {
                if (_Resources == null)
                    _Resources = new ResourceManager(GetType().Namespace + ".Properties.Resources", GetType().Assembly);
                return _Resources;
            }
        }
    }
}
