/*
 * Applies the configured culture name, when one is set, to the current thread's UI culture and to
 * AppGlobalBase.AppCulture, leaving the thread's formatting culture unchanged.
 */
using System.Globalization;
using System.Windows.Forms;
using DY.Core.Localization;

namespace Evmenex.DMC.IDE.Forms
{
    public class AppRunner
    {
        public static void Run()
        {
            // A null or empty name leaves both cultures as they were.
            if (!string.IsNullOrEmpty(Evmenex.DMC.IDE.Core.IDEContext.Config.CultureName))
            {
                // The match on zh-CN ignores case; both branches build the cultures from the
                // configured name, so an unknown name throws from the CultureInfo constructor.
                if (string.Compare(Evmenex.DMC.IDE.Core.IDEContext.Config.CultureName, "zh-CN", true) == 0)
                {
                    // Separate CultureInfo instances are created for the thread and for the
                    // app-wide setting.
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(Evmenex.DMC.IDE.Core.IDEContext.Config.CultureName);
                    AppGlobalBase.AppCulture = new CultureInfo(Evmenex.DMC.IDE.Core.IDEContext.Config.CultureName);
                }
                else
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(Evmenex.DMC.IDE.Core.IDEContext.Config.CultureName);
                    AppGlobalBase.AppCulture = new CultureInfo(Evmenex.DMC.IDE.Core.IDEContext.Config.CultureName);
                }
            }
        }
    }
}
