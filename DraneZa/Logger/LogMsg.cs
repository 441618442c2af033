using System;

namespace DraneZa.Logger
{
    /// <summary>
    /// Defines ADS status messages.
    /// </summary>
    public enum LogMsg
    {
        #region Information level message id definitions
        /// <summary>
        /// Ids are grouped by severity in ranges of one hundred: information from 4000, warnings
        /// from 4100, errors from 4200; each base value marks its range and is not a message
        /// itself.
        /// </summary>
        EInfBase = 4000,
        
        /// <summary>
        /// Members without an explicit value take the previous value plus one, so this is 4001 and
        /// the list continues 4002 to 4005.
        /// </summary>
        EInfStartup,                //< Startup of the application.
        EInfShutdown,               //< Shutdown of the application.
        EInfLoadedConfigFile,       //< A configfile was successfully loaded.
        EInfSavedConfigFile,        //< The current configfile was successfully stored.
        EInfSavedEniFile,           //< The current EtherCAT-Network-Information (ENI) file was successfully saved.
        /// <summary>
        /// Set explicitly to 4008, leaving 4006 and 4007 unassigned; the members after it continue
        /// from 4009. Inserting a member above here does not shift it, but inserting one below it
        /// shifts every later id.
        /// </summary>
        EInfConfigFileVersion = 4008, //< The found version in the configfile.
        EInfSavedPerfFile,          //< Creation of performance file succeeded.
        EInfEniErrorsSolved,        //< ENI warnings and errors could be solved.
        EInfUnableToHandleCoeOdObject,  //< The OD reference of this COE object could not be solved.
        EInfDatatypeNotFound,        //< COE base datatype name is unknown
        EInfUnableToHandleCoeOdType,    //< Unknown data type of reference OD object 
        EInfAllSlavesAreInOp,            //< All slaves are in OP
        EInfEthernetCableConnected,      //< Ethernet cable is connected to master 
        EInfMasterStateChanged,         //< Master state changed
        EInfScannedBus,                 //< Bus was scanned and all members are listed below 
        EInfSlaveRemoved,               //< Slave was removed from topology
        EInfSlaveAdded,                 //< Slave was added to topology
        EInfChangedTopology,            //< Topology was changed from : 
        /// <summary>
        /// This is 4021; the information range must stay below 4100, so at most 78 further implicit
        /// members fit before colliding with the warning base.
        /// </summary>
        EInfDuplicateEsiDeviceFound,    //< Skipped load of duplicate EsiDevice  
        #endregion

        #region Warning level message id definitions
        /// <summary>
        /// Starts the warning range; the following members count from 4101.
        /// </summary>
        EWrnBase = 4100,            

        /// <summary>
        /// Numbering is implicit, so adding or removing a member before 4121 changes the numeric
        /// ids of all later warnings, which matters wherever ids are stored or compared as numbers.
        /// </summary>
        EWrnImageLoadErr,           //< An error occured, while loading an image.
        EWrnLangManInvalidKey,      //< An attempt to access an entry with an invalid key was made at the LanguageManager.
        EWrnLangManInvalidId,       //< An attempt to access an entry with an invalid id was made at the LanguageManager.
        EWrnLangManDifferentIDs,    //< At a text string the text ID of the loaded XML does not match with the one that was created by compiling the source code
        EWrnLangManInvalidTextId,   //< At a text string the text ID of the loaded XML is not defined in the enum Win32StatusID.
        EWrnEsiDeviceGroupNotFound,  // < Group (specified in ENI-file) was not found
        EWrnProcessingExtModuleFailed,      //< The extension module prioritizer failed. Possible reasons: Entry with unknown ID, Not connected, No mailbox, or main state transition failed... 
        EWrnLoadingEsiFileFailed,           //< Failed to load an ESI-file into EcEngineer.
        EWrnAddingEsiFileFailed,            //< Failed to add an esi-file into EcEngineer.
        EWrnDeletingEsiFileFailed,          //< Failed to deleted an esi-file from EcEngineer.
        EWrnExportingEsiFileFailed,         //< Failed to export an esi-file from EcEngineer.
        EWrnBusMismatch,                    //< Topology in ENI does not match with bus topology of the connected Ethernet card.
        EWrnDuplicateOdObj,                 //< Object with same index but different name found in OD of slave
        EWrnAddingEsiReferenceFailed,       //< Adding a reference to a file failed.
        EWrnSlaveHasUnexpectedState,        //< Slave could not transit to state
        EWrnMdpScanFailed,                  //< Scanning of attached modules via MDP failed
        EWrnDeletingEmiFileFailed,          //< Failed to deleted an esi-file from EcEngineer.
        EWrnConfigFileFromOtherComputer,    //< Config file was generated from other computer
        EWrnPdoUploadFailed,                //< PDO upload failed  
        /// <summary>
        /// Fixed at 4121 so it keeps its id regardless of the members above; the implicit members
        /// before it end at 4119, leaving 4120 unassigned. Adding two or more members above would
        /// create a duplicate value, which the compiler allows silently.
        /// </summary>
        EWrnDcOversamplingNotSupported = 4121, //< Master does not support distributed clocks.
        EWrnEniImportCheckSettings,         //< ENI import. If ENI was exported by an other computer update memory path for ads bin files and patch automation interface.
        EWrnCoeOdDatatypeIsNotDeclared,     //< Datatype used in object dictionary of COE is not declared in datatypelist.
        EWrnParsingEsiFileFailed,           //< Failed to parse the esi-file.
        EWrnCoeOdBaseTypeNameIsNotDeclared, //< BaseType defined in object dictionrary of COE is not declared in datatypelist.
        EWrnDuplicateEsiDeviceInEsiFound,   //< Skipped load of duplicated EsiDeviceDescription from ESI-Files.
        EWrnEniImportCheckSlaves,           //< ENI import. 1-n slaves were not found in Ethercat topology. Either too many slaves were configured or too few connected
        EWrnInSyncMgrNotDef,                //< Sync manager for input is not defined for slave in xml 
        /// <summary>
        /// This is 4129; warnings must stay below 4200 to remain distinct from the error base.
        /// </summary>
        EWrnOutSyncMgrNotDef,               //< Sync manager for output is not defined for slave in xml
        EWrnLanguageKeyNotMatch,            //< The key of a language file does not match the requested language id.
        #endregion

