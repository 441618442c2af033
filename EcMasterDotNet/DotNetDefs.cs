using System;

namespace EcMasterDotNet
{
    unsafe public class DN_EC_T_INITRASPARAMS
    {
        /// <summary>
        /// The address bytes live in a reference-type array that stays null until it is assigned.
        /// Allocate it before filling it.
        /// </summary>
        public byte[] abyIpAddr;
        /// <summary>
        /// The ushort type limits the port to the range 0 to 65535.
        /// </summary>
        public ushort wPort;
    } /* DN_EC_T_INITRASPARAMS */

    /// <summary>Master init parameters</summary>
    unsafe public class DN_EC_T_INIT_MASTER_PARMS
    {

        /*-MEMBERS-----------------------------------------------------------*/
        public uint dwSignature;              /* [in]  pass DN_EC_MASTERINITPARMS_SIGNATURE: */
        public uint dwSize;                   /* [in]  pass sizeof(DN_EC_T_INIT_MASTER_PARMS) */
        public LINK_PARMS_WINPCAP oLinkParmsWinPcap;
        public LINK_PARMS_WINPCAP oLinkParmsWinPcapRed;
        /// <summary>
        /// The value is in microseconds. For example, 1000 gives a 1 ms cycle, and anything below
        /// 50 is out of range.
        /// </summary>
        public uint dwBusCycleTimeUsec;         /* [in]  bus cycle time [usec] >=50 Usec */
        public uint dwMaxBusSlaves;             /* [in]  maximum number of bus slaves [>=1]  */
        public uint dwMaxQueuedEthFrames;       /* [in]  Maximum number of ethernet frame in management queue */
        public uint dwMaxSlaveCmdPerFrame;      /* [in]  max number of EC_CMD_HEADER entries per LLRP                    */
        public uint dwMaxSentQueuedFramesPerCycle; /* [in]  max number of frames that are sent per cycle */
        public uint dwMaxSlavesProcessedPerCycle;  /* [in]  max number of slaves that are serviced mailbox wise in one cycle */
        /// <summary>
        /// Because the field is uint, the lower bound of 0 is already enforced by the type.
        /// </summary>
        public uint dwEcatCmdMaxRetries;        /* [in]  EtherCAT commands max retries [>=0]   */
        /// <summary>
        /// This must be at least 1, so zero is not a valid timeout even though the uint type allows
        /// it.
        /// </summary>
        public uint dwEcatCmdTimeout;           /* [in]  EtherCAT commands timeout [>=1]                  */
        public uint dwEoETimeout;               /* [in]  EoE message response timeout [ms] [>=0]          */
        public uint dwFoEBusyTimeout;           /* [in]  FoE timeout when receiving busy slave responses  */
        public bool bVLANEnable;                 /* [in]  enable VLAN support */
        /// <summary>
        /// The byte type can hold values up to 255, but only 0 to 7 are valid, so check the range
        /// before use.
        /// </summary>
        public byte byVLANPrio;                  /* [in]  VLAN priority [0...7] */
        /// <summary>
        /// The ushort type can hold values up to 0xFFFF, but only 0 to 0x0FFF are valid, so values
        /// from 0x1000 upward must be rejected by the caller.
        /// </summary>
        public ushort wVLANId;                   /* [in]  VLAN ID [0...0x0FFF] */
        public uint dwLogLevel;                 /* [in]  debug output level */
        public bool bLogToLinkLayer;            /* [in]  Log link layer activities */

    } /* DN_EC_T_INIT_MASTER_PARMS */
    
    /// <summary>Pass thru server start parameters</summary>
    unsafe public class DN_EC_T_PTS_SRV_START_PARMS
    {
        /// <summary>
        /// This array is null until assigned, just like the other byte and uint arrays in these
        /// records.
        /// </summary>
        public byte[] oIpAddr;
        public uint dwPtsThreadPriority;
        public ushort wPort;
        public ushort wReserved;        /* reserved, must be 0 */
    }

