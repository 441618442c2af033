/*
 * Decodes raw byte buffers, and in one case a native struct pointer, into managed classes with one
 * public field per value, read at fixed byte offsets. BitConverter reads in the host's byte order.
 * Each class has a static SizeOf giving the byte length its layout expects. The parsing
 * constructors read fields from the offsets alone and never compare the buffer against SizeOf.
 * COE_OBJ1018 is the exception: it ignores buffers that are too short. COE_OBJ2001 unpacks one
 * 32-bit status word into flags and a state, while COE_OBJ3XXX and OBJ8XXX only declare fields.
 */
using System;

namespace EcMasterDotNet
{
	/// <summary>
	/// Object 1018.
	/// </summary>
	public class COE_OBJ1018
	{
		/// <summary>
		/// Sub index 0.
		/// </summary>
		public UInt16 wSubIndex0;
		/// <summary>
		/// Vendor ID.
		/// </summary>
		public UInt32 dwVendorID;
		/// <summary>
		/// Product code.
		/// </summary>
		public UInt32 dwProductcode;
		/// <summary>
		/// Revision number.
		/// </summary>
		public UInt32 dwRevision;
		/// <summary>
		/// Serial number.
		/// </summary>
		public UInt32 dwSerialnumber;

		/// <param name="arByte"></param>
		public COE_OBJ1018(Byte[] arByte)
		{
			// A buffer shorter than 18 bytes leaves every field at zero and raises no error, so
			// callers cannot tell a short buffer from a zero-valued object.
			if (arByte.Length >= 18)
			{
				// The layout is packed with no padding: a 2-byte value at offset 0, then four
				// 4-byte values at offsets 2, 6, 10 and 14. The last one ends at byte 18, which
				// matches SizeOf.
				wSubIndex0 = BitConverter.ToUInt16(arByte, 0);
				dwVendorID = BitConverter.ToUInt32(arByte, 2);
				dwProductcode = BitConverter.ToUInt32(arByte, 6);
				dwRevision = BitConverter.ToUInt32(arByte, 10);
				dwSerialnumber = BitConverter.ToUInt32(arByte, 14);
			}
		}
	
		public COE_OBJ1018() {}

		/// <summary>
		/// Reads the same packed offsets as the byte-array constructor, but directly from native
		/// memory, so the pointer must reference at least 18 readable bytes.
		/// </summary>
		internal unsafe COE_OBJ1018(_EC_T_OBJ1018* pObj)
		{
			wSubIndex0 = *((ushort*)pObj);
			// Each value is read as a signed int and cast to UInt32, which keeps the bit pattern;
			// for example, -1 becomes 0xFFFFFFFF.
			dwVendorID = (UInt32) (*((int*)((byte*)pObj + 2)));
			dwProductcode = (UInt32) (*((int*)((byte*)pObj + 6)));
			dwRevision = (UInt32) (*((int*)((byte*)pObj + 10)));
			dwSerialnumber = (UInt32) (*((int*)((byte*)pObj + 14)));
		}

		/// <returns></returns>
		public static UInt32 SizeOf()
		{
			// 18 = 2 for the first value plus 4 × 4 for the four 32-bit values.
			return (UInt32) 18;
		}
	}

	public class COE_OBJ3XXX
	{
		/// <summary>
		/// 217 is a fixed byte count returned as is; nothing in this class reads or checks it
		/// against the fields below.
		/// </summary>
		public static UInt32 SizeOf()
		{
			return (UInt32)217;
		}

		public UInt16 wSubIndex0;
		public bool bEntryValid;
		public UInt32 dwVendorID;
		public UInt32 dwProductCode;
		public UInt32 dwRevisionNo;
		public UInt32 dwSerialNo;
		public String szDeviceName;
		public UInt16 wPhysAddr;
		public UInt16 wConfigPhysAddr;
		public UInt16 wAliasAddr;
		public UInt16 wAutoIncAddr;
		public UInt16 wPortState;
		public bool bDCSupport;
		public bool bDC64Support;
		public bool bMailboxSupport;
		public EcDeviceState eCurState;
		public EcDeviceState eReqState;
		public bool bErrFlagSet;
		public bool bEnableLinkMsgs;
		public ECError eErrorCode;
		public bool bSyncPulseActive;
		public UInt32 dwDCSync0Period;
		public UInt32 dwDCSync1Period;

