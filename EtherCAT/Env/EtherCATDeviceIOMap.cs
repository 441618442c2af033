/*
 * Describes one IO mapping of a slave device: its IO type, its width in bits and the PDO entry it
 * binds to. The bit address range is not stored; it is derived from the map's position in the
 * owning collection, with each map starting right after the one before it. The PDO index, entry
 * index and subindex form the persisted key. FromXml loads the key, then UpdateVariable looks up
 * the matching variable in the slave's data, and ToXml writes the key back even when no variable
 * was found.
 */
using System;

using System.Xml;
using EcCore;

using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.EtherCAT.Env
{
    /// <summary>
    /// 从站设备IO映射
    /// </summary>
    public class EtherCATDeviceIOMap:EtherCATDeviceMapBase
    {
        /// <summary>
        /// IO类型
        /// </summary>
        public DeviceIOTypes IOType
        {
            get{return _IOType;}
            set { _IOType = value; }
        }
        private DeviceIOTypes _IOType = DeviceIOTypes.None;

        /// <summary>
        /// 起始位地址
        /// </summary>
        public int StartIndex
        {
            get
            {
                // A map with no container, or the first map in its collection, starts at bit 0.
                if (Container == null) return 0;

                int idx = Container.IndexOf(this);
                if( idx <= 0)
                {
                    return 0;
                }

                // 获取前一个
                EtherCATDeviceIOMap map = Container[idx - 1] as EtherCATDeviceIOMap;
                // The previous map's EndIndex calls its own StartIndex, so each call walks back
                // through every earlier map. For three maps of 8, 16 and 4 bits, the ranges come
                // out as 0–7, 8–23 and 24–27.
                return map.EndIndex + 1;
            }
        }

        /// <summary>
        /// 结束位地址
        /// </summary>
        public int EndIndex
        {
            get{
                int startIdx = StartIndex;
                // With an IONum of 0, the end is one below the start, so the next map begins at
                // the same address.
                return (startIdx + _IONum -1);
            }
        }

        /// <summary>
        /// 映射的变量
        /// </summary>
        public EcSlaveCfgVariables.Variable Variable
        {
            get { return _Variable; }
            set {
                _Variable = value;

                // Setting a variable copies its PDO key so that ToXml persists it; setting null
                // resets the key to 0, 0, 0.
                if (_Variable != null)
                {
                    _PDOIndex = _Variable.PdoIndex;
                    _PDOEntityIndex = _Variable.PdoEntryIndex;
                    _PDOEntitySubIndex = _Variable.PdoEntrySubIndex;
                }
                else
                {
                    _PDOIndex = 0;
                    _PDOEntityIndex = 0;
                    _PDOEntitySubIndex = 0;
                }
            }
        }
        private EcSlaveCfgVariables.Variable _Variable = null;

        /// <summary>
        /// 变量名称
        /// </summary>
        public string VarName
        {
            get
            {
                // Returns empty text rather than null when there is no slave or no bound variable.
                if (Slave == null) return "";
                if (_Variable == null) return "";
                return _Variable.Name;
            }
        }

        /// <summary>
        /// PDO索引
        /// </summary>
        public uint PDOIndex{ get{ return _PDOIndex;} }
        private uint _PDOIndex = 0;


        public uint PDOEntityIndex{ get{ return _PDOEntityIndex;} }
        private uint _PDOEntityIndex = 0;

        /// <summary>
        /// PDO索引子索引
        /// </summary>
        public uint PDOEntitySubIndex { get { return _PDOEntitySubIndex; } }
        private uint _PDOEntitySubIndex = 0;

        /// <summary>
        /// 变量位数
        /// </summary>
        public int IONum
        {
            get {return _IONum;}
            set { _IONum = value; }
        }
        private int _IONum = 0;

        /// <summary>
        /// 变量起始地址
        /// </summary>
        public uint Offset
        {
            get
            {
                if (_Variable == null) return 0;
                return _Variable.Offset;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="container"></param>
        public EtherCATDeviceIOMap(EtherCATDeviceIOMapCollection container)
            :base(container)
        {
        }

        /// <summary>
        /// 更新映射变量
        /// </summary>
        public void UpdateVariable()
        {
            uint pdo = _PDOIndex;
            uint pdoEntity = _PDOEntityIndex;
            uint pdoEntitySub = _PDOEntitySubIndex;

            // The old binding is dropped before the search, so if nothing matches, Variable ends
            // up null while the PDO key fields keep their values.
            _Variable = null;

            if (Slave != null)
            {
                EcSlaveCfgVariables varData = Slave.VariablesData;
                foreach (EcSlaveCfgVariables.Variable variable in varData.Variables)
                {
                    //过滤空变量
                    if (variable == null || variable.IsAlignmentEntry)
                    {
                        continue;
                    }

                    // The first variable that matches all three parts of the key is kept; null and
                    // alignment entries are never chosen.
                    if (variable.PdoIndex == pdo && variable.PdoEntryIndex == pdoEntity
                        && variable.PdoEntrySubIndex == pdoEntitySub)
                    {
                        _Variable = variable;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 从配置转换变量配置
        /// </summary>
        /// <param name="context">上下文</param>
        /// <param name="node">配置节点</param>
        internal override void FromXml(EtherCATContext context, XmlNode node)
        {
            base.FromXml(context, node);

            _IOType = (DeviceIOTypes)XmlHelper.ReadXmlNodeValue(node, "IOType", 0);
            _IONum = XmlHelper.ReadXmlNodeValue(node, "IONum", 0);
            // Missing elements read as 0; the key values are stored as integers in the XML and
            // cast to uint here.
            _PDOIndex = (uint)XmlHelper.ReadXmlNodeValue(node, "PDOIndex", 0);
            _PDOEntityIndex = (uint)XmlHelper.ReadXmlNodeValue(node, "PDOEntityIndex", 0);
            // All three key fields must be loaded before UpdateVariable runs, because the lookup
            // matches on them.
            _PDOEntitySubIndex = (uint)XmlHelper.ReadXmlNodeValue(node, "PDOEntitySubIndex", 0);

            // 更新映射变量
            UpdateVariable();
        }

        /// <summary>
        /// 转换成xml配置
        /// </summary>
        /// <param name="node">配置节点</param>
        internal override void ToXml(XmlNode node)
        {
            base.ToXml(node);

            XmlHelper.WriteXmlNodeValue(node, "IOType", (int)_IOType);
            XmlHelper.WriteXmlNodeValue(node, "IONum", _IONum);
            // The stored key is written rather than anything taken from the bound variable, so an
            // unresolved mapping keeps its key across save and load.
            XmlHelper.WriteXmlNodeValue(node, "PDOIndex", (int)PDOIndex);
            XmlHelper.WriteXmlNodeValue(node, "PDOEntityIndex", (int)PDOEntityIndex);
            XmlHelper.WriteXmlNodeValue(node, "PDOEntitySubIndex", (int)PDOEntitySubIndex);
        }

        /// <summary>
        /// IO类型转字符串
        /// </summary>
        /// <param name="type">IO类型</param>
        /// <returns>IO类型字符串</returns>
        public static string GetIOTypeString(DeviceIOTypes type)
        {
            switch(type)
            {
                case DeviceIOTypes.Digital: return "数字IO";
                case DeviceIOTypes.Analog: return "模拟IO";
            }

            // None and any value outside the enum fall through to this text.
            return "未知";
        }

    }
}