    /// <summary>CoE object directory entry description. Maps to C++ structure</summary>
    public class DN_EC_T_COE_ENTRYDESC
    {
        // key part
        public ushort wObIndex;              //EC_T_WORD
        /// <summary>
        /// The index and subindex together form the key of an entry. The subindex is one byte, so
        /// an object can have at most 256 entries, numbered 0 to 255.
        /// </summary>
        public byte byObSubIndex;            //EC_T_BYTE

        // specification part
        public byte byValueInfo;             //EC_T_BYTE
        public ushort wDataType;             //EC_T_WORD
        /// <summary>
        /// The length is given in bits, so the bytes needed are (wBitLen + 7) / 8. For example, 12
        /// bits needs 2 bytes and 32 bits needs 4 bytes.
        /// </summary>
        public ushort wBitLen;               //EC_T_WORD
        public byte byObAccess;              //EC_T_BYTE

        public bool bRxPdoMapping;           //EC_T_BOOL
        public bool bTxPdoMapping;           //EC_T_BOOL
        public bool bObCanBeUsedForBackup;   //EC_T_BOOL
        public bool bObCanBeUsedForSettings; //EC_T_BOOL
        public uint dwUnitType;               //EC_T_DWORD
        public string szObName;
    }

    /// <summary> CoE object directory description. Maps to C++ structure</summary>
    public class DN_EC_T_COE_OBDESC
    {
        // key part
        public ushort wObIndex;              //EC_T_WORD

        // specification part
        public ushort wDataType;             //EC_T_WORD
        public byte byObjCode;               //EC_T_BYTE
        public byte byObjCategory;           //EC_T_BYTE
        /// <summary>
        /// Being a byte, this caps the highest subindex at 255.
        /// </summary>
        public byte byMaxNumSubIndex;        //EC_T_BYTE

        /// <summary>
        /// The C# string carries its own length, and nothing here ties it to wObNameLen. Whoever
        /// fills the record must keep the two in step.
        /// </summary>
        public ushort wObNameLen;            //EC_T_WORD
        public string pchObName;
    }/* DN_EC_T_COE_OBDESC */

    /// <summary>CoE object 0x2002. Maps to C++ structure</summary>
    public class DN_EC_T_OBJ2002
    {
        public ushort wSubIndex0;
        public ushort wReserved;
        public uint dwCRC32ConfigCheckSum;
        public uint dwNumSlavesFound;
        public uint dwNumDCSlavesFound;
        public uint dwNumCfgSlaves;
        public uint dwNumMbxSlaves;
        /// <summary>
        /// These counters are uint and wrap from 4294967295 back to 0. Take differences by unsigned
        /// subtraction in an unchecked context. For example, a reading of 4294967290 followed by 5
        /// gives a difference of 11.
        /// </summary>
        public uint dwTXFrames;
        public uint dwRXFrames;
        public uint dwLostFrames;
        public uint dwCyclicFrames;
        public uint dwCyclicDatagrams;
        public uint dwAcyclicFrames;
        public uint dwAcyclicDatagrams;
        public uint dwClearCounters;

    } /* DN_EC_T_OBJ2002 */


    /// <summary>CoE object 0x2020. Maps to C++ structure</summary>
    public class DN_EC_T_OBJ2020
    {
        unsafe public ushort wSubIndex0;
        unsafe public uint dwApplicationVersion;
        unsafe public uint dwMasterVersion;
        unsafe public uint dwMaxSlavesProcessedPerCycle;
        unsafe public uint dwEcatCmdTimeout;
        unsafe public uint dwEcatCmdMaxRetries;
        unsafe public uint dwBusCycleTimeUsec;
        unsafe public uint dwEoeTimeout;
        unsafe public uint dwFoeBusyTimeout;
        unsafe public uint dwMaxQueuedEthFrames;
        unsafe public uint dwMaxSlaveCmdPerFrame;
        unsafe public uint dwReserved1;
        unsafe public uint dwReserved2;
        unsafe public uint dwStateChangeDebug;
        unsafe public string szDriverIdent;
        public bool bPollingModeActive;
        public bool bAllocSendFrameActive;

    } /* DN_EC_T_OBJ2020 */