        #region Error level message id definitions
        /// <summary>
        /// Starts the error range; the following members count from 4201.
        /// </summary>
        EErrBase = 4200,            

        EErrInternal,               //< An internal error occured - that should not have been happened.
        EErrSavingConfigFile,       //< Saving of ADS configfile failed.
        EErrLoadingConfigFile,      //< Loading of ADS configfile failed.
        EErrInCompatibleConfigFileVersion,  //< Configfile-version found but not supported.
        EErrNoEsiEntryFoundInCache,         //< No ESI entry was found.
        EErrLangManInvalidLanguages,        //< Invalid languages. The expected default language (defined by enum Languages::ELgUndefined) shall have the value zero. If there are more languages than zero it is an error.
        EErrFileNotFound,                   //< A file could not be found.
        EErrLangManInvalidLanguage,         //< A request to initialize an unknown language was made.
        EErrWritingEniFileFailed,           //< Failed to write an ENI file.
        EErrFailedToDetermineSlavePort,     //< Failed to get the slave port by calling GetSlavePort
        EErrNoMailboxInSyncMgrConfigured,   //< No slave with mailbox inputs
        EErrNoMailboxOutSyncMgrConfigured,  //< No slave with mailbox outputs
        EErrCreateAlignPdoUndefInSyncMgr,   //< Sync manager is not defined for inputs
        EErrCreateAlignPdoUndefOutSyncMgr,  //< Sync manager is not defined for outputs
        EErrMailBoxInSyncMgrNotDef,         //< Mailbox protocol requires inputs 
        EErrSyncMgrIdxOfFmmuIsOutOfBounds,
        /// <summary>
        /// Fixed at 4219; the implicit members above end at 4216, leaving 4217 and 4218 unassigned.
        /// Adding more than two members above would make an earlier name share this value.
        /// </summary>
        EErrInvalidSyncMgrConfig = 4219,    //< Invalid sync manager configruation
        EErrProcessingXMLSchemaFailed,      //< Processing XML schema failed.
        EErrCompilingXMLSchemaFailed,       //< Compiling XML schema failed.
        EErrReadingEsiFileFailed,           //< Failed to read an esi-file.
        EErrLoadingEsiFileCacheFailed,      //< Failed to load the cache of Esi - files from file system.
        EErrReadingEsiDirectoryFailed,      //< Failed to read the directory of Esi - files.
        EErrLrwActivatedForSlaveOfGroup,    //< A bad configuration of frames: A slave of a group activated a lrw command (Read or Write) of frame at data exchange.
        EErrConvertingImageFailed,          //< An image conversion error occured.
        EErrInvalidIpAddress,               //< Invalid IP address
        EErrEvalVersionExpired,             
        EErrNoEsiModuleFoundInCache,        //< Failed to find a valid ESI file and ESI device in cache
        EErrRestrictedVersionWithoutEniExport, //< Only ENI and PRG export functionality available
        EErrOverlappingOffsets,             //< Overlapping Offsets, when creating pdo alignment
        EErrSlavesWithSamePhyAddressFound,  //< Slaves with same physical address found.
        EErrMasterHasNoDcSupport,           //< Unable to get DC capabilities from master
        EErrVariableWithSameNameFound,      //< Variable with same name already existing on global resource level
        EErrCoeEmergency,                   //< CoE Emergency
        EErrParsingEniFileFailed,           //< Failed to parse the eni-file.
        EErrCopySlaveFailed,                //< Failed to copy slave
        EErrCreateMailboxTransferBufferFailed, //< Creation of mailbox transfer buffer failed
        EErrNotAllSlavesAreInOp,               //< Exception occurs if main state is not selected on all slaves.
        EErrEthernetCableNotConnected,         //< Exception occurs the ethernet cable (master) is disconnected
        EErrChangingTopologyFailed,             //< Changing the topology failed due to
        EErrProtocolIsNotSupportedFromMaster,   //< Protocol is not supported from master
        EErrSlavesWithSameNameFound,            //< Found slaves with equal names.
        /// <summary>
        /// This is 4250; enum parsing or ToString of a shared value returns one of the names, so
        /// keep the ranges free of overlaps.
        /// </summary>
        EErrSlavesWithSameStationAliasAddressFound, //< Found slaves with equal station alias addresses.
        #endregion
    }
}
