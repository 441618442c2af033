/*
 * Maps the culture held by the base localization class to an AppLanguages value, and reads
 * localized strings from the base resources. Each lookup turns escaped line-break text into
 * Windows line breaks and falls back to the caller's default when the result is empty or the
 * lookup throws.
 */
using System;
using System.Text;

using DY.Core.Localization;

namespace Evmenex.DMC.IDE.Util
{
    /// <summary>
    /// Base Application
    /// </summary>
    public class AppGlobalBase : DY.Core.Localization.AppGlobalBase
    {
        /// <summary>
        /// global application language
        /// </summary>
        public AppLanguages Language
        {
            get
            {
                // While AppCulture is null the name stays "zh-CN", which maps to Default.
                string language = "zh-CN";
                if(DY.Core.Localization.AppGlobalBase.AppCulture !=null)
                    language = DY.Core.Localization.AppGlobalBase.AppCulture.Name;

                // The comparison ignores case, and only "en-US" gives English; any other culture,
                // such as "en-GB", gives Default.
                if (string.Compare(language, "en-US", true) == 0)
                {
                    return AppLanguages.English;
                }

                return AppLanguages.Default;
            }
        }

        /// <summary>
        /// 根据字符串名字从资源中获取对象
        /// </summary>
        /// <param name="name">对象名字</param>
        /// <returns>字符串</returns>
        public string GetString(string name,string defaultstring)
        {
            AppGlobalBase.SetCurrentCulture();
            try
            {
                string szString = base.Resources.GetString(name);
                if (string.IsNullOrEmpty(szString))
                    return defaultstring;

                // The two passes first collapse literal backslash-r-backslash-n text to
                // backslash-n, then turn every backslash-n into a real CR LF. For example,
                // "a\r\nb" becomes "a\nb" and then "a", CR LF, "b", with no doubled carriage
                // returns.
                szString = szString.Replace("\\r\\n", "\\n");
                szString = szString.Replace("\\n", "\r\n");
                return szString;
            }
            catch (Exception)
            {
            }
            // Reached only when the lookup throws, since the exception is swallowed.
            return defaultstring;
        }
    }
}