    /// <summary>CoE object 8XXX. Maps to C++ structure</summary>
    public class DN_EC_T_OBJ8XXX
    {
        public ushort wSubIndex0;
        public ushort wFixedStationAddr; /* 0x8XX1 */
        public string szType;            /* 0x8XX2 */
        public string szName;            /* 0x8XX3 */
        public uint dwDeviceType;       /* 0x8XX4 */
        public uint dwVendorID;         /* 0x8XX5 */
        public uint dwProductCode;      /* 0x8XX6 */
        public uint dwRevision;         /* 0x8XX7 */
        public uint dwSerial;           /* 0x8XX8 */
        public ushort wMailboxOutSize;   /* 0x8XX9 */
        public ushort wMailboxInSize;    /* 0x8XXA */

    } /* DN_EC_T_OBJ8XXX */

    /// <summary>CoE object AXXX. Maps to C++ structure</summary>
    public class DN_EC_T_OBJAXXX
    {
        public ushort wSubIndex0;
        public ushort wALStatus;
        public ushort wALControl;

    } /* DN_EC_T_OBJAXXX */

    /// <summary>Junction Red change descriptor. Maps to C++ structure</summary>
    public class DN_EC_T_JUNCTION_RED_CHANGE_DESC
    {
        /// <summary>
        /// This is a class-typed field, so it stays null until a DN_EC_T_SLAVE_PROP instance is
        /// assigned.
        /// </summary>
        public DN_EC_T_SLAVE_PROP SlaveProp;
        public bool bLineBreak;

    } /* DN_EC_T_JUNCTION_RED_CHANGE_DESC */

    /// <summary>Command response structure. Maps to C++ structure</summary>
    public class DN_EC_T_RAWCMDRESPONSE_NTFY_DESC
    {
        public uint dwInvokeId;
        public uint dwResult;
        public uint dwWkc;
        public uint dwCmdIdx;
        public uint dwAddr;
        /// <summary>
        /// This length is stored apart from pbyData, so a reader should not assume it matches
        /// pbyData.Length.
        /// </summary>
        public uint dwLength;
        /// <summary>
        /// The buffer is null until assigned, so check it before reading dwLength bytes from it.
        /// </summary>
        public byte[] pbyData;
    } /* DN_EC_T_RAWCMDRESPONSE_NTFY_DESC */

    /// <summary>Tx Pdo notification descriptor. Maps to C++ structure</summary>
    public class DN_EC_T_TX_PDO_NTFY_DESC
    {
        /// <summary>
        /// This is declared as uint even though the name suggests a word, so use the declared width
        /// when copying it.
        /// </summary>
        public uint wPhysAddr;
        public uint dwNumber;
        /// <summary>
        /// This is also declared as uint, so lengths beyond 65535 fit in the field.
        /// </summary>
        public uint wLen;
        public byte[] pbyData;

    } /* DN_EC_T_TX_PDO_NTFY_DESC */

    /// <summary>Slave statistics description. Maps to C++ structure</summary>
    public class DN_EC_T_SLVSTATISTICS_DESC
    {        
        /// <summary>
        /// This holds one entry per port, A to D, starting with port A at index 0. The array is
        /// null until the caller allocates it, and nothing here fixes its length.
        /// </summary>
        public ushort[] wRxErrorCounter;    /* PortA-D (1/2: invalid, 3/4: local problem) */
        /// <summary>
        /// Each element is a byte, so every per-port counter saturates or wraps at 255.
        /// </summary>
        public byte[] byFwdRxErrorCounter;      /* forwarded rx errors PortA-D */
        public byte byEcatProcUnitErrorCounter; /* local problem */
        public byte byPDIErrorCounter;          /* local problem */
        public ushort wAlStatusCode;        /* AL Status field (if Register 0x134,EscReg_State contains Err-Flag) */
        public byte[] byLostLinkCounter;        /* PortA-D (>TransientCounterLimit: bus coupler lost other slaves) */

    } /* DN_EC_T_SLVSTATISTICS_DESC */


