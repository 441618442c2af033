using System;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;

namespace EcMasterDotNet
{
    /// <summary>
    /// Represents the state of an EtherCAT slave
    /// </summary>
    public enum EcDeviceState
    {
        /// <summary>
        /// Unknown lies outside the 1 to 8 range of the real states, so it cannot collide with
        /// them. The states are not contiguous: 5, 6 and 7 have no member.
        /// </summary>
        Unknown = 0xFFEF,
        /// <summary>
        /// represents the operational state
        /// </summary>
        OP = 8,
        /// <summary>
        /// represents the safe operational state
        /// </summary>
        SAFEOP = 4,
        /// <summary>
        /// represents the bootstrap state
        /// </summary>
        BOOTSTRAP = 3,
        /// <summary>
        /// represents the pre operational state
        /// </summary>
        PREOP = 2,
        /// <summary>
        /// represents the init state
        /// </summary>
        INIT = 1
    }

    /// <summary>
    /// Represents connected EtherCAT interface card
    /// </summary>
    public enum EcPorts
    {
        /// <summary>
        /// EBUS is 0, so a default or uninitialised EcPorts value reads as EBUS rather than
        /// Unknown.
        /// </summary>
        Unknown = 4,
        /// <summary>
        /// Interface cards are not supported
        /// </summary>
        NotImplemented = 3,
        /// <summary>
        /// Ethernet interface card isnt configured
        /// </summary>
        NotConfigured = 2,
        /// <summary>
        /// Interface is an ethernet card
        /// </summary>
        Ethernet = 1,
        /// <summary>
        /// Interface is an EBUS Card
        /// </summary>
        EBUS = 0
    }

    /// <summary>
    /// Represents the value types of the EtherCAT slaves object directory
    /// </summary>
    public enum EDataTypes
    {
        /// <summary>
        /// These numbers are compared against type codes, so renumbering a member changes which
        /// type it matches. Members are not listed in numeric order, and codes such as 0x0E, 0x17
        /// and 0x1C have no member.
        /// </summary>
        FSOECOMMPAR = 0X286,
        FSOEFRAME = 0X285,
        EXTERNAL_SYNC_SETTINGS = 0X284,
        EXTERNAL_SYNC_STATUS = 0X283,
        HISTORY = 0X282,
        ERROR_SETTING = 0X281,
        /// <summary>
        /// The four ARRAY_OF types take 0x260 to 0x263. The 0x28x group after them runs from 0x281
        /// to 0x286.
        /// </summary>
        ARRAY_OF_UDINT = 0X263,
        ARRAY_OF_DINT = 0X262,
        ARRAY_OF_SINT = 0X261,
        ARRAY_OF_INT = 0X260,
        /// <summary>
        /// BIT1 to BIT8 run without gaps from 0x30, so BITn equals 0x2F plus n. For example, BIT5
        /// is 0x2F + 5 = 0x34.
        /// </summary>
        BIT8 = 0x37,
        BIT7 = 0X36,
        BIT6 = 0X35,
        BIT5 = 0X34,
        BIT4 = 0X33,
        BIT3 = 0X32,
        BIT2 = 0X31,
        BIT1 = 0X30,
        BITARR3 = 0X2F,
        BITARR16 = 0X2E,
        BITARR8 = 0X2D,
        MODULAR_DEVICE_PROFILE = 0X2C,
        BACKUP_PARAMETER = 0X2B,
        RECORD = 0x2A,
        SMPAR = 0x29,
        ENUM = 0x28,
        PDOCOMPAR = 0X27,
        COMMAND = 0x25,
        IDENTITY = 0x23,
        PDOMAPPING = 0X21,
        UNSIGNED64 = 0x1B,
        UNSIGNED56 = 0X1A,
        UNSIGNED48 = 0X19,
        UNSIGNED40 = 0X18,
        UNSIGNED24 = 0X16,
        INTEGER64 = 0X15,
        INTEGER56 = 0X14,
        INTEGER48 = 0X13,
        INTEGER40 = 0X12,
        REAL64 = 0x11,
        INTEGER24 = 0x10,
        DOMAIN = 0x0F,
        TIMEDIFFERENCE = 0X0D,
        TIMEOFDAY = 0x0C,
        UNICODESTRING = 0x0B,
        OCTETSTRING = 0x0A,
        VISIBLESTRING = 0x09,
        REAL32 = 0x08,
        UNSIGNED32 = 0x07,
        UNSIGNED16 = 0x06,
        UNSIGNED8 = 0x05,
        INTEGER32 = 0x04,
        INTEGER16 = 0x03,
        INTEGER8 = 0x02,
        /// <summary>
        /// UNKNOWN is 0, which is also the default value of an EDataTypes field.
        /// </summary>
        UNKNOWN = 0x00,
        GUID = 0X1D,
        BOOLEAN = 0x01,
        DWORD = 0x20,
        WORD = 0x1F,
        BYTE = 0x1E
    }