		public UInt32 dwSBErrorCode;

		public Byte[] abyRxErrCntr;
		public Byte[] abyFwdRxErrCntr;
		public Byte[] abyLostLinkCntr;
		public Byte byFmmusSupported;
		public Byte bySyncManagersSupported;
		public Byte byRamSizeKb;
		public Byte byEcatProcUnitErrorCounter;
		public Byte byPDIErrorCounter;
		public UInt16 wMbxSupportedProtocols;

		public EcPorts[] aPortDesc;

		public bool bIsCoupler;

		public Byte byESCType;

		public bool bSlaveIsOptional;
		public bool bSlaveIsPresent;

		public UInt32 dwHotConnectGroupId;
	}

	
	/// <summary>
	/// Status explanations: EC-Engineer.exe  v 2.8.
	/// </summary>
	public class COE_OBJ2001
	{
		public static UInt32 SizeOf()
		{
			return (UInt32)4;
		}

		public bool bMasterOk;
		public DN_EC_T_STATE masterState;
		public bool bSlaveInReqState;
		public bool bMasterInReqState;
		public bool bBusScanMatch;
		public bool bDCEnabled;
		public bool bDCInSync;
		public bool bDCBusy;
		public bool bLinkUp;

		public static readonly UInt32 s_MASK_MasterOk = 0x00000001;
		public static readonly UInt32 s_MASK_MasterStateINIT = 0x00000010;
		public static readonly UInt32 s_MASK_MasterStatePreOP = 0x00000020;
		public static readonly UInt32 s_MASK_MasterStateSaveOP = 0x00000040;
		public static readonly UInt32 s_MASK_MasterStateOP = 0x00000080;
		public static readonly UInt32 s_MASK_SlaveInReqState = 0x00000100;
		public static readonly UInt32 s_MASK_MasterInReqState = 0x00000200;
		public static readonly UInt32 s_MASK_BusScanMatch = 0x00000400;
		public static readonly UInt32 s_MASK_DCEnabled = 0x00001000;
		public static readonly UInt32 s_MASK_DCinSync = 0x00002000;
		public static readonly UInt32 s_MASK_DCBusy = 0x00004000;
		public static readonly UInt32 s_MASK_LinkUp = 0x00010000;

		public COE_OBJ2001(Byte[] abyData)
		{
			// Only the first 4 bytes are used. A buffer shorter than 4 bytes makes BitConverter
			// throw ArgumentException, and extra bytes are ignored.
			UInt32 nFromData = BitConverter.ToUInt32(abyData, 0);

			// Each flag is true only when its own bit is set. For example, the status word
			// 0x00012401 sets bMasterOk (0x1), bBusScanMatch (0x400), bDCInSync (0x2000) and
			// bLinkUp (0x10000), and clears every other flag.
			bMasterOk = (s_MASK_MasterOk & nFromData) == s_MASK_MasterOk;
			bBusScanMatch = (s_MASK_BusScanMatch & nFromData) == s_MASK_BusScanMatch;
			bDCBusy = (s_MASK_DCBusy & nFromData) == s_MASK_DCBusy;
			bDCEnabled = (s_MASK_DCEnabled & nFromData) == s_MASK_DCEnabled;
			bDCInSync = (s_MASK_DCinSync & nFromData) == s_MASK_DCinSync;
			bLinkUp = (s_MASK_LinkUp & nFromData) == s_MASK_LinkUp;			

			bSlaveInReqState = (s_MASK_SlaveInReqState & nFromData) == s_MASK_SlaveInReqState; 
			bMasterInReqState = (s_MASK_MasterInReqState & nFromData) == s_MASK_MasterInReqState;

			// The four state bits are tested in the order INIT, PREOP, SAFEOP, OP, and the first
			// one set wins. So 0x30, with both INIT and PREOP bits set, gives INIT. A word with
			// none of the bits 0x10 to 0x80 set gives UNKNOWN.
			if((s_MASK_MasterStateINIT & nFromData) == s_MASK_MasterStateINIT)
				masterState = DN_EC_T_STATE.INIT;
			else if ((s_MASK_MasterStatePreOP & nFromData) == s_MASK_MasterStatePreOP)
				masterState = DN_EC_T_STATE.PREOP;
			else if ((s_MASK_MasterStateSaveOP & nFromData) == s_MASK_MasterStateSaveOP)
				masterState = DN_EC_T_STATE.SAFEOP;
			else if ((s_MASK_MasterStateOP & nFromData) == s_MASK_MasterStateOP)
				masterState = DN_EC_T_STATE.OP;
			else
				masterState = DN_EC_T_STATE.UNKNOWN;
		}
	}

