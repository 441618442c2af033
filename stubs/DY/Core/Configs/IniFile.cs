// Stands in for the DY framework's INI file: reads and writes go straight to the file.
using System;
using System.Collections.Generic;
using System.IO;

namespace DY.Core.Configs
{
    /// <summary>
    /// INI 配置文件, 每次读写都直接访问文件
    /// </summary>
    public class IniFile
    {
        private readonly string _Path;

        /// <summary>
        /// 实例化一个 INI 文件
        /// </summary>
        public IniFile(string path)
        {
            _Path = path;
        }

        private List<string> Load()
        {
            return File.Exists(_Path) ? new List<string>(File.ReadAllLines(_Path)) : new List<string>();
        }

        private static bool IsSection(string line, out string name)
        {
            string t = line.Trim();
            name = t.Length > 1 && t[0] == '[' && t[t.Length - 1] == ']' ? t.Substring(1, t.Length - 2).Trim() : null;
            return name != null;
        }

        private static bool IsKey(string line, string key, out string value)
        {
            value = null;
            int eq = line.IndexOf('=');
            if (eq < 0 || line.TrimStart().StartsWith(";") || string.Compare(line.Substring(0, eq).Trim(), key, true) != 0)
                return false;
            value = line.Substring(eq + 1).Trim();
            return true;
        }

        /// <summary>
        /// 读取键值, 键不存在时 value 不变
        /// </summary>
        public void ReadValue(string section, string key, ref string value)
        {
            bool insec = false;
            foreach (string line in Load())
            {
                string name, v;
                if (IsSection(line, out name))
                    insec = string.Compare(name, section, true) == 0;
                else if (insec && IsKey(line, key, out v))
                {
                    value = v;
                    return;
                }
            }
        }

        /// <summary>
        /// 写入键值, 节或键不存在时新增
        /// </summary>
        public void WriteValue(string section, string key, string value)
        {
            List<string> lines = Load();
            int end = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string name, v;
                if (IsSection(lines[i], out name))
                {
                    if (end >= 0)
                        break;
                    if (string.Compare(name, section, true) == 0)
                        end = i + 1;
                }
                else if (end >= 0 && IsKey(lines[i], key, out v))
                {
                    lines[i] = key + "=" + value;
                    File.WriteAllLines(_Path, lines);
                    return;
                }
                else if (end >= 0 && lines[i].Trim().Length > 0)
                    end = i + 1;
            }
            if (end < 0)
            {
                lines.Add("[" + section + "]");
                end = lines.Count;
            }
            lines.Insert(end, key + "=" + value);
            File.WriteAllLines(_Path, lines);
        }
    }
}