    /// <summary>
    /// EtherCAT Raw Commands
    /// </summary>
    public enum RawCmd
    {
        /// <summary>
        /// Every command except EXT lies in 0x00 to 0x0E. Values are cast to and from raw numbers,
        /// so each number must stay unique.
        /// </summary>
        EXT = 0xFF,
        FRMW = 0x0E,
        ARMW = 0x0D,
        LRW = 0x0C,
        LWR = 0x0B,
        LRD = 0x0A,
        BRW = 0x09,
        BWR = 0x08,
        BRD = 0x07,
        FPRW = 0x06,
        FPWR = 0x05,
        FPRD = 0x04,
        APRW = 0x03,
        APWR = 0x02,
        APRD = 0x01,
        NOP = 0x00
    }

    /// <summary>
    /// Defines the operational mode of the EtherCAT master
    /// </summary>
    public enum EcRunMode
    {
        RasClient = 3,
        RasServer = 2,
        Local = 1,
        /// <summary>
        /// None is 0, which is also the default for an unset EcRunMode.
        /// </summary>
        None = 0
    }


    /// <summary>
    /// Defines the MailBox protocol used by the EtherCAT master.
    /// </summary>
    [Flags]
    public enum EMbxProtocol
    {
        /// <summary>
        /// Each protocol is a single bit, so values combine with "|". For example, COE | FOE is
        /// 0x04 | 0x08 = 0x0C. No member is named for 0, and HasFlag with a zero argument always
        /// returns true.
        /// </summary>
        VOE = 0x20,
        SOE = 0x10,
        FOE = 0x08,
        COE = 0x04,
        EOE = 0x02,
        AOE = 0x01
    }

    /// <summary>
    /// Defines mailbox flags.
    /// </summary>
    public enum EMailBoxFlags
    {
        /// <summary>
        /// This enum is not marked Flags. Only 0 and 1 are named, so combined values print as plain
        /// numbers.
        /// </summary>
        SDO_COMPLETE = 1,
        NONE = 0
    }

    /// <summary>
    /// Defines the link mode between the LLD and bus driver.
    /// <remarks>DO NOT USE UNDEFINED!!!</remarks> 
    /// </summary>
    public enum ELinkMode
    {
        /// <summary>
        /// UNDEFINED is 0, which is the default for an unset field or a new array element. Set the
        /// link mode explicitly before use.
        /// </summary>
        RANDOM = 3,
        POLLING = 2,
        INTERRUPT = 1,
        UNDEFINED = 0
    }

    /// <summary>
    /// Delegate for the state change notifications.
    /// </summary>
    public delegate void EcNotification(DN_NotifyType type, DN_NotifyCode code, object data, string[] errMsgs);

    /// <summary>
    /// Delegate for the RAS notifications.
    /// </summary>
    public delegate void RasNotification(DN_NotifyType type, DN_RasNotifyCode code, object data, string[] errMsgs);

