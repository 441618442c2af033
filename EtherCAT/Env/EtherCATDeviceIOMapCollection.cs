/*
 * Holds an ordered list of EtherCAT I/O maps for one direction, input or output. It creates new
 * entries as EtherCATDeviceIOMap objects bound to this collection, and refreshes every entry
 * against an EtherCATContext.
 */
#region

using System;

#endregion

namespace Evmenex.DMC.IDE.EtherCAT.Env
{
    /// <summary>
    /// EtherCAT网络的输入或输出映射集合
    /// </summary>
    [Serializable]
    public class EtherCATDeviceIOMapCollection : EtherCATDeviceMapCollectionBase
    {
        #region property

        /// <summary>
        /// Taken as the last map's EndIndex plus one, so it relies on the final entry ending
        /// highest. For example, a last EndIndex of 15 gives 16, and an empty collection gives 0.
        /// </summary>
        public int IONum
        {
            get
            {
                if (this.Count > 0)
                    return (this[this.Count - 1] as EtherCATDeviceIOMap).EndIndex + 1;
                else
                    return 0;
            }
        }

        public EtherCATDeviceIOMapTypes IOMapType
        {
            get { return _IOMapType; }
        }

        #endregion

        #region filed

        /// <summary>
        /// Defaults to In, which the parameterless constructor leaves unchanged.
        /// </summary>
        EtherCATDeviceIOMapTypes _IOMapType = EtherCATDeviceIOMapTypes.In;

        #endregion

        #region constructor

        public EtherCATDeviceIOMapCollection(EtherCATDeviceIOMapTypes iomaptype)
        {
            _IOMapType = iomaptype;
        }

        public EtherCATDeviceIOMapCollection() { }

        #endregion

        #region create

        public override EtherCATDeviceMapBase NewItem()
        {
            return new EtherCATDeviceIOMap(this);
        }

        #endregion

        #region Update

        /// <summary>
        /// For each map, the slave link is refreshed before the variable, in list order.
        /// </summary>
        public override void Update(EtherCATContext context)
        {
            for (int i = 0; i < this.Count; i++)
            {
                EtherCATDeviceIOMap _iomap = this[i] as EtherCATDeviceIOMap;
                _iomap.UpdateSlave(context);
                _iomap.UpdateVariable();
            }
        }

        #endregion
    }
}
