/*
 * Provides the EtherCAT module's text lookup. A single shared AppGlobal is created when the class
 * is first used. GetTransText maps each known source string to a resource key and asks the
 * inherited GetString for the text under that key, passing the source string along with it.
 * Strings not in the table come back unchanged, so callers can route any text through it.
 */
using System.Text;

using DY.Core;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.EtherCAT
{
    /// <summary>
    /// Derives from AppGlobalBase, so GetString and the state it uses are inherited; this class
    /// adds only the singleton and the string-to-key table.
    /// </summary>
    class AppGlobal : AppGlobalBase
    {
        /// <summary>
        /// There is no setter, so every caller of GetTransText shares this one object.
        /// </summary>
        public static AppGlobal Instance { get { return _Instance; } }
        private static AppGlobal _Instance = new AppGlobal();

        /// <summary>
        /// Matching is exact and case-sensitive on the whole string, including leading or trailing
        /// line breaks and padding spaces. A caller that trims or reformats the text first falls
        /// through to the default branch and gets its input back untranslated.
        /// </summary>
        public static string GetTransText(string StrInput)
        {
            switch (StrInput)
            {
                // Placeholders such as {0} stay in the returned text, so callers translate first
                // and format afterwards; for example GetTransText("轴{0}") and then string.Format
                // with 3 gives the looked-up text with 3 in place of {0}.
                case "轴{0}": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT_0", "轴{0}");
                case "虚拟": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT_1", "虚拟");
                case "本地": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT_2", "本地");
                case "无": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT_3", "无");
                case "未知": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT_4", "未知");
                case "驱动器": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT_5", "驱动器");
                case "伺服驱动": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT_6", "伺服驱动");
                case "步进驱动": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT_7", "步进驱动");
                case "定位模块": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT_8", "定位模块");
                case "IO模块": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT_9", "IO模块");
                case "模拟量模块": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT_10", "模拟量模块");
                case "未知设备": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT_11", "未知设备");
                // Keys from here on carry the name of the form or message group they serve, while
                // the twelve entries above use the namespace with a numeric suffix.
                case "编辑主站": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.EtherCATTreeView_0", "编辑主站");
                case "编辑从站": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.EtherCATTreeView_1", "编辑从站");
                case "全部厂商": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.SlaveAddForm_0", "全部厂商");
                case "请选择从设备!": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.MessageBox_0", "请选择从设备!");
                case "从设备数量超过最大值!": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.MessageBox_1", "从设备数量超过最大值!");
                case "从设备不支持!": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.MessageBox_2", "从设备不支持!");
                case "请选择连接输出端口!": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.MessageBox_3", "请选择连接输出端口!");
                case "无法启动本地通讯服务!": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.MessageBox_4", "无法启动本地通讯服务!");
                case "不存在esi文件!": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.MessageBox_5", "不存在esi文件!");
                case "名称不能为空!": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.MessageBox_6", "名称不能为空!");
                case "是否删除选择的项?": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.MessageBox_7", "是否删除选择的项?");
                case "从站已添加!请选择其他从站.": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.MessageBox_8", "从站已添加!请选择其他从站.");
                // The padding spaces and surrounding line breaks are part of the case label, so
                // callers must pass the text exactly as written here for it to match.
                case "\r\n无法连接到远程设备!                                       \r\n\r\n": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.MessageBox_9", "\r\n无法连接到远程设备!                                       \r\n\r\n");
                case "可能原因:\r\n": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.MessageBox_10", "可能原因:\r\n");
                case "1,驱动器报警需要重新上电;\r\n": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.MessageBox_11", "1,驱动器报警需要重新上电;\r\n");
                case "2,驱动器未找到;\r\n\r\n": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.MessageBox_12", "2,驱动器未找到;\r\n\r\n");
                case "解决方法:\r\n": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.MessageBox_13", "解决方法:\r\n");
                case "1,驱动器断电重启,重新扫描从站;\r\n": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.MessageBox_14", "1,驱动器断电重启,重新扫描从站;\r\n");
                case "2,控制卡热复位,重新扫描从站;\r\n": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.MessageBox_15", "2,控制卡热复位,重新扫描从站;\r\n");
                case "3,手动添加配置下载从站信息;\r\n": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.MessageBox_16", "3,手动添加配置下载从站信息;\r\n");
                case "\r\n扫描设备失败!                     \r\n\r\n": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.MessageBox_17", "\r\n扫描设备失败!                     \r\n\r\n");
                case "请检查网络连接\r\n": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.MessageBox_18", "请检查网络连接\r\n");
                case "ESI文件数:{0} 设备数量:{1}": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.EsiManagerForm_0", "ESI文件数:{0} 设备数量:{1}");
                case "正在处理文件{0}/{1} {2}": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.EsiManagerForm_1", "正在处理文件{0}/{1} {2}");
                case "存在ESI文件{0},是否替换?": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.EsiManagerForm_2", "存在ESI文件{0},是否替换?");
                case "正在重新生成ESI缓存文件...": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.EsiManagerForm_3", "正在重新生成ESI缓存文件...");
                case "是否删除选择的ESI文件{0}?": return Instance.GetString("Evmenex.DMC.IDE.EtherCAT.EsiManagerForm_4", "是否删除选择的ESI文件{0}?");
                // Unlisted input, including an empty string, is returned as is; a null input also
                // reaches this branch and comes back as null.
                default: return StrInput;
            }
        }
    }
}