	/// <summary>
	/// Status explanations: EC-Engineer.exe  v 2.8.
	/// </summary>
	public class COE_OBJ2002
	{
		public static UInt32 SizeOf()
		{
			return (UInt32)56;
		}

		public UInt16 wSubIndex0;
		public UInt32 dwCRC32ConfigCheckSum;
		public UInt32 dwNumSlavesFound;
		public UInt32 dwNumDCSlavesFound;
		public UInt32 dwNumCfgSlaves;
		public UInt32 dwNumMbxSlaves;
		public UInt32 dwTXFrames;
		public UInt32 dwRXFrames;
		public UInt32 dwLostFrames;
		public UInt32 dwCyclicFrames;
		public UInt32 dwCyclicDatagrams;
		public UInt32 dwAcyclicFrames;
		public UInt32 dwAcyclicDatagrams;
		public UInt32 dwClearCounters;

		public COE_OBJ2002(Byte[] abyData)
		{
			// The first value is 2 bytes, but the next one starts at offset 4, so bytes 2 and 3
			// are skipped. Every 32-bit value then sits on a 4-byte boundary.
			wSubIndex0 = BitConverter.ToUInt16(abyData, 0);
			dwCRC32ConfigCheckSum = BitConverter.ToUInt32(abyData, 4);
			dwNumSlavesFound = BitConverter.ToUInt32(abyData, 8);
			dwNumDCSlavesFound = BitConverter.ToUInt32(abyData, 12);
			dwNumCfgSlaves = BitConverter.ToUInt32(abyData, 16);
			dwNumMbxSlaves = BitConverter.ToUInt32(abyData, 20);
			dwTXFrames = BitConverter.ToUInt32(abyData, 24);
			dwRXFrames = BitConverter.ToUInt32(abyData, 28);
			dwLostFrames = BitConverter.ToUInt32(abyData, 32);
			dwCyclicFrames = BitConverter.ToUInt32(abyData, 36);
			dwCyclicDatagrams = BitConverter.ToUInt32(abyData, 40);
			dwAcyclicFrames = BitConverter.ToUInt32(abyData, 44);
			dwAcyclicDatagrams = BitConverter.ToUInt32(abyData, 48);
			// The fourteenth 32-bit value starts at 52 and ends at byte 56, which is the SizeOf
			// value. A shorter buffer throws ArgumentException here or earlier.
			dwClearCounters = BitConverter.ToUInt32(abyData, 52);
		}
	}

	/// <summary>
	/// Status explanations: EC-Engineer.exe  v 2.8.
	/// </summary>
	public class COE_OBJ2200
	{
		public static UInt32 SizeOf()
		{
			return (UInt32)26;
		}

		public UInt16 wSubIndex0;
		public UInt32 m_dwBytesPerSecondAct;
		public UInt32 m_dwBytesPerSecondMin;
		public UInt32 m_dwBytesPerSecondMax;
		public UInt32 m_dwBytesPerCycleAct;
		public UInt32 m_dwBytesPerCycleMin;
		public UInt32 m_dwBytesPerCycleMax;


