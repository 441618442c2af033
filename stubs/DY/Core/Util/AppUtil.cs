// Stands in for the DY framework's application helpers: whether it runs inside Visual Studio.
using System;
using System.Diagnostics;

namespace DY.Core.Util
{
    /// <summary>
    /// 程序工具
    /// </summary>
    public static class AppUtil
    {
        /// <summary>
        /// 是否运行在 Visual Studio 中(设计器或调试器)
        /// </summary>
        public static bool CheckRunInVS()
        {
            string name = Process.GetCurrentProcess().ProcessName;
            return string.Compare(name, "devenv", true) == 0 || (Debugger.IsAttached && name.EndsWith(".vshost", StringComparison.OrdinalIgnoreCase));
        }
    }
}