    /// <summary>Configured slave info description. Maps to C++ structure</summary>
    public class DN_EC_T_CFG_SLAVE_INFO
    {
        public uint   dwSlaveId;
        public string abyDeviceName;
        /// <summary>
        /// Zero places the slave in the standard group. Any value from 1 upward names an HC group,
        /// and this pairs with bIsHCGroupPresent.
        /// </summary>
        public uint   dwHCGroupIdx;      /* specifies the slave's HCGroupId (0: Standard group, no HC, 1..n HC group)*/
        public bool   bIsPresent;
        public bool bIsHCGroupPresent;
        #region CheckInitCmdsAlways
        public uint dwVendorId;
        public uint dwProductCode;
        public uint dwRevisionNumber;
        public uint dwSerialNumber;
        #endregion CheckInitCmdsAlways
        public ushort wStationAddress;
        public ushort wAutoIncAddress;
        public uint dwPdOffsIn;                     /* Process Data Input  Bit offset  (from %O) */
        public uint dwPdSizeIn;                     /* Process Data Input  Bit length  */
        /// <summary>
        /// The input offset is counted in bits, so the byte is the offset divided by 8 and the bit
        /// is the remainder. For example, offset 83 is byte 10, bit 3. The output offset has no
        /// unit stated, so do not assume it is in bits.
        /// </summary>
        public uint dwPdOffsOut;                    /* Process Data Output Offset      (from %I) */
        public uint dwPdSizeOut;                    /* Process Data Output Size        (from %I) */

        /// <summary>
        /// Channel 1 uses the unsuffixed fields above. Channels 2 to 4 repeat the same offset and
        /// size quadruple with suffixes 2, 3 and 4.
        /// </summary>
        public uint dwPdOffsIn2;            /* Channel 2 input process data */
        public uint dwPdSizeIn2;
        public uint dwPdOffsOut2;
        public uint dwPdSizeOut2;
        public uint dwPdOffsIn3;            /* Channel 3 input process data */
        public uint dwPdSizeIn3;
        public uint dwPdOffsOut3;
        public uint dwPdSizeOut3;
        public uint dwPdOffsIn4;            /* Channel 4 input process data */
        public uint dwPdSizeIn4;
        public uint dwPdOffsOut4;
        public uint dwPdSizeOut4;

        public uint dwMbxSupportedProtocols;
        public uint dwMbxOutSize;
        public uint dwMbxInSize;
        public uint dwMbxOutSize2;
        public uint dwMbxInSize2;
        public bool bDcSupport;         /* Slave supports DC feature */

        public ushort wNumProcessVarsInp;     /* Process data input  number of PVs */
        public ushort wNumProcessVarsOutp;    /* Process data output number of PVs */

        public ushort wPrevStationAddress;    /* Station address of preceding slave */
        public ushort wPrevPort;              /* Port of preceding slave */

        /* to identify the slave */
        public ushort wIdentifyAdo;           /* AutoIncAddress of identification slave. Used along with wIdentifyData (typically a EC_T_WORD product code). Both = 0 if not used */
        public ushort wIdentifyData;          /* used to identify the slave, typically the product code. Used along with wIdentifyAdo, 0 if not used. */
        /// <summary>
        /// This field shares its byte width with byPortDescriptor in the other slave records, so a
        /// value copies across unchanged.
        /// </summary>
        public byte byPortDescriptor;       /* Port descriptor for this slave @ref EC_PORTDESC_AVAILABLE */

