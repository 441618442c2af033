/*
 * Keeps an ordered list of register mappings for one direction, fixed at construction, and gives
 * each mapping a Modbus address based on its position. Add, Insert, Remove, Clear and the
 * context-driven Update each end by calling UpdateModbusAddress, so addresses follow the current
 * list order. Bit and word mappings are numbered in separate address spaces, each starting at
 * zero.
 */
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using EcCore;
using EcEniEngine;

namespace Evmenex.DMC.IDE.EtherCAT.Env
{
    public class EtherCATDeviceRegMapCollection : EtherCATDeviceMapCollectionBase
    {
        /// <summary>
        /// Read-only from outside and set only by the constructor, so a collection's direction
        /// cannot change after it is built.
        /// </summary>
        private EtherCATDeviceRegMapTypes _RegMapType = EtherCATDeviceRegMapTypes.In;
        /// <summary>
        /// 寄存器映射类型
        /// </summary>
        public EtherCATDeviceRegMapTypes RegMapType
        {
            get
            {
                return _RegMapType;
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="regmaptype"></param>
        public EtherCATDeviceRegMapCollection(EtherCATDeviceRegMapTypes regmaptype)
            : base()
        {
            _RegMapType = regmaptype;
        }
        /// <summary>
        /// 创建一个映射关系
        /// </summary>
        /// <returns></returns>
        public override EtherCATDeviceMapBase NewItem()
        {
            // Passes this collection to the new mapping as its owner. Items made here are of the
            // type that Update and UpdateModbusAddress cast to.
            return new EtherCATDeviceRegMap(this);
        }

        /// <summary>
        /// 更新映射关系
        /// </summary>
        /// <param name="context"></param>
        public override void Update(EtherCAT.EtherCATContext context)
        {
            for (int i = 0; i < this.Count; i++)
            {
                // The as-cast expects every entry to be an EtherCATDeviceRegMap, as NewItem
                // creates; any other type would give null here.
                EtherCATDeviceRegMap item = this[i] as EtherCATDeviceRegMap;
                item.UpdateSlave(context);
                item.UpdateVariable();
            }
            // Runs once, after every item has been refreshed, because the addresses depend on each
            // item's ModbusType and DataSize.
            UpdateModbusAddress();
        }

        /// <summary>
        /// 增加一条映射关系
        /// </summary>
        /// <param name="item"></param>
        public override void Add(EtherCATDeviceMapBase item)
        {
            base.Add(item);

            UpdateModbusAddress();
        }
        /// <summary>
        /// 在指定的位置，插入一条映射关系
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        public override void Insert(int index, EtherCATDeviceMapBase item)
        {
            base.Insert(index, item);

            UpdateModbusAddress();
        }
        /// <summary>
        /// 移除一条映射关系
        /// </summary>
        /// <param name="item"></param>
        public override void Remove(EtherCATDeviceMapBase item)
        {
            base.Remove(item);

            UpdateModbusAddress();
        }

        /// <summary>
        /// 清空所有映射关系
        /// </summary>
        public override void Clear()
        {
            base.Clear();

            UpdateModbusAddress();
        }

        /// <summary>
        /// 更新MODBUS地址
        /// </summary>
        public void UpdateModbusAddress()
        {
            // Bit and word counters are separate. An item whose ModbusType is neither Bit nor Word
            // keeps its previous ModbusAddress and takes up no address.
            int bitadds = 0;
            int wordaddress = 0;
            for (int i = 0; i < this.Count; i++)
            {
                EtherCATDeviceRegMap item = this[i] as EtherCATDeviceRegMap;
                if (item.ModbusType == EtherCATDeviceRegMap.ModbusTypes.Bit)
                {
                    item.ModbusAddress = bitadds;
                    bitadds += 1;
                }
                else if (item.ModbusType == EtherCATDeviceRegMap.ModbusTypes.Word)
                {
                    item.ModbusAddress = wordaddress;
                    // The word span is DataSize divided by 16, rounded up, so sizes 16, 20 and 32
                    // take 1, 2 and 2 words. For Bit, Word(16), Word(20), Bit the addresses are
                    // bit 0, word 0, word 1, bit 1, and the next word item starts at 3. A DataSize
                    // of 0 takes no words, so the next word item shares the same address.
                    int adds = (int)item.DataSize / 16;
                    int yushu = (int)item.DataSize % 16;
                    if (yushu > 0)
                    {
                        adds++;
                    }
                    wordaddress += adds;
                }
            }
        }
    }
}
