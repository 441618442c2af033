/*
 * Serializable record of one PDO entry on a slave: index, subindex, data type, name, bit length,
 * slot number and list number, plus a filter flag. Every property only reads or writes its backing
 * field, with no range or null checks.
 */
#region

using System;

#endregion

namespace Evmenex.DMC.IDE.EtherCAT
{
    /// <summary>
    /// 描述了Slave上的一个PDO条目
    /// </summary>
    [Serializable]
    public class EtherCATSlavePDOInfo
    {
        #region property

        public int Filter
        {
            get { return _Filter; }
            set { _Filter = value; }
        }

        /// <summary>
        /// Stored as UInt32 with no validation, so any index value that is set is kept as is.
        /// </summary>
        public UInt32 PdoIndex
        {
            get { return _PdoIndex; }
            set { _PdoIndex = value; }
        }

        public UInt32 PdoSubIndex
        {
            get { return _PdoSubIndex; }
            set { _PdoSubIndex = value; }
        }

        public string PdoDataType
        {
            get { return _PdoDataType; }
            set { _PdoDataType = value; }
        }

        public string PdoName
        {
            get { return _PdoName; }
            set { _PdoName = value; }
        }

        /// <summary>
        /// Length in bits rather than bytes; it stays 0 until set.
        /// </summary>
        public UInt32 PdoBitLen
        {
            get { return _PdoBitLen; }
            set { _PdoBitLen = value; }
        }


        /// <summary>
        ///pdo 所属槽号
        /// </summary>
        public int PdoSlotNo
        {
            get { return _PdoSlotNo; }
            set { _PdoSlotNo = value; }
        }

        /// <summary>
        /// 所属队列（RxPDO TxPDO）
        /// </summary>
        public int PdoListNo
        {
            get { return _PdoListNo; }
            set { _PdoListNo = value; }
        }

        #endregion

        #region field
        //是否被过滤，显示
        private int _Filter = 0;
        private UInt32 _PdoIndex = 0;
        private UInt32 _PdoSubIndex = 0;
        /// <summary>
        /// The type and name start as empty strings rather than null.
        /// </summary>
        private string _PdoDataType = "";
        private string _PdoName = "";
        private UInt32 _PdoBitLen = 0;
        private int _PdoSlotNo = 0;
        /// <summary>
        /// Starts at 0, like the slot number, until a caller assigns it.
        /// </summary>
        private int _PdoListNo = 0;

        #endregion
    }
}
