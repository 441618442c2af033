/*
 * Builds, for one EtherCAT device, seven lists that map its slaves onto controller resources:
 * axes, digital inputs and outputs, analog inputs and outputs, and register inputs and outputs. It
 * also reads and writes those lists as XML. From and From_EX walk the slaves in bus order and look
 * up each slave's catalogue info through the context. For every axis or PDO item they append one
 * entry, bound to the process variable that context.GetDeviceVariable resolves, and slot modules
 * are handled with per-slave index offsets. Both end by calling Update, so each collection is
 * refreshed only once every entry exists. The seven collections are the shared state: created with
 * the object, reset through ClearNotLocal at the start of each rebuild, and stored under fixed
 * element names.
 */
using System;
using System.Xml;

namespace Evmenex.DMC.IDE.EtherCAT.Env
{
    /// <summary>
    /// Groups the seven map collections into one configuration section; ReadXmlNodeValue and
    /// WriteXmlNodeValue, used by FromXml and ToXml, are not defined in this class and come through
    /// the base type.
    /// </summary>
    public class EtherCATDeviceMap : EtherCATConfigSectionBase
    {
        /// <summary>
        /// The read-only properties hand out the live collection objects. Callers can change what a
        /// collection contains but cannot replace it, so the instances created in the field
        /// initialisers last as long as the map.
        /// </summary>
        public EtherCATDeviceAxisMapCollection AxisMap { get { return _AxisMap; } }
        public EtherCATDeviceIOMapCollection IOInMap { get { return _IOInMap; } }
        public EtherCATDeviceIOMapCollection IOOutMap { get { return _IOOutMap; } }
        /// <summary>
        /// AdcInMap and AdcOutMap use the same collection type as the digital maps. Their entries
        /// are told apart only by IOType Analog and by IONum fixed at 1, not by the collection
        /// class.
        /// </summary>
        public EtherCATDeviceIOMapCollection AdcInMap { get { return _AdcInMap; } }
        public EtherCATDeviceIOMapCollection AdcOutMap { get { return _AdcOutMap; } }
        public EtherCATDeviceRegMapCollection RegInMap { get { return _RegInMap; } }
        public EtherCATDeviceRegMapCollection RegOutMap { get { return _RegOutMap; } }

        /// <summary>
        /// Every collection except the axis one is built with a direction tag, In or Out. The two
        /// analog collections reuse the IO direction enum, and the register collections use their
        /// own.
        /// </summary>
        private EtherCATDeviceAxisMapCollection _AxisMap = new EtherCATDeviceAxisMapCollection();
        private EtherCATDeviceIOMapCollection _IOInMap = new EtherCATDeviceIOMapCollection(EtherCATDeviceIOMapTypes.In);
        private EtherCATDeviceIOMapCollection _IOOutMap = new EtherCATDeviceIOMapCollection(EtherCATDeviceIOMapTypes.Out);
        private EtherCATDeviceIOMapCollection _AdcInMap = new EtherCATDeviceIOMapCollection(EtherCATDeviceIOMapTypes.In);
        private EtherCATDeviceIOMapCollection _AdcOutMap = new EtherCATDeviceIOMapCollection(EtherCATDeviceIOMapTypes.Out);
        private EtherCATDeviceRegMapCollection _RegInMap = new EtherCATDeviceRegMapCollection(EtherCATDeviceRegMapTypes.In);
        private EtherCATDeviceRegMapCollection _RegOutMap = new EtherCATDeviceRegMapCollection(EtherCATDeviceRegMapTypes.Out);

        public EtherCATDeviceMap()
        {

        }

