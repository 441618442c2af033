/*
 * Links one register entry to a single process-data variable of an EtherCAT slave and gives it a
 * Modbus address. The variable is identified by three keys: PDO index, entry index and entry
 * subindex. Setting Variable copies those keys, and UpdateVariable finds the variable again from
 * the keys in the slave's variable list. The name, size and offset are read through the linked
 * variable, and ModbusType classifies the entry by its size. FromXml restores the address and keys
 * and then relinks, while ToXml saves only the address and keys.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using EcCore;
using Evmenex.DMC.IDE.Util;

namespace Evmenex.DMC.IDE.EtherCAT.Env
{
    /// <summary>
    /// 寄存器映射
    /// </summary>
    public class EtherCATDeviceRegMap : EtherCATDeviceMapBase
    {
        #region - ModbusTypes -

        /// <summary>
        /// ModbusType picks one of these values from DataSize.
        /// </summary>
        public enum ModbusTypes
        {
            None,
            Bit,
            Word
        }

        #endregion

        #region - 属性：Variable -

        /// <summary>
        /// Linked variable. It can be null while the three keys still hold values, for example
        /// after UpdateVariable finds no match.
        /// </summary>
        private EcSlaveCfgVariables.Variable _Variable = null;

        public EcSlaveCfgVariables.Variable Variable
        {
            get
            {
                return _Variable;
            }
            set
            {
                _Variable = value;

                // Keeping the keys in step with the variable lets UpdateVariable and ToXml work
                // from the keys alone. A null variable resets all three keys to zero.
                if( _Variable != null)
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

        #endregion

        #region - 属性：VarName （条目名称） -

        /// <summary>
        /// Returns an empty string when no slave is set or no variable is linked.
        /// </summary>
        public string VarName
        {
            get
            {
                if (Slave == null)
                    return "";

                if( _Variable == null)
                    return "";

                return _Variable.Name;
            }
        }

        #endregion

        #region - 属性：PDO

        /// <summary>
        /// The keys are read-only from outside and change only through the Variable setter or
        /// FromXml.
        /// </summary>
        private UInt32 _PDOIndex = 0;
        public UInt32 PDOIndex
        {
            get
            {
                return _PDOIndex;
            }
        }

        private UInt32 _PDOEntityIndex = 0;
        public UInt32 PDOEntityIndex
        {
            get
            {
                return _PDOEntityIndex;
            }
        }

        private UInt32 _PDOEntitySubIndex = 0;
        public UInt32 PDOEntitySubIndex
        {
            get
            {
                return _PDOEntitySubIndex;
            }
        }

        /// <summary>
        /// An unlinked entry reports offset 0, which looks the same as a linked variable whose real
        /// offset is 0.
        /// </summary>
        public UInt32 Offset
        {
            get
            {
                if (_Variable == null)
                    return 0;

                return _Variable.Offset;
            }
        }

        #endregion

        #region - 属性：ModbusAddress （Modbus 地址） -

        /// <summary>
        /// The address is only stored here and saved to and loaded from XML.
        /// </summary>
        private int _ModbusAddress = 0;

        /// <summary>
        /// Modbus 地址
        /// </summary>
        public int ModbusAddress
        {
            get
            {
                return _ModbusAddress;
            }
            set
            {
                _ModbusAddress = value;
            }
        }

        #endregion

        #region - 属性：DataSize （条目数据大小） -

        /// <summary>
        /// PDO 实体数据大小
        /// </summary>
        public UInt32 DataSize
        {
            get
            {
                if( _Variable == null)
                    return 0;

                return _Variable.Size;
            }
        }

        /// <summary>
        /// Modbus 条目类型
        /// </summary>
        public ModbusTypes ModbusType
        {
            get
            {
                // A size of 1 gives Bit and any other nonzero size gives Word. For example, size
                // 16 gives Word, and an unlinked entry gives None because DataSize is 0.
                if ( DataSize == 0)
                {
                    return ModbusTypes.None;
                }
                else
                {
                    if (DataSize == 1)
                        return ModbusTypes.Bit;

                    return ModbusTypes.Word;
                }
            }
        }
        #endregion

        #region - 构建 -

        public EtherCATDeviceRegMap(EtherCATDeviceRegMapCollection container) : base( container)
        {
        }

        #endregion

        #region - 方法：UpdateVariable -

        /// <summary>
        /// 更新 _Variable 指向值
        /// 当 _PDOIndex, _PDOEntityIndex, _PDOEntitySubindex 发生更改时调用
        /// </summary>
        public void UpdateVariable()
        {
            // The search matches on the stored keys, which this method never changes. When nothing
            // matches, the entry stays unlinked but keeps its keys for a later call.
            UInt32 oldPdoIndex = _PDOIndex;
            UInt32 oldPdoEntityIndex = _PDOEntityIndex;
            UInt32 oldPdoEntitySubIndex = _PDOEntitySubIndex;

            // Cleared first, so a missing slave or no match leaves Variable null instead of the
            // previous link.
            _Variable = null;

            if( Slave != null)
            {
                EcSlaveCfgVariables variablesData = Slave.VariablesData;

                IEnumerable<EcSlaveCfgVariables.Variable> variables = variablesData.Variables;
                foreach (EcSlaveCfgVariables.Variable v in variables)
                {
                    if (v == null)
                        continue;

                    // Padding entries are skipped, so they are never linked even if their keys
                    // match.
                    if (v.IsAlignmentEntry)    // 跳过填充条目
                        continue;

                    if ( v.PdoIndex == oldPdoIndex
                        && v.PdoEntryIndex == oldPdoEntityIndex
                        && v.PdoEntrySubIndex == oldPdoEntitySubIndex)
                    {
                        // The first match wins, and any later variable with the same keys is
                        // ignored.
                        _Variable = v;

                        // 找到后返回
                        break;
                    }
                }
            }
        }

        #endregion

        #region - 方法：FromXml / ToXml -

        internal override void FromXml(EtherCATContext context, XmlNode node)
        {
            base.FromXml(context, node);

            // Each missing value falls back to the default of 0 passed here.
            _ModbusAddress = (int)XmlHelper.ReadXmlNodeValue(node, "ModbusAddress", 0);

            _PDOIndex = (uint)XmlHelper.ReadXmlNodeValue(node, "PDOIndex", 0);
            _PDOEntityIndex = (uint)XmlHelper.ReadXmlNodeValue(node, "PDOEntityIndex", 0);
            _PDOEntitySubIndex = (uint)XmlHelper.ReadXmlNodeValue(node, "PDOEntitySubIndex", 0);

            // This must run after the keys are read, because the lookup uses them.
            UpdateVariable();
        }

        internal override void ToXml(XmlNode node)
        {
            base.ToXml(node);

            XmlHelper.WriteXmlNodeValue(node, "ModbusAddress", _ModbusAddress);

            // The keys are written as int and cast back to uint when FromXml reads them.
            XmlHelper.WriteXmlNodeValue(node, "PDOIndex", (int)PDOIndex);
            XmlHelper.WriteXmlNodeValue(node, "PDOEntityIndex", (int)PDOEntityIndex);
            XmlHelper.WriteXmlNodeValue(node, "PDOEntitySubIndex", (int)PDOEntitySubIndex);
        }

        #endregion
    }
}