    /// <summary>
    /// Delegate for performance notifications used while debugging.
    /// </summary>
    public delegate void PerfNotification(string functionName, uint usedTime);

    /// <summary>
    /// Delegate for native performance notifications.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void NativePerfNotif(sbyte* pszFktName, uint dwTime);

    /// <summary>
    /// Delegate for the EC_T_DBG_MSG callback function of the native EcMaster library. [InvokeCb_DbgMsg]
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate void NativeDbgMsgNotif(sbyte* szFormat, sbyte* vaArgs);

    /// <summary>
    /// Delegate for the EC_T_NOTIFY callback function of the native EcMaster library. [InvokeCb_EcEvent]
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate uint NativeEcEventNotif(uint dwCode, _EC_T_NOTIFYPARMS* unmParms);

    /// <summary>
    /// Delegate for the EC_T_RAWPROCESSINGNOTIFY callbakc function of the native EcMaster Library. [InvokeCb_Rapi]
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate uint NativeRapiNotif(uint dwCode, _EC_T_NOTIFYPARMS* pParms);

    /// <summary>
    /// Delegate for the translate events
    /// </summary>
    public delegate void TranslateNotification(uint code, ref string msg);

    /// <summary>
    /// Defines EtherCAT Frame Information that can be gathered from the EtherCAT slave 
    /// by using ecatGetCfgSlaveInfo() Error returns may be taken from SlaveInfoError field. 
    /// </summary>
    public enum INFOENTRY
    {
        /// <summary>
        /// Members are declared in descending numeric order. Placement in the list has no effect;
        /// only the assigned numbers count.
        /// </summary>
        eEscType = 51,		// Only valid, if no error occurred with ecat_GetCfgSlaveInfoEx(). 
        eIspresent = 50,	// Is the Slave present? See SlaveInfoPresent below
        eIsoptional = 49,	// Is the Slave optional? See SlaveInfoOptional below
        eMbx_insize2 = 48,	// ecatGetCfgSlaveInfo() only. Size of the secondary mailbox sync manager. Same as eMbx_insize, if ESC does not support two mailbox channels. Valid if SlaveInfoMbx_insize2 != SlaveInfoErrorVal.
        eMbx_outsize2 = 47, // ecatGetCfgSlaveInfo() only. Size of the secondary mailbox sync manager. Same as eMbx_outsize, if ESC does not support two mailbox channels. Valid if SlaveInfoMbx_insize2 != SlaveInfoErrorVal.
        eMbx_insize = 46,   // Slave input mailbox size in mailbox sync manager. Valid if SlaveInfoMbx_insize != SlaveInfoErrorVal.
        eMbx_outsize = 45,  // Slave output mailbox size in mailbox sync manager. Valid if SlaveInfoMbx_outsize != SlaveInfoErrorVal. 
        ePdsize_out4 = 44,  // ecatGetCfgSlaveInfoEx() only. Size of fourth process data sync manager output part in bytes. Valid if SlaveInfoPdsize_out4 != SlaveInfoErrorVal.
        ePdoffs_out4 = 43,  // ecatGetCfgSlaveInfoEx() only. Logical offset of fourth process data sync manager output part within domain. Valid if SlaveInfoPdoffs_out4 != SlaveInfoErrorVal.
        ePdsize_in4 = 42,   // ecatGetCfgSlaveInfoEx() only. Size of fourth process data sync manager input part in bytes. Valid if SlaveInfoPdsize_in4 != SlaveInfoErrorVal.
        ePdoffs_in4 = 41,   // ecatGetCfgSlaveInfoEx() only. Logical offset of fourth process data sync manager input part within domain. Valid if SlaveInfoPdoffs_in4 != SlaveInfoErrorVal.
        ePdsize_out3 = 34,   // ecatGetCfgSlaveInfoEx() only. Size of third process data sync manager output part in bytes. Valid if SlaveInfoPdsize_out3 != SlaveInfoErrorVal.
        ePdoffs_out3 = 33,   // ecatGetCfgSlaveInfoEx() only. Logical offset of third process data sync manager output part within domain. Valid if SlaveInfoPdoffs_out3 != SlaveInfoErrorVal.
        ePdsize_in3 = 32,    // ecatGetCfgSlaveInfoEx() only. Size of third process data sync manager input part in bytes. Valid if SlaveInfoPdsize_in3 != SlaveInfoErrorVal.
        ePdoffs_in3 = 31,    // ecatGetCfgSlaveInfoEx() only. Logical offset of third process data sync manager input part within domain. Valid if SlaveInfoPdoffs_in3 != SlaveInfoErrorVal.
        /// <summary>
        /// Each further sync manager block keeps the same member order: in offset, in size, out
        /// offset, out size. The blocks start at 21, 31 and 41, so ePdoffs_in3 is 31 and
        /// ePdsize_out3 is 31 + 3 = 34.
        /// </summary>
        ePdsize_out2 = 24,  // ecatGetCfgSlaveInfoEx() only. Size of second process data sync manager output part in bytes. Valid if SlaveInfoPdsize_out2 != SlaveInfoErrorVal.
        ePdoffs_out2 = 23,  // ecatGetCfgSlaveInfoEx() only. Logical offset of second process data sync manager output part within domain. Valid if SlaveInfoPdoffs_out2 != SlaveInfoErrorVal.
        ePdsize_in2 = 22,   // ecatGetCfgSlaveInfoEx() only. Size of second process data sync manager input part in bytes. Valid if SlaveInfoPdsize_in2 != SlaveInfoErrorVal.
        ePdoffs_in2 = 21,   // ecatGetCfgSlaveInfoEx() only. Logical offset of second process data sync manager input part within domain. Valid if SlaveInfoPdoffs_in2 != SlaveInfoErrorVal.
        eIsmailbox_slave = 12, // Is there a mailbox sync manager ? (For downward compability operation as a slave, master always sets this value to bEcatIsTrue(1)
        eDevice_name = 11, //ecatGetSlaveInfo() only. Name of the Slave. Valid if SlaveInfoErrorVal!=SlaveInfoError.
        eCfgphy_address = 10, // ecatGetCfgSlaveInfo() only. Configured station address of Slave. Valid if SlaveInfoErrorVal!=SlaveInfoError
        eAlias_address = 9,
        eDc64support = 8, //ecatGetSlaveInfo() only. Does the Slave support 64bit system time? Valid if SlaveInfoErrorVal!=SlaveInfoDc64support.
        eDcsupport = 7, //ecatGetSlaveInfo() only. Does the Slave support DC? Valid if SlaveInfoErrorVal!=SlaveInfoDcsupport. 
        ePortstate = 6, // Only valid, if no error occurred with ecat_GetCfgSlaveInfo(). See SlaveInfoPortstate below. 
        ePhys_address = 5, // ecatGetCfgSlaveInfo() only. Ethernet address of the Slave.Only if SI_T_SlaveInfoError != SlaveInfoErrorVal. 
        ePdsize_out = 4, //Output size of the process data sync manager in bytes. Only valid if SlaveInfoPdsize_in != SlaveInfoErrorVal.
        ePdoffs_out = 3, // ecatGetCfgSlaveInfo() only. Address of first byte within domain pointing to the output process data of the Slave.. Only valid if SlaveInfoPdoffs != SlaveInfoErrorVal
        ePdsize_in = 2,
        /// <summary>
        /// The first sync manager block uses 1 to 4 in the same order as the later blocks. The
        /// values 13 to 20, 25 to 30 and 35 to 40 belong to no member.
        /// </summary>
        ePdoffs_in = 1,
        /// <summary>
        /// eUnknown is 0, which is also the default for an unset INFOENTRY.
        /// </summary>
        eUnknown = 0
    }
}