        /// <summary>
        /// Rebuilds every map from the slaves of dev. For each slave the catalogue knows, entries
        /// are appended in a fixed order: axes, digital inputs, digital outputs, analog inputs and
        /// analog outputs (as the device type allows), then register inputs and outputs, then the
        /// same groups for each slot module. Entry order in each collection therefore follows bus
        /// order first and this group order second. No axis entry gets a DeviceID here; From_EX is
        /// the variant that sets one.
        /// </summary>
        public void From(EtherCATContext context, EcCore.EcDevice dev)
        {
            // All seven collections go through ClearNotLocal before the scan starts, so what a
            // rebuild adds lands on whatever that method keeps. None of these calls reads another
            // collection, so their order here carries no dependency.
            _AxisMap.ClearNotLocal();
            _IOInMap.ClearNotLocal();
            _IOOutMap.ClearNotLocal();
            _RegInMap.ClearNotLocal();
            _RegOutMap.ClearNotLocal();
            _AdcInMap.ClearNotLocal();
            _AdcOutMap.ClearNotLocal();

            int countAxis = 0;
            for (int i = 0; i < dev.Slaves.Count; ++i)
            {
                EcCore.EcSlave slave = dev.Slaves[i];
                // GetItem matches the slave to its catalogue entry. A null result means no match,
                // and the continue then skips the slave completely, including its registers and
                // slot modules, because those are handled later in the same iteration.
                EtherCATSlaveInfo info = context.SlaveConfig.SlaveInfos.GetItem(context, slave);
                if (info == null)
                {
                    continue;
                }

                // The device type decides which groups are built from the slave's own PDO lists. A
                // type not named in any case adds no axis or IO entry, but the slave still reaches
                // the register and module steps after the switch.
                switch (info.DeviceType)
                {
                    case EtherCATDeviceTypes.ServoDriver:
                    case EtherCATDeviceTypes.StepDriver:
                    case EtherCATDeviceTypes.LocateModule:
                        // One axis entry is made per axis the catalogue reports, numbered through
                        // SubAddress from 0. Example: AxisNum 2 gives two entries on the same
                        // slave, with SubAddress 0 and 1. AxisNum 0 or less gives none.
                        for (int j = 0; j < info.AxisNum; ++j)
                        {
                            // The as-cast yields null if NewItem returns anything other than an
                            // axis map, and the first field assignment would then throw.
                            EtherCATDeviceAxisMap axisMap = _AxisMap.NewItem() as EtherCATDeviceAxisMap;
                            axisMap.MapType = DeviceMapTypes.EtherCAT;
                            // Only LocateModule maps to Locate; ServoDriver and StepDriver both
                            // map to Driver.
                            axisMap.AxisType = info.DeviceType == EtherCATDeviceTypes.LocateModule ? DeviceAxisTypes.Locate : DeviceAxisTypes.Driver;
                            axisMap.Slave = slave;
                            axisMap.SubAddress = j;
                            // Add comes after every field is set, so the collection receives a
                            // filled-in entry.
                            _AxisMap.Add(axisMap);
                            ++countAxis;
                        }
                        // IOInNum only gates the loop. The number of entries made is
                        // IOInPDO.Count, one per PDO item, whatever IOInNum says. Example: IOInNum
                        // 16 with two PDO items gives two entries.
                        if (info.IOInNum > 0)
                        {
                            for (int j = 0; j < info.IOInPDO.Count; ++j)
                            {
                                EtherCATSlavePDOItem item = info.IOInPDO[j];
                                EtherCATDeviceIOMap ioMap = _IOInMap.NewItem() as EtherCATDeviceIOMap;
                                ioMap.MapType = DeviceMapTypes.EtherCAT;
                                ioMap.IOType = DeviceIOTypes.Digital;
                                // GetDeviceVariable looks up the process variable by PDO index,
                                // entry index and subindex on this slave. The entry is added even
                                // when the lookup returns null; Variable is then null and IONum
                                // keeps the value NewItem gave it.
                                EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                                ioMap.Variable = variable;
                                ioMap.Slave = slave;
                                
                                if (variable != null)
                                {
                                    // For digital IO the channel count is the variable's Size cast
                                    // to int. Example: a variable of Size 8 gives one entry with
                                    // IONum 8, not eight entries.
                                    ioMap.IONum = (int)variable.Size;
                                }
                                _IOInMap.Add(ioMap);
                            }
                        }
                        // The output side follows the same rules as the input side: gated by
                        // IOOutNum, one entry per IOOutPDO item, written into _IOOutMap.
                        if (info.IOOutNum > 0)
                        {
                            for (int j = 0; j < info.IOOutPDO.Count; ++j)
                            {
                                EtherCATSlavePDOItem item = info.IOOutPDO[j];
                                EtherCATDeviceIOMap ioMap = _IOOutMap.NewItem() as EtherCATDeviceIOMap;
                                ioMap.MapType = DeviceMapTypes.EtherCAT;
                                ioMap.IOType = DeviceIOTypes.Digital;
                                EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                                ioMap.Variable = variable;
                                ioMap.Slave = slave;
                                if (variable != null)
                                {
                                    ioMap.IONum = (int)variable.Size;
                                }
                                _IOOutMap.Add(ioMap);
                            }
                        }
                        break;
                    // IO modules produce only the two digital groups. Any axis count or analog PDO
                    // list in their info is not read for this type.
                    case EtherCATDeviceTypes.IOModule:
                        if (info.IOInNum > 0)
                        {
                            // The digital input and output loops for IO modules behave exactly as
                            // those for drivers, so a change to the digital rule has to be made in
                            // every copy.
                            for (int j = 0; j < info.IOInPDO.Count; ++j)
                            {
                                EtherCATSlavePDOItem item = info.IOInPDO[j];
                                EtherCATDeviceIOMap ioMap = _IOInMap.NewItem() as EtherCATDeviceIOMap;
                                ioMap.MapType = DeviceMapTypes.EtherCAT;
                                ioMap.IOType = DeviceIOTypes.Digital;
                                EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                                ioMap.Variable = variable;
                                ioMap.Slave = slave;
                                if (variable != null)
                                {
                                    ioMap.IONum = (int)variable.Size;
                                }
                                _IOInMap.Add(ioMap);
                            }
                        }
                        if (info.IOOutNum > 0)
                        {
                            for (int j = 0; j < info.IOOutPDO.Count; ++j)
                            {
                                EtherCATSlavePDOItem item = info.IOOutPDO[j];
                                EtherCATDeviceIOMap ioMap = _IOOutMap.NewItem() as EtherCATDeviceIOMap;
                                ioMap.MapType = DeviceMapTypes.EtherCAT;
                                ioMap.IOType = DeviceIOTypes.Digital;
                                EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                                ioMap.Variable = variable;
                                ioMap.Slave = slave;
                                if (variable != null)
                                {
                                    ioMap.IONum = (int)variable.Size;
                                }
                                _IOOutMap.Add(ioMap);
                            }
                        }
                        break;
                    // ADC modules produce only the analog groups. Each analog PDO item counts as
                    // one channel, so IONum is set to 1 rather than to the variable size. It is
                    // still left untouched when no variable is found.
                    case EtherCATDeviceTypes.ADCModule:
                        if (info.ADInNum > 0)
                        {
                            for (int j = 0; j < info.ADInPDO.Count; ++j)
                            {
                                EtherCATSlavePDOItem item = info.ADInPDO[j];
                                EtherCATDeviceIOMap ioMap = _AdcInMap.NewItem() as EtherCATDeviceIOMap;
                                ioMap.MapType = DeviceMapTypes.EtherCAT;
                                ioMap.IOType = DeviceIOTypes.Analog;
                                EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                                ioMap.Variable = variable;
                                ioMap.Slave = slave;
                                if (variable != null)
                                {
                                    ioMap.IONum = 1;
                                }
                                _AdcInMap.Add(ioMap);
                            }
                        }
                        // Analog outputs are gated by ADOutNum and counted by ADOutPDO.Count, like
                        // the inputs, and go into _AdcOutMap.
                        if (info.ADOutNum > 0)
                        {
                            for (int j = 0; j < info.ADOutPDO.Count; ++j)
                            {
                                EtherCATSlavePDOItem item = info.ADOutPDO[j];
                                EtherCATDeviceIOMap ioMap = _AdcOutMap.NewItem() as EtherCATDeviceIOMap;
                                ioMap.MapType = DeviceMapTypes.EtherCAT;
                                ioMap.IOType = DeviceIOTypes.Analog;
                                EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                                ioMap.Variable = variable;
                                ioMap.Slave = slave;
                                if (variable != null)
                                {
                                    ioMap.IONum = 1;
                                }
                                _AdcOutMap.Add(ioMap);
                            }
                        }
                        break;
                    // Mixed modules produce axes plus all four IO groups. Inside this case the
                    // device type is MixModule, so the AxisType expression yields Driver for each
                    // axis.
                    case EtherCATDeviceTypes.MixModule:
                        for (int j = 0; j < info.AxisNum; ++j)
                        {
                            EtherCATDeviceAxisMap axisMap = _AxisMap.NewItem() as EtherCATDeviceAxisMap;
                            axisMap.MapType = DeviceMapTypes.EtherCAT;
                            axisMap.AxisType = info.DeviceType == EtherCATDeviceTypes.LocateModule ? DeviceAxisTypes.Locate : DeviceAxisTypes.Driver;
                            axisMap.Slave = slave;
                            axisMap.SubAddress = j;
                            _AxisMap.Add(axisMap);
                            ++countAxis;
                        }
                        // The digital groups of a mixed module take their channel count from the
                        // variable size, exactly as for drivers and IO modules.
                        if (info.IOInNum > 0)
                        {
                            for (int j = 0; j < info.IOInPDO.Count; ++j)
                            {
                                EtherCATSlavePDOItem item = info.IOInPDO[j];
                                EtherCATDeviceIOMap ioMap = _IOInMap.NewItem() as EtherCATDeviceIOMap;
                                ioMap.MapType = DeviceMapTypes.EtherCAT;
                                ioMap.IOType = DeviceIOTypes.Digital;
                                EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                                ioMap.Variable = variable;
                                ioMap.Slave = slave;
                                if (variable != null)
                                {
                                    ioMap.IONum = (int)variable.Size;
                                }
                                _IOInMap.Add(ioMap);
                            }
                        }
                        if (info.IOOutNum > 0)
                        {
                            for (int j = 0; j < info.IOOutPDO.Count; ++j)
                            {
                                EtherCATSlavePDOItem item = info.IOOutPDO[j];
                                EtherCATDeviceIOMap ioMap = _IOOutMap.NewItem() as EtherCATDeviceIOMap;
                                ioMap.MapType = DeviceMapTypes.EtherCAT;
                                ioMap.IOType = DeviceIOTypes.Digital;
                                EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                                ioMap.Variable = variable;
                                ioMap.Slave = slave;
                                if (variable != null)
                                {
                                    ioMap.IONum = (int)variable.Size;
                                }
                                _IOOutMap.Add(ioMap);
                            }
                        }
                        // The analog groups of a mixed module use the one-channel rule of
                        // ADCModule, so a mixed slave can add entries to all four IO collections
                        // in one pass.
                        if (info.ADInNum > 0)
                        {
                            for (int j = 0; j < info.ADInPDO.Count; ++j)
                            {
                                EtherCATSlavePDOItem item = info.ADInPDO[j];
                                EtherCATDeviceIOMap ioMap = _AdcInMap.NewItem() as EtherCATDeviceIOMap;
                                ioMap.MapType = DeviceMapTypes.EtherCAT;
                                ioMap.IOType = DeviceIOTypes.Analog;
                                EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                                ioMap.Variable = variable;
                                ioMap.Slave = slave;
                                if (variable != null)
                                {
                                    ioMap.IONum = 1;
                                }
                                _AdcInMap.Add(ioMap);
                            }
                        }
                        if (info.ADOutNum > 0)
                        {
                            for (int j = 0; j < info.ADOutPDO.Count; ++j)
                            {
                                EtherCATSlavePDOItem item = info.ADOutPDO[j];
                                EtherCATDeviceIOMap ioMap = _AdcOutMap.NewItem() as EtherCATDeviceIOMap;
                                ioMap.MapType = DeviceMapTypes.EtherCAT;
                                ioMap.IOType = DeviceIOTypes.Analog;
                                EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                                ioMap.Variable = variable;
                                ioMap.Slave = slave;
                                if (variable != null)
                                {
                                    ioMap.IONum = 1;
                                }
                                _AdcOutMap.Add(ioMap);
                            }
                        }
                        break;
                }

                #region Reg
                // Registers are read from RegInPDO and RegOutPDO for every slave with catalogue
                // info, whatever its device type, and no count field gates them. A register entry
                // carries only map type, variable and slave; no channel count is set, and a null
                // variable is stored as it is.
                for(int j = 0; j < info.RegInPDO.Count; ++j)
                {
                    EtherCATSlavePDOItem item = info.RegInPDO[j];
                    EtherCATDeviceRegMap regMap = _RegInMap.NewItem() as EtherCATDeviceRegMap;
                    regMap.MapType = DeviceMapTypes.EtherCAT;
                    EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                    regMap.Variable = variable;
                    regMap.Slave = slave;
                    _RegInMap.Add(regMap);
                }
                // Register outputs follow the same rules and keep the catalogue indexes unchanged,
                // unlike module registers below.
                for (int j = 0; j < info.RegOutPDO.Count; ++j)
                {
                    EtherCATSlavePDOItem item = info.RegOutPDO[j];
                    EtherCATDeviceRegMap regMap = _RegOutMap.NewItem() as EtherCATDeviceRegMap;
                    regMap.MapType = DeviceMapTypes.EtherCAT;
                    EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                    regMap.Variable = variable;
                    regMap.Slave = slave;
                    _RegOutMap.Add(regMap);
                }
                #endregion

                #region Module
                // slavePDO and slaveEntity start at 0 for each slave. They are added to every
                // module item's PDO index and entry index, so the same catalogue module placed in
                // different slots resolves to different variables. Subindexes are used unchanged.
                uint slaveEntity = 0;
                uint slavePDO = 0;
                // Slot modules are walked in SlotModulePairs order. The offsets advance only at
                // the end of an iteration that found moduleInfo, so an unknown module, skipped by
                // the continue, takes no index step and the next known module reuses its offsets.
                for(int j = 0; j < slave.MdpData.SlotModulePairs.Count; ++j)
                {
                    EcCore.EcSlaveCfgMdp.SlotModule module = slave.MdpData.SlotModulePairs[j];
                    EtherCATSlaveModuleInfo moduleInfo = context.SlaveConfig.SlaveInfos.GetItem(context, info, module);
                    if (moduleInfo == null)
                    {
                        continue;
                    }

                    string prefix = "";
                    string name = "";
                    prefix = slave.Name + "." + module.Name + " (" + module.ModuleEntry.ModuleType + ")." + moduleInfo.ModuleName + ".";
                    if (moduleInfo.IOInNum > 0)
                    {
                        // Module digital inputs use the item's catalogue indexes plus the current
                        // offsets. The first known module of a slave therefore uses the catalogue
                        // indexes exactly as they are.
                        for (int k = 0; k < moduleInfo.IOInPDO.Count; ++k)
                        {
                            EtherCATSlavePDOItem item = moduleInfo.IOInPDO[k];
                            EtherCATDeviceIOMap ioMap = _IOInMap.NewItem() as EtherCATDeviceIOMap;
                            ioMap.MapType = DeviceMapTypes.EtherCAT;
                            ioMap.IOType = DeviceIOTypes.Digital;
                            name = prefix + item.Name;
                            // Example on the default step (PDO +1, entry +16 per module): an item
                            // with PDOIndex 0x1A00 and PDOEntityIndex 0x6000 in the third known
                            // module, with two before it, resolves as 0x1A02 and 0x6020.
                            EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex + slavePDO, item.PDOEntityIndex + slaveEntity, item.PDOEntitySubIndex);
                            ioMap.Variable = variable;
                            ioMap.Slave = slave;
                            if (variable != null)
                            {
                                ioMap.IONum = (int)variable.Size;
                            }
                            _IOInMap.Add(ioMap);
                        }
                    }
                    // Module digital outputs use the same offsets and the same size-based channel
                    // count as module inputs.
                    if (moduleInfo.IOOutNum > 0)
                    {
                        for (int k = 0; k < moduleInfo.IOOutPDO.Count; ++k)
                        {
                            EtherCATSlavePDOItem item = moduleInfo.IOOutPDO[k];
                            EtherCATDeviceIOMap ioMap = _IOOutMap.NewItem() as EtherCATDeviceIOMap;
                            ioMap.MapType = DeviceMapTypes.EtherCAT;
                            ioMap.IOType = DeviceIOTypes.Digital;
                            name = prefix + item.Name;
                            EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex + slavePDO, item.PDOEntityIndex + slaveEntity, item.PDOEntitySubIndex);
                            ioMap.Variable = variable;
                            ioMap.Slave = slave;
                            if (variable != null)
                            {
                                ioMap.IONum = (int)variable.Size;
                            }
                            _IOOutMap.Add(ioMap);
                        }
                    }
                    // Module analog inputs and outputs use the offsets too, with IONum set to 1
                    // per item when a variable is found.
                    if (moduleInfo.ADInNum > 0)
                    {
                        for (int k = 0; k < moduleInfo.ADInPDO.Count; ++k)
                        {
                            EtherCATSlavePDOItem item = moduleInfo.ADInPDO[k];
                            EtherCATDeviceIOMap ioMap = _AdcInMap.NewItem() as EtherCATDeviceIOMap;
                            ioMap.MapType = DeviceMapTypes.EtherCAT;
                            ioMap.IOType = DeviceIOTypes.Analog;
                            EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex + slavePDO, item.PDOEntityIndex + slaveEntity, item.PDOEntitySubIndex);
                            ioMap.Variable = variable;
                            ioMap.Slave = slave;
                            if (variable != null)
                            {
                                ioMap.IONum = 1;
                            }
                            _AdcInMap.Add(ioMap);
                        }
                    }
                    if (moduleInfo.ADOutNum > 0)
                    {
                        for (int k = 0; k < moduleInfo.ADOutPDO.Count; ++k)
                        {
                            EtherCATSlavePDOItem item = moduleInfo.ADOutPDO[k];
                            EtherCATDeviceIOMap ioMap = _AdcOutMap.NewItem() as EtherCATDeviceIOMap;
                            ioMap.MapType = DeviceMapTypes.EtherCAT;
                            ioMap.IOType = DeviceIOTypes.Analog;
                            EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex + slavePDO, item.PDOEntityIndex + slaveEntity, item.PDOEntitySubIndex);
                            ioMap.Variable = variable;
                            ioMap.Slave = slave;
                            if (variable != null)
                            {
                                ioMap.IONum = 1;
                            }
                            _AdcOutMap.Add(ioMap);
                        }
                    }