		public COE_OBJ2200(Byte[] abyData)
		{
			// Unlike COE_OBJ2002, this layout is packed. The 2-byte value at 0 is followed
			// directly by six 32-bit values at 2, 6, 10, 14, 18 and 22, ending at 2 + 6 × 4 = 26,
			// the SizeOf value.
			wSubIndex0 = BitConverter.ToUInt16(abyData, 0);
			m_dwBytesPerSecondAct = BitConverter.ToUInt32(abyData, 2);
			m_dwBytesPerSecondMin = BitConverter.ToUInt32(abyData, 6);
			m_dwBytesPerSecondMax = BitConverter.ToUInt32(abyData, 10);
			m_dwBytesPerCycleAct = BitConverter.ToUInt32(abyData, 14);
			m_dwBytesPerCycleMin = BitConverter.ToUInt32(abyData, 18);
			m_dwBytesPerCycleMax = BitConverter.ToUInt32(abyData, 22);
		}
	}

	/// <summary>
	/// Status explanations: EC-Engineer.exe  v 2.8.
	/// </summary>
	public class OBJ9XXX
	{
		public static UInt32 SizeOf()
		{
			return (UInt32)22;
		}

		public UInt16 wSubIndex0;
		public UInt16 wFixedStationAddr;
		public UInt32 dwVendorID;
		public UInt32 dwProductCode;
		public UInt32 dwRevision;
		public UInt32 dwSerial;
		public UInt16 wDLStatus;

		public OBJ9XXX(Byte[] abyData)
		{
			// The packed layout is 2 + 2 + 4 × 4 + 2 = 22 bytes, so wDLStatus takes the last two
			// bytes at offset 20.
			wSubIndex0 = BitConverter.ToUInt16(abyData, 0);
			wFixedStationAddr = BitConverter.ToUInt16(abyData, 2);
			dwVendorID = BitConverter.ToUInt32(abyData, 4);
			dwProductCode = BitConverter.ToUInt32(abyData, 8);
			dwRevision = BitConverter.ToUInt32(abyData, 12);
			dwSerial = BitConverter.ToUInt32(abyData, 16);
			wDLStatus = BitConverter.ToUInt16(abyData, 20);
		}
	}

	/// <summary>
	/// Status explanations: EC-Engineer.exe  v 2.8.
	/// </summary>
	public class OBJ8XXX
	{
		/// <summary>
		/// 156 is a fixed byte count; this class declares only fields, and no parsing code in it
		/// uses this size.
		/// </summary>
		public static UInt32 SizeOf()
		{
			return (UInt32)156;
		}

		public UInt16 wSubIndex0;
		public UInt16 wFixedStationAddr;
		public String szType;
		public String szName;
		public UInt32 dwDeviceType;
		public UInt32 dwVendorID;
		public UInt32 dwProductCode;
		public UInt32 dwRevision;
		public UInt32 dwSerial;
		public UInt16 wMailboxOutSize;
		public UInt16 wMailboxInSize;
	}

	public class OBJF000
	{
		public static UInt32 SizeOf()
		{
			return (UInt32)14;
		}

		public UInt16 wSubIndex0;
		public UInt16 wIndexDistance;
		public UInt16 wMaxModuleCnt;
		public UInt32 dwGeneralCfg;
		public UInt32 dwGeneralInfo;

		public OBJF000(Byte[] abyData)
		{
			// Packed layout: three 2-byte values at 0, 2 and 4, then two 32-bit values at 6 and
			// 10, for 14 bytes in total as in SizeOf.
			wSubIndex0 = BitConverter.ToUInt16(abyData, 0);
			wIndexDistance = BitConverter.ToUInt16(abyData, 2);
			wMaxModuleCnt = BitConverter.ToUInt16(abyData, 4);
			dwGeneralCfg = BitConverter.ToUInt32(abyData, 6);
			dwGeneralInfo = BitConverter.ToUInt32(abyData, 10);
		}
	}
}
