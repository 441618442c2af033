using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Evmenex.DMC.IDE.Core
{
    /// <summary>
    /// IDE 设置
    /// </summary>
    public class IDEConfig
    {
        /// <summary>
        /// 界面区域性名称, 为空时使用系统区域性
        /// </summary>
        public string CultureName { get; set; }
    }

    /// <summary>
    /// IDE 全局上下文
    /// </summary>
    public static class IDEContext
    {
        /// <summary>
        /// IDE 设置, 来自 config\ide.config
        /// </summary>
        public static IDEConfig Config { get; private set; } = new IDEConfig();

        /// <summary>
        /// 配置目录下的路径: &lt;StartupPath&gt;\config\&lt;name&gt;
        /// </summary>
        public static string GetConfigPath(string name)
        {
            return Path.Combine(Path.Combine(Application.StartupPath, "config"), name);
        }

        /// <summary>
        /// 加载 IDE 设置, 文件不存在时保持默认
        /// </summary>
        public static void LoadConfig()
        {
            string path = GetConfigPath("ide.config");
            if (File.Exists(path))
            {
                using (FileStream stream = File.OpenRead(path))
                {
                    Config = (IDEConfig)new XmlSerializer(typeof(IDEConfig)).Deserialize(stream);
                }
            }
        }
    }
}
