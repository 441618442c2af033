// Stands in for the DY framework's serializable config base: binary save/load of the whole object graph.
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace DY.Core.Configs
{
    /// <summary>
    /// 可序列化配置基类
    /// </summary>
    [Serializable]
    public class ConfigBase
    {
        /// <summary>
        /// 保存到文件, 目录不存在时创建
        /// </summary>
        public bool Save(string path)
        {
            try
            {
                string dir = Path.GetDirectoryName(Path.GetFullPath(path));
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    new BinaryFormatter().Serialize(fs, this);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 从文件加载, 文件不存在或无法读取时返回 null
        /// </summary>
        public static object Load(string path)
        {
            try
            {
                if (!File.Exists(path))
                {
                    return null;
                }
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    return new BinaryFormatter().Deserialize(fs);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
