// Stands in for the native master's managed glue that the EcMasterDotNet wrapper uses.
using System;
using System.Runtime.InteropServices;

namespace EcMasterDotNet
{
    /// <summary>Values are the code groups that getNotificationType maps from.</summary>
    public enum DN_NotifyType : uint
    {
        EInfo = 0x00000000,
        EError = 0x00010000,
        EMailBox = 0x00020000,
        EBusScan = 0x00030000,
        EHotConnect = 0x00040000,
        EErrCntAlarm = 0x00080000
    }

    public enum DN_NotifyCode : uint { }

    public enum DN_RasNotifyCode : uint { }

    public enum ECError : uint { }

    public enum DN_EC_T_DCM_MODE { }

    /// <summary>Same numbers as EcDeviceState; COE_OBJ2001's state masks are these values shifted left by 4.</summary>
    public enum DN_EC_T_STATE
    {
        UNKNOWN = 0,
        INIT = 1,
        PREOP = 2,
        SAFEOP = 4,
        OP = 8
    }

    public class LINK_PARMS_WINPCAP { }

    public class DN_EC_T_SLAVE_PROP { }

    public class DN_EC_T_AOE_NETID { }

    /// <summary>Native notification parameters; only the fields read here.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct _EC_T_NOTIFYPARMS
    {
        public nint pbyInBuf;
        public uint dwInBufSize;
    }

    /// <summary>Packed object 0x1018 as COE_OBJ1018 reads it: 2 + 4 x 4 = 18 bytes.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct _EC_T_OBJ1018
    {
        public ushort wSubIndex0;
        public uint dwVendorID, dwProductcode, dwRevision, dwSerialnumber;
    }

    public delegate void AppNotification(uint code, object data);

    public delegate void DbgMsgNotification(string msg);

    internal static class CDLL
    {
        /// <summary>Frees a boxed GCHandle if it is still allocated and clears the reference.</summary>
        internal static void releaseGCHandle(ref ValueType handle)
        {
            if (handle is GCHandle h && h.IsAllocated)
            {
                h.Free();
            }
            handle = null;
        }
    }

    public partial class CNotifDistributor
    {
        /// <summary>Native EC callback: same rules as throwRasEvent, but a zero input buffer still notifies (data null).</summary>
        internal unsafe uint throwEcEvent(uint dwCode, _EC_T_NOTIFYPARMS* unmParms)
        {
            if (null == unmParms)
            {
                return 0x9811000B;
            }
            if (null != OnEcNotification)
            {
                AsyncHelper.FireAsync(OnEcNotification, new object[] { getNotificationType(dwCode), (DN_NotifyCode)dwCode, parseNotificationData(dwCode, unmParms), parseNotificationErrMsg("EC", dwCode) });
            }
            return 0;
        }

        /// <summary>Native debug message callback. The va_list cannot be expanded here, so only the format text is passed on.</summary>
        internal unsafe void throwDbgMsgEvent(sbyte* szFormat, sbyte* vaArgs)
        {
            if (null != szFormat && null != OnDbgMsgNotification)
            {
                string msg = new String(szFormat).TrimEnd('\r', '\n');
                AsyncHelper.FireAsync(OnDbgMsgNotification, new object[] { msg.Length > S_MAX_MESSAGE_SIZE ? msg.Substring(0, (int)S_MAX_MESSAGE_SIZE) : msg });
            }
        }

        internal unsafe object parseRASNotificationData(uint dwCode, _EC_T_NOTIFYPARMS* unmParms)
        {
            return parseNotificationData(dwCode, unmParms);
        }

        internal unsafe string[] parseRASNotificationErrMsg(uint dwCode, _EC_T_NOTIFYPARMS* unmParms)
        {
            return parseNotificationErrMsg("RAS", dwCode);
        }

        /// <summary>Copies the dwInBufSize bytes at pbyInBuf; null when there is no input buffer.</summary>
        internal unsafe object parseNotificationData(uint dwCode, _EC_T_NOTIFYPARMS* unmParms)
        {
            if (null == unmParms || 0 == unmParms->pbyInBuf)
            {
                return null;
            }
            byte[] data = new byte[unmParms->dwInBufSize];
            Marshal.Copy((IntPtr)unmParms->pbyInBuf, data, 0, data.Length);
            return data;
        }

        /// <summary>One message "SOURCE TYPE 0xCODE", passed through OnTranslateNotification when attached.</summary>
        internal string[] parseNotificationErrMsg(string source, uint dwCode)
        {
            string msg = source + " " + getNotificationType(dwCode) + " 0x" + dwCode.ToString("X8");
            OnTranslateNotification?.Invoke(dwCode, ref msg);
            return new[] { msg };
        }
    }
}
