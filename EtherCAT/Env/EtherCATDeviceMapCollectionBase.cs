/*
 * Holds an ordered list of device map entries and saves it as repeated "Item" child elements. The
 * base NewItem returns null, so a subclass must override it to make loading create any entries at
 * all. The mutators are virtual, thin wrappers over the inner List, so subclasses can hook into
 * each change. ToXml writes the entries in list order, and FromXml reads them back in the same
 * order.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Evmenex.DMC.IDE.EtherCAT.Env
{
	/// <summary>
    /// 信号映射状态集合类
    /// </summary>
    public class EtherCATDeviceMapCollectionBase : EtherCATConfigSectionBase
    {
        #region 基础数据
        /// <summary>
        /// Backing store for the indexer, Count and all mutators; its order is the order used on
        /// save and load.
        /// </summary>
        List<EtherCATDeviceMapBase> _Items = new List<EtherCATDeviceMapBase>();

        /// <summary>
        /// 获取映射项
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public EtherCATDeviceMapBase this[int index] { get { return _Items[index]; } }

        /// <summary>
        /// 获取数量
        /// </summary>
        public int Count { get { return _Items.Count; } }

        /// <summary>
        /// Protected, so only subclasses that supply NewItem can create a collection.
        /// </summary>
        protected EtherCATDeviceMapCollectionBase()
        {
        }

        #endregion

        #region 公开方法
        /// <summary>
        /// 插入映射项
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        public virtual void Insert (int index, EtherCATDeviceMapBase item)
        {
            // Follows List rules: an index below 0 or above Count throws.
            _Items.Insert(index, item);
        }

        /// <summary>
        /// 增加映射项
        /// </summary>
        /// <param name="item"></param>
        public virtual void Add(EtherCATDeviceMapBase item)
        {
            _Items.Add(item);
        }

        /// <summary>
        /// 插入映射项
        /// </summary>
        /// <param name="index"></param>
        /// <param name="items"></param>
        public virtual void InsertRange(int index, List<EtherCATDeviceMapBase> items)
        {
            _Items.InsertRange(index, items);
        }
        /// <summary>
        /// 增加映射项
        /// </summary>
        /// <param name="items"></param>
        public virtual void AddRange(List<EtherCATDeviceMapBase> items)
        {
            _Items.AddRange(items);
        }

        /// <summary>
        /// 移除映射项
        /// </summary>
        /// <param name="item"></param>
        public virtual void Remove(EtherCATDeviceMapBase item)
        {
            _Items.Remove(item);
        }

        /// <summary>
        /// 清除
        /// </summary>
        public virtual void Clear()
        {
            _Items.Clear();
        }
        public virtual void ClearNotLocal()
        {
            // After RemoveAt, i is stepped back so the item that moves into slot i is checked too.
            // For [Local, A, B, Local], A and then B are removed, which leaves [Local, Local].
            for (int i = 0; i < _Items.Count; i++ )
            {
                EtherCATDeviceMapBase item = _Items[i];
                if (item.MapType != DeviceMapTypes.Local)
                {
                    _Items.RemoveAt(i);
                    i--;
                }
            }
        }
        /// <summary>
        /// 获取索引
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int IndexOf(EtherCATDeviceMapBase item)
        {
            return _Items.IndexOf(item);
        }

        /// <summary>
        /// 新建一项
        /// </summary>
        /// <returns></returns>
        public virtual EtherCATDeviceMapBase NewItem()
        {
            // Returning null makes FromXml skip every Item node, so the base type always loads
            // empty.
            return null;
        }
        /// <summary>
        /// 更新信号名称列表
        /// </summary>
        public virtual void Update(EtherCATContext context)
        {
        }

        #endregion

        #region 设置/加载

        internal override void FromXml(EtherCATContext context, XmlNode node)
        {
            // Clearing first makes a load replace the current entries instead of adding to them.
            _Items.Clear();

            XmlNodeList nodes = node.SelectNodes("./Item");
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode nd = nodes[i];
                EtherCATDeviceMapBase item = NewItem();
                // When NewItem yields null the node is dropped, so Count can end up lower than the
                // number of Item nodes.
                if (item != null)
                {
                    item.FromXml(context, nd);
                    _Items.Add(item);
                }
            }
        }

        internal override void ToXml(XmlNode node)
        {
            for (int i = 0; i < _Items.Count; i++)
            {
                EtherCATDeviceMapBase item = _Items[i];
                // Each entry gets its own new "Item" element, written by that entry's ToXml.
                WriteXmlNodeValue(node, "Item", item);
            }
        }

        #endregion
    }
}