        /* reserved space for future extensions w/o ABI changes */
        public byte[] abyReserved;
        public uint[] adwReserved;

    } /* DN_EC_T_CFG_SLAVE_INFO */

    /// <summary>Bus slave info description. Maps to C++ structure</summary>
    public class DN_EC_T_BUS_SLAVE_INFO
    {
        public uint    dwSlaveId;
        /// <summary>
        /// This holds one slave ID per port, and the array is null until allocated.
        /// </summary>
        public uint[]  adwPortSlaveIds;
        public ushort  wPortState;

        public ushort wAutoIncAddress;

        public bool   bDcSupport;
        public bool   bDc64Support;
        public uint dwVendorId;
        public uint dwProductCode;
        public uint dwRevisionNumber;
        public uint dwSerialNumber;
        public byte byESCType;                      // ESC Type read from ESC Register (0x0000)
        public byte byESCRevision;                  // ESC Revision read from ESC Register (0x0001)
        public ushort wESCBuild;                    // ESC Build read from ESC Register (0x0002)
        public byte byPortDescriptor;               // info about available ports
        public byte byReserved;                     // only for alignment
        public ushort wFeaturesSupported;           // Features Supported read from ESC Register (0x0008)
        public ushort wStationAddress;
        public ushort wAliasAddress;
        public ushort wAlStatus;                    // AL Status register (0x0130)
        public ushort wAlStatusCode;                // AL Status Code register (0x0134) if Error is set in wAlStatus
        public uint   dwSystemTimeDifference;        // forward system time difference measured with Control Loop Control Unit below slave (0x092C)
        public ushort wMbxSupportedProtocols;       // Supported Mailbox Protocols by this slave
        public ushort wDlStatus;                    // DL Status register (0x0110)
        public ushort wPrevPort;
        public ushort wIdentifyData;
        /* reserved space for future extensions w/o ABI changes */
        public uint[] adwReserved;
    } /* DN_EC_T_BUS_SLAVE_INFO */

    public class DN_EC_T_TRACE_DATA_INFO
    {
        public byte[] pbyData;
        public uint dwOffset;
        /// <summary>
        /// The size is a ushort, so one trace entry can describe at most 65535 bytes.
        /// </summary>
        public ushort wSize;
    } /* DN_EC_T_TRACE_DATA_INFO */

    unsafe public class DN_EC_T_DC_CONFIGURE
    {
        public uint dwClntId;
        public uint dwTimeout;
        public uint dwDevLimit;
        public uint dwSettleTime;
        public uint dwTotalBurstLength;
        public uint dwBurstBulk;

        public uint[] dwReserved;
    }    /* DN_EC_T_DC_CONFIGURE */

    unsafe public class DN_EC_T_DCM_CONFIG_BUSSHIFT
    {
        /// <summary>
        /// The controller values are signed, so negative set values and gains can be represented.
        /// The in-sync limits below are unsigned.
        /// </summary>
        public int nCtlSetVal;
        public int nCtlGain;
        public int nCtlDriftErrorGain;
        public int nMaxValidVal;
        public bool bLogEnabled;        
        public uint dwInSyncLimit;
        public uint dwInSyncSettleTime;
        public bool bCtlOff;       
    } /* DN_EC_T_DCM_CONFIG_BUSSHIFT */

    unsafe public class DN_EC_T_DCM_CONFIG_MASTERSHIFT
    {
        /// <summary>
        /// This carries no setting. Its only field is named unused.
        /// </summary>
        public uint dwUnused;
    } /* DN_EC_T_DCM_CONFIG_MASTERSHIFT */

    unsafe public class DN_EC_T_DCM_CONFIG_LINKLAYERREFCLOCK
    {        
        /// <summary>
        /// Like the master-shift record, this carries no setting of its own.
        /// </summary>
        public uint dwUnused;
    } /* DN_EC_T_DCM_CONFIG_LINKLAYERREFCLOCK */