                    // Module registers take the same offsets as module IO. This differs from the
                    // slave-level registers above, which use the catalogue indexes as they are.
                    for (int k = 0; k < moduleInfo.RegInPDO.Count; ++k)
                    {
                        EtherCATSlavePDOItem item = moduleInfo.RegInPDO[k];
                        EtherCATDeviceRegMap regMap = _RegInMap.NewItem() as EtherCATDeviceRegMap;
                        regMap.MapType = DeviceMapTypes.EtherCAT;
                        EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex + slavePDO, item.PDOEntityIndex + slaveEntity, item.PDOEntitySubIndex);
                        regMap.Variable = variable;
                        regMap.Slave = slave;
                        _RegInMap.Add(regMap);
                    }
                    for (int k = 0; k < moduleInfo.RegOutPDO.Count; ++k)
                    {
                        EtherCATSlavePDOItem item = moduleInfo.RegOutPDO[k];
                        EtherCATDeviceRegMap regMap = _RegOutMap.NewItem() as EtherCATDeviceRegMap;
                        regMap.MapType = DeviceMapTypes.EtherCAT;
                        EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex + slavePDO, item.PDOEntityIndex + slaveEntity, item.PDOEntitySubIndex);
                        regMap.Variable = variable;
                        regMap.Slave = slave;
                        _RegOutMap.Add(regMap);
                    }

                    // The step applied after each module depends on an exact, case-sensitive match
                    // on slave.Description. The three descriptions in this first group and any
                    // description not listed advance PDO by 1 and entry by 16. The second group
                    // advances both by 16, and the last single description advances PDO by 16 and
                    // entry by 1. Example for the second group: the third known module gets +32 on
                    // both indexes.
                    if (slave.Description == "XB6-EC0002(Modules/Slots and MDP)"
                        || slave.Description == "EX-1101 EtherCAT Adapter"
                        || slave.Description == "EX600-SEC# EtherCAT SI Unit")
                    {
                        slaveEntity += 16;
                        ++slavePDO;
                    }
                    else if (slave.Description == "PM32EC-B0"
                        || slave.Description == "R2EC")
                    {
                        // With both offsets stepping by 16, module n (counting from 0) reads PDO
                        // and entry indexes raised by 16·n.
                        slaveEntity += 16;
                        slavePDO += 16;
                    }
                    else if (slave.Description == "Data Collection Terminal")
                    {
                        // Here the entry index moves by 1 per module and the PDO index by 16.
                        // Example: the second known module resolves entry 0x6000 as 0x6001 and PDO
                        // 0x1A00 as 0x1A10.
                        ++slaveEntity;
                        slavePDO += 16;
                    }
                    else
                    {
                        // Descriptions matching none of the tests get the same step as the first
                        // group.
                        slaveEntity += 16;
                        ++slavePDO;
                    }
                }
                #endregion
            }

            // Update runs once, after every slave has been scanned, so each collection's refresh
            // sees the finished set. It also runs when dev has no slaves and every collection has
            // just been reset.
            Update(context);
        }

        /// <summary>
        /// Performs the same scan as From and also gives every axis entry a DeviceID. infos is
        /// indexed by the slave position i in step with dev.Slaves. It is read only when the
        /// controller query below leaves result at Failed, and it then needs an element for every
        /// slave position that has catalogue info.
        /// </summary>
        public void From_EX(EtherCATContext context, EcCore.EcDevice dev, _EC_T_BUS_SLAVE_INFO_EX[] infos)
        {
            _AxisMap.ClearNotLocal();
            _IOInMap.ClearNotLocal();
            _IOOutMap.ClearNotLocal();
            _RegInMap.ClearNotLocal();
            _RegOutMap.ClearNotLocal();
            _AdcInMap.ClearNotLocal();
            _AdcOutMap.ClearNotLocal();

            Evmenex.DMC.IDE.Motion.struct_Axis_Slave_Info entAddrExtInfo = new Motion.struct_Axis_Slave_Info();
            Evmenex.DMC.IDE.Motion.MotionControllerResult result = Motion.MotionControllerResult.Failed;
            // Asks the controller for the slave info of axis 0. A station_addr of 0 in the
            // returned struct forces result to Success whatever the call reported. The alias path
            // therefore runs only when the call reports Failed and station_addr comes back
            // non-zero.
            result = context.Motion.NmcGetAxisSlaveInfo(0, ref entAddrExtInfo);
            if (entAddrExtInfo.station_addr == 0)
            {
                result = Motion.MotionControllerResult.Success;
            }
            
            // Set EtherCAT address
            UInt16 wStaAlias = 0;

            // Loop through all slaves
            for (int i = 0; i < dev.Slaves.Count; ++i)
            {
                EcCore.EcSlave slave = dev.Slaves[i];
                // A slave without catalogue info is skipped before its alias is read, so its infos
                // element is never touched.
                EtherCATSlaveInfo info = context.SlaveConfig.SlaveInfos.GetItem(context, slave);
                if (info == null)
                {
                    continue;
                }

                // On the Failed path, each known slave loads its own alias address from infos[i]
                // before its axes are numbered.
                if (result == Motion.MotionControllerResult.Failed)
                {
                    // Set EtherCAT address
                    wStaAlias = infos[i].wAliasAddress;
                }

                switch (info.DeviceType)
                {
                    case EtherCATDeviceTypes.ServoDriver:
                    case EtherCATDeviceTypes.StepDriver:
                    case EtherCATDeviceTypes.LocateModule:
                        // Axes are created as in From, with the DeviceID added below.
                        for (int j = 0; j < info.AxisNum; ++j)
                        {
                            EtherCATDeviceAxisMap axisMap = _AxisMap.NewItem() as EtherCATDeviceAxisMap;
                            axisMap.MapType = DeviceMapTypes.EtherCAT;
                            axisMap.AxisType = info.DeviceType == EtherCATDeviceTypes.LocateModule ? DeviceAxisTypes.Locate : DeviceAxisTypes.Driver;
                            axisMap.Slave = slave;
                            axisMap.SubAddress = j;
                            // DeviceID is the alias plus the axis number, computed as int and cut
                            // to 16 bits. Example: alias 100 with three axes gives 100, 101 and
                            // 102. With alias 0, each slave's axes are numbered 0, 1, 2 and so on.
                            // Alias 65535 with j equal to 1 wraps to 0.
                            axisMap.DeviceID = (UInt16)(wStaAlias + j);
                            _AxisMap.Add(axisMap);
                        }
                        // From here the driver case builds the digital groups exactly as From
                        // does.
                        if (info.IOInNum > 0)
                        {
                            for (int j = 0; j < info.IOInPDO.Count; ++j)
                            {
                                EtherCATSlavePDOItem item = info.IOInPDO[j];
                                EtherCATDeviceIOMap ioMap = _IOInMap.NewItem() as EtherCATDeviceIOMap;
                                ioMap.MapType = DeviceMapTypes.EtherCAT;
                                ioMap.IOType = DeviceIOTypes.Digital;
                                EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                                ioMap.Variable = variable;
                                ioMap.Slave = slave;

                                if (variable != null)
                                {
                                    ioMap.IONum = (int)variable.Size;
                                }
                                _IOInMap.Add(ioMap);
                            }
                        }
                        if (info.IOOutNum > 0)
                        {
                            for (int j = 0; j < info.IOOutPDO.Count; ++j)
                            {
                                EtherCATSlavePDOItem item = info.IOOutPDO[j];
                                EtherCATDeviceIOMap ioMap = _IOOutMap.NewItem() as EtherCATDeviceIOMap;
                                ioMap.MapType = DeviceMapTypes.EtherCAT;
                                ioMap.IOType = DeviceIOTypes.Digital;
                                EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                                ioMap.Variable = variable;
                                ioMap.Slave = slave;
                                if (variable != null)
                                {
                                    ioMap.IONum = (int)variable.Size;
                                }
                                _IOOutMap.Add(ioMap);
                            }
                        }
                        break;
                    // The IO module and ADC module cases are the same as in From; only axis
                    // entries differ between the two methods.
                    case EtherCATDeviceTypes.IOModule:
                        if (info.IOInNum > 0)
                        {
                            for (int j = 0; j < info.IOInPDO.Count; ++j)
                            {
                                EtherCATSlavePDOItem item = info.IOInPDO[j];
                                EtherCATDeviceIOMap ioMap = _IOInMap.NewItem() as EtherCATDeviceIOMap;
                                ioMap.MapType = DeviceMapTypes.EtherCAT;
                                ioMap.IOType = DeviceIOTypes.Digital;
                                EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                                ioMap.Variable = variable;
                                ioMap.Slave = slave;
                                if (variable != null)
                                {
                                    ioMap.IONum = (int)variable.Size;
                                }
                                _IOInMap.Add(ioMap);
                            }
                        }
                        if (info.IOOutNum > 0)
                        {
                            for (int j = 0; j < info.IOOutPDO.Count; ++j)
                            {
                                EtherCATSlavePDOItem item = info.IOOutPDO[j];
                                EtherCATDeviceIOMap ioMap = _IOOutMap.NewItem() as EtherCATDeviceIOMap;
                                ioMap.MapType = DeviceMapTypes.EtherCAT;
                                ioMap.IOType = DeviceIOTypes.Digital;
                                EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                                ioMap.Variable = variable;
                                ioMap.Slave = slave;
                                if (variable != null)
                                {
                                    ioMap.IONum = (int)variable.Size;
                                }
                                _IOOutMap.Add(ioMap);
                            }
                        }
                        break;
                    // Analog entries here get IONum 1 when a variable is found, as in From.
                    case EtherCATDeviceTypes.ADCModule:
                        if (info.ADInNum > 0)
                        {
                            for (int j = 0; j < info.ADInPDO.Count; ++j)
                            {
                                EtherCATSlavePDOItem item = info.ADInPDO[j];
                                EtherCATDeviceIOMap ioMap = _AdcInMap.NewItem() as EtherCATDeviceIOMap;
                                ioMap.MapType = DeviceMapTypes.EtherCAT;
                                ioMap.IOType = DeviceIOTypes.Analog;
                                EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                                ioMap.Variable = variable;
                                ioMap.Slave = slave;
                                if (variable != null)
                                {
                                    ioMap.IONum = 1;
                                }
                                _AdcInMap.Add(ioMap);
                            }
                        }
                        if (info.ADOutNum > 0)
                        {
                            for (int j = 0; j < info.ADOutPDO.Count; ++j)
                            {
                                EtherCATSlavePDOItem item = info.ADOutPDO[j];
                                EtherCATDeviceIOMap ioMap = _AdcOutMap.NewItem() as EtherCATDeviceIOMap;
                                ioMap.MapType = DeviceMapTypes.EtherCAT;
                                ioMap.IOType = DeviceIOTypes.Analog;
                                EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                                ioMap.Variable = variable;
                                ioMap.Slave = slave;
                                if (variable != null)
                                {
                                    ioMap.IONum = 1;
                                }
                                _AdcOutMap.Add(ioMap);
                            }
                        }
                        break;
                    // Mixed-module axes get their DeviceID by the same alias-plus-index rule, and
                    // AxisType yields Driver, as in From.
                    case EtherCATDeviceTypes.MixModule:
                        for (int j = 0; j < info.AxisNum; ++j)
                        {
                            EtherCATDeviceAxisMap axisMap = _AxisMap.NewItem() as EtherCATDeviceAxisMap;
                            axisMap.MapType = DeviceMapTypes.EtherCAT;
                            axisMap.AxisType = info.DeviceType == EtherCATDeviceTypes.LocateModule ? DeviceAxisTypes.Locate : DeviceAxisTypes.Driver;
                            axisMap.Slave = slave;
                            axisMap.SubAddress = j;
                            // The DeviceID again restarts from wStaAlias for this slave, so axis
                            // numbering never carries over from an earlier slave.
                            axisMap.DeviceID = (UInt16)(wStaAlias + j);
                            _AxisMap.Add(axisMap);
                        }
                        if (info.IOInNum > 0)
                        {
                            for (int j = 0; j < info.IOInPDO.Count; ++j)
                            {
                                EtherCATSlavePDOItem item = info.IOInPDO[j];
                                EtherCATDeviceIOMap ioMap = _IOInMap.NewItem() as EtherCATDeviceIOMap;
                                ioMap.MapType = DeviceMapTypes.EtherCAT;
                                ioMap.IOType = DeviceIOTypes.Digital;
                                EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                                ioMap.Variable = variable;
                                ioMap.Slave = slave;
                                if (variable != null)
                                {
                                    ioMap.IONum = (int)variable.Size;
                                }
                                _IOInMap.Add(ioMap);
                            }
                        }
                        if (info.IOOutNum > 0)
                        {
                            for (int j = 0; j < info.IOOutPDO.Count; ++j)
                            {
                                EtherCATSlavePDOItem item = info.IOOutPDO[j];
                                EtherCATDeviceIOMap ioMap = _IOOutMap.NewItem() as EtherCATDeviceIOMap;
                                ioMap.MapType = DeviceMapTypes.EtherCAT;
                                ioMap.IOType = DeviceIOTypes.Digital;
                                EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                                ioMap.Variable = variable;
                                ioMap.Slave = slave;
                                if (variable != null)
                                {
                                    ioMap.IONum = (int)variable.Size;
                                }
                                _IOOutMap.Add(ioMap);
                            }
                        }
                        // The analog groups of a mixed module follow the one-channel rule.
                        if (info.ADInNum > 0)
                        {
                            for (int j = 0; j < info.ADInPDO.Count; ++j)
                            {
                                EtherCATSlavePDOItem item = info.ADInPDO[j];
                                EtherCATDeviceIOMap ioMap = _AdcInMap.NewItem() as EtherCATDeviceIOMap;
                                ioMap.MapType = DeviceMapTypes.EtherCAT;
                                ioMap.IOType = DeviceIOTypes.Analog;
                                EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                                ioMap.Variable = variable;
                                ioMap.Slave = slave;
                                if (variable != null)
                                {
                                    ioMap.IONum = 1;
                                }
                                _AdcInMap.Add(ioMap);
                            }
                        }
                        if (info.ADOutNum > 0)
                        {
                            for (int j = 0; j < info.ADOutPDO.Count; ++j)
                            {
                                EtherCATSlavePDOItem item = info.ADOutPDO[j];
                                EtherCATDeviceIOMap ioMap = _AdcOutMap.NewItem() as EtherCATDeviceIOMap;
                                ioMap.MapType = DeviceMapTypes.EtherCAT;
                                ioMap.IOType = DeviceIOTypes.Analog;
                                EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                                ioMap.Variable = variable;
                                ioMap.Slave = slave;
                                if (variable != null)
                                {
                                    ioMap.IONum = 1;
                                }
                                _AdcOutMap.Add(ioMap);
                            }
                        }
                        break;
                }

                #region Reg
                // Slave-level registers are built exactly as in From, without module offsets and
                // without a count gate.
                for (int j = 0; j < info.RegInPDO.Count; ++j)
                {
                    EtherCATSlavePDOItem item = info.RegInPDO[j];
                    EtherCATDeviceRegMap regMap = _RegInMap.NewItem() as EtherCATDeviceRegMap;
                    regMap.MapType = DeviceMapTypes.EtherCAT;
                    EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                    regMap.Variable = variable;
                    regMap.Slave = slave;
                    _RegInMap.Add(regMap);
                }
                for (int j = 0; j < info.RegOutPDO.Count; ++j)
                {
                    EtherCATSlavePDOItem item = info.RegOutPDO[j];
                    EtherCATDeviceRegMap regMap = _RegOutMap.NewItem() as EtherCATDeviceRegMap;
                    regMap.MapType = DeviceMapTypes.EtherCAT;
                    EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex, item.PDOEntityIndex, item.PDOEntitySubIndex);
                    regMap.Variable = variable;
                    regMap.Slave = slave;
                    _RegOutMap.Add(regMap);
                }
                #endregion

                #region Module
                // The module offsets reset for each slave and advance only after known modules, as
                // in From.
                uint slaveEntity = 0;
                uint slavePDO = 0;
                for (int j = 0; j < slave.MdpData.SlotModulePairs.Count; ++j)
                {
                    EcCore.EcSlaveCfgMdp.SlotModule module = slave.MdpData.SlotModulePairs[j];
                    EtherCATSlaveModuleInfo moduleInfo = context.SlaveConfig.SlaveInfos.GetItem(context, info, module);
                    if (moduleInfo == null)
                    {
                        continue;
                    }

                    string prefix = "";
                    string name = "";
                    prefix = slave.Name + "." + module.Name + " (" + module.ModuleEntry.ModuleType + ")." + moduleInfo.ModuleName + ".";
                    // Module digital, analog and register entries resolve through the offset
                    // indexes exactly as in From.
                    if (moduleInfo.IOInNum > 0)
                    {
                        for (int k = 0; k < moduleInfo.IOInPDO.Count; ++k)
                        {
                            EtherCATSlavePDOItem item = moduleInfo.IOInPDO[k];
                            EtherCATDeviceIOMap ioMap = _IOInMap.NewItem() as EtherCATDeviceIOMap;
                            ioMap.MapType = DeviceMapTypes.EtherCAT;
                            ioMap.IOType = DeviceIOTypes.Digital;
                            name = prefix + item.Name;
                            EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex + slavePDO, item.PDOEntityIndex + slaveEntity, item.PDOEntitySubIndex);
                            ioMap.Variable = variable;
                            ioMap.Slave = slave;
                            if (variable != null)
                            {
                                ioMap.IONum = (int)variable.Size;
                            }
                            _IOInMap.Add(ioMap);
                        }
                    }
                    if (moduleInfo.IOOutNum > 0)
                    {
                        for (int k = 0; k < moduleInfo.IOOutPDO.Count; ++k)
                        {
                            EtherCATSlavePDOItem item = moduleInfo.IOOutPDO[k];
                            EtherCATDeviceIOMap ioMap = _IOOutMap.NewItem() as EtherCATDeviceIOMap;
                            ioMap.MapType = DeviceMapTypes.EtherCAT;
                            ioMap.IOType = DeviceIOTypes.Digital;
                            name = prefix + item.Name;
                            EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex + slavePDO, item.PDOEntityIndex + slaveEntity, item.PDOEntitySubIndex);
                            ioMap.Variable = variable;
                            ioMap.Slave = slave;
                            if (variable != null)
                            {
                                ioMap.IONum = (int)variable.Size;
                            }
                            _IOOutMap.Add(ioMap);
                        }
                    }
                    if (moduleInfo.ADInNum > 0)
                    {
                        for (int k = 0; k < moduleInfo.ADInPDO.Count; ++k)
                        {
                            EtherCATSlavePDOItem item = moduleInfo.ADInPDO[k];
                            EtherCATDeviceIOMap ioMap = _AdcInMap.NewItem() as EtherCATDeviceIOMap;
                            ioMap.MapType = DeviceMapTypes.EtherCAT;
                            ioMap.IOType = DeviceIOTypes.Analog;
                            EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex + slavePDO, item.PDOEntityIndex + slaveEntity, item.PDOEntitySubIndex);
                            ioMap.Variable = variable;
                            ioMap.Slave = slave;
                            if (variable != null)
                            {
                                ioMap.IONum = 1;
                            }
                            _AdcInMap.Add(ioMap);
                        }
                    }
                    if (moduleInfo.ADOutNum > 0)
                    {
                        for (int k = 0; k < moduleInfo.ADOutPDO.Count; ++k)
                        {
                            EtherCATSlavePDOItem item = moduleInfo.ADOutPDO[k];
                            EtherCATDeviceIOMap ioMap = _AdcOutMap.NewItem() as EtherCATDeviceIOMap;
                            ioMap.MapType = DeviceMapTypes.EtherCAT;
                            ioMap.IOType = DeviceIOTypes.Analog;
                            EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex + slavePDO, item.PDOEntityIndex + slaveEntity, item.PDOEntitySubIndex);
                            ioMap.Variable = variable;
                            ioMap.Slave = slave;
                            if (variable != null)
                            {
                                ioMap.IONum = 1;
                            }
                            _AdcOutMap.Add(ioMap);
                        }
                    }

                    // Module registers use the offset indexes like module IO.
                    for (int k = 0; k < moduleInfo.RegInPDO.Count; ++k)
                    {
                        EtherCATSlavePDOItem item = moduleInfo.RegInPDO[k];
                        EtherCATDeviceRegMap regMap = _RegInMap.NewItem() as EtherCATDeviceRegMap;
                        regMap.MapType = DeviceMapTypes.EtherCAT;
                        EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex + slavePDO, item.PDOEntityIndex + slaveEntity, item.PDOEntitySubIndex);
                        regMap.Variable = variable;
                        regMap.Slave = slave;
                        _RegInMap.Add(regMap);
                    }
                    for (int k = 0; k < moduleInfo.RegOutPDO.Count; ++k)
                    {
                        EtherCATSlavePDOItem item = moduleInfo.RegOutPDO[k];
                        EtherCATDeviceRegMap regMap = _RegOutMap.NewItem() as EtherCATDeviceRegMap;
                        regMap.MapType = DeviceMapTypes.EtherCAT;
                        EcCore.EcSlaveCfgVariables.Variable variable = context.GetDeviceVariable(slave, item.PDOIndex + slavePDO, item.PDOEntityIndex + slaveEntity, item.PDOEntitySubIndex);
                        regMap.Variable = variable;
                        regMap.Slave = slave;
                        _RegOutMap.Add(regMap);
                    }

                    // This description table and its steps match the one in From. A change to
                    // either has to go into both, or the two scans will resolve module variables
                    // differently.
                    if (slave.Description == "XB6-EC0002(Modules/Slots and MDP)"
                        || slave.Description == "EX-1101 EtherCAT Adapter"
                        || slave.Description == "EX600-SEC# EtherCAT SI Unit")
                    {
                        slaveEntity += 16;
                        ++slavePDO;
                    }
                    else if (slave.Description == "PM32EC-B0"
                        || slave.Description == "R2EC")
                    {
                        // Second group: both offsets step by 16 per known module.
                        slaveEntity += 16;
                        slavePDO += 16;
                    }
                    else if (slave.Description == "Data Collection Terminal")
                    {
                        // Last single description: entry +1 and PDO +16 per known module.
                        ++slaveEntity;
                        slavePDO += 16;
                    }
                    else
                    {
                        // Default step: PDO +1, entry +16.
                        slaveEntity += 16;
                        ++slavePDO;
                    }
                }
                #endregion
            }

            // As in From, collections are refreshed once, after the full scan.
            Update(context);
        }
        /// <summary>
        /// Refreshes every collection against the context. From and From_EX call it at the end of a
        /// rebuild, and because it is public, callers can also refresh the maps without rescanning
        /// the slaves.
        /// </summary>
        public void Update(EtherCATContext context)
        {
            _AxisMap.Update(context);
            _IOInMap.Update(context);
            _IOOutMap.Update(context);
            _RegInMap.Update(context);
            _RegOutMap.Update(context);
            _AdcInMap.Update(context);
            _AdcOutMap.Update(context);
        }
        #region File
        /// <summary>
        /// Loads each collection from the child element of node named here, through the base
        /// helper. These names must match ToXml exactly; the two analog collections are stored as
        /// ADInMap and DAOutMap, not under their property names.
        /// </summary>
        internal override void FromXml(EtherCATContext context, System.Xml.XmlNode node)
        {
            ReadXmlNodeValue(context, node, "AxisMap", _AxisMap);
            ReadXmlNodeValue(context, node, "IOInMap", _IOInMap);
            ReadXmlNodeValue(context, node, "IOOutMap", _IOOutMap);
            ReadXmlNodeValue(context, node, "RegInMap", _RegInMap);
            ReadXmlNodeValue(context, node, "RegOutMap", _RegOutMap);
            ReadXmlNodeValue(context, node, "ADInMap", _AdcInMap);
            ReadXmlNodeValue(context, node, "DAOutMap", _AdcOutMap);
        }
        /// <summary>
        /// Writes the seven collections under the same element names FromXml reads, in the same
        /// order. Changing a name on only one side stops a saved map from loading back into its
        /// collection.
        /// </summary>
        internal override void ToXml(System.Xml.XmlNode node)
        {
            WriteXmlNodeValue(node, "AxisMap", _AxisMap);
            WriteXmlNodeValue(node, "IOInMap", _IOInMap);
            WriteXmlNodeValue(node, "IOOutMap", _IOOutMap);
            WriteXmlNodeValue(node, "RegInMap", _RegInMap);
            WriteXmlNodeValue(node, "RegOutMap", _RegOutMap);
            WriteXmlNodeValue(node, "ADInMap", _AdcInMap);
            WriteXmlNodeValue(node, "DAOutMap", _AdcOutMap);
        }
        #endregion
    }
}
