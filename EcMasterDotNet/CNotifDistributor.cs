using System;
using System.Runtime.InteropServices;

namespace EcMasterDotNet
{

	/// <summary>
    /// This class is used for managing callbacks from native code to managed code.
    /// </summary>
    public partial class CNotifDistributor : IDisposable
    {
        /// <summary>
        /// The public event handler where the user may attach to.
        /// </summary>
        public EcNotification OnEcNotification = null;
        /// <summary>
        /// The public event handler where the user may attach to.
        /// </summary>
        public AppNotification OnAppNotification = null;
        /// <summary>
        /// The public event handler where the user may attach to.
        /// </summary>
        public RasNotification OnRasNotification = null;
        /// <summary>
        /// The public event handler where the user may attach to.
        /// </summary>
        public TranslateNotification OnTranslateNotification = null;
        /// <summary>
        /// The public event handler where the user may attach to.
        /// </summary>
        public PerfNotification OnPerfNotification = null;
        /// <summary>
        /// The public event handler where the user may attach to.
        /// </summary>
        public DbgMsgNotification OnDbgMsgNotification = null;

        public static uint S_MAX_MESSAGE_SIZE = 512;

        /// <summary>
        /// Native callback function.
        /// </summary>
        /// <param name="dwCode"></param>
        /// <param name="unmParms"></param>
        /// <returns></returns>
        internal unsafe UInt32 throwRasEvent(UInt32 dwCode, _EC_T_NOTIFYPARMS* unmParms)
        {
            // A null parameter block or a zero input buffer gets the nonzero code below and
            // reaches no subscriber. Everything else returns 0, even with no subscriber attached.
            if (null != unmParms && 0 != unmParms->pbyInBuf)
            {
                if (null != OnRasNotification)
                {
                    // Type, data and message are worked out here on the native callback thread, so
                    // the queued handlers get only these results and never the unmParms pointer.
                    Enum type = getNotificationType(dwCode);
                    Object parsedData = parseRASNotificationData(dwCode, unmParms);
                    String[] msgData = parseRASNotificationErrMsg(dwCode, unmParms);

                    // Every subscriber gets the same four-element array. Its order and types must
                    // match the RasNotification parameters, since the call goes through
                    // DynamicInvoke.
                    AsyncHelper.FireAsync(OnRasNotification, new object[] { type, (DN_RasNotifyCode)dwCode, parsedData, msgData });
                }
                return 0;
            }
            else
            {
                return 0x9811000B;
            }
        }
        /// <summary>
        /// Native callback function.
        /// </summary>
        /// <param name="pszFktName"></param>
        /// <param name="dwTime"></param>
        internal unsafe void throwPerfEvent(sbyte* pszFktName, UInt32 dwTime)
        {
            if (null != pszFktName)
            {
                if (null != OnPerfNotification)
                {
                    // The name becomes a String before queuing, so the pool thread never reads the
                    // native pointer. String(sbyte*) reads up to the first zero byte using the
                    // system ANSI code page.
                    AsyncHelper.FireAsync(OnPerfNotification, new object[] { new String(pszFktName), dwTime });
                }
            }
        }
        /// <summary>
        /// Returns the Ec notification type for the given code.
        /// </summary>
        /// <param name="dwCode"></param>
        /// <returns></returns>
        internal DN_NotifyType getNotificationType(UInt32 dwCode)
        {
            // By its mask this code would fall into the error group, but it is reported as
            // information.
            if (dwCode == 0x00010021)
            {
                return DN_NotifyType.EInfo;
            }
            else
            {
                // The mask keeps the high word. Example: 0x00010005 becomes
                // 0x00010000 (error), and 0x00100003 becomes 0x00100000 (information).
                switch (dwCode & 0xFFFF0000)
                {
                    case 0x00000000:
                    case 0x00100000:
                        return DN_NotifyType.EInfo;
                    case 0x00010000:
                    case 0x00110000:
                        return DN_NotifyType.EError;
                    case 0x00020000:
                        return DN_NotifyType.EMailBox;
                    case 0x00030000:
                        return DN_NotifyType.EBusScan;
                    case 0x00040000:
                        return DN_NotifyType.EHotConnect;
                    case 0x00080000:
                        return DN_NotifyType.EErrCntAlarm; 
                    // Any other masked value, such as a code with bit 24 or 28 set, is reported as
                    // information.
                    default:
                        return DN_NotifyType.EInfo;
                }
            }            
        }