    unsafe public class DN_EC_T_DCM_CONFIG_MASTERREFCLOCK
    {
        public int nCtlSetVal;
        public bool bLogEnabled;       
        public uint dwInSyncLimit;
        public uint dwInSyncSettleTime;
        
    } /* DN_EC_T_DCM_CONFIG_MASTERREFCLOCK */

    unsafe public class DN_EC_T_DCM_CONFIG
    {
        /// <summary>
        /// eMode selects the operating mode. The four class-typed settings below each start as
        /// null, so assign every one that the chosen mode reads.
        /// </summary>
        public DN_EC_T_DCM_MODE                eMode;
        public DN_EC_T_DCM_CONFIG_BUSSHIFT     BusShift;
        public DN_EC_T_DCM_CONFIG_MASTERSHIFT  MasterShift;
        public DN_EC_T_DCM_CONFIG_LINKLAYERREFCLOCK LinkLayerRefClock;
        public DN_EC_T_DCM_CONFIG_MASTERREFCLOCK    MasterRefClock;

        public uint[] adwReserved;    
    } /* DN_EC_T_DCM_CONFIG */


    /// <summary>Slave description. Maps to C++ structure</summary>
    unsafe public class DN_EC_T_GET_SLAVE_INFO
    {
        public uint     dwScanBusStatus;
        public uint     dwVendorId;
        public uint     dwProductCode;
        public uint     dwRevisionNumber;
        public uint     dwSerialNumber;
        public ushort   wPortState;
        public ushort   wReserved;
        public bool     bDcSupport;
        public bool     bDc64Support;
        public ushort   wAliasAddress;
        public ushort   wPhysAddress;         /* the slave's station address */
        public uint     dwPdOffsIn;           /* Process Data Input  Offset      (from %O) */
        public uint     dwPdSizeIn;           /* Process Data Input  Size        (from %O) */
        public uint     dwPdOffsOut;          /* Process Data Output Offset      (from %I) */
        public uint     dwPdSizeOut;          /* Process Data Output Size        (from %I) */

        public uint dwPdOffsIn2;            /* Channel 2 input process data */
        public uint dwPdSizeIn2;            /* Set to zero in for linkage mode */
        public uint dwPdOffsOut2;
        public uint dwPdSizeOut2;
        public uint dwPdOffsIn3;            /* Channel 3 input process data */
        public uint dwPdSizeIn3;            /* Set to zero in for linkage mode */
        public uint dwPdOffsOut3;
        public uint dwPdSizeOut3;
        public uint dwPdOffsIn4;            /* Channel 4 input process data */
        public uint dwPdSizeIn4;            /* Set to zero in for linkage mode */
        public uint dwPdOffsOut4;
        public uint dwPdSizeOut4;

