/*
 * Connects the IDE's EtherCAT pages for one motion controller to an EcEniEngine application
 * instance. A solution folder under the startup path is loaded, or created if absent, and a single
 * EcAppInstance is built with file IO rooted at the install directory's EtherCAT folder. The
 * project file "ethercat.ecc" is then opened into, or saved from, that instance. UpdateAddress and
 * UpdateAddress_ex renumber every slave of the first master device, build PDO descriptions in
 * _SlavePDOInfos, apply them to servo and stepper drivers through AddPdo, and rebuild the device
 * map. Engine notifications reach the ErrorOutput event through the nested ErrorHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using WeifenLuo.WinFormsUI.Docking;
using System.Xml;
using EcEniEngine;
using EcCore;
using Evmenex.DMC.IDE.EtherCAT.Env;
using Evmenex.DMC.IDE.Util;
using Evmenex.DMC.IDE.Motion;

namespace Evmenex.DMC.IDE.EtherCAT
{
    /// <summary>
    /// One context exists per motion controller. Most members use _AppInstance or _Solution without
    /// a null check, so InitContext, or one of the solution methods that calls InitAppInstance, has
    /// to run first.
    /// </summary>
    public class EtherCATContext
    {
        /// <summary>
        /// Passed to the EcAppInstance constructor in InitAppInstance, so engine notifications
        /// arrive here and are raised on the owning context's ErrorOutput event as one text line
        /// each.
        /// </summary>
        protected class ErrorHandler : EcAppInstance.IErrorHandler
        {
            private EtherCATContext _Context = null;

            public ErrorHandler( EtherCATContext context )
            {
                _Context = context;
            }

            /// <summary>
            /// Codes at or below EcSoftIcCoreMinor are ignored. For higher codes each argument is
            /// written followed by a comma, so args ("a", 3) become "a,3," plus a line break. The
            /// code itself is not printed. Only this core path clears _IsScanSucess; ENI engine
            /// notifications leave that flag alone.
            /// </summary>
            public void HandleCoreNotification( EcCoreCode code, params object[] args )
            {
                if ( code > EcCoreCode.EcSoftIcCoreMinor )
                {
                    StringBuilder sb = new StringBuilder();

                    for ( int i = 0; i < args.Length; i++ )
                    {
                        sb.AppendFormat( "{0},", args[i] );
                    }
                    sb.AppendLine();

                    _Context.OnErrorOutput( sb.ToString() );

                    _Context._IsScanSucess = false;
                }
            }

            /// <summary>
            /// Uses the same threshold test against EcSoftIcEeMinor, but fractured-ESI
            /// notifications are dropped entirely, even when they are above the threshold.
            /// </summary>
            public void HandleEniEngineNotification( EcEniEngineCode code, params object[] args )
            {
                if ( code > EcEniEngineCode.EcSoftIcEeMinor )
                {
                    if ( code == EcEniEngineCode.EcSoftIcEeFracturedEsiFile )
                        return;

                    StringBuilder sb = new StringBuilder();
                    // Each listed code gets a Chinese text label as a prefix. Any other code above
                    // the threshold gets no prefix, so only its comma-joined arguments are output.
                    switch ( code )
                    {
                        case EcEniEngineCode.EcSoftIcEeBase:
                            sb.Append( "错误," );
                            break;
                        case EcEniEngineCode.EcSoftIcEeFileNotFound:
                            sb.Append( "文件未找到," );
                            break;
                        case EcEniEngineCode.EcSoftIcEeWriteEniFileFailed:
                            sb.Append( "写入Eni文件失败," );
                            break;
                        case EcEniEngineCode.EcSoftIcEeReadEniFileFailed:
                            sb.Append( "读取Eni文件失败," );
                            break;
                        case EcEniEngineCode.EcSoftIcEeLoadCacheFailed:
                            sb.Append( "加载Esi文件缓存失败," );
                            break;
                        case EcEniEngineCode.EcSoftIcEeReadEsiDirectoryFailed:
                            sb.Append( "读取Esi目录失败," );
                            break;
                        case EcEniEngineCode.EcSoftIcEeParseEniFileFailed:
                            sb.Append( "解析Eni文件失败," );
                            break;
                        case EcEniEngineCode.EcSoftIcEeEsiElementNotFound:
                            sb.Append( "未找到Esi元素," );
                            break;
                    }
                    for ( int i = 0; i < args.Length; i++ )
                    {
                        sb.AppendFormat( "{0},", args[i] );
                    }
                    sb.AppendLine();

                    _Context.OnErrorOutput( sb.ToString() );
                }
            }
        }

        /// <summary>
        /// Carries the text for both ErrorOutput and MessageOutput. Those events are declared as
        /// plain EventHandler, so subscribers must cast the EventArgs to this type to read Message.
        /// </summary>
        public class OutputEventArgs : EventArgs
        {
            private string _Message = null;
            /// <summary>
            /// 获取输出消息
            /// </summary>
            public string Message { get { return _Message; } }

            public OutputEventArgs( string message )
            {
                _Message = message;
            }
        }

        private IMainForm _MainForm = null;
        /// <summary>
        /// 获取或设置主程序窗体
        /// </summary>
        public IMainForm MainForm { get { return _MainForm; } set { _MainForm = value; } }

        /// <summary>
        /// Stays null until NewSolution, LoadSolution or LoadSolution_ForImport assigns it. Config
        /// returns null before then, and AddLocalMap dereferences it directly.
        /// </summary>
        private EtherCATSolution _Solution = null;
        /// <summary>
        /// 获取方案
        /// </summary>
        public EtherCATSolution Solution { get { return _Solution; } }

        /// <summary>
        /// 获取配置，仅当解决方案创建后有效
        /// </summary>
        public EtherCATConfig Config 
        { 
            get 
            {
                if ( _Solution == null )
                    return null;

                return _Solution.Config; 
            } 
        }

        /// <summary>
        /// Created once by InitAppInstance and kept for the context's lifetime. Later solution
        /// loads reuse it and reset only its configuration.
        /// </summary>
        private EcAppInstance _AppInstance = null;
        /// <summary>
        /// 获取应用实例
        /// </summary>
        public EcAppInstance AppInstance { get { return _AppInstance; } }

        /// <summary>
        /// 获取ETherCAT主站
        /// </summary>
        public EcDevice Device 
        {
            // The first device in the configuration is treated as the master. The result is null
            // when there is no app instance or the device list is empty, for example right after
            // ClearMaster. UpdateAddress, UpdateDefault and SaveEniData use the result directly,
            // so they need a master to exist.
            get
            {
                if ( _AppInstance == null )
                    return null;

                if ( _AppInstance.Configuration.Devices.Count <= 0 )
                    return null;

                return _AppInstance.Configuration.Devices[0];
            }
        }

        private ErrorHandler _ErrorHandler = null;

        /// <summary>
        /// Assigned and loaded only in InitContext. GeneratePdoMapInfos and UpdateAddress look
        /// slaves up in it, so those methods need InitContext to have run.
        /// </summary>
        private EtherCATSlaveConfig _SlaveConfig = null;
        /// <summary>
        /// 获取从站信息配置
        /// </summary>
        public EtherCATSlaveConfig SlaveConfig { get { return _SlaveConfig; } }

        private MotionControllerBase _Motion = null;
        /// <summary>
        /// 获取或设置关联的运动控制器
        /// </summary>
        public MotionControllerBase Motion { get { return _Motion; } set { _Motion = value; } }

        private EtherCATTreeView _TreeView = null;
        /// <summary>
        /// 获取或设置ETherCAT树视图
        /// </summary>
        public EtherCATTreeView TreeView { get { return _TreeView; } set { _TreeView = value; } }

        private EtherCATConfigForm _ConfigForm = null;
        /// <summary>
        /// 获取或设置主站配置窗体
        /// </summary>
        public EtherCATConfigForm ConfigForm { get { return _ConfigForm; } set { _ConfigForm = value; } }

        /// <summary>
        /// Set to false by ErrorHandler whenever a core notification above the minor threshold
        /// arrives. Nothing in this class sets it back to true; that happens only through the
        /// property.
        /// </summary>
        private bool _IsScanSucess = false;
        /// <summary>
        /// 获取或设置扫描是否成功
        /// </summary>
        public bool IsScanSucess { get { return _IsScanSucess; } set { _IsScanSucess = value; } }

        private EtherCATDebugForm _DebugForm = null;

        /// <summary>
        /// Scratch list used per slave in UpdateAddress: it is cleared, filled by
        /// GeneratePdoMapInfos, then read by the AddPdo loop. After UpdateAddress returns it holds
        /// only the last slave's descriptions.
        /// </summary>
        private List<EtherCATSlavePDOInfo> _SlavePDOInfos = new List<EtherCATSlavePDOInfo>();

        /// <summary>
        /// 获取或设置SlavePDO信息表
        /// </summary>
        public List<EtherCATSlavePDOInfo> SlavePDOInfos
        {
            get { return _SlavePDOInfos; }
            set { _SlavePDOInfos = value; }
        }

        public EtherCATContext( MotionControllerBase motion )
        {
            // motion.Name forms part of the default solution path, so motion must be non-null
            // before the LoadDefaultSolution, NewDefaultSolution or SaveDefaultSolution family
            // runs.
            _Motion = motion;
        }

        public void InitContext()
        {
            // A missing default folder makes LoadDefaultSolution return false, and a fresh
            // solution is then created in that same folder. Either path calls InitAppInstance.
            if ( !LoadDefaultSolution() )
            {
                NewDefaultSolution();
            }

            // Slave information is loaded after the solution, and UpdateAddress later relies on it
            // to decide which slaves receive automatic PDO mapping.
            _SlaveConfig = new EtherCATSlaveConfig();
            _SlaveConfig.Load();
        }

        /// <summary>
        /// 初始化应用实例
        /// </summary>
        public void InitAppInstance()
        {
            // The null guard keeps the first instance, its error handler and its loaded ESI cache
            // when another solution is loaded later.
            if ( _AppInstance == null )
            {
                _ErrorHandler = new ErrorHandler( this );
                
                EcGdi.Init();
                EcDefaultFileIo appIo = CreateDefaultFileIO();
                _AppInstance = new EcAppInstance( _ErrorHandler, appIo );

                LoadEsiCache( _AppInstance );
            }
        }

        /// <summary>
        /// 创建默认文件IO
        /// </summary>
        /// <returns></returns>
        private EcDefaultFileIo CreateDefaultFileIO()
        {
            // With an install directory D, the ESI and EMI paths become D\EtherCAT\ESI\ and
            // D\EtherCAT\EMI\. They get a trailing separator because they name folders, while the
            // log and cache entries name files.
            string dir = Path.Combine( EcDefaultFileIo.GetInstallDir(), "EtherCAT" );
            EcDefaultFileIo appIo = new EcDefaultFileIo()
            {
                LogFileName = Path.Combine( dir, "EtherCATSuite.log" ),
                EsiPath = Path.Combine( dir, "ESI" ) + Path.DirectorySeparatorChar,
                EmiPath = Path.Combine( dir, "EMI" ) + Path.DirectorySeparatorChar,
                EsiCacheFilename = Path.Combine( dir, "ESICache.xml" ),
            };

            return appIo;
        }

        /// <summary>
        /// 从ESICache.xml加载Esi数据
        /// </summary>
        /// <param name="appInstance"></param>
        private void LoadEsiCache( EcAppInstance appInstance )
        {
            // The first attempt passes true. If it reports failure, the same language tag is tried
            // again with false. The result of the second call is not checked, so a failed load is
            // not reported here.
            EcEsiManager esiMgr = appInstance.EsiManager;

            if ( !esiMgr.LoadCache( appInstance.EniFile.LanguageTag, true ) )
            {
                esiMgr.LoadCache( appInstance.EniFile.LanguageTag, false );
            }
        }

        /// <summary>
        /// 删除ESICache.xml文件
        /// </summary>
        public static void DeleteEsiCache()
        {
            // Builds StartupPath\EtherCAT\ESICache.xml and deletes it only if it exists. The
            // method is static, so it can run before any context or app instance has been created.
            string filename = Application.StartupPath;
            filename = Path.Combine( filename, "EtherCAT", "ESICache.xml" );
            if ( File.Exists( filename ) )
            {
                File.Delete( filename );
            }
        }

        /// <summary>
        /// 清空配置中主站数据
        /// </summary>
        public void ClearMaster()
        {
            // Removes every device, so Device returns null until AddDefaultMaster adds one again.
            _AppInstance.Configuration.Devices.Clear();
        }

        /// <summary>
        /// 为配置添加默认主站数据
        /// </summary>
        public void AddDefaultMaster()
        {
            // Only the first EMI description is used. With no EMIs loaded the method returns early
            // and no master exists afterwards.
            List<EcEmi> emis = _AppInstance.EmiManager.Emis;

            if ( emis.Count <= 0 )
                return;

            EcEmi emi = emis[0];
            string name = emi.Description;

            EcDevice device = _AppInstance.Configuration.CreateDevice( emi );
            // An empty description keeps whatever name CreateDevice assigned.
            if ( !string.IsNullOrEmpty( name ) )
            {
                device.Name = name;
            }

            _AppInstance.Configuration.AddDevice( device );
        }

        /// <summary>
        /// 打开amett工程，EtherCAT工程文件以"ethercat.ecc"存储
        /// </summary>
        /// <param name="filename">工程路径</param>
        /// <returns></returns>
        public bool OpenProject(string filename)
        {
            // A missing file returns false and leaves the current configuration untouched.
            // Otherwise the configuration is reset before loading, so the loaded data replaces the
            // old content instead of merging with it. Any exception also returns false, and
            // because Reset has already run, the configuration may then be empty or partly loaded.
            if ( !File.Exists( filename ) )
            {
                return false;
            }

            try
            {
                _AppInstance.Configuration.Reset();
                Stream stream = File.Open( filename, FileMode.Open, FileAccess.Read );
                _AppInstance.Configuration.Load( stream, "EtherCAT" );
                stream.Close();
            }
            catch ( Exception e )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 保存ametc工程
        /// </summary>
        /// <param name="filename">EtherCAT工程文件以"ethercat.ecc"存储</param>
        /// <returns></returns>
        public bool SaveProject( string filename )
        {
            // An existing file is deleted before the new one is created. If the save then throws,
            // the method returns false and the previous contents are not kept.
            if ( File.Exists( filename ) )
            {
                File.Delete( filename );
            }

            try
            {
                Stream stream = File.Open( filename, FileMode.Create, FileAccess.Write );
                _AppInstance.Configuration.Save( stream, false );
                stream.Close();
            }
            catch ( Exception e )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取Eni数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool SaveEniData( ref string data )
        {
            // Writes the master's ENI XML into memory, rewinds to position 0 so the reader starts
            // at the beginning, and returns the text through data. The method always returns true;
            // any exception from generation is passed to the caller.
            MemoryStream ms = new MemoryStream();
            EcDevice device = this.Device;
            device.GenerateEni( ms, false, false );
            ms.Position = 0;
            StreamReader sr = new StreamReader( ms );
            data = sr.ReadToEnd();
            sr.Close();
            ms.Close();

            return true;
        }

        /// <summary>
        /// Narrows ESI files to the device's vendor ID and returns the first one whose Id equals
        /// device.FileId, or null if none matches.
        /// </summary>
        public EcEsiManager.EsiFile GetDeviceEsiFile( EcEsiManager.Device device )
        {
            EcEsiManager esiMgr = this.AppInstance.EsiManager;
            EcEsiManager.EsiFile[] files = esiMgr.GetEsiFilesByVendorId( device.VendorId );
            EcEsiManager.EsiFile file = null;
            for ( int i = 0; i < files.Length; i++ )
            {
                if ( files[i].Id == device.FileId )
                {
                    file = files[i];
                    break;
                }
            }

            return file;
        }

        /// <summary>
        /// Matches on file name only, ignoring folders: a slave EsiFileName of "C:\x\abc.xml" is
        /// compared as "abc.xml" against each file of the slave's vendor. Returns null if none
        /// matches.
        /// </summary>
        public EcEsiManager.EsiFile GetDeviceEsiFile( EcSlave slave )
        {
            EcEsiManager esiMgr = this.AppInstance.EsiManager;
            EcEsiManager.EsiFile[] files = esiMgr.GetEsiFilesByVendorId( slave.VendorId );
            EcEsiManager.EsiFile file = null;

            string filename = Path.GetFileName( slave.EsiFileName );
            for ( int i = 0; i < files.Length; i++ )
            {
                if ( files[i].FileName == filename )
                {
                    file = files[i];
                    break;
                }
            }

            return file;
        }

        /// <summary>
        /// Skips alignment entries and returns the first variable whose PDO index, entry index and
        /// entry subindex all match. Returns null when none does.
        /// </summary>
        public EcSlaveCfgVariables.Variable GetDeviceVariable( EcSlave slave, uint pdoindex, uint pdoentryindex, uint pdoentrysubindex )
        {
            EcSlaveCfgVariables vars = slave.VariablesData;
            foreach ( EcSlaveCfgVariables.Variable var in vars.Variables )
            {
                if ( var != null && var.IsAlignmentEntry )
                {
                    continue;
                }

                if ( var.PdoIndex == pdoindex && var.PdoEntryIndex == pdoentryindex && var.PdoEntrySubIndex == pdoentrysubindex )
                {
                    return var;
                }
            }

            return null;
        }

        /// <summary>
        /// Same scan, but matches on FullName with C# string equality, which is exact and
        /// case-sensitive.
        /// </summary>
        public EcSlaveCfgVariables.Variable GetDeviceVariable(EcSlave slave, string varFullName)
        {
            EcSlaveCfgVariables vars = slave.VariablesData;
            foreach (EcSlaveCfgVariables.Variable var in vars.Variables)
            {
                if (var != null && var.IsAlignmentEntry)
                {
                    continue;
                }

                if (var.FullName == varFullName)
                {
                    return var;
                }
            }

            return null;
        }

        /// <summary>
        /// Tx selects a slave's InputPdos and Rx its OutputPdos in the PDO methods, while
        /// FilterEntry reads every value as an object-dictionary flag test. The value is stored as
        /// an int in EtherCATSlavePDOInfo.Filter and cast back in UpdateAddress, so the numeric
        /// order must stay stable.
        /// </summary>
        public enum OdFilter
        {
            None = 0,
            Master,
            Tx,
            Rx,
            TxRx,
            ReadOnly,
            WriteOnly,
        }

        /// <summary>
        /// moduleNo is a position in InputPdos for Tx or OutputPdos for Rx. The target PDO is
        /// assigned first, even if the entry turns out to be present already. An entry whose index
        /// already exists in that PDO is not added again, regardless of subindex. Filters other
        /// than Tx and Rx, or a moduleNo past the end of the list, add nothing.
        /// </summary>
        public void AddPdo(EcSlave _slave, OdFilter _filter, uint pdoIndex, uint pdoSubIndex, string pdoDataType, string name, uint bitLen, EcSlaveCfgPdo.ESwapDataType swaptype, int moduleNo, int ListNo, bool bDebug = false)
        {
            if (_filter == OdFilter.Tx && moduleNo < _slave.PdosData.InputPdos.Count)
            {
                _slave.PdosData.ChangeAssignment(_slave.PdosData.InputPdos[moduleNo], true, false);
            }
            if (_filter == OdFilter.Rx && moduleNo < _slave.PdosData.OutputPdos.Count)
            {
                _slave.PdosData.ChangeAssignment(_slave.PdosData.OutputPdos[moduleNo], true, false);
            }
            // IsPdoMap returns true for any filter other than Tx or Rx, so those filters always
            // leave the method here.
            if (IsPdoMap(_slave, _filter, pdoIndex, pdoDataType, moduleNo))
            {
                return;
            }
            IsOdExcist(_slave, _filter, pdoIndex, pdoSubIndex, pdoDataType);
            List<uint> pdoIds = new List<uint>();
            List<EcSlaveCfgPdo.PdoEntry> entries = new List<EcSlaveCfgPdo.PdoEntry>();
            EcSlaveCfgPdo.PdoEntry entry;
            if (_filter == OdFilter.Tx && _slave.PdosData.InputPdos.Count > 0)
            {
                if (moduleNo < _slave.PdosData.InputPdos.Count)
                {
                    // entries is the PDO's own list, so Add changes the slave data directly, and
                    // Write then stores that list with an empty PDO id list.
                    entries = _slave.PdosData.InputPdos[moduleNo].PdoEntries;
                    entry = new EcSlaveCfgPdo.PdoEntry();
                    entry.Name = name;
                    entry.SwapData = swaptype;
                    entry.Index = pdoIndex;
                    entry.Subindex = pdoSubIndex;
                    entry.Datatype = pdoDataType;
                    entry.BitLen = bitLen;

                    entries.Add(entry);
                    _slave.PdosData.ChangeAssignment(_slave.PdosData.InputPdos[moduleNo], true, false);
                    _slave.PdosData.Write(_slave.PdosData.InputPdos[moduleNo], pdoIds, entries, true);
                }
            }
            else if (_filter == OdFilter.Rx && _slave.PdosData.OutputPdos.Count > 0)
            {
                if (moduleNo < _slave.PdosData.OutputPdos.Count)
                {
                    entries = _slave.PdosData.OutputPdos[moduleNo].PdoEntries;
                    entry = new EcSlaveCfgPdo.PdoEntry();
                    entry.Name = name;
                    entry.SwapData = swaptype;
                    entry.Index = pdoIndex;
                    entry.Subindex = pdoSubIndex;
                    entry.Datatype = pdoDataType;
                    entry.BitLen = bitLen;

                    entries.Add(entry);
                    _slave.PdosData.ChangeAssignment(_slave.PdosData.OutputPdos[moduleNo], true, false);
                    _slave.PdosData.Write(_slave.PdosData.OutputPdos[moduleNo], pdoIds, entries, true);
                }
            }
        }

        /// <summary>
        /// Removes entries with the given index from every PDO of the chosen direction. For Rx,
        /// each removal is followed by a reassignment and a Write of that PDO. For Tx, only the
        /// in-memory entry lists are changed.
        /// </summary>
        public void DeletePdoPdoEntry(EcSlave _slave, OdFilter _filter, uint pdoIndex)
        {
            List<uint> pdoIds = new List<uint>();
            List<EcSlaveCfgPdo.PdoEntry> entries = new List<EcSlaveCfgPdo.PdoEntry>();
            if (_filter == OdFilter.Tx && _slave.PdosData.InputPdos.Count > 0)
            {
                for (int i = 0; i < _slave.PdosData.InputPdos.Count; i++)
                {
                    entries = _slave.PdosData.InputPdos[i].PdoEntries;
                    for (int j = 0; j < entries.Count; j++)
                    {
                        if (entries[j].Index == pdoIndex)
                        {
                            entries.Remove(entries[j]);
                        }
                    }
                }
            }
            else if (_filter == OdFilter.Rx && _slave.PdosData.OutputPdos.Count > 0)
            {
                for (int i = 0; i < _slave.PdosData.OutputPdos.Count; i++)
                {
                    entries = _slave.PdosData.OutputPdos[i].PdoEntries;
                    for (int j = 0; j < entries.Count; j++)
                    {
                        if (entries[j].Index == pdoIndex)
                        {
                            entries.Remove(entries[j]);
                            _slave.PdosData.ChangeAssignment(_slave.PdosData.OutputPdos[i], true, false);
                            _slave.PdosData.Write(_slave.PdosData.OutputPdos[i], pdoIds, entries, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the PDO at moduleNo already holds an entry with pdoIndex; subindex and
        /// data type are not compared. A moduleNo past the end gives false. Any filter other than
        /// Tx or Rx gives true.
        /// </summary>
        public bool IsPdoMap(EcSlave _slave, OdFilter _filter, uint pdoIndex, string pdoDataType, int moduleNo)
        {
            bool result = false;

            if (_filter == OdFilter.Tx)
            {
                bool b1 = false;
                if (moduleNo < _slave.PdosData.InputPdos.Count)
                {
                    EcSlaveCfgPdo.Pdo pdo = _slave.PdosData.InputPdos[moduleNo];
                    for (int j = 0; j < pdo.PdoEntries.Count; j++)
                    {
                        EcSlaveCfgPdo.PdoEntry entry = pdo.PdoEntries[j];
                        if (entry.Index == pdoIndex)
                        {
                            b1 = true;
                            return true;
                        }
                    }
                }

                if (b1)
                {
                    result = true;
                }
            }
            else if (_filter == OdFilter.Rx)
            {
                bool b1 = false;
                if (moduleNo < _slave.PdosData.OutputPdos.Count)
                {
                    EcSlaveCfgPdo.Pdo pdo = _slave.PdosData.OutputPdos[moduleNo];
                    for (int j = 0; j < pdo.PdoEntries.Count; j++)
                    {
                        EcSlaveCfgPdo.PdoEntry entry = pdo.PdoEntries[j];
                        if (entry.Index == pdoIndex)
                        {
                            b1 = true;
                            return true;
                        }
                    }
                }

                if (b1)
                {
                    result = true;
                }
            }
            else
            {
                return true;
            }

            return result;
        }

        /// <summary>
        /// Acts only when the slave has more than one slot/module pair. In that case it empties
        /// every input and output PDO and marks each one unassigned. With zero or one pair the
        /// existing entries stay, and AddPdo appends to them. The method always returns true.
        /// </summary>
        public bool ClearSlotModulePairsPDOAssignment(EcSlave _slave)
        {
            if (_slave.MdpData.SlotModulePairs.Count > 1)
            {
                for (int i = 0; i < _slave.PdosData.InputPdos.Count; i++)
                {
                    EcSlaveCfgPdo.Pdo pdo = _slave.PdosData.InputPdos[i];
                    // The entries are copied first so that removing them does not shift the list
                    // being iterated.
                    List<EcSlaveCfgPdo.PdoEntry> entrys = new List<EcSlaveCfgPdo.PdoEntry>();
                    for (int j = 0; j < pdo.PdoEntries.Count; j++)
                    {
                        entrys.Add(pdo.PdoEntries[j]);
                    }
                    for (int j = 0; j < entrys.Count; j++)
                    {
                        pdo.PdoEntries.Remove(entrys[j]);
                    }

                    _slave.PdosData.ChangeAssignment(pdo, false, false);
                }
                for (int i = 0; i < _slave.PdosData.OutputPdos.Count; i++)
                {
                    EcSlaveCfgPdo.Pdo pdo = _slave.PdosData.OutputPdos[i];
                    List<EcSlaveCfgPdo.PdoEntry> entrys = new List<EcSlaveCfgPdo.PdoEntry>();
                    for (int j = 0; j < pdo.PdoEntries.Count; j++)
                    {
                        entrys.Add(pdo.PdoEntries[j]);
                    }
                    for (int j = 0; j < entrys.Count; j++)                    
                    {
                        pdo.PdoEntries.Remove(entrys[j]);
                    }

                    _slave.PdosData.ChangeAssignment(pdo, false, false);
                }
            }

            return true;
        }

        /// <summary>
        /// Turns a module ordinal into a position in the PDO list, counting only PDOs on sync
        /// manager 3 for Tx or 2 for Rx. For example, with InputPdos on Sm 3, 2, 3, moduleNo 1
        /// gives position 2. When there is no match, or the filter is neither Tx nor Rx, the result
        /// is 0, the same as the first PDO.
        /// </summary>
        private int GetPdoSlotNo(EcSlave _slave, int moduleNo, OdFilter _filter)
        {
            int result = 0;

            if (_filter == OdFilter.Tx)
            {
                int n1 = 0;
                for (int i = 0; i < _slave.PdosData.InputPdos.Count; i++)
                {
                    EcSlaveCfgPdo.Pdo pdo = _slave.PdosData.InputPdos[i];
                    uint? sm = pdo.Sm;
                    if (sm == 3 && sm != null)
                    {
                        if (moduleNo == n1)
                        {
                            result = i;
                            break;
                        }
                        ++n1;
                    }
                }
            }
            else if (_filter == OdFilter.Rx)
            {
                int n1 = 0;
                for (int i = 0; i < _slave.PdosData.OutputPdos.Count; i++)
                {
                    EcSlaveCfgPdo.Pdo pdo = _slave.PdosData.OutputPdos[i];
                    uint? sm = pdo.Sm;
                    if (sm == 2 && sm != null)
                    {
                        if (moduleNo == n1)
                        {
                            result = i;
                            break;
                        }
                        ++n1;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Only appends descriptions to _SlavePDOInfos and does not change the slave. It returns
        /// false for Tx and Rx, including after adding items, and true for any other filter, which
        /// adds nothing.
        /// </summary>
        public bool GeneratePdoMapInfos(EcSlave _slave, OdFilter _filter, uint pdoIndex, uint pdoSubIndex, string pdoDataType, string name, uint bitLen)
        {
            bool result = false;

            if (_filter == OdFilter.Tx)
            {
                int moduleNo = 0;
                uint k = 0;
                // One description is made per slot/module pair, and the index offset k grows by
                // 0x800 for each description added. For example, 0x6041 yields 0x6041, 0x6841,
                // 0x7041 for three pairs.
                if (_slave.MdpData.SlotModulePairs.Count > 0)
                {
                    for (int i = 0; i < _slave.MdpData.SlotModulePairs.Count; ++i)
                    {
                        EcSlaveCfgMdp.SlotModule smItem = _slave.MdpData.SlotModulePairs[i];

                        EtherCATSlavePDOInfo pdoInfo = new EtherCATSlavePDOInfo();
                        pdoInfo.Filter = (int)_filter;
                        pdoInfo.PdoIndex = pdoIndex + k;
                        pdoInfo.PdoSubIndex = pdoSubIndex;
                        pdoInfo.PdoDataType = pdoDataType;
                        pdoInfo.PdoName = name;
                        pdoInfo.PdoBitLen = bitLen;
                        pdoInfo.PdoSlotNo = GetPdoSlotNo(_slave, i, _filter);
                        // With a base index of 0x6061, any pair whose PDO position resolves to 1
                        // is skipped. Because k does not grow on a skip, the next pair takes the
                        // offset the skipped one would have used.
                        if (pdoInfo.PdoSlotNo == 1 && pdoIndex == 0x6061)
                            continue;

                        this._SlavePDOInfos.Add(pdoInfo);
                        ++moduleNo;
                        k += 0x800;
                    }
                }
                else
                {
                    // Without pairs, a single description with the unshifted index is made for the
                    // first sync-manager-3 PDO.
                    EtherCATSlavePDOInfo pdoInfo = new EtherCATSlavePDOInfo();
                    pdoInfo.Filter = (int)_filter;
                    pdoInfo.PdoIndex = pdoIndex + k;
                    pdoInfo.PdoSubIndex = pdoSubIndex;
                    pdoInfo.PdoDataType = pdoDataType;
                    pdoInfo.PdoName = name;
                    pdoInfo.PdoBitLen = bitLen;
                    pdoInfo.PdoSlotNo = GetPdoSlotNo(_slave, 0, _filter);

                    // This early return gives false and adds nothing.
                    if (pdoInfo.PdoSlotNo == 1 && pdoIndex == 0x6061)
                        return result;

                    this._SlavePDOInfos.Add(pdoInfo);
                }
            }
            else if (_filter == OdFilter.Rx)
            {
                int moduleNo = 0;
                uint k = 0;
                if (_slave.MdpData.SlotModulePairs.Count > 0)
                {
                    for (int i = 0; i < _slave.MdpData.SlotModulePairs.Count; ++i)
                    {
                        EcSlaveCfgMdp.SlotModule smItem = _slave.MdpData.SlotModulePairs[i];

                        EtherCATSlavePDOInfo pdoInfo = new EtherCATSlavePDOInfo();
                        pdoInfo.Filter = (int)_filter;
                        pdoInfo.PdoIndex = pdoIndex + k;
                        pdoInfo.PdoSubIndex = pdoSubIndex;
                        pdoInfo.PdoDataType = pdoDataType;
                        pdoInfo.PdoName = name;
                        pdoInfo.PdoBitLen = bitLen;
                        pdoInfo.PdoSlotNo = GetPdoSlotNo(_slave, i, _filter);
                        // Same rule as the Tx branch, but for the base index 0x6060.
                        if (pdoInfo.PdoSlotNo == 1 && pdoIndex == 0x6060)
                            continue;

                        this._SlavePDOInfos.Add(pdoInfo);
                        ++moduleNo;
                        k += 0x800;
                    }
                }
                else
                {
                    EtherCATSlavePDOInfo pdoInfo = new EtherCATSlavePDOInfo();
                    pdoInfo.Filter = (int)_filter;
                    pdoInfo.PdoIndex = pdoIndex;
                    pdoInfo.PdoSubIndex = pdoSubIndex;
                    pdoInfo.PdoDataType = pdoDataType;
                    pdoInfo.PdoName = name;
                    pdoInfo.PdoBitLen = bitLen;
                    pdoInfo.PdoSlotNo = GetPdoSlotNo(_slave, 0, _filter);

                    // Without pairs only this Rx branch adds extra per-axis descriptions; the Tx
                    // branch above does not.
                    if (!(pdoInfo.PdoSlotNo == 1 && pdoIndex == 0x6060))
                    {
                        this._SlavePDOInfos.Add(pdoInfo);
                    }

                    // The axis count comes from the slave information loaded in InitContext.
                    // Slaves without an entry, or that are not servo or stepper drivers, stop
                    // after the single description.
                    EtherCATSlaveInfo isci = this.SlaveConfig.SlaveInfos.GetItem(this, _slave);
                    if (isci != null && (isci.DeviceType == EtherCATDeviceTypes.ServoDriver || isci.DeviceType == EtherCATDeviceTypes.StepDriver))
                    {
                        if (isci.AxisNum > 1)
                        {
                            k += 0x800;
                            // For axis i the index is the base plus i times 0x800. For example,
                            // 0x6040 with AxisNum 3 gives 0x6840 and 0x7040, and each uses the
                            // i-th sync-manager-2 PDO.
                            for (int i = 1; i < isci.AxisNum; ++i)
                            {
                                EtherCATSlavePDOInfo pdoInfoNNN = new EtherCATSlavePDOInfo();
                                pdoInfoNNN.Filter = (int)_filter;
                                pdoInfoNNN.PdoIndex = pdoIndex + (uint)i * k;
                                pdoInfoNNN.PdoSubIndex = pdoSubIndex;
                                pdoInfoNNN.PdoDataType = pdoDataType;
                                pdoInfoNNN.PdoName = name;
                                pdoInfoNNN.PdoBitLen = bitLen;
                                pdoInfoNNN.PdoSlotNo = GetPdoSlotNo(_slave, i, _filter);

                                // A position of 0 is skipped. GetPdoSlotNo returns 0 both for the
                                // first PDO and when there are fewer matching PDOs than axes.
                                if (pdoInfoNNN.PdoSlotNo == 0)
                                    continue;

                                if (pdoInfoNNN.PdoSlotNo == 1 && pdoIndex == 0x6060 + (i * k))
                                    continue;

                                this._SlavePDOInfos.Add(pdoInfoNNN);
                            }
                        }
                    }
                }
            }
            else
            {
                return true;
            }

            return result;
        }

        /// <summary>
        /// Returns true when the entry should be excluded. None and Master keep every entry. TxRx
        /// needs at least one PDO flag, and Rx and Tx need their own flag. ReadOnly and WriteOnly
        /// keep only entries that carry one of the three flags listed for them.
        /// </summary>
        private bool FilterEntry(EcSlaveCfgCoe.OdSubEntry entry, OdFilter _Filter)
        {
            if (_Filter != OdFilter.None)
            {
                if (_Filter == OdFilter.TxRx)
                {
                    if (!entry.Flags.Contains(EcEniSlaveCoe.ECoeOdFlags.Rxpdo) &&
                        !entry.Flags.Contains(EcEniSlaveCoe.ECoeOdFlags.Txpdo))
                        return true;
                }
                else if (_Filter == OdFilter.Rx)
                {
                    if (!entry.Flags.Contains(EcEniSlaveCoe.ECoeOdFlags.Rxpdo))
                        return true;
                }
                else if (_Filter == OdFilter.Tx)
                {
                    if (!entry.Flags.Contains(EcEniSlaveCoe.ECoeOdFlags.Txpdo))
                        return true;
                }
                else if (_Filter == OdFilter.ReadOnly)
                {
                    if (entry.Flags.Contains(EcEniSlaveCoe.ECoeOdFlags.Variable) ||
                        entry.Flags.Contains(EcEniSlaveCoe.ECoeOdFlags.RxpdoVariable) ||
                        entry.Flags.Contains(EcEniSlaveCoe.ECoeOdFlags.RxpdoTxpdoVariable)
                        )
                        return false;
                    else
                        return true;
                }
                else if (_Filter == OdFilter.WriteOnly)
                {
                    if (entry.Flags.Contains(EcEniSlaveCoe.ECoeOdFlags.TxpdoVariable) ||
                        entry.Flags.Contains(EcEniSlaveCoe.ECoeOdFlags.TxpdoRxpdoVariable) ||
                        entry.Flags.Contains(EcEniSlaveCoe.ECoeOdFlags.RxpdoTxpdoWriteVariable)
                        )
                        return false;
                    else
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Looks only at the first object-dictionary entry whose index matches, because of the
        /// break. Returns true if any subentry there has the given subindex and passes FilterEntry.
        /// A missing index, or a missing subindex, gives false. pdoDataType is not compared.
        /// </summary>
        public bool IsOdExcist(EcSlave _slave, OdFilter _filter, uint pdoIndex, uint subIndex, string pdoDataType)
        {
            bool result = false;

            bool b1 = false;
            for (int i = 0; i < _slave.CoeData.OdEntries.Count; i++)
            {
                EcSlaveCfgCoe.OdEntry entry = _slave.CoeData.OdEntries[i];

                if (entry.Index == pdoIndex)
                {
                    for (int j = 0; j < entry.SubEntries.Count; j++)
                    {
                        EcSlaveCfgCoe.OdSubEntry subentry = entry.SubEntries[j];

                        if (subentry.SubIndex == subIndex)
                        {
                            if (!FilterEntry(subentry, _filter))
                            {
                                b1 = true;
                            }
                        }
                    }
                    break;
                }
            }

            if (b1)
            {
                result = true;
            }

            return result;
        }


        /// <summary>
        /// Processes the master's slaves in list order. Each slave is rescanned for modules,
        /// addressed from 1001 upward and renamed, for example "Slave_1001 [type]" for the first.
        /// Then three Rx and four Tx descriptions are built. Afterwards the device map is rebuilt
        /// from scratch. Requires a master, a loaded SlaveConfig and a solution.
        /// </summary>
        public void UpdateAddress()
        {
            EcDevice dev = Device;

            // 更新设备地址
            for ( int i = 0; i < dev.Slaves.Count; i++ )
            {
                EcSlave slave = dev.Slaves[i];

                bool scan = dev.ScanModulesAndUpdate(slave);

                slave.Address = (uint)(1001 + i);
                slave.Name = string.Format("Slave_{0} [{1}]", slave.Address, slave.Type);

                // Cleared per slave, so the AddPdo loop below sees only this slave's descriptions.
                this._SlavePDOInfos.Clear();
                GeneratePdoMapInfos(slave, OdFilter.Rx, 0x6040, 0, "UINT", "Control word", 16);
                GeneratePdoMapInfos(slave, OdFilter.Rx, 0x6060, 0, "SINT", "Modes of operation", 8);
                GeneratePdoMapInfos(slave, OdFilter.Rx, 0x607A, 0, "DINT", "Profile target position", 32);
                GeneratePdoMapInfos(slave, OdFilter.Tx, 0x6041, 0, "UINT", "Status word", 16);
                GeneratePdoMapInfos(slave, OdFilter.Tx, 0x6061, 0, "USINT", "Modes of operation display", 8);
                GeneratePdoMapInfos(slave, OdFilter.Tx, 0x6064, 0, "DINT", "Actual motor position", 32);
                GeneratePdoMapInfos(slave, OdFilter.Tx, 0x60FD, 0, "UDINT", "Digital inputs", 32);
                EtherCATSlaveInfo isci = this.SlaveConfig.SlaveInfos.GetItem(this, slave);
                if (isci != null)
                {
                    if (isci.DeviceType == EtherCATDeviceTypes.ServoDriver || isci.DeviceType == EtherCATDeviceTypes.StepDriver)
                    {
                        // For multi-module drivers the PDO assignment is emptied first, so it is
                        // rebuilt only from the descriptions built above.
                        ClearSlotModulePairsPDOAssignment(slave);

                        for (int j = 0; j < this._SlavePDOInfos.Count; ++j)
                        {
                            EtherCATSlavePDOInfo pdo = _SlavePDOInfos[j];
                            // PdoSlotNo, the position found by GetPdoSlotNo, is passed as AddPdo's
                            // moduleNo, and no byte swapping is applied.
                            AddPdo(slave, (EtherCATContext.OdFilter)pdo.Filter, pdo.PdoIndex, pdo.PdoSubIndex, pdo.PdoDataType, pdo.PdoName, pdo.PdoBitLen, EcSlaveCfgPdo.ESwapDataType.None, pdo.PdoSlotNo, pdo.PdoListNo);
                        }
                    }

                    // Runs for every configured slave of this type, whatever its device type,
                    // after any automatic mapping, and removes its Rx entries with index 0x60B2.
                    if (slave.Type == "CD02")
                    {
                        DeletePdoPdoEntry(slave, OdFilter.Rx, 0x60B2);
                    }
                }
                else
                {
                    // These two types are skipped without a prompt. Their address and name are
                    // already updated, but their PDOs are left unchanged.
                    if (slave.Type == "BNI ECT-507-005-Z040" || slave.Type == "BNI ECT-508-105-Z015")
                        continue;

                    string s = "从站" + slave.Name + "信息未配置,无法自动映射轴或IO!";
                    // A modal message box appears for each unconfigured slave, so this loop needs
                    // the UI thread and waits for the user.
                    MessageBox.Show(s, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    continue; 
                }
            }

            // 更新映射信息
            EtherCATDeviceMap map = this.Config.DeviceMap;
            // The three maps are emptied, then local entries are added to them before From fills
            // in entries from the slaves.
            map.AxisMap.Clear();
            map.IOInMap.Clear();
            map.IOOutMap.Clear();

            AddLocalMap();
            this.Config.DeviceMap.From(this, dev);
        }

        /// <summary>
        /// Follows the same steps as UpdateAddress, with two differences. Every unconfigured slave
        /// triggers the prompt, with no exempt types. The bus slave information array is handed to
        /// From_EX to build the map.
        /// </summary>
        public void UpdateAddress_ex( _EC_T_BUS_SLAVE_INFO_EX[] infos )
        {
            EcDevice dev = Device;

            // 更新设备地址
            for ( int i = 0; i < dev.Slaves.Count; i++ )
            {
                EcSlave slave = dev.Slaves[i];

                bool scan = dev.ScanModulesAndUpdate( slave );

                slave.Address = (uint)(1001 + i);
                slave.Name = string.Format( "Slave_{0} [{1}]", slave.Address, slave.Type );

                this._SlavePDOInfos.Clear();
                GeneratePdoMapInfos( slave, OdFilter.Rx, 0x6040, 0, "UINT", "Control word", 16 );
                GeneratePdoMapInfos( slave, OdFilter.Rx, 0x6060, 0, "SINT", "Modes of operation", 8 );
                GeneratePdoMapInfos( slave, OdFilter.Rx, 0x607A, 0, "DINT", "Profile target position", 32 );
                GeneratePdoMapInfos( slave, OdFilter.Tx, 0x6041, 0, "UINT", "Status word", 16 );
                GeneratePdoMapInfos( slave, OdFilter.Tx, 0x6061, 0, "USINT", "Modes of operation display", 8 );
                GeneratePdoMapInfos( slave, OdFilter.Tx, 0x6064, 0, "DINT", "Actual motor position", 32 );
                GeneratePdoMapInfos( slave, OdFilter.Tx, 0x60FD, 0, "UDINT", "Digital inputs", 32 );
                EtherCATSlaveInfo isci = this.SlaveConfig.SlaveInfos.GetItem( this, slave );
                if ( isci != null )
                {
                    if ( isci.DeviceType == EtherCATDeviceTypes.ServoDriver || isci.DeviceType == EtherCATDeviceTypes.StepDriver )
                    {
                        ClearSlotModulePairsPDOAssignment( slave );

                        for ( int j = 0; j < this._SlavePDOInfos.Count; ++j )
                        {
                            EtherCATSlavePDOInfo pdo = _SlavePDOInfos[j];
                            AddPdo( slave, (EtherCATContext.OdFilter)pdo.Filter, pdo.PdoIndex, pdo.PdoSubIndex, pdo.PdoDataType, pdo.PdoName, pdo.PdoBitLen, EcSlaveCfgPdo.ESwapDataType.None, pdo.PdoSlotNo, pdo.PdoListNo );
                        }
                    }

                    if ( slave.Type == "CD02" )
                    {
                        DeletePdoPdoEntry( slave, OdFilter.Rx, 0x60B2 );
                    }
                }
                else
                {
                    string s = "从站" + slave.Name + "信息未配置,无法自动映射轴或IO!";
                    MessageBox.Show( s, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information );
                    continue;
                }
            }

            // 更新映射信息
            EtherCATDeviceMap map = this.Config.DeviceMap;
            map.AxisMap.Clear();
            map.IOInMap.Clear();
            map.IOOutMap.Clear();

            AddLocalMap();
            this.Config.DeviceMap.From_EX( this, dev, infos );
        }

        /// <summary>
        /// 更新默认配置，仅在解决方案创建时调用，主站配置信息有变化时也得调用
        /// </summary>
        public void UpdateDefault()
        {
            // Applies the per-slave defaults below to every slave of the master. A master must
            // exist.
            EcDevice dev = Device;

            // 更新默认配置
            for ( int i = 0; i < dev.Slaves.Count; i++ )
            {
                EcSlave slave = dev.Slaves[i];
                UpdateDefault( slave );
            }
        }

        /// <summary>
        /// 更新并写入从站参数默认值
        /// </summary>
        public void UpdateDefault( EcSlave slave )
        {
            // Only slaves with this vendor ID get the op-mode change. If the current op mode's
            // name does not contain "DC" (case-insensitive), the first op mode that is not
            // user-defined and has "DC" in its name is selected and written. A null or unnamed
            // current mode, or no candidate with "DC", leaves it unchanged.
            if ( slave.VendorId == 0x0000066F )
            {
                EcSlaveCfgDc.OpModeEntry selOpMode = slave.DcData.Settings.OpMode;
                if ( selOpMode != null && !string.IsNullOrEmpty( selOpMode.Name ) )
                {
                    if ( selOpMode.Name.IndexOf( "DC", StringComparison.CurrentCultureIgnoreCase ) < 0 )
                    {
                        foreach ( EcSlaveCfgDc.OpModeEntry om in slave.DcData.OpModes )
                        {
                            if ( om.IsUserDefined )
                            {
                                continue;
                            }

                            if ( om.Name.IndexOf( "DC", StringComparison.CurrentCultureIgnoreCase ) >= 0 )
                            {
                                // 仅当OpMode存在DC项时进行设置
                                slave.DcData.Settings.OpMode = om;
                                slave.DcData.Write( slave.DcData.Settings, false );
                                break;
                            }
                        }
                    }
                }
            }

            // 设置邮箱轮询时间
            slave.SettingsData.Settings.MailboxPollingPeriod = 3;
            // The mailbox polling period of 3 is set on every slave, whatever its vendor, and the
            // settings are then written back.
            slave.SettingsData.Write( slave.SettingsData.Settings, false );
        }

        /// <summary>
        /// Public entry points for other classes, because the On... raisers are protected.
        /// </summary>
        public void OutputError(string msg)
        {
            OnErrorOutput( msg );
        }

        public void OutputMessage(string msg)
        {
            OnMessageOutput( msg );
        }

        public event EventHandler ErrorOutput;

        protected void OnErrorOutput(string msg)
        {
            // The delegate is copied before the null test, so a handler removed between the test
            // and the call cannot cause a null invocation. Subscribers receive a null sender.
            EventHandler handler = ErrorOutput;
            if ( handler != null )
            {
                handler( null, new OutputEventArgs( msg ) );
            }
        }

        public event EventHandler MessageOutput;

        protected void OnMessageOutput(string msg)
        {
            EventHandler handler = MessageOutput;
            if ( handler != null )
            {
                handler( null, new OutputEventArgs( msg ) );
            }
        }

        public event EventHandler AxisIONumChanged;

        /// <summary>
        /// Internal raiser; both sender and args are null, so handlers can only learn that a change
        /// happened.
        /// </summary>
        internal void OnAxisIONumChanged()
        {
            EventHandler handler = AxisIONumChanged;
            if ( handler != null )
            {
                handler( null, null );
            }
        }

        public event EventHandler SlaveChanged;

        internal void OnSlaveChanged()
        {
            EventHandler handler = SlaveChanged;
            if ( handler != null )
            {
                handler( null, null );
            }
        }

        public bool LoadDefaultSolution()
        {
            // The default solution lives at StartupPath\config\<motion name>\device\ethercat. A
            // missing folder returns false, which InitContext takes as the cue to create a new
            // solution.
            string path = Path.Combine( Application.StartupPath, "config", _Motion.Name, "device", "ethercat" );

            if ( !Directory.Exists( path ) )
            {
                return false;
            }

            return LoadSolution( path );
        }

        public bool NewDefaultSolution()
        {
            // The folder is created first, and the solution is created in it directly, with no
            // extra subfolder.
            string path = Path.Combine( Application.StartupPath, "config", _Motion.Name, "device", "ethercat" );

            if ( !Directory.Exists( path ) )
            {
                Directory.CreateDirectory( path );
            }

            return NewSolution( path, false );
        }

        public bool SaveDefaultSolution()
        {
            // No existence check is made here; SaveSolution returns false only when no solution
            // exists.
            string path = Path.Combine( Application.StartupPath, "config", _Motion.Name, "device", "ethercat" );

            return SaveSolution( path, false );
        }

        public bool NewSolution( string path, bool newsubdir )
        {
            // A null result returns false and leaves _Solution null, so Config and AddLocalMap
            // cannot be used afterwards.
            _Solution = EtherCATSolution.New( path, newsubdir );
            if ( _Solution == null )
            {
                return false;
            }

            string etherCATDir = _Solution.EtherCATDir;

            // The solution has to exist before this point for EtherCATDir, and the app instance
            // must exist before ClearMaster and AddDefaultMaster. AddLocalMap also needs
            // _Solution.Config.
            InitAppInstance();

            // 新建项目
            string filename = Path.Combine( etherCATDir, "ethercat.ecc" );

            ClearMaster();             // 清空主站
            AddDefaultMaster();        // 新建默认主站
            AddLocalMap();             // 添加本地映射

            // The result of the save is ignored, so the method returns true even if writing
            // ethercat.ecc failed.
            SaveProject( filename );   // 存盘

            return true;
        }

        public bool LoadSolution( string path )
        {
            if ( !Directory.Exists( path ) )
                return false;

            _Solution = new EtherCATSolution();
            // The solution's own Load runs before the app instance is created. The project path it
            // sets is then opened. The result of OpenProject is ignored, so the method returns
            // true as long as the folder exists.
            _Solution.Load( this, path );

            InitAppInstance();

            // 加载项目
            OpenProject( _Solution.ProjectPath );
            // The map entries name their slaves by address; bind them to the slaves just loaded.
            Config.DeviceMap.Update( this );

            return true;
        }

        public bool SaveSolution( string path, bool newsubdir )
        {
            if ( _Solution == null )
                return false;

            // The project file is written to ProjectPath as the solution holds it after Save, and
            // the result of SaveProject is ignored.
            _Solution.Save( path, newsubdir );

            SaveProject( _Solution.ProjectPath );

            return true;
        }

        //导入方案
        public bool LoadSolution_ForImport( string path )
        {
            // path names a file inside the solution folder; the "ethercat" subfolder beside it is
            // loaded. Unlike LoadSolution, the device map is not rebound to the loaded slaves, and
            // the result of OpenProject is ignored.
            if ( !File.Exists( path ) )
                return false;
            string _path = Path.GetDirectoryName( path ); //solution dir
            string etherCATdir = Path.Combine( _path, "ethercat" );
            if ( !Directory.Exists( etherCATdir ) )
                return false;
            _Solution = new EtherCATSolution();
            _Solution.Load( this, etherCATdir );
            InitAppInstance();
            // 加载项目
            OpenProject( _Solution.ProjectPath );
            return true;
        }

        //导出方案
        public bool SaveSolution_ForExport( string path, bool newsubdir )
        {
            // Mirrors SaveSolution but uses the solution's export save, again ignoring whether the
            // project file was written.
            if ( _Solution == null )
                return false;
            _Solution.SaveForExport( path, newsubdir );
            SaveProject( _Solution.ProjectPath );
            return true;
        }
        public void AddLocalMap()
        {
            // Without a motion controller nothing is added. Items are appended without clearing;
            // UpdateAddress clears the maps before calling this.
            MotionControllerBase motion = _Motion;

            if ( motion == null )
                return;

            EtherCATDeviceMap devMap = _Solution.Config.DeviceMap;

            // One axis item is added per local axis, with sub-addresses 0 to n-1. For example, 4
            // local axes give sub-addresses 0, 1, 2, 3, each with no slave.
            for ( int i = 0; i < motion.AxisFeature.LocalAxisNum; i++ )
            {
                EtherCATDeviceAxisMap item = devMap.AxisMap.NewItem() as EtherCATDeviceAxisMap;
                item.MapType = DeviceMapTypes.Local;
                item.Slave = null;
                item.SubAddress = i;
                devMap.AxisMap.Add( item );
            }

            // All local inputs share a single item at sub-address 0 whose IONum is the full count.
            // The output block below works the same way, and a count of zero adds no item.
            if ( motion.IOFeature.LocalIOInNum > 0 )
            {
                EtherCATDeviceIOMap item = devMap.IOInMap.NewItem() as EtherCATDeviceIOMap;
                item.MapType = DeviceMapTypes.Local;
                item.Slave = null;
                item.SubAddress = 0;
                item.IONum = motion.IOFeature.LocalIOInNum;
                devMap.IOInMap.Add( item );
            }

            if ( motion.IOFeature.LocalIOOutNum > 0 )
            {
                EtherCATDeviceIOMap item = devMap.IOOutMap.NewItem() as EtherCATDeviceIOMap;
                item.MapType = DeviceMapTypes.Local;
                item.Slave = null;
                item.SubAddress = 0;
                item.IONum = motion.IOFeature.LocalIOOutNum;
                devMap.IOOutMap.Add( item );
            }
        }

        public void ShowConfigForm()
        {
            DockPanel dockPanel = MainForm.GetDockPanel();

            // The stored form is reused only while it is undisposed and still one of the dock
            // panel's contents. Otherwise a new form replaces the reference and is shown as a
            // document.
            if ( _ConfigForm != null && !_ConfigForm.IsDisposed )
            {
                for ( int i = 0; i < dockPanel.Contents.Count; i++ )
                {
                    if ( dockPanel.Contents[i] is EtherCATConfigForm )
                    {
                        EtherCATConfigForm form = dockPanel.Contents[i] as EtherCATConfigForm;
                        if ( form == _ConfigForm )
                        {
                            form.Activate();
                            return;
                        }
                    }
                }
            }

            EtherCATConfigForm newform = new EtherCATConfigForm( this );
            _ConfigForm = newform;
            _MainForm.ShowDocumentForm( newform );
        }

        public void CloseConfigForm()
        {
            DockPanel dockPanel = MainForm.GetDockPanel();

            // The stored form is closed only if it is still among the dock panel's contents. The
            // reference itself is kept, and its disposed state is checked next time.
            if ( _ConfigForm != null && !_ConfigForm.IsDisposed )
            {
                for ( int i = 0; i < dockPanel.Contents.Count; i++ )
                {
                    if ( dockPanel.Contents[i] is EtherCATConfigForm )
                    {
                        EtherCATConfigForm form = dockPanel.Contents[i] as EtherCATConfigForm;
                        if ( form == _ConfigForm )
                        {
                            form.Close();
                            return;
                        }
                    }
                }
            }
        }

        public void ShowDebugForm()
        {
            DockPanel dockPanel = MainForm.GetDockPanel();

            // Same reuse rule as ShowConfigForm. The debug form has no public property, so this
            // method is the only way to show it.
            if ( _DebugForm != null && !_DebugForm.IsDisposed )
            {
                for ( int i = 0; i < dockPanel.Contents.Count; i++ )
                {
                    if ( dockPanel.Contents[i] is EtherCATDebugForm )
                    {
                        EtherCATDebugForm form = dockPanel.Contents[i] as EtherCATDebugForm;
                        if ( form == _DebugForm )
                        {
                            form.Activate();
                            return;
                        }
                    }
                }
            }

            EtherCATDebugForm newform = new EtherCATDebugForm( this );
            _DebugForm = newform;
            _MainForm.ShowDocumentForm( newform );
        }

        public bool LoadSubXml()
        {
            string subName = "Balluff BNI ECT-5XX-X05-Z0XX ECS V3.1.2.xml";
            // Looks for one fixed ESI file under the application base folder's EtherCAT\ESI
            // directory. A missing file returns false. Otherwise the file is parsed and its module
            // nodes are selected. Malformed XML throws from Load instead of returning false.
            string subPath = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "EtherCAT", "ESI", subName );

            if ( !File.Exists( subPath ) )
                return false;
            System.Xml.XmlDocument mdDoc = new XmlDocument();
            mdDoc.Load( subPath );
            var node = mdDoc.SelectNodes( "/EtherCATInfo/Descriptions/Modules/Module" );

            return true;
        }
    }
}