        /// <summary>
        /// Allocate counters.
        /// </summary>
        internal unsafe CNotifDistributor()
        {
            m_adwErrorCounter = new UInt32[40];

            // EC notification callback function references
            m_pfNativEcEvent = new NativeEcEventNotif(throwEcEvent);
            // Native code holds only the function pointer made from this delegate. If the delegate
            // were collected, the next native call would jump into freed memory. The GCHandle
            // keeps it alive even when this instance is no longer referenced.
            gchEcEvent = GCHandle.Alloc(m_pfNativEcEvent);

            // RAS notification callback function references
            m_pfNativRasEvent = new NativeRapiNotif(throwRasEvent);
            gchRasEvent = GCHandle.Alloc(m_pfNativRasEvent);

            // perf notification callback function references
            m_pfNativPerfEvent = new NativePerfNotif(throwPerfEvent);
            gchPerfEvent = GCHandle.Alloc(m_pfNativPerfEvent);

            // debug msg notification
            m_pfNativDbgMsgEvent = new NativeDbgMsgNotif(throwDbgMsgEvent);
            gchDbgMsgEvent = GCHandle.Alloc(m_pfNativDbgMsgEvent);
        }

        /// <summary>
        /// Returns the function pointer of the assigned EC notification callback.
        /// </summary>
        /// <returns></returns>
        internal IntPtr getEcNotifCallback()
        {
            // The pointer stays valid only while the delegate is alive. Native code must not call
            // it once Dispose has given up the handle and this instance is gone.
            return Marshal.GetFunctionPointerForDelegate(m_pfNativEcEvent);
        }
        /// <summary>
        /// Returns the function pointer of the assigned RAS notification callback.
        /// </summary>
        /// <returns></returns>
        internal IntPtr getRasNotifCallback()
        {
            return Marshal.GetFunctionPointerForDelegate(m_pfNativRasEvent);
        }
        /// <summary>
        /// Returns the function pointer of the assigned perf notification callback.
        /// </summary>
        /// <returns></returns>
        internal IntPtr getPerfNotifCallback()
        {
            return Marshal.GetFunctionPointerForDelegate(m_pfNativPerfEvent);
        }
        /// <summary>
        /// Returns the function pointer of the assigned debug msg notification callback.
        /// </summary>
        /// <returns></returns>
        internal IntPtr getDbgMsgNotifCallback()
        {
            return Marshal.GetFunctionPointerForDelegate(m_pfNativDbgMsgEvent);
        }

        #region IDisposable members
        /// <summary>
        /// Disposes this instance.
        /// </summary>
        protected virtual void Dispose(bool b)
        {
            // Handles are given up only on an explicit Dispose; with b false nothing is released.
            if (b)
            {
                // Unregister the callbacks from the native stack before this point. Afterwards
                // only this instance's fields keep the delegates alive.
                CDLL.releaseGCHandle(ref gchEcEvent);
                CDLL.releaseGCHandle(ref gchRasEvent);
                CDLL.releaseGCHandle(ref gchPerfEvent);
                CDLL.releaseGCHandle(ref gchDbgMsgEvent);
            }
        }
        /// <summary>
        /// Disposes this instance gracefully (no GC involved).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// Counter for error notification count / sec and state notification cnt.
        /// </summary>
        internal UInt32 [] m_adwErrorCounter;

        /// <summary>
        /// The garbage collecter refences of the notification callback functions.
        /// </summary>
        private ValueType gchEcEvent;
        /// <summary>
        /// The native callback for EcMaster notifications -  will in turn throw a .NET notification..
        /// </summary>
        private NativeEcEventNotif m_pfNativEcEvent;
        /// <summary>
        /// The garbage collecter refences of the notification callback functions.
        /// </summary>
        private ValueType gchRasEvent;
        /// <summary>
        /// The native callback for RAS notifications - will in turn throw a .NET notification.
        /// </summary>
        private NativeRapiNotif m_pfNativRasEvent;
        /// <summary>
        /// The garbage collecter refences of the notification callback functions.
        /// </summary>
        private ValueType gchPerfEvent;
        /// <summary>
        /// The native callback for perf notifications - will in turn throw a .NET notification.
        /// </summary>
        private NativePerfNotif m_pfNativPerfEvent;
        /// <summary>
        /// The garbage collecter refences of the notification callback functions.
        /// </summary>
        private ValueType gchDbgMsgEvent;
        /// <summary>
        /// The native callback for dbgmsg.
        /// </summary>
        private NativeDbgMsgNotif m_pfNativDbgMsgEvent;

    }
}