        public ushort wCfgPhyAddress;         /* the slaves configured station address if overridden in config, 0 else: */
        public ushort wReserved2;             /* reserved to make code optimal (at least on arm) */
        public string abyDeviceName;          /* the product name */
        /// <summary>
        /// Check this flag before using dwMbxOutSize, dwMbxInSize or their channel-2 forms.
        /// </summary>
        public bool bIsMailboxSlave;          /* when false, mailbox related variables are invalid */
        public uint dwMbxOutSize;             /* mailbox output and input length */
        public uint dwMbxInSize;
        public uint dwMbxOutSize2;            /* Channel2 mailbox output and input length */
        public uint dwMbxInSize2;             /* Set to zero in for linkage mode */
        public uint dwErrorCode;              /* error code of last failed command (0 if everything was ok) */
        public uint dwSBErrorCode;            /* value of AL-Status-Code register (0x0134) */
        public byte byPortDescriptor;         /* info about available ports */
        public byte byESCType;                /* slave's ESC type information */
        public ushort wSupportedMbxProtocols; /* Supported mailbox protocols EC_MBOXPROT_EOE, EC_MBOXPROT_FOE, EC_MBOXPROT_SOE, EC_MBOXPROT_VOE */
        public ushort wAlStatusValue;         /* value of AL-Status register (0x0130) */
        public ushort wAlStatusCode;          /* value of AL-Status-Code register (0x0134) */
        public bool bIsOptional;             /* Slave is optional */
        /// <summary>
        /// Present and optional are separate flags, so an optional slave can still be absent.
        /// </summary>
        public bool bIsPresent;              /* (or expected) and not excluded */
        public ushort wNumProcessVarsInp;     /* Process data input  number of PVs */
        public ushort wNumProcessVarsOutp;    /* Process data output number of PVs */
        public uint dwSlaveId;                /* Identification number of slave. Can be set via fixed station address or AutoIncAddress. */
        public bool bIsHCGroupPresent;       /* HighChangeGroup of slave is present & responses */
        /// <summary>
        /// Allocate this array before reading into it, because each element corresponds to one
        /// port.
        /// </summary>
        public uint[] aPortSlaveIds;             /* if != 0 slaveID of the slave connected to the port */
        public uint dwSystemTimeDifference;   /* forward system time difference measured with Control Loop Control Unit (0x092C) */
        /* reserved space for future extensions w/o ABI changes */
        public uint[] adwReserved;

    } /* DN_EC_T_GET_SLAVE_INFO */

    /// <summary>Process variable info description. Maps to C++ structure</summary>
    public class DN_EC_T_PROCESS_VAR_INFO_EX
    {
        public string szName;              /* Name-string of the PV */
        public ushort wDataType;            /* CoE data type code (ETG 1000.6, 5.2.2)*/
        /// <summary>
        /// This should match the station address of the slave that owns the variable.
        /// </summary>
        public ushort wFixedAddr;           /* fixed station address: same as the slave address above */
        public int nBitSize;               /* Bit length (0 if i/o not in OP) */
        /// <summary>
        /// Together with nBitSize, this gives a bit span in the process image. For example, offset
        /// 83 with size 16 covers bits 83 to 98, which falls in bytes 10 to 12. A size of 0 can
        /// mean the I/O is not in OP, so zero does not always mean the variable is empty.
        /// </summary>
        public int nBitOffs;               /* Bit offset (0 if i/o not in OP) */
        public bool bIsInputData;           /* Input-PV if true, Output-PV if false */
        public ushort wIndex;              /* object index of the PV*/
        public ushort wSubIndex;           /* subindex of the pv object*/
        public ushort wPdoIndex;           /* PDO assignment entry index in CoE used for this PV*/
        public ushort wRes;
        public uint dwRes1;               /* reserved space for future extensions w/o ABI changes */
        public uint dwRes2;

    } /* DN_EC_T_PROCESS_VAR_INFO_EX */

    /// <summary>Mailbox transfer descriptor. Maps to C++ structure</summary>
    unsafe public class DN_EC_T_MBXTFER_DESC
    {
        /// <summary>
        /// Nothing here ties this limit to the length of pbyMbxTferDescData. Keep the array at
        /// least as large as the data it is meant to carry.
        /// </summary>
        public uint dwMaxDataLen;
        public byte[] pbyMbxTferDescData;
    }

    public class DN_EC_T_ADS_ADAPTER_START_PARMS
    {
        /// <summary>
        /// The size is set by the caller, and nothing in this record computes it.
        /// </summary>
        public uint                dwSize;            
        public uint                dwThreadPriority;
        public DN_EC_T_AOE_NETID   targetNetID;
        /// <summary>
        /// A ushort port limits the target port to the range 0 to 65535.
        /// </summary>
        public ushort              targetPort;
        public ushort              wReserved;
    } /* DN_EC_T_ADS_ADAPTER_START_PARMS */
}
