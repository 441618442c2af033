/*
 * Bridges managed code to a native library through extern entry points and copies fixed-layout
 * native records into managed DN_ objects, with a few helpers that copy values back. It also keeps
 * an eleven-slot instance table over a native wrapper block and supports module load and unload.
 * The converters read each field at a fixed byte offset, so they are correct only while the native
 * layouts match, and several helpers keep pointers and handles in 4-byte words. Loading runs
 * through LanguageSupportInitialize, which counts the domain in anz and calls axz; on failure,
 * Cleanup gives the count back. DomainUnload later runs the exit callbacks once, and the last
 * domain to leave calls ayc. Exit lists are allocated under a reference-counted lock by
 * _initatexit_m or _initatexit_app_domain, then grown and appended to by _atexit_helper, always
 * through encoded begin and end pointers.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Threading;
using EcMasterDotNet;

internal partial class Module1
{
	/// <summary>
	/// Set to 1 by the exchange in DomainUnload, so exit handling for a domain runs at most once
	/// until ResetExitHandled puts it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int s_exitHandled;

	/// <summary>
	/// Tracks native initialization progress. ResetNativeInitState returns it to NotStarted.
	/// </summary>
	[FixedAddressValueType]
	internal static c.Progress.State s_nativeInitState;

	/// <summary>
	/// ResetInitFlag clears this to false.
	/// </summary>
	[FixedAddressValueType]
	internal static bool s_initFlag;

	/// <summary>
	/// Tracks per-process initialization progress. ResetPerProcessInitState sets it back to
	/// NotStarted.
	/// </summary>
	[FixedAddressValueType]
	internal static c.Progress.State s_perProcessInitState;

	/// <summary>
	/// DomainUnload does nothing while this is 0. ResetInitialized sets it to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int s_initialized;

	/// <summary>
	/// Tracks the vtable setup step. ResetVtablesInitState sets it back to NotStarted.
	/// </summary>
	[FixedAddressValueType]
	internal static c.Progress.State s_vtablesInitState;

	/// <summary>
	/// Tracks per-domain initialization progress. ResetPerAppDomainInitState sets it back to
	/// NotStarted.
	/// </summary>
	[FixedAddressValueType]
	internal static c.Progress.State s_perAppDomainInitState;

	/// <summary>
	/// Capacity of the per-domain exit list in 4-byte slots. It starts at 32 when
	/// _initatexit_app_domain allocates the list.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Start of the per-domain exit list, stored as returned by EncodePointer. It must go through
	/// DecodePointer before it is read or moved.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// One past the last registered entry, also stored encoded. It equals the begin value while the
	/// list is empty.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Raw GCHandle value for the lock object. GetLockHandle rebuilds the handle from it and treats
	/// null as no handle.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* s_lockHandle;

	/// <summary>
	/// Balance of InitLock calls against TermLock calls. AddLockRef restarts it at 0 whenever it
	/// creates a new lock object.
	/// </summary>
	[FixedAddressValueType]
	internal static int s_lockRefCount;

	/// <summary>
	/// Reverses EncodePointer. _atexit_helper uses it to turn the stored exit list bounds back into
	/// usable addresses.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer", CallingConvention = CallingConvention.StdCall)]
	public unsafe static extern void* DecodePointer(void* Ptr);

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[DllImport("MSVCR100.dll", EntryPoint = "_encoded_null", CallingConvention = CallingConvention.Cdecl)]
	public unsafe static extern void* _encoded_null();

	/// <summary>
	/// Encodes a pointer for storage. The exit list bounds are written back only in this form.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer", CallingConvention = CallingConvention.StdCall)]
	public unsafe static extern void* EncodePointer(void* Ptr);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxQueryExceptionSize();

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern void delete(void* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern sbyte* strncpy(sbyte* p0, sbyte* p1, uint p2);

	/// <summary>
	/// Blocks the calling thread for p0 milliseconds.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void Sleep(uint p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* malloc(uint p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void free(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* NewArray(uint p0, std.nothrow_t* p1);

	/// <summary>
	/// CElemCtor calls this array allocation with the element's byte count.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* NewArray(uint p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void __ExceptionPtrCopy(void* p0, void* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void RaiseNativeError(sbyte* p0);

	/// <summary>
	/// Declared with ThisCall, so p0 is passed as the object pointer rather than as an ordinary
	/// stack argument.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern std._Lockit* LockitCtor(std._Lockit* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern void LockitDtor(std._Lockit* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern std.exception* ExceptionCtor(std.exception* p0, std.exception* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	internal unsafe static extern std.exception* ExceptionCtor(std.exception* p0, sbyte** p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void ExceptionDtor(std.exception* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// Fills p0 with the counter frequency in counts per second. A nonzero return means success.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal unsafe static extern int QueryPerformanceFrequency(_LARGE_INTEGER* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	internal unsafe static extern int _waccess(char* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal unsafe static extern uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);

	/// <summary>
	/// wcsrchr forwards both of its arguments here unchanged.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern char* FindLastChar(char* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern HINSTANCE__* LoadLibraryW(char* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// PerfInit uses this call to write the counter value straight into the first 8 bytes of its
	/// record.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int QueryPerformanceCounter(_LARGE_INTEGER* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int FreeLibrary(HINSTANCE__* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int _wcsicmp(char* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int vsprintf_s(sbyte* p0, uint p1, sbyte* p2, sbyte* p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(uint p0, std.nothrow_t* p1);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegCloseKey(HKEY__* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CloseHandle(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal unsafe static extern uint WaitForMultipleObjects(uint p0, void** p1, int p2, uint p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int DeviceIoControl(void* p0, uint p1, void* p2, uint p3, void* p4, uint p5, uint* p6, _OVERLAPPED* p7);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* CreateEventW(_SECURITY_ATTRIBUTES* p0, int p1, int p2, char* p3);

	/// <summary>
	/// Reports the calling thread's last Win32 error code.
	/// </summary>
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetLastError();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal unsafe static extern int RegOpenKeyExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, HKEY__** p4);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal unsafe static extern int GetOverlappedResult(void* p0, _OVERLAPPED* p1, uint* p2, int p3);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	internal unsafe static extern int RegEnumKeyExA(HKEY__* p0, uint p1, sbyte* p2, uint* p3, uint* p4, sbyte* p5, uint* p6, _FILETIME* p7);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int RegQueryValueExA(HKEY__* p0, sbyte* p1, uint* p2, uint* p3, byte* p4, uint* p5);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int SetEvent(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int strncmp(sbyte* p0, sbyte* p1, uint p2);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* CreateFileA(sbyte* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void* _getFiberPtrId();

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	/// <summary>
	/// Runs the C runtime's exit processing without ending the process. DomainExitCallback calls it
	/// only when aoh is set.
	/// </summary>
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void _cexit();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void terminate();

	/// <summary>
	/// Copies _Rhs into self through __ExceptionPtrCopy and returns self, so the result can be used
	/// in a chained assignment.
	/// </summary>
	[SpecialName]
	internal unsafe static std._Exception_ptr* AssignExceptionPtr(std._Exception_ptr* self, std._Exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy(self, _Rhs);
		return self;
	}

	/// <summary>
	/// Placement form: it allocates no memory and ignores size, handing the caller's storage at
	/// _Where back as it is.
	/// </summary>
	internal unsafe static void* @new(uint size, void* _Where)
	{
		return _Where;
	}

	/// <summary>
	/// Placement counterpart of the form above. It releases nothing, so the construct helpers can
	/// call it on their failure path without freeing caller storage.
	/// </summary>
	internal unsafe static void delete(void* ptr, void* place)
	{
	}

	internal unsafe static void IteratorBaseDelete(std._Iterator_base0* self, void* place)
	{
	}

	/// <summary>
	/// Both 4-byte words of the destination are zeroed before aoy is called with it and _Right, so
	/// aoy never sees whatever the storage held before.
	/// </summary>
	[SpecialName]
	internal unsafe static std._Iterator_base12* CopyIteratorBase12(std._Iterator_base12* self, std._Iterator_base12* _Right)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		aoy(self, _Right);
		return self;
	}

	internal unsafe static void DestroyIteratorBase12(std._Iterator_base12* self)
	{
	}

	/// <summary>
	/// Returns self without reading other, so nothing is copied.
	/// </summary>
	[SpecialName]
	internal unsafe static std.bp* AssignBp(std.bp* self, std.bp* other)
	{
		return self;
	}

	/// <summary>
	/// Stores the NewArray pointer in the first word and nSize in the second. Example: nSize 16
	/// requests 16 bytes and leaves 16 at offset 4. A negative nSize converts to a very large
	/// unsigned request.
	/// </summary>
	internal unsafe static CTypeConv.CElem* CElemCtor(CTypeConv.CElem* self, int nSize)
	{
		*(void**)self = NewArray((uint)nSize);
		*(int*)((nint)self + 4) = nSize;
		return self;
	}

	internal unsafe static string TrimAtNull(CTypeConv* self, string str)
	{
		// Null and empty strings are returned unchanged. Otherwise everything from the first null
		// character onward is dropped.
		if (str != null && str.Length != 0)
		{
			if (str.IndexOf('\0') != -1)
			{
				// Example: "AB\0CD" has its first null at index 2, so Substring(0, 2) gives "AB".
				str = str.Substring(0, str.IndexOf('\0'));
			}
			return str;
		}
		return str;
	}

	internal unsafe static uint ToManaged(CTypeConv* self, uint val)
	{
		return val;
	}

	/// <summary>
	/// A plain cast keeps the numeric value, so codes with no named ECError member still come
	/// through unchanged.
	/// </summary>
	internal unsafe static ECError ToECError(CTypeConv* self, uint val)
	{
		return (ECError)val;
	}

	/// <summary>
	/// This is only a cast, so the numbering of the native and managed enums must match for the
	/// names to agree.
	/// </summary>
	internal unsafe static DN_EC_PTS_STATE ToManaged(CTypeConv* self, _EC_PTS_STATE val)
	{
		return (DN_EC_PTS_STATE)val;
	}

	/// <summary>
	/// This is the same plain numeric cast, between the native and managed state enums.
	/// </summary>
	internal unsafe static DN_EC_T_STATE ToManaged(CTypeConv* self, _EC_T_STATE val)
	{
		return (DN_EC_T_STATE)val;
	}

	/// <summary>
	/// The U1 return attribute marshals the result as a single byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ToManaged(CTypeConv* self, int val)
	{
		// Only exactly 1 maps to true. Any other nonzero native value reads as false.
		return val == 1;
	}

	internal unsafe static int ConvInt(CTypeConv* self, int val)
	{
		return val;
	}

	/// <summary>
	/// val is read without a null check, so it must point to a readable int.
	/// </summary>
	internal unsafe static void ConvInt(CTypeConv* self, int* val, ref int obj)
	{
		obj = *val;
	}

	internal unsafe static void ConvInt(CTypeConv* self, int val, ref int obj)
	{
		obj = val;
	}

	/// <summary>
	/// The 4 bytes come from apd called on this converter. The value is copied in, so native code
	/// receives a pointer to the copy rather than to the managed variable.
	/// </summary>
	internal unsafe static int* AllocInt(CTypeConv* self, ref int val)
	{
		int* ptr = (int*)apd(self, 4);
		*ptr = val;
		return ptr;
	}

	internal unsafe static uint ConvUInt(CTypeConv* self, uint val)
	{
		return val;
	}

	/// <summary>
	/// When val is null, obj keeps its prior value instead of being set.
	/// </summary>
	internal unsafe static void ConvUInt(CTypeConv* self, uint* val, ref uint obj)
	{
		if (val != null)
		{
			obj = *val;
		}
	}

	internal unsafe static void ConvUInt(CTypeConv* self, uint val, ref uint obj)
	{
		obj = val;
	}

	/// <summary>
	/// Same pattern as AllocInt: 4 bytes from apd hold a copy of the value.
	/// </summary>
	internal unsafe static uint* AllocUInt(CTypeConv* self, ref uint val)
	{
		uint* ptr = (uint*)apd(self, 4);
		*ptr = val;
		return ptr;
	}

	internal unsafe static void ConvUIntArray(CTypeConv* self, uint[] obj, uint* val, int len)
	{
		// When the managed array is non-null, its values are copied into native memory. When it is
		// null, only a local zero array is made and native memory is not touched.
		if (obj != null)
		{
			int i = 0;
			if (0 < len)
			{
				// Element i lands at byte offset i * 4, so i = 2 writes bytes 8 to 11. A len of 0
				// or less writes nothing, and a len above obj.Length throws
				// IndexOutOfRangeException.
				do
				{
					*(uint*)(i * 4 + (nint)val) = obj[i];
					i++;
				}
				while (i < len);
			}
		}
		else
		{
			obj = new uint[len];
			int j = 0;
			if (0 < len)
			{
				do
				{
					obj[j] = 0u;
					j++;
				}
				while (j < len);
			}
		}
	}

	internal unsafe static void ConvUIntArray(CTypeConv* self, uint* val, int len, ref uint[] obj)
	{
		// A new array is always allocated, so a null source gives len zeros.
		obj = new uint[len];
		if (val != null)
		{
			int i = 0;
			if (0 < len)
			{
				do
				{
					// Example: len 3 reads the uints at byte offsets 0, 4 and 8 of val.
					obj[i] = *(uint*)(i * 4 + (nint)val);
					i++;
				}
				while (i < len);
			}
		}
	}

	internal unsafe static ushort ConvUShort(CTypeConv* self, ushort val)
	{
		return val;
	}

	/// <summary>
	/// As in the int overload, val is dereferenced without a null check.
	/// </summary>
	internal unsafe static void ConvUShort(CTypeConv* self, ushort* val, ref ushort obj)
	{
		obj = *val;
	}

	internal unsafe static void ConvUShort(CTypeConv* self, ushort val, ref ushort obj)
	{
		obj = val;
	}

	/// <summary>
	/// Two bytes are taken from apd, which is the size of one ushort.
	/// </summary>
	internal unsafe static ushort* AllocUShort(CTypeConv* self, ref ushort val)
	{
		ushort* ptr = (ushort*)apd(self, 2);
		*ptr = val;
		return ptr;
	}

	internal unsafe static void ConvUShortArray(CTypeConv* self, ushort[] obj, ushort* val, int len)
	{
		if (obj != null)
		{
			int i = 0;
			if (0 < len)
			{
				// Element i is written at byte offset i * 2. With len 4, the last write covers
				// bytes 6 and 7.
				do
				{
					*(ushort*)(i * 2 + (nint)val) = obj[i];
					i++;
				}
				while (i < len);
			}
		}
		else
		{
			obj = new ushort[len];
			int j = 0;
			if (0 < len)
			{
				do
				{
					obj[j] = 0;
					j++;
				}
				while (j < len);
			}
		}
	}

	internal unsafe static void ConvUShortArray(CTypeConv* self, ushort* val, int len, ref ushort[] obj)
	{
		ushort[] array = obj;
		// An existing array is reused when it is long enough. Its elements beyond len keep their
		// old values.
		if (array == null || array.Length < len)
		{
			obj = new ushort[len];
		}
		// When the source pointer is null, the array keeps its prior contents, or stays
		// zero-filled if it was newly allocated.
		if (val != null)
		{
			int i = 0;
			if (0 < len)
			{
				do
				{
					// Example: with an existing 10-element array and len 4, elements 0 to 3 are
					// replaced and elements 4 to 9 are kept.
					obj[i] = *(ushort*)(i * 2 + (nint)val);
					i++;
				}
				while (i < len);
			}
		}
	}

	/// <summary>
	/// True is encoded as 1 and false as 0, which matches the one-means-true reading used by the
	/// other bool helpers.
	/// </summary>
	internal unsafe static int ConvBool(CTypeConv* self, [MarshalAs(UnmanagedType.U1)] bool val)
	{
		return val ? 1 : 0;
	}

	/// <summary>
	/// val is dereferenced without a null check. Values such as 2 or -1 read as false; only 1 reads
	/// as true.
	/// </summary>
	internal unsafe static void ConvBool(CTypeConv* self, int* val, ref bool obj)
	{
		obj = *val == 1;
	}

	internal unsafe static void ConvBool(CTypeConv* self, int val, ref bool obj)
	{
		obj = val == 1;
	}

	/// <summary>
	/// Four bytes from apd hold 1 or 0. This is the same width as the native bool fields read
	/// elsewhere at 4-byte offsets.
	/// </summary>
	internal unsafe static int* AllocBool(CTypeConv* self, ref bool val)
	{
		int* ptr = (int*)apd(self, 4);
		*ptr = val ? 1 : 0;
		return ptr;
	}

	internal unsafe static void* ConvPtr(CTypeConv* self, void* val)
	{
		return val;
	}

	/// <summary>
	/// With a non-null array, the read length equals the array's length, so ConvByteArray keeps the
	/// same array and overwrites every element from val.
	/// </summary>
	internal unsafe static void ConvBuffer(CTypeConv* self, void* val, ref byte[] obj)
	{
		byte[] array = obj;
		if (array != null)
		{
			ConvByteArray(self, (byte*)val, array.Length, ref obj);
		}
	}

	internal unsafe static byte ConvByte(CTypeConv* self, byte val)
	{
		return val;
	}

	internal unsafe static void ConvByte(CTypeConv* self, byte val, ref byte obj)
	{
		obj = val;
	}

	internal unsafe static void ConvByte(CTypeConv* self, byte* val, ref byte[] obj, int len)
	{
		// A positive len is used as given. Otherwise the length of the existing array sets how
		// many bytes are read. A null array with no len reads nothing.
		if (len > 0)
		{
			ConvByteArray(self, val, len, ref obj);
			return;
		}
		byte[] array = obj;
		if (array != null)
		{
			ConvByteArray(self, val, array.Length, ref obj);
		}
	}

	internal unsafe static void ConvByteArray(CTypeConv* self, byte[] obj, byte* val, int len)
	{
		if (obj != null)
		{
			int i = 0;
			if (0 < len)
			{
				// Byte i of obj goes to val + i. A null obj skips this branch, and val is not
				// touched.
				do
				{
					*(byte*)(i + (nint)val) = obj[i];
					i++;
				}
				while (i < len);
			}
		}
		else
		{
			obj = new byte[len];
			int j = 0;
			if (0 < len)
			{
				do
				{
					obj[j] = 0;
					j++;
				}
				while (j < len);
			}
		}
	}

	internal unsafe static void ConvByteArray(CTypeConv* self, byte* val, int len, ref byte[] obj)
	{
		byte[] array = obj;
		if (array == null || array.Length < len)
		{
			// Example: an existing 10-byte array with len 6 is kept, bytes 0 to 5 are replaced,
			// and bytes 6 to 9 keep their old values. A 4-byte array would be replaced by a new
			// 6-byte one.
			obj = new byte[len];
		}
		if (val != null)
		{
			int i = 0;
			if (0 < len)
			{
				do
				{
					obj[i] = *(byte*)(i + (nint)val);
					i++;
				}
				while (i < len);
			}
		}
	}

	internal unsafe static string AnsiToString(CTypeConv* self, sbyte* val)
	{
		byte[] bytes = null;
		if (val != null)
		{
			sbyte* end = val;
			// The string length is found by scanning for the terminating zero. An empty or null
			// pointer returns an empty string, never null.
			if (*val != 0)
			{
				do
				{
					end++;
				}
				while (*end != 0);
			}
			// Example: for "AB" followed by a zero, end stops at val + 2, giving a length of 2.
			if (end - val != 0)
			{
				// The bytes are decoded with code page 1252.
				Encoding encoding = Encoding.GetEncoding(1252);
				// The terminator scan is repeated to get the length passed to ConvByteArray. It
				// yields the same count as the first scan.
				sbyte* end2 = val;
				if (*val != 0)
				{
					do
					{
						end2++;
					}
					while (*end2 != 0);
				}
				int length = (int)(end2 - val);
				// bytes is still null here, so ConvByteArray allocates an array of exactly length
				// bytes and fills it from val.
				ConvByteArray(self, (byte*)val, length, ref bytes);
				return encoding.GetString(bytes);
			}
		}
		return "";
	}

	internal unsafe static string ConvString(CTypeConv* self, string val)
	{
		// A null val throws from GetBytes before any conversion takes place.
		Encoding encoding = Encoding.GetEncoding(1252);
		Encoding latin1 = Encoding.GetEncoding("ISO-8859-1");
		// The string is encoded as 1252, converted from 1252 to Latin-1 and decoded as Latin-1.
		// The result is cut at the first null character.
		byte[] bytes = encoding.GetBytes(val);
		byte[] converted = Encoding.Convert(encoding, latin1, bytes);
		string text = latin1.GetString(converted);
		return TrimAtNull(self, text);
	}

	internal unsafe static string ConvString(CTypeConv* self, byte[] abyData, int dwOffset, int dwLen)
	{
		// dwOffset and dwLen select a slice of abyData. Out-of-range values throw from GetString
		// before the slice reaches the other overload.
		return ConvString(self, Encoding.GetEncoding(1252).GetString(abyData, dwOffset, dwLen));
	}

	/// <summary>
	/// The whole 4-byte address is cleared first, then obj[0] to obj[3] are written in array order.
	/// obj needs at least 4 elements.
	/// </summary>
	internal unsafe static _EC_T_IPADDR* ConvIpAddr(CTypeConv* self, _EC_T_IPADDR* addr, byte[] obj)
	{
		*(int*)addr = 0;
		*(byte*)addr = obj[0];
		*(byte*)((nint)addr + 1) = obj[1];
		*(byte*)((nint)addr + 2) = obj[2];
		*(byte*)((nint)addr + 3) = obj[3];
		return addr;
	}

	/// <summary>
	/// obj must already hold at least 4 elements. It is filled in place and never allocated here.
	/// </summary>
	internal unsafe static void ConvIpAddr(CTypeConv* self, _EC_T_IPADDR* val, ref byte[] obj)
	{
		obj[0] = *(byte*)val;
		obj[1] = *(byte*)((nint)val + 1);
		obj[2] = *(byte*)((nint)val + 2);
		obj[3] = *(byte*)((nint)val + 3);
	}

	/// <summary>
	/// The record converters from here on share one pattern: obj is created when null, and
	/// otherwise reused and overwritten field by field from fixed byte offsets in val.
	/// </summary>
	internal unsafe static void ConvCoeObDesc(CTypeConv* self, _EC_T_COE_OBDESC* val, ref DN_EC_T_COE_OBDESC obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_COE_OBDESC();
		}
		obj.wObIndex = *(ushort*)val;
		obj.wDataType = *(ushort*)((nint)val + 2);
		obj.byObjCode = *(byte*)((nint)val + 4);
		obj.byObjCategory = *(byte*)((nint)val + 5);
		obj.byMaxNumSubIndex = *(byte*)((nint)val + 6);
		// Offset 7 is skipped. The 2 bytes after the length at 8 pad the name pointer out to
		// offset 12.
		obj.wObNameLen = *(ushort*)((nint)val + 8);
		// Exactly wObNameLen characters are read from the name pointer at offset 12. They are then
		// trimmed at the first null character.
		obj.pchObName = new string(*(sbyte**)((nint)val + 12), 0, *(ushort*)((nint)val + 8));
		obj.pchObName = TrimAtNull(self, obj.pchObName);
	}

	internal unsafe static _EC_T_STATE ConvState(CTypeConv* self, DN_EC_T_STATE val)
	{
		return (_EC_T_STATE)val;
	}

	/// <summary>
	/// The counters sit in 4-byte steps from offset 4 to 52, so the native record spans at least 56
	/// bytes.
	/// </summary>
	internal unsafe static void ConvObj2002(CTypeConv* self, _EC_T_OBJ2002* val, ref DN_EC_T_OBJ2002 obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_OBJ2002();
		}
		obj.wSubIndex0 = *(ushort*)val;
		obj.wReserved = *(ushort*)((nint)val + 2);
		// The int read is reinterpreted, not range-checked: a stored -1 becomes 4294967295.
		obj.dwCRC32ConfigCheckSum = (uint)(*(int*)((nint)val + 4));
		obj.dwNumSlavesFound = (uint)(*(int*)((nint)val + 8));
		obj.dwNumDCSlavesFound = (uint)(*(int*)((nint)val + 12));
		obj.dwNumCfgSlaves = (uint)(*(int*)((nint)val + 16));
		obj.dwNumMbxSlaves = (uint)(*(int*)((nint)val + 20));
		obj.dwTXFrames = (uint)(*(int*)((nint)val + 24));
		obj.dwRXFrames = (uint)(*(int*)((nint)val + 28));
		obj.dwLostFrames = (uint)(*(int*)((nint)val + 32));
		obj.dwCyclicFrames = (uint)(*(int*)((nint)val + 36));
		obj.dwCyclicDatagrams = (uint)(*(int*)((nint)val + 40));
		obj.dwAcyclicFrames = (uint)(*(int*)((nint)val + 44));
		obj.dwAcyclicDatagrams = (uint)(*(int*)((nint)val + 48));
		obj.dwClearCounters = (uint)(*(int*)((nint)val + 52));
	}

	internal unsafe static void ConvObj2005(CTypeConv* self, _EC_T_OBJ2005* val, ref DN_EC_T_OBJ2005 obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_OBJ2005();
		}
		obj.wSubIndex0 = *(ushort*)val;
		// Four 6-byte arrays sit back to back at offsets 2, 8, 14 and 20. Existing arrays of 6 or
		// more elements are reused.
		ConvByteArray(self, (byte*)((nint)val + 2), 6, ref obj.abyHardware);
		ConvByteArray(self, (byte*)((nint)val + 8), 6, ref obj.abyRedHardware);
		ConvByteArray(self, (byte*)((nint)val + 14), 6, ref obj.abyCfgSource);
		ConvByteArray(self, (byte*)((nint)val + 20), 6, ref obj.abyCfgDestination);
	}

	internal unsafe static void ConvObj2020(CTypeConv* self, _EC_T_OBJ2020* val, ref DN_EC_T_OBJ2020 obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_OBJ2020();
		}
		obj.wSubIndex0 = *(ushort*)val;
		// These uints start at offset 2 and advance in 4-byte steps, so they are read unaligned;
		// the layout is packed.
		obj.dwApplicationVersion = (uint)(*(int*)((nint)val + 2));
		obj.dwMasterVersion = (uint)(*(int*)((nint)val + 6));
		obj.dwMaxSlavesProcessedPerCycle = (uint)(*(int*)((nint)val + 10));
		obj.dwEcatCmdTimeout = (uint)(*(int*)((nint)val + 14));
		obj.dwEcatCmdMaxRetries = (uint)(*(int*)((nint)val + 18));
		obj.dwBusCycleTimeUsec = (uint)(*(int*)((nint)val + 22));
		obj.dwEoeTimeout = (uint)(*(int*)((nint)val + 26));
		obj.dwFoeBusyTimeout = (uint)(*(int*)((nint)val + 30));
		obj.dwMaxQueuedEthFrames = (uint)(*(int*)((nint)val + 34));
		obj.dwMaxSlaveCmdPerFrame = (uint)(*(int*)((nint)val + 38));
		obj.dwReserved1 = (uint)(*(int*)((nint)val + 42));
		obj.dwReserved2 = (uint)(*(int*)((nint)val + 46));
		obj.dwStateChangeDebug = (uint)(*(int*)((nint)val + 50));
		// The name buffer runs from offset 54 to the bool at 94, which is 40 bytes. AnsiToString
		// stops at the first zero, so a terminator must lie inside the buffer.
		obj.szDriverIdent = AnsiToString(self, (sbyte*)((nint)val + 54));
		// Native bools are 4-byte ints here, and only the value 1 reads as true.
		obj.bPollingModeActive = *(int*)((nint)val + 94) == 1;
		obj.bAllocSendFrameActive = *(int*)((nint)val + 98) == 1;
	}

	internal unsafe static void ConvObj2200(CTypeConv* self, _EC_T_OBJ2200* val, ref DN_EC_T_OBJ2200 obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_OBJ2200();
		}
		obj.wSubIndex0 = *(ushort*)val;
		// Same packed layout as the record above: uints from offset 2 in 4-byte steps.
		obj.dwBytesPerSecondAct = (uint)(*(int*)((nint)val + 2));
		obj.dwBytesPerSecondMin = (uint)(*(int*)((nint)val + 6));
		obj.dwBytesPerSecondMax = (uint)(*(int*)((nint)val + 10));
		obj.dwBytesPerCycleAct = (uint)(*(int*)((nint)val + 14));
		obj.dwBytesPerCycleMin = (uint)(*(int*)((nint)val + 18));
		obj.dwBytesPerCycleMax = (uint)(*(int*)((nint)val + 22));
	}

	internal unsafe static void ConvObj3XXX(CTypeConv* self, _EC_T_OBJ3XXX* val, ref DN_EC_T_OBJ3XXX obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_OBJ3XXX();
		}
		obj.wSubIndex0 = *(ushort*)val;
		// The bool at offset 2 pushes every following uint onto an unaligned offset.
		obj.bEntryValid = *(int*)((nint)val + 2) == 1;
		obj.dwVendorID = (uint)(*(int*)((nint)val + 6));
		obj.dwProductCode = (uint)(*(int*)((nint)val + 10));
		obj.dwRevisionNo = (uint)(*(int*)((nint)val + 14));
		obj.dwSerialNo = (uint)(*(int*)((nint)val + 18));
		// The device name buffer spans offsets 22 to 102, which is 80 bytes, and must hold its
		// terminator.
		obj.szDeviceName = AnsiToString(self, (sbyte*)((nint)val + 22));
		obj.wAutoIncAddr = *(ushort*)((nint)val + 102);
		obj.wPhysAddr = *(ushort*)((nint)val + 104);
		obj.wConfigPhysAddr = *(ushort*)((nint)val + 106);
		obj.wAliasAddr = *(ushort*)((nint)val + 108);
		obj.wPortState = *(ushort*)((nint)val + 110);
		obj.bDCSupport = *(int*)((nint)val + 112) == 1;
		obj.bDC64Support = *(int*)((nint)val + 116) == 1;
		obj.bMailboxSupport = *(int*)((nint)val + 120) == 1;
		obj.dwReqState = (uint)(*(int*)((nint)val + 124));
		obj.dwCurState = (uint)(*(int*)((nint)val + 128));
		obj.bErrFlagSet = *(int*)((nint)val + 132) == 1;
		obj.bEnableLinkMsgs = *(int*)((nint)val + 136) == 1;
		// ConvUInt called with a value only assigns it, so this has the same effect as a direct
		// field store.
		ConvUInt(self, (uint)(*(int*)((nint)val + 140)), ref obj.dwErrorCode);
		obj.bSyncPulseActive = *(int*)((nint)val + 144) == 1;
		obj.dwDCSync0Period = (uint)(*(int*)((nint)val + 148));
		obj.dwDCSync1Period = (uint)(*(int*)((nint)val + 152));
		obj.dwSBErrorCode = (uint)(*(int*)((nint)val + 156));
		obj.wRxErrorCounter0 = *(ushort*)((nint)val + 160);
		obj.wRxErrorCounter1 = *(ushort*)((nint)val + 162);
		obj.wRxErrorCounter2 = *(ushort*)((nint)val + 164);
		obj.wRxErrorCounter3 = *(ushort*)((nint)val + 166);
		obj.byFwdRxErrorCounter0 = *(byte*)((nint)val + 168);
		obj.byFwdRxErrorCounter1 = *(byte*)((nint)val + 169);
		obj.byFwdRxErrorCounter2 = *(byte*)((nint)val + 170);
		obj.byFwdRxErrorCounter3 = *(byte*)((nint)val + 171);
		obj.byEcatProcUnitErrorCounter = *(byte*)((nint)val + 172);
		obj.byPDIErrorCounter = *(byte*)((nint)val + 173);
		obj.wMbxSupportedProtocols = *(ushort*)((nint)val + 174);
		obj.byLostLinkCounter0 = *(byte*)((nint)val + 176);
		obj.byLostLinkCounter1 = *(byte*)((nint)val + 177);
		obj.byLostLinkCounter2 = *(byte*)((nint)val + 178);
		obj.byLostLinkCounter3 = *(byte*)((nint)val + 179);
		obj.byFmmusSupported = *(byte*)((nint)val + 180);
		obj.bySyncManagersSupported = *(byte*)((nint)val + 181);
		obj.byRamSizeKb = *(byte*)((nint)val + 182);
		obj.byPortDescriptor = *(byte*)((nint)val + 183);
		obj.byESCType = *(byte*)((nint)val + 184);
		// Fields from offset 185 on are read unaligned, so the native record is packed.
		ConvBool(self, *(int*)((nint)val + 185), ref obj.bSlaveIsOptional);
		ConvBool(self, *(int*)((nint)val + 189), ref obj.bSlaveIsPresent);
		obj.dwHotConnectGroupId = (uint)(*(int*)((nint)val + 193));
		obj.dwSystemTimeDifference = (uint)(*(int*)((nint)val + 197));
		obj.dwPdOffsIn = (uint)(*(int*)((nint)val + 201));
		obj.dwPdSizeIn = (uint)(*(int*)((nint)val + 205));
		obj.dwPdOffsOut = (uint)(*(int*)((nint)val + 209));
		obj.dwPdSizeOut = (uint)(*(int*)((nint)val + 213));
	}

	internal unsafe static void ConvObj8XXX(CTypeConv* self, _EC_T_OBJ8XXX* val, ref DN_EC_T_OBJ8XXX obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_OBJ8XXX();
		}
		obj.wSubIndex0 = *(ushort*)val;
		obj.wFixedStationAddr = *(ushort*)((nint)val + 2);
		// szType covers the 64 bytes from 4 to 68, and szName the 64 bytes from 68 to 132. Each
		// string stops at its first zero.
		obj.szType = AnsiToString(self, (sbyte*)((nint)val + 4));
		obj.szName = AnsiToString(self, (sbyte*)((nint)val + 68));
		obj.dwDeviceType = (uint)(*(int*)((nint)val + 132));
		obj.dwVendorID = (uint)(*(int*)((nint)val + 136));
		obj.dwProductCode = (uint)(*(int*)((nint)val + 140));
		obj.dwRevision = (uint)(*(int*)((nint)val + 144));
		obj.dwSerial = (uint)(*(int*)((nint)val + 148));
		obj.wMailboxOutSize = *(ushort*)((nint)val + 152);
		obj.wMailboxInSize = *(ushort*)((nint)val + 154);
	}

	internal unsafe static void ConvObj9XXX(CTypeConv* self, _EC_T_OBJ9XXX* val, ref DN_EC_T_OBJ9XXX obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_OBJ9XXX();
		}
		obj.wSubIndex0 = *(ushort*)val;
		obj.wFixedStationAddr = *(ushort*)((nint)val + 2);
		// Here the uints are aligned, because the two ushorts at 0 and 2 bring the first one to
		// offset 4.
		obj.dwVendorID = (uint)(*(int*)((nint)val + 4));
		obj.dwProductCode = (uint)(*(int*)((nint)val + 8));
		obj.dwRevision = (uint)(*(int*)((nint)val + 12));
		obj.dwSerial = (uint)(*(int*)((nint)val + 16));
		obj.wDLStatus = *(ushort*)((nint)val + 20);
	}

	internal unsafe static void ConvObjAXXX(CTypeConv* self, _EC_T_OBJAXXX* val, ref DN_EC_T_OBJAXXX obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_OBJAXXX();
		}
		obj.wSubIndex0 = *(ushort*)val;
		obj.wALStatus = *(ushort*)((nint)val + 2);
		obj.wALControl = *(ushort*)((nint)val + 4);
	}

	internal unsafe static void ConvObjF000(CTypeConv* self, _EC_T_OBJF000* val, ref DN_EC_T_OBJF000 obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_OBJF000();
		}
		obj.wSubIndex0 = *(ushort*)val;
		obj.wIndexDistance = *(ushort*)((nint)val + 2);
		obj.wMaxModuleCnt = *(ushort*)((nint)val + 4);
		// These uints follow three ushorts, so they begin at the unaligned offset 6.
		obj.dwGeneralCfg = (uint)(*(int*)((nint)val + 6));
		obj.dwGeneralInfo = (uint)(*(int*)((nint)val + 10));
	}

	internal unsafe static void ConvObjF02X(CTypeConv* self, _EC_T_OBJF02X* val, ref DN_EC_T_OBJF02X obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_OBJF02X();
		}
		obj.wSubIndex0 = *(ushort*)val;
		// A fixed 255 addresses are always read, whatever the count in subindex 0 says.
		ConvUShortArray(self, (ushort*)((nint)val + 2), 255, ref obj.wStationAddr);
	}

	internal unsafe static void ConvObjF04X(CTypeConv* self, _EC_T_OBJF04X* val, ref DN_EC_T_OBJF04X obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_OBJF04X();
		}
		obj.wSubIndex0 = *(ushort*)val;
		// As in ConvObjF02X, 255 ushorts are read, covering bytes 2 to 511 of the record.
		ConvUShortArray(self, (ushort*)((nint)val + 2), 255, ref obj.wStationAddr);
	}

	internal unsafe static void ConvSlaveProp(CTypeConv* self, _EC_T_SLAVE_PROP* val, ref DN_EC_T_SLAVE_PROP obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_SLAVE_PROP();
		}
		obj.wStationAddress = *(ushort*)val;
		obj.wAutoIncAddr = *(ushort*)((nint)val + 2);
		// The name starts at offset 4, right after the two addresses.
		obj.achName = AnsiToString(self, (sbyte*)((nint)val + 4));
	}

	internal unsafe static void ConvSbMismatchDesc(CTypeConv* self, _EC_T_SB_MISMATCH_DESC* val, ref DN_EC_T_SB_MISMATCH_DESC obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_SB_MISMATCH_DESC();
		}
		obj.wPrevFixedAddress = *(ushort*)val;
		obj.wPrevPort = *(ushort*)((nint)val + 2);
		obj.wPrevAIncAddress = *(ushort*)((nint)val + 4);
		obj.wBusAIncAddress = *(ushort*)((nint)val + 6);
		obj.dwBusVendorId = (uint)(*(int*)((nint)val + 8));
		obj.dwBusProdCode = (uint)(*(int*)((nint)val + 12));
		obj.dwBusRevisionNo = (uint)(*(int*)((nint)val + 16));
		obj.dwBusSerialNo = (uint)(*(int*)((nint)val + 20));
		obj.wBusFixedAddress = *(ushort*)((nint)val + 24);
		obj.wIdentificationVal = *(ushort*)((nint)val + 26);
		obj.wCfgFixedAddress = *(ushort*)((nint)val + 28);
		obj.wCfgAIncAddress = *(ushort*)((nint)val + 30);
		obj.dwCfgVendorId = (uint)(*(int*)((nint)val + 32));
		obj.dwCfgProdCode = (uint)(*(int*)((nint)val + 36));
		obj.dwCfgRevisionNo = (uint)(*(int*)((nint)val + 40));
		obj.dwCfgSerialNo = (uint)(*(int*)((nint)val + 44));
		obj.bIdentValidationError = *(int*)((nint)val + 48) == 1;
		// Five 16-bit words are read at offset 52, ending at 62. The next field starts at 64, so 2
		// bytes of padding lie between them.
		ConvUShortArray(self, (ushort*)((nint)val + 52), 5, ref obj.oIdentCmdHdr);
		obj.dwCmdData = (uint)(*(int*)((nint)val + 64));
		obj.dwCmdVMask = (uint)(*(int*)((nint)val + 68));
		obj.dwCmdVData = (uint)(*(int*)((nint)val + 72));
	}

	internal unsafe static _EC_T_CNF_TYPE ConvCnfType(CTypeConv* self, DN_EC_T_CNF_TYPE val)
	{
		return (_EC_T_CNF_TYPE)val;
	}

	internal unsafe static void ConvSlvStatisticsDesc(CTypeConv* self, _EC_T_SLVSTATISTICS_DESC* val, ref DN_EC_T_SLVSTATISTICS_DESC obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_SLVSTATISTICS_DESC();
		}
		// The record packs 4 ushorts at 0, 4 bytes at 8, single bytes at 12 and 13, a ushort at 14
		// and 4 bytes at 16, which is 20 bytes in all.
		ConvUShortArray(self, (ushort*)val, 4, ref obj.wRxErrorCounter);
		ConvByteArray(self, (byte*)((nint)val + 8), 4, ref obj.byFwdRxErrorCounter);
		obj.byEcatProcUnitErrorCounter = *(byte*)((nint)val + 12);
		obj.byPDIErrorCounter = *(byte*)((nint)val + 13);
		obj.wAlStatusCode = *(ushort*)((nint)val + 14);
		ConvByteArray(self, (byte*)((nint)val + 16), 4, ref obj.byLostLinkCounter);
	}

	internal unsafe static void ConvCfgSlaveInfo(CTypeConv* self, _EC_T_CFG_SLAVE_INFO* val, ref DN_EC_T_CFG_SLAVE_INFO obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_CFG_SLAVE_INFO();
		}
		obj.dwSlaveId = (uint)(*(int*)val);
		// The device name spans offsets 4 to 84, which is 80 bytes.
		obj.abyDeviceName = AnsiToString(self, (sbyte*)((nint)val + 4));
		obj.dwHCGroupIdx = (uint)(*(int*)((nint)val + 84));
		obj.bIsPresent = *(int*)((nint)val + 88) == 1;
		obj.bIsHCGroupPresent = *(int*)((nint)val + 92) == 1;
		obj.dwVendorId = (uint)(*(int*)((nint)val + 96));
		obj.dwProductCode = (uint)(*(int*)((nint)val + 100));
		obj.dwRevisionNumber = (uint)(*(int*)((nint)val + 104));
		obj.dwSerialNumber = (uint)(*(int*)((nint)val + 108));
		obj.wStationAddress = *(ushort*)((nint)val + 112);
		obj.wAutoIncAddress = *(ushort*)((nint)val + 114);
		obj.dwPdOffsIn = (uint)(*(int*)((nint)val + 116));
		obj.dwPdSizeIn = (uint)(*(int*)((nint)val + 120));
		obj.dwPdOffsOut = (uint)(*(int*)((nint)val + 124));
		obj.dwPdSizeOut = (uint)(*(int*)((nint)val + 128));
		obj.dwPdOffsIn2 = (uint)(*(int*)((nint)val + 132));
		obj.dwPdSizeIn2 = (uint)(*(int*)((nint)val + 136));
		obj.dwPdOffsOut2 = (uint)(*(int*)((nint)val + 140));
		obj.dwPdSizeOut2 = (uint)(*(int*)((nint)val + 144));
		obj.dwPdOffsIn3 = (uint)(*(int*)((nint)val + 148));
		// From here on ConvUInt is used instead of direct assignment, with the same effect on each
		// field.
		ConvUInt(self, (uint)(*(int*)((nint)val + 152)), ref obj.dwPdSizeIn3);
		ConvUInt(self, (uint)(*(int*)((nint)val + 156)), ref obj.dwPdOffsOut3);
		ConvUInt(self, (uint)(*(int*)((nint)val + 160)), ref obj.dwPdSizeOut3);
		ConvUInt(self, (uint)(*(int*)((nint)val + 164)), ref obj.dwPdOffsIn4);
		ConvUInt(self, (uint)(*(int*)((nint)val + 168)), ref obj.dwPdSizeIn4);
		ConvUInt(self, (uint)(*(int*)((nint)val + 172)), ref obj.dwPdOffsOut4);
		ConvUInt(self, (uint)(*(int*)((nint)val + 176)), ref obj.dwPdSizeOut4);
		ConvUInt(self, (uint)(*(int*)((nint)val + 180)), ref obj.dwMbxSupportedProtocols);
		ConvUInt(self, (uint)(*(int*)((nint)val + 184)), ref obj.dwMbxOutSize);
		ConvUInt(self, (uint)(*(int*)((nint)val + 188)), ref obj.dwMbxInSize);
		ConvUInt(self, (uint)(*(int*)((nint)val + 192)), ref obj.dwMbxOutSize2);
		ConvUInt(self, (uint)(*(int*)((nint)val + 196)), ref obj.dwMbxInSize2);
		obj.bDcSupport = *(int*)((nint)val + 200) == 1;
		obj.wNumProcessVarsInp = *(ushort*)((nint)val + 204);
		obj.wNumProcessVarsOutp = *(ushort*)((nint)val + 206);
		obj.wPrevStationAddress = *(ushort*)((nint)val + 208);
		obj.wPrevPort = *(ushort*)((nint)val + 210);
		obj.wIdentifyAdo = *(ushort*)((nint)val + 212);
		obj.wIdentifyData = *(ushort*)((nint)val + 214);
		obj.byPortDescriptor = *(byte*)((nint)val + 216);
		// Three reserved bytes at 217 to 219 bring the next block to offset 220, where 7 uints run
		// to 248.
		ConvByteArray(self, (byte*)((nint)val + 217), 3, ref obj.abyReserved);
		ConvUIntArray(self, (uint*)((nint)val + 220), 7, ref obj.adwReserved);
	}

	internal unsafe static void ConvBusSlaveInfo(CTypeConv* self, _EC_T_BUS_SLAVE_INFO* val, ref DN_EC_T_BUS_SLAVE_INFO obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_BUS_SLAVE_INFO();
		}
		obj.dwSlaveId = (uint)(*(int*)val);
		// Four port slave IDs occupy offsets 4 to 19, ahead of the port state at 20.
		ConvUIntArray(self, (uint*)((nint)val + 4), 4, ref obj.adwPortSlaveIds);
		obj.wPortState = *(ushort*)((nint)val + 20);
		obj.wAutoIncAddress = *(ushort*)((nint)val + 22);
		obj.bDcSupport = *(int*)((nint)val + 24) == 1;
		obj.bDc64Support = *(int*)((nint)val + 28) == 1;
		obj.dwVendorId = (uint)(*(int*)((nint)val + 32));
		obj.dwProductCode = (uint)(*(int*)((nint)val + 36));
		obj.dwRevisionNumber = (uint)(*(int*)((nint)val + 40));
		obj.dwSerialNumber = (uint)(*(int*)((nint)val + 44));
		obj.byESCType = *(byte*)((nint)val + 48);
		obj.byESCRevision = *(byte*)((nint)val + 49);
		obj.wESCBuild = *(ushort*)((nint)val + 50);
		obj.byPortDescriptor = *(byte*)((nint)val + 52);
		obj.byReserved = *(byte*)((nint)val + 53);
		obj.wFeaturesSupported = *(ushort*)((nint)val + 54);
		obj.wStationAddress = *(ushort*)((nint)val + 56);
		obj.wAliasAddress = *(ushort*)((nint)val + 58);
		obj.wAlStatus = *(ushort*)((nint)val + 60);
		obj.wAlStatusCode = *(ushort*)((nint)val + 62);
		obj.dwSystemTimeDifference = (uint)(*(int*)((nint)val + 64));
		obj.wMbxSupportedProtocols = *(ushort*)((nint)val + 68);
		obj.wDlStatus = *(ushort*)((nint)val + 70);
		obj.wPrevPort = *(ushort*)((nint)val + 72);
		obj.wIdentifyData = *(ushort*)((nint)val + 74);
		// Eight reserved uints fill offsets 76 to 107.
		ConvUIntArray(self, (uint*)((nint)val + 76), 8, ref obj.adwReserved);
	}

	internal unsafe static void ConvTraceDataInfo(CTypeConv* self, _EC_T_TRACE_DATA_INFO* val, ref DN_EC_T_TRACE_DATA_INFO obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_TRACE_DATA_INFO();
		}
		// The first 4 bytes of the native record are skipped.
		obj.dwOffset = (uint)(*(int*)((nint)val + 4));
		obj.wSize = *(ushort*)((nint)val + 8);
	}

	internal unsafe static void ConvEthernetAddress(CTypeConv* self, TETHERNET_ADDRESS* val, ref DN_ETHERNET_ADDRESS obj)
	{
		if (obj == null)
		{
			obj = new DN_ETHERNET_ADDRESS();
		}
		// Six bytes are copied. An existing array of at least 6 elements is reused.
		ConvByteArray(self, (byte*)val, 6, ref obj.b);
	}

	internal unsafe static void ConvDcConfigure(CTypeConv* self, _EC_T_DC_CONFIGURE* val, ref DN_EC_T_DC_CONFIGURE obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_DC_CONFIGURE();
		}
		obj.dwClntId = (uint)(*(int*)val);
		obj.dwTimeout = (uint)(*(int*)((nint)val + 4));
		obj.dwDevLimit = (uint)(*(int*)((nint)val + 8));
		obj.dwSettleTime = (uint)(*(int*)((nint)val + 12));
		obj.dwTotalBurstLength = (uint)(*(int*)((nint)val + 16));
		obj.dwBurstBulk = (uint)(*(int*)((nint)val + 20));
		// Five reserved uints fill offsets 24 to 43.
		ConvUIntArray(self, (uint*)((nint)val + 24), 5, ref obj.dwReserved);
	}

	internal unsafe static _EC_T_DCM_MODE ConvDcmMode(CTypeConv* self, DN_EC_T_DCM_MODE val)
	{
		return (_EC_T_DCM_MODE)val;
	}

	internal unsafe static void ConvDcmMode(CTypeConv* self, _EC_T_DCM_MODE val, ref DN_EC_T_DCM_MODE obj)
	{
		obj = (DN_EC_T_DCM_MODE)val;
	}

	internal unsafe static void ConvDcmConfigBusShift(CTypeConv* self, _EC_T_DCM_CONFIG_BUSSHIFT* val, ref DN_EC_T_DCM_CONFIG_BUSSHIFT obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_DCM_CONFIG_BUSSHIFT();
		}
		obj.nCtlSetVal = *(int*)val;
		obj.nCtlGain = *(int*)((nint)val + 4);
		obj.nCtlDriftErrorGain = *(int*)((nint)val + 8);
		obj.nMaxValidVal = *(int*)((nint)val + 12);
		obj.bLogEnabled = *(int*)((nint)val + 16) == 1;
		obj.dwInSyncLimit = (uint)(*(int*)((nint)val + 20));
		obj.dwInSyncSettleTime = (uint)(*(int*)((nint)val + 24));
		obj.bCtlOff = *(int*)((nint)val + 28) == 1;
	}

	internal unsafe static void ConvDcmConfigMasterShift(CTypeConv* self, _EC_T_DCM_CONFIG_MASTERSHIFT* val, ref DN_EC_T_DCM_CONFIG_MASTERSHIFT obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_DCM_CONFIG_MASTERSHIFT();
		}
		// Only the word at offset 0 is copied.
		obj.dwUnused = (uint)(*(int*)val);
	}

	internal unsafe static void ConvDcmConfigLinkLayerRefClock(CTypeConv* self, _EC_T_DCM_CONFIG_LINKLAYERREFCLOCK* val, ref DN_EC_T_DCM_CONFIG_LINKLAYERREFCLOCK obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_DCM_CONFIG_LINKLAYERREFCLOCK();
		}
		obj.dwUnused = (uint)(*(int*)val);
	}

	internal unsafe static void ConvDcmConfigMasterRefClock(CTypeConv* self, _EC_T_DCM_CONFIG_MASTERREFCLOCK* val, ref DN_EC_T_DCM_CONFIG_MASTERREFCLOCK obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_DCM_CONFIG_MASTERREFCLOCK();
		}
		obj.nCtlSetVal = *(int*)val;
		obj.bLogEnabled = *(int*)((nint)val + 4) == 1;
		obj.dwInSyncLimit = (uint)(*(int*)((nint)val + 8));
		obj.dwInSyncSettleTime = (uint)(*(int*)((nint)val + 12));
	}

	internal unsafe static void ConvGetSlaveInfo(CTypeConv* self, _EC_T_GET_SLAVE_INFO* val, ref DN_EC_T_GET_SLAVE_INFO obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_GET_SLAVE_INFO();
		}
		obj.dwScanBusStatus = (uint)(*(int*)val);
		obj.dwVendorId = (uint)(*(int*)((nint)val + 4));
		obj.dwProductCode = (uint)(*(int*)((nint)val + 8));
		obj.dwRevisionNumber = (uint)(*(int*)((nint)val + 12));
		obj.dwSerialNumber = (uint)(*(int*)((nint)val + 16));
		obj.wPortState = *(ushort*)((nint)val + 20);
		obj.wReserved = *(ushort*)((nint)val + 22);
		obj.bDcSupport = *(int*)((nint)val + 24) == 1;
		obj.bDc64Support = *(int*)((nint)val + 28) == 1;
		obj.wAliasAddress = *(ushort*)((nint)val + 32);
		obj.wPhysAddress = *(ushort*)((nint)val + 34);
		obj.dwPdOffsIn = (uint)(*(int*)((nint)val + 36));
		obj.dwPdSizeIn = (uint)(*(int*)((nint)val + 40));
		obj.dwPdOffsOut = (uint)(*(int*)((nint)val + 44));
		obj.dwPdSizeOut = (uint)(*(int*)((nint)val + 48));
		obj.dwPdOffsIn2 = (uint)(*(int*)((nint)val + 52));
		obj.dwPdSizeIn2 = (uint)(*(int*)((nint)val + 56));
		obj.dwPdOffsOut2 = (uint)(*(int*)((nint)val + 60));
		obj.dwPdSizeOut2 = (uint)(*(int*)((nint)val + 64));
		obj.dwPdOffsIn3 = (uint)(*(int*)((nint)val + 68));
		ConvUInt(self, (uint)(*(int*)((nint)val + 72)), ref obj.dwPdSizeIn3);
		ConvUInt(self, (uint)(*(int*)((nint)val + 76)), ref obj.dwPdOffsOut3);
		ConvUInt(self, (uint)(*(int*)((nint)val + 80)), ref obj.dwPdSizeOut3);
		ConvUInt(self, (uint)(*(int*)((nint)val + 84)), ref obj.dwPdOffsIn4);
		ConvUInt(self, (uint)(*(int*)((nint)val + 88)), ref obj.dwPdSizeIn4);
		ConvUInt(self, (uint)(*(int*)((nint)val + 92)), ref obj.dwPdOffsOut4);
		ConvUInt(self, (uint)(*(int*)((nint)val + 96)), ref obj.dwPdSizeOut4);
		ConvUShort(self, *(ushort*)((nint)val + 100), ref obj.wCfgPhyAddress);
		ConvUShort(self, *(ushort*)((nint)val + 102), ref obj.wReserved2);
		// The device name spans offsets 104 to 184, which is 80 bytes, and is followed by the
		// mailbox flag.
		obj.abyDeviceName = AnsiToString(self, (sbyte*)((nint)val + 104));
		obj.bIsMailboxSlave = *(int*)((nint)val + 184) == 1;
		obj.dwMbxOutSize = (uint)(*(int*)((nint)val + 188));
		obj.dwMbxInSize = (uint)(*(int*)((nint)val + 192));
		obj.dwMbxOutSize2 = (uint)(*(int*)((nint)val + 196));
		obj.dwMbxInSize2 = (uint)(*(int*)((nint)val + 200));
		obj.dwErrorCode = (uint)(*(int*)((nint)val + 204));
		obj.dwSBErrorCode = (uint)(*(int*)((nint)val + 208));
		obj.byPortDescriptor = *(byte*)((nint)val + 212);
		obj.byESCType = *(byte*)((nint)val + 213);
		obj.wSupportedMbxProtocols = *(ushort*)((nint)val + 214);
		obj.wAlStatusValue = *(ushort*)((nint)val + 216);
		obj.wAlStatusCode = *(ushort*)((nint)val + 218);
		obj.bIsOptional = *(int*)((nint)val + 220) == 1;
		obj.bIsPresent = *(int*)((nint)val + 224) == 1;
		obj.wNumProcessVarsInp = *(ushort*)((nint)val + 228);
		obj.wNumProcessVarsOutp = *(ushort*)((nint)val + 230);
		obj.dwSlaveId = (uint)(*(int*)((nint)val + 232));
		obj.bIsHCGroupPresent = *(int*)((nint)val + 236) == 1;
		// Port slave IDs take the 16 bytes from offset 240, and 18 reserved uints follow from 260
		// up to 332.
		ConvUIntArray(self, (uint*)((nint)val + 240), 4, ref obj.aPortSlaveIds);
		obj.dwSystemTimeDifference = (uint)(*(int*)((nint)val + 256));
		ConvUIntArray(self, (uint*)((nint)val + 260), 18, ref obj.adwReserved);
	}

	internal unsafe static void ConvProcessVarInfo(CTypeConv* self, _EC_T_PROCESS_VAR_INFO* val, ref DN_EC_T_PROCESS_VAR_INFO obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_PROCESS_VAR_INFO();
		}
		// The name buffer runs from offset 0 to 72.
		obj.szName = AnsiToString(self, (sbyte*)val);
		obj.wDataType = *(ushort*)((nint)val + 72);
		obj.wFixedAddr = *(ushort*)((nint)val + 74);
		obj.nBitSize = *(int*)((nint)val + 76);
		obj.nBitOffs = *(int*)((nint)val + 80);
		obj.bIsInputData = *(int*)((nint)val + 84) == 1;
	}

	internal unsafe static void ConvProcessVarInfoEx(CTypeConv* self, _EC_T_PROCESS_VAR_INFO_EX* val, ref DN_EC_T_PROCESS_VAR_INFO_EX obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_PROCESS_VAR_INFO_EX();
		}
		// Here the name buffer is 128 bytes, so the remaining fields start at 128 instead of 72.
		obj.szName = AnsiToString(self, (sbyte*)val);
		obj.wDataType = *(ushort*)((nint)val + 128);
		obj.wFixedAddr = *(ushort*)((nint)val + 130);
		obj.nBitSize = *(int*)((nint)val + 132);
		obj.nBitOffs = *(int*)((nint)val + 136);
		obj.bIsInputData = *(int*)((nint)val + 140) == 1;
		obj.wIndex = *(ushort*)((nint)val + 144);
		obj.wSubIndex = *(ushort*)((nint)val + 146);
		obj.wPdoIndex = *(ushort*)((nint)val + 148);
		obj.wRes = *(ushort*)((nint)val + 150);
		obj.dwRes1 = (uint)(*(int*)((nint)val + 152));
		obj.dwRes2 = (uint)(*(int*)((nint)val + 156));
	}

	internal unsafe static _EC_T_COE_ODLIST_TYPE ConvCoeOdListType(CTypeConv* self, DN_EC_T_COE_ODLIST_TYPE val)
	{
		return (_EC_T_COE_ODLIST_TYPE)val;
	}

	internal unsafe static void ConvCoeOdListType(CTypeConv* self, _EC_T_COE_ODLIST_TYPE val, ref DN_EC_T_COE_ODLIST_TYPE obj)
	{
		obj = (DN_EC_T_COE_ODLIST_TYPE)val;
	}

	internal unsafe static void ConvCoeOdList(CTypeConv* self, _EC_T_COE_ODLIST* val, ref DN_EC_T_COE_ODLIST obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_COE_ODLIST();
		}
		// The first word is cast straight into the managed list type enum, with no range check.
		obj.eOdListType = (DN_EC_T_COE_ODLIST_TYPE)(*(int*)val);
		obj.wLen = *(ushort*)((nint)val + 4);
		obj.wRes = *(ushort*)((nint)val + 6);
	}

	internal unsafe static void ConvCoeEmergency(CTypeConv* self, _EC_T_COE_EMERGENCY* val, ref DN_EC_T_COE_EMERGENCY obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_COE_EMERGENCY();
		}
		obj.wErrorCode = *(ushort*)val;
		obj.byErrorRegister = *(byte*)((nint)val + 2);
		// Five data bytes at 3 to 7 end exactly at the aligned station address at 8.
		ConvByteArray(self, (byte*)((nint)val + 3), 5, ref obj.abyData);
		obj.wStationAddress = *(ushort*)((nint)val + 8);
	}

	internal unsafe static void ConvSoeNotification(CTypeConv* self, _EC_T_SOE_NOTIFICATION* val, ref DN_EC_T_SOE_NOTIFICATION obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_SOE_NOTIFICATION();
		}
		obj.wHeader = *(ushort*)val;
		obj.wIdn = *(ushort*)((nint)val + 2);
		ConvByteArray(self, (byte*)((nint)val + 4), 5, ref obj.abyData);
		// The station address sits at offset 9, right after 5 data bytes at offset 4. This only
		// matches a packed layout.
		obj.wStationAddress = *(ushort*)((nint)val + 9);
	}

	internal unsafe static void ConvSoeEmergency(CTypeConv* self, _EC_T_SOE_EMERGENCY* val, ref DN_EC_T_SOE_EMERGENCY obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_SOE_EMERGENCY();
		}
		obj.wHeader = *(ushort*)val;
		ConvByteArray(self, (byte*)((nint)val + 2), 5, ref obj.abyData);
		// The station address sits at offset 7, after 5 data bytes at offset 2, which is also a
		// packed layout.
		obj.wStationAddress = *(ushort*)((nint)val + 7);
	}

	internal unsafe static void ConvAoeNetId(CTypeConv* self, _EC_T_AOE_NETID* val, ref DN_EC_T_AOE_NETID obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_AOE_NETID();
		}
		ConvByteArray(self, (byte*)val, 6, ref obj.aby);
	}

	internal unsafe static void ConvAoeResponseCodes(CTypeConv* self, _EC_T_AOE_RESPONSE_CODES* val, ref DN_EC_T_AOE_CMD_RESPONSE obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_AOE_CMD_RESPONSE();
		}
		obj.dwErrorCode = (uint)(*(int*)val);
		obj.dwCmdResult = (uint)(*(int*)((nint)val + 4));
		obj.dwRsvd = (uint)(*(int*)((nint)val + 8));
	}

	internal unsafe static _EC_T_MBXTFER_TYPE ConvMbxTferType(CTypeConv* self, DN_EC_T_MBXTFER_TYPE val)
	{
		return (_EC_T_MBXTFER_TYPE)val;
	}

	internal unsafe static void ConvMbxTferType(CTypeConv* self, _EC_T_MBXTFER_TYPE val, ref DN_EC_T_MBXTFER_TYPE obj)
	{
		obj = (DN_EC_T_MBXTFER_TYPE)val;
	}

	internal unsafe static void ConvMbxTferDesc(CTypeConv* self, _EC_T_MBXTFER_DESC* val, ref DN_EC_T_MBXTFER_DESC obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_MBXTFER_DESC();
		}
		// Only dwMaxDataLen at offset 0 is copied; the rest of the native descriptor is not read.
		obj.dwMaxDataLen = (uint)(*(int*)val);
	}

	internal unsafe static _EC_T_MBXTFER_STATUS ConvMbxTferStatus(CTypeConv* self, DN_EC_T_MBXTFER_STATUS val)
	{
		return (_EC_T_MBXTFER_STATUS)val;
	}

	internal unsafe static void ConvMbxTferStatus(CTypeConv* self, _EC_T_MBXTFER_STATUS val, ref DN_EC_T_MBXTFER_STATUS obj)
	{
		obj = (DN_EC_T_MBXTFER_STATUS)val;
	}

	internal unsafe static _EC_T_USER_JOB ConvUserJob(CTypeConv* self, DN_EC_T_USER_JOB val)
	{
		return (_EC_T_USER_JOB)val;
	}

	/// <summary>
	/// The result's first word takes the container's first word, which the iterator helpers below
	/// treat as a node pointer.
	/// </summary>
	internal unsafe static std.ar* CopyContainerHead(std.bu* self, std.ar* result)
	{
		*(int*)result = *(int*)self;
		return result;
	}

	internal unsafe static CTypeConv.CElem** IteratorDeref(std.ar* self)
	{
		// The list node holds next and previous links at offsets 0 and 4. The element pointer sits
		// at offset 8.
		return (CTypeConv.CElem**)(*(int*)self + 8);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorNotEqual(std.at* self, std.at* _Right)
	{
		// Iterators compare by node word only. The list passed at init is never stored, so it
		// plays no part in the comparison.
		return *(int*)self != *(int*)_Right;
	}

	internal unsafe static void FreeHead(std.cb* self)
	{
		// Frees the block whose address is held in the first word of self.
		delete(*(void**)self);
	}

	internal unsafe static std.cc._Node** NodeNext(std.cc._Node* _Pnode)
	{
		// Returns the address of the link itself, so a caller can rewrite it.
		return (std.cc._Node**)_Pnode;
	}

	internal unsafe static std.cc._Node** NodePrev(std.cc._Node* _Pnode)
	{
		return (std.cc._Node**)((nint)_Pnode + 4);
	}

	internal unsafe static std.bx* AllocatorInit(std.bx* self)
	{
		// The allocator keeps no state, so construction just hands back self.
		return self;
	}

	[SpecialName]
	internal unsafe static std.bx* AllocatorInit(std.bx* self, std.bx* other)
	{
		// The copy ignores other for the same reason.
		return self;
	}

	internal unsafe static void NodeDeallocate(std.cd* self, std.cc._Node* _Ptr, uint count)
	{
		// count is ignored, and a single delete releases the node.
		delete(_Ptr);
	}

	internal unsafe static std.ar* ConstIteratorInit(std.ar* self, std.cc._Node* _Pnode, std.cb* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal unsafe static CTypeConv.CElem** ConstIteratorDeref(std.at* self)
	{
		return (CTypeConv.CElem**)(*(int*)self + 8);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorEqual(std.at* self, std.at* _Right)
	{
		return *(int*)self == *(int*)_Right;
	}

	internal unsafe static CTypeConv.CElem** NodeValue(std.cc._Node* _Pnode)
	{
		// The value field sits at offset 8, after the two links.
		return (CTypeConv.CElem**)((nint)_Pnode + 8);
	}

	internal unsafe static std.cc* ListValInit(std.cc* self, std.bx* _Al)
	{
		return self;
	}

	internal unsafe static std.cc._Node* NodeAllocate(std.cd* self, uint _Count)
	{
		return aua(_Count, 0);
	}

	internal unsafe static std.at* IteratorInit(std.at* self, std.cc._Node* _Pnode, std.cb* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal unsafe static std.cc._Node* IteratorNode(std.ce* self)
	{
		// Reads the node address back from the iterator's first word.
		return (std.cc._Node*)(*(int*)self);
	}

	internal unsafe static uint ContainerMaxSize(std.bu* self)
	{
		// This equals 0x3FFFFFFF, the largest count of 4-byte elements that a 32-bit address space
		// can index.
		return 1073741823u;
	}

	internal unsafe static std.ce* IteratorInit12(std.ce* self, std.cc._Node* _Pnode, std.cb* _Plist)
	{
		*(int*)self = (int)_Pnode;
		return self;
	}

	internal unsafe static uint AllocatorMaxSize(std.bx* self)
	{
		// Reports the same limit as ContainerMaxSize.
		return 1073741823u;
	}

	internal unsafe static void NodeDestroy(std.cd* _Alval, std.cc._Node* _Pdest)
	{
	}

	internal unsafe static CTypeConv.CElem** ForwardValue(CTypeConv.CElem** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Copies the 4-byte element pointer from _Src into _Pdest, and a null destination returns
	/// without reading _Src. On the failure path it calls the placement delete, which frees
	/// nothing, so caller storage is never released here.
	/// </summary>
	internal unsafe static void ConstructValue(std.bx* _Alval, CTypeConv.CElem** _Pdest, CTypeConv.CElem** _Src)
	{
		void* pointerToBeDestroyed = _Pdest;
		CTypeConv.CElem** ptr = _Pdest;
		bool constructed = false;
		try
		{
			// A null destination counts as constructed, so the cleanup in the finally block frees
			// nothing.
			if (_Pdest == null)
			{
				constructed = true;
				return;
			}
			*(int*)_Pdest = *(int*)_Src;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(ptr, pointerToBeDestroyed);
			}
		}
	}

	internal unsafe static std.cd* NodeAllocatorInit(std.cd* self, std.bx* allocator)
	{
		return self;
	}

	/// <summary>
	/// Same copy-with-cleanup shape as ConstructValue, used for the allocator's construct step.
	/// </summary>
	internal unsafe static void AllocatorConstruct(std.bx* self, CTypeConv.CElem** _Ptr, CTypeConv.CElem** _Val)
	{
		void* pointerToBeDestroyed = _Ptr;
		CTypeConv.CElem** ptr = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			*(int*)_Ptr = *(int*)_Val;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(ptr, pointerToBeDestroyed);
			}
		}
	}

	internal unsafe static void NodeAllocatorDestroy(std.cd* self, std.cc._Node* _Ptr)
	{
	}

	internal unsafe static CTypeConv.CElem** ForwardArg(CTypeConv.CElem** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// A third instance of the same pattern. A null _Ptr returns without reading _Val.
	/// </summary>
	internal unsafe static void ConstructInPlace(CTypeConv.CElem** _Ptr, CTypeConv.CElem** _Val)
	{
		void* pointerToBeDestroyed = _Ptr;
		CTypeConv.CElem** ptr = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr == null)
			{
				constructed = true;
				return;
			}
			*(int*)_Ptr = *(int*)_Val;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(ptr, pointerToBeDestroyed);
			}
		}
	}

	internal unsafe static void DestroyNode(std.cc._Node* _Ptr)
	{
	}

	internal unsafe static char* wcsrchr(char* _Str, [MarshalAs(UnmanagedType.U2)] char _Ch)
	{
		// Passes both arguments through to FindLastChar unchanged and returns its pointer.
		return FindLastChar(_Str, _Ch);
	}

	internal unsafe static CECWrapperPerf* PerfInit(CECWrapperPerf* self, sbyte* pszFktName)
	{
		if (ux != null)
		{
			// The counter fills the first 8 bytes of the record, which is why the name copy starts
			// at offset 8.
			QueryPerformanceCounter((_LARGE_INTEGER*)self);
			sbyte* src = pszFktName;
			// The copy uses one offset so that each source byte lands in the buffer 8 bytes past
			// the counter. The terminating zero is copied as well. The buffer is filled only when
			// the flag object is set.
			int offset = (int)((nint)self + 8 - (nint)pszFktName);
			sbyte ch;
			// Example: with self at 1000 and the name at 5000, the offset is -3992, so the byte
			// read at 5000 is written at 1008. The copy has no length limit, so the record must
			// have room for the whole name and its zero.
			do
			{
				ch = *src;
				*(sbyte*)(offset + (nint)src) = ch;
				src++;
			}
			while (ch != 0);
		}
		return self;
	}

	/// <summary>
	/// Zeroes both 4-byte words of the element.
	/// </summary>
	internal unsafe static CECWrapper.CElem* WrapperElemInit(CECWrapper.CElem* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// pdwInternalID is written only on success; both error returns leave it untouched.
	/// </summary>
	internal unsafe static uint RegisterInstance(CECWrapper* self, uint dwMasterID, int fRasCient, int fRasServer, uint* pdwInternalID)
	{
		// Lookup tables are resolved once, on the first registration; the flag at offset 11020
		// guards this. The local and server tables fill the area at 10172, and the client table
		// fills the area at 9328. Each result is stored as a success flag.
		if (*(int*)((nint)self + 11020) == 0)
		{
			*(int*)((nint)self + 11020) = 1;
			*(int*)((nint)self + 11012) = aum(self, 0, 0, (void**)((nint)self + 10172));
			*(int*)((nint)self + 11016) = aum(self, 0, 1, (void**)((nint)self + 10172));
			*(int*)((nint)self + 10168) = aum(self, 1, 0, (void**)((nint)self + 9328));
		}
		if (fRasCient == 0)
		{
			// A non-client instance needs the local table, and a server instance also needs the
			// server table. A client needs only the client table. Any missing table returns the
			// same error code.
			if (*(int*)((nint)self + 11012) == 0 || (fRasServer != 0 && *(int*)((nint)self + 11016) == 0))
			{
				return 2551250956u;
			}
		}
		else if (*(int*)((nint)self + 10168) == 0)
		{
			return 2551250956u;
		}
		// There are 11 eight-byte slots starting at offset 0. Each holds a master ID followed by a
		// mode. A mode of zero marks the slot as free, which is why the scan reads offset 4 of
		// each slot.
		uint index = 0u;
		nint slot = (nint)self + 4;
		// Example: with slots 0 and 1 in use, the scan stops at index 2. The entry is at offset 16
		// with its mode word at 20, and 2 is returned through pdwInternalID.
		while (*(int*)slot != 0)
		{
			index++;
			slot += 8;
			// This fails once all 11 slots are taken. It never overwrites a slot that is in use.
			if (index >= 11u)
			{
				return 2551250945u;
			}
		}
		// The mode is 1 for plain, 3 for client, and 2 for server. If both flags are set, the
		// server setting is applied last and wins.
		nint entry = (nint)self + (int)(index * 8u);
		*(int*)entry = (int)dwMasterID;
		*(int*)(entry + 4) = 1;
		if (fRasCient != 0)
		{
			*(int*)(entry + 4) = 3;
		}
		if (fRasServer != 0)
		{
			*(int*)(entry + 4) = 2;
		}
		*pdwInternalID = index;
		return 0u;
	}

	/// <summary>
	/// Clears the mode first and then the master ID, which frees the slot for RegisterInstance.
	/// dwInstanceID is not range-checked, so it must be an index that RegisterInstance returned.
	/// </summary>
	internal unsafe static void UnregisterInstance(CECWrapper* self, uint dwInstanceID)
	{
		*(int*)((nint)self + (int)(dwInstanceID * 8u) + 4) = 0;
		*(int*)((nint)self + (int)(dwInstanceID * 8u)) = 0;
	}

	internal unsafe static void* GetFunction(CECWrapper* self, uint dwInstanceID, uint dwFunctionID)
	{
		// Mode 3, the client mode, reads function pointers from the client table. Every other mode
		// uses the local table. Each entry is 4 bytes, indexed by function ID.
		if (*(int*)((nint)self + (int)(dwInstanceID * 8u) + 4) == 3)
		{
			// Example: function ID 5 of a client instance reads the word at 9328 + 20 = 9348. The
			// same ID for a local instance reads 10172 + 20 = 10192.
			return *(void**)((nint)self + (int)(dwFunctionID * 4u) + 9328);
		}
		return *(void**)((nint)self + (int)(dwFunctionID * 4u) + 10172);
	}

	internal unsafe static uint GetMasterId(CECWrapper* self, uint dwInstanceID)
	{
		// A slot cleared by UnregisterInstance reads back as master ID 0.
		return (uint)(*(int*)((nint)self + (int)(dwInstanceID * 8u)));
	}

	internal unsafe static uint ReadUInt(void* pvAddress)
	{
		// Reads four bytes at pvAddress as an unsigned value, with no null check.
		return (uint)(*(int*)pvAddress);
	}

	/// <summary>
	/// Unlike the converters above, this one never creates obj, so the caller must pass an existing
	/// instance.
	/// </summary>
	internal unsafe static void ConvConNotifyDesc(CTypeConv* self, _QUALAVEL_T_CONNOTIFYDESC* val, ref DN_QUALAVEL_T_CONNOTIFYDESC obj)
	{
		obj.dwCause = (uint)(*(int*)val);
		obj.dwCookie = (uint)(*(int*)((nint)val + 4));
	}

	internal unsafe static void ConvState(CTypeConv* self, _EC_T_STATE val, ref DN_EC_T_STATE obj)
	{
		obj = (DN_EC_T_STATE)val;
	}

	internal unsafe static void ConvFrameRspErrType(CTypeConv* self, _EC_T_FRAME_RSPERR_TYPE val, ref DN_EC_T_FRAME_RSPERR_TYPE obj)
	{
		obj = (DN_EC_T_FRAME_RSPERR_TYPE)val;
	}

	/// <summary>
	/// The record is a 4-byte bool, the error type at offset 4, and two index bytes at 8 and 9.
	/// </summary>
	internal unsafe static void ConvFrameRspErrDesc(CTypeConv* self, _EC_T_FRAME_RSPERR_DESC* val, ref DN_EC_T_FRAME_RSPERR_DESC obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_FRAME_RSPERR_DESC();
		}
		obj.bIsCyclicFrame = *(int*)val == 1;
		obj.EErrorType = (DN_EC_T_FRAME_RSPERR_TYPE)(*(int*)((nint)val + 4));
		obj.byEcCmdHeaderIdxSet = *(byte*)((nint)val + 8);
		obj.byEcCmdHeaderIdxAct = *(byte*)((nint)val + 9);
	}

	internal unsafe static void ConvInitCmdErrType(CTypeConv* self, _EC_T_INITCMD_ERR_TYPE val, ref DN_EC_T_INITCMD_ERR_TYPE obj)
	{
		obj = (DN_EC_T_INITCMD_ERR_TYPE)val;
	}

	/// <summary>
	/// Each entry is four ushorts, 8 bytes long.
	/// </summary>
	internal unsafe static void ConvSlavesErrorDescEntry(CTypeConv* self, _EC_T_SLAVES_ERROR_DESC_ENTRY* val, ref DN_EC_T_SLAVES_ERROR_DESC_ENTRY obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_SLAVES_ERROR_DESC_ENTRY();
		}
		obj.wStationAddress = *(ushort*)val;
		obj.wStatus = *(ushort*)((nint)val + 2);
		obj.wStatusCode = *(ushort*)((nint)val + 4);
		obj.wRes = *(ushort*)((nint)val + 6);
	}

	internal unsafe static void ConvSlavesErrorDesc(CTypeConv* self, _EC_T_SLAVES_ERROR_DESC* val, ref DN_EC_T_SLAVES_ERROR_DESC obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_SLAVES_ERROR_DESC();
		}
		obj.wCount = *(ushort*)val;
		obj.wRes = *(ushort*)((nint)val + 2);
		// A fixed 128 entries are converted regardless of wCount. Only the first wCount entries
		// are meaningful.
		avl(self, (_EC_T_SLAVES_ERROR_DESC_ENTRY*)((nint)val + 4), 128, ref obj.SlaveError);
	}

	internal unsafe static void ConvSlavesUnexpectedStateDescEntry(CTypeConv* self, _EC_T_SLAVES_UNEXPECTED_STATE_DESC_ENTRY* val, ref DN_EC_T_SLAVES_UNEXPECTED_STATE_DESC_ENTRY obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_SLAVES_UNEXPECTED_STATE_DESC_ENTRY();
		}
		obj.wStationAddress = *(ushort*)val;
		// The ushort at 0 is followed by 2 padding bytes, so the two states sit at 4 and 8, giving
		// 12-byte entries.
		obj.curState = (DN_EC_T_STATE)(*(int*)((nint)val + 4));
		obj.expState = (DN_EC_T_STATE)(*(int*)((nint)val + 8));
	}

	internal unsafe static void ConvSlavesUnexpectedStateDesc(CTypeConv* self, _EC_T_SLAVES_UNEXPECTED_STATE_DESC* val, ref DN_EC_T_SLAVES_UNEXPECTED_STATE_DESC obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_SLAVES_UNEXPECTED_STATE_DESC();
		}
		obj.wCount = *(ushort*)val;
		obj.wRes = *(ushort*)((nint)val + 2);
		// Entries start at offset 4, after the count and reserved word. The fixed count of 128
		// matches the one used for slave errors.
		avu(self, (_EC_T_SLAVES_UNEXPECTED_STATE_DESC_ENTRY*)((nint)val + 4), 128, ref obj.SlaveStates);
	}

	internal unsafe static void ConvDcmSyncNtfyDesc(CTypeConv* self, _EC_T_DCM_SYNC_NTFY_DESC* val, ref DN_EC_T_DCM_SYNC_NTFY_DESC obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_DCM_SYNC_NTFY_DESC();
		}
		// IsInSync keeps the raw word, so any nonzero value is passed on as it is rather than
		// reduced to a bool.
		obj.IsInSync = (uint)(*(int*)val);
		obj.nCtlErrorNsecCur = *(int*)((nint)val + 4);
		obj.nCtlErrorNsecAvg = *(int*)((nint)val + 8);
		obj.nCtlErrorNsecMax = *(int*)((nint)val + 12);
	}

	internal unsafe static void ConvSlavesStateChangedEntry(CTypeConv* self, _EC_T_SLAVES_STATECHANGED_NTFY_DESC_ENTRY* val, ref DN_EC_T_SLAVES_STATECHANGED_NTFY_DESC_ENTRY obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_SLAVES_STATECHANGED_NTFY_DESC_ENTRY();
		}
		obj.wStationAddress = *(ushort*)val;
		// The state is a single byte right after the station address.
		obj.byState = *(byte*)((nint)val + 2);
	}

	internal unsafe static void ConvSlavesStateChanged(CTypeConv* self, _EC_T_SLAVES_STATECHANGED_NTFY_DESC* val, ref DN_EC_T_SLAVES_STATECHANGED_NTFY_DESC obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_SLAVES_STATECHANGED_NTFY_DESC();
		}
		obj.wCount = *(ushort*)val;
		// Entries begin at offset 2, straight after the 16-bit count, with no reserved word in
		// between.
		awc(self, (_EC_T_SLAVES_STATECHANGED_NTFY_DESC_ENTRY*)((nint)val + 2), 128, ref obj.SlaveStates);
	}

	internal unsafe static void ConvSbStatusNtfyDesc(CTypeConv* self, _EC_T_SB_STATUS_NTFY_DESC* val, ref DN_EC_T_SB_STATUS_NTFY_DESC obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_SB_STATUS_NTFY_DESC();
		}
		obj.dwResultCode = (uint)(*(int*)val);
		obj.dwSlaveCount = (uint)(*(int*)((nint)val + 4));
	}

	internal unsafe static void ConvHcDetectAllGroupNtfyDesc(CTypeConv* self, _EC_T_HC_DETECTALLGROUP_NTFY_DESC* val, ref DN_EC_T_HC_DETECTALLGROUP_NTFY_DESC obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_HC_DETECTALLGROUP_NTFY_DESC();
		}
		obj.dwResultCode = (uint)(*(int*)val);
		obj.dwGroupCount = (uint)(*(int*)((nint)val + 4));
		obj.dwGroupsPresent = (uint)(*(int*)((nint)val + 8));
		obj.dwGroupMask = (uint)(*(int*)((nint)val + 12));
		// One hundred group masks follow, from offset 16 to 416.
		ConvUIntArray(self, (uint*)((nint)val + 16), 100, ref obj.adwGroupMask);
	}

	internal unsafe static void ConvRawCmdResponseNtfyDesc(CTypeConv* self, _EC_T_RAWCMDRESPONSE_NTFY_DESC* val, ref DN_EC_T_RAWCMDRESPONSE_NTFY_DESC obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_RAWCMDRESPONSE_NTFY_DESC();
		}
		obj.dwInvokeId = (uint)(*(int*)val);
		obj.dwResult = (uint)(*(int*)((nint)val + 4));
		obj.dwWkc = (uint)(*(int*)((nint)val + 8));
		obj.dwCmdIdx = (uint)(*(int*)((nint)val + 12));
		obj.dwAddr = (uint)(*(int*)((nint)val + 16));
		obj.dwLength = (uint)(*(int*)((nint)val + 20));
	}

	internal unsafe static void ConvTxPdoNtfyDesc(CTypeConv* self, _EC_T_TX_PDO_NTFY_DESC* val, ref DN_EC_T_TX_PDO_NTFY_DESC obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_TX_PDO_NTFY_DESC();
		}
		// wPhysAddr and wLen are filled from full 4-byte words.
		obj.wPhysAddr = (uint)(*(int*)val);
		obj.dwNumber = (uint)(*(int*)((nint)val + 4));
		obj.wLen = (uint)(*(int*)((nint)val + 8));
	}

	internal unsafe static void ConvStateChange(CTypeConv* self, _EC_T_STATECHANGE* val, ref DN_EC_T_STATECHANGE obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_STATECHANGE();
		}
		obj.oldState = (DN_EC_T_STATE)(*(int*)val);
		obj.newState = (DN_EC_T_STATE)(*(int*)((nint)val + 4));
	}

	internal unsafe static void ConvSlavePresenceNtfyDesc(CTypeConv* self, _EC_T_SLAVE_PRESENCE_NTFY_DESC* val, ref DN_EC_T_SLAVE_PRESENCE_NTFY_DESC obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_SLAVE_PRESENCE_NTFY_DESC();
		}
		obj.wStationAddress = *(ushort*)val;
		// bPresent receives the raw byte, so any nonzero value is kept as it is.
		obj.bPresent = *(byte*)((nint)val + 2);
	}

	internal unsafe static void ConvSlavesPresenceNtfyDesc(CTypeConv* self, _EC_T_SLAVES_PRESENCE_NTFY_DESC* val, ref DN_EC_T_SLAVES_PRESENCE_NTFY_DESC obj)
	{
		if (obj == null)
		{
			obj = new DN_EC_T_SLAVES_PRESENCE_NTFY_DESC();
		}
		obj.wCount = *(ushort*)val;
		// As with state changes, entries follow the count directly at offset 2, and 128 are
		// converted.
		awl(self, (_EC_T_SLAVE_PRESENCE_NTFY_DESC*)((nint)val + 2), 128, ref obj.SlavePresence);
	}

	internal unsafe static void TapEdTriggerTxEvent(void* handle)
	{
		// A null handle block is ignored.
		if (handle != null)
		{
			// The event handle lives at offset 124 of the handle block. It is signalled only when
			// that handle is nonzero.
			uint txEvent = (uint)(*(int*)((nint)handle + 124));
			if (txEvent != 0)
			{
				SetEvent(*(void**)((nint)handle + 124));
			}
		}
	}

	internal unsafe static void CloseAdapterHandles(TapEdAdapter_t* pAdapter)
	{
		// Closes the four handles stored at offsets 160, 180, 140 and 136, in that order. The
		// stored values are left in place afterwards.
		CloseHandle(*(void**)((nint)pAdapter + 160));
		CloseHandle(*(void**)((nint)pAdapter + 180));
		CloseHandle(*(void**)((nint)pAdapter + 140));
		CloseHandle(*(void**)((nint)pAdapter + 136));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasNativeDllMainReason()
	{
		// uint.MaxValue marks that no native DllMain reason is recorded.
		return __native_dllmain_reason != uint.MaxValue;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsProcessAttach()
	{
		// 1 is the process-attach reason.
		return __native_dllmain_reason == 1u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsProcessDetach()
	{
		// 0 is the process-detach reason.
		return __native_dllmain_reason == 0u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasVcclritReason()
	{
		// Applies the same sentinel test to the vcclrit reason.
		return __native_vcclrit_reason != uint.MaxValue;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSafeToInitialize()
	{
		// A reason of uint.MaxValue means no native DllMain call is in progress, so initialization
		// may proceed. During a process attach or detach it may not, unless a vcclrit reason is
		// also set.
		if (__native_dllmain_reason == uint.MaxValue)
		{
			return true;
		}
		if (__native_vcclrit_reason != uint.MaxValue)
		{
			return true;
		}
		// This is reached only when a DllMain reason is recorded and no vcclrit reason is. For
		// example, reason 2 returns true, while 1 or 0 returns false.
		return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
	}

	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		// Both exceptions are carried, so neither the load failure nor the later failure is lost.
		throw new c.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new c.ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new c.ModuleLoadException(errorMessage, innerException);
	}

	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		// InitializeUninitializer passes DomainUnload here, so domain unload reaches the exit
		// handling.
		c.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	[SecuritySafeCritical]
	internal unsafe static Guid ToGuid(_GUID* guid)
	{
		// The GUID is built field by field: a 32-bit value, two 16-bit values and eight bytes, in
		// the native layout.
		return new Guid((uint)(*(int*)guid), *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
	}

	[SecuritySafeCritical]
	internal unsafe static int KeepAliveCallback(void* cookie)
	{
		// This only keeps the callback from being optimised away, and it reports success with 0.
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	[SecuritySafeCritical]
	internal static bool NeedsInitialization()
	{
		// This is needed when the per-process part has not started yet, or when the per-domain
		// part has not started and native startup is still uninitialized.
		if ((axh() && !anw) || (axi() && !any && __native_startup_state == __enative_startup_state.__uninitialized))
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool GetInitializedFlag()
	{
		return anx;
	}

	/// <summary>
	/// The Reset methods below each put one piece of startup state back to its initial value.
	/// </summary>
	internal static void ResetInitialized()
	{
		s_initialized = 0;
	}

	internal static void ResetExitHandled()
	{
		s_exitHandled = 0;
	}

	internal static void ResetInitFlag()
	{
		s_initFlag = false;
	}

	internal static void ResetVtablesInitState()
	{
		s_vtablesInitState = c.Progress.State.NotStarted;
	}

	internal static void ResetPerProcessInitState()
	{
		s_perProcessInitState = c.Progress.State.NotStarted;
	}

	internal static void ResetPerAppDomainInitState()
	{
		s_perAppDomainInitState = c.Progress.State.NotStarted;
	}

	internal static void ResetNativeInitState()
	{
		s_nativeInitState = c.Progress.State.NotStarted;
	}

	[SecurityCritical]
	internal unsafe static void InitializeDefaultDomain(c.LanguageSupport* self)
	{
		// The message is rooted before axl runs, so if axl throws, a later GcRootGet on the same
		// root returns this text.
		GcRootAssign((gp*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		axl();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void InitializeUninitializer(c.LanguageSupport* self)
	{
		// The message is set before registration, so a failure while registering is described by
		// this text.
		GcRootAssign((gp*)self, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(DomainUnload);
	}

	[SecurityCritical]
	internal static void RunAppExitCallbacks()
	{
		// Forwards to _app_exit_callback. Both DomainUnload and Cleanup run it.
		_app_exit_callback();
	}

	[SecurityCritical]
	internal unsafe static int DomainExitCallback(void* cookie)
	{
		// The exit callbacks run before anw and any are cleared, and the return value is always 0.
		_exit_callback();
		anw = false;
		// The native runtime exit runs only when the flag shows this module started it. The
		// startup state is then reset, so a later load can initialize again.
		if (aoh)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			aoh = false;
		}
		any = false;
		return 0;
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	[SecurityCritical]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
		// The exchange guarantees exit handling runs once per domain, even if unload is raised
		// more than once. Nothing runs unless initialization completed.
		if (s_initialized != 0 && Interlocked.Exchange(ref s_exitHandled, 1) == 0)
		{
			// The domain count is decremented before the callbacks run. The process-wide teardown
			// runs only when the last domain leaves.
			bool lastDomain = Interlocked.Decrement(ref anz) == 0;
			RunAppExitCallbacks();
			if (lastDomain)
			{
				ayc();
			}
		}
	}

	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void Cleanup(c.LanguageSupport* self, Exception innerException)
	{
		try
		{
			// This mirrors DomainUnload so that a failed load releases its share of the domain
			// count.
			bool lastDomain = Interlocked.Decrement(ref anz) == 0;
			RunAppExitCallbacks();
			if (lastDomain)
			{
				ayc();
			}
		}
		catch (Exception e)
		{
			// A managed exception from cleanup becomes the nested exception.
			ThrowNestedModuleLoadException(innerException, e);
		}
		catch
		{
			// The untyped catch covers throws that did not arrive as an Exception, so there is no
			// object to pass as the nested one.
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	[SecurityCritical]
	internal unsafe static c.LanguageSupport* LanguageSupportCtor(c.LanguageSupport* self)
	{
		// The constructor only allocates the GC handle that later holds the current load message.
		GcRootCtor((gp*)self);
		return self;
	}

	[SecurityCritical]
	internal unsafe static void LanguageSupportDtor(c.LanguageSupport* self)
	{
		// Releases that handle.
		GcRootDtor((gp*)self);
	}

	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void LanguageSupportInitialize(c.LanguageSupport* self)
	{
		bool counted = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			GcRootAssign((gp*)self, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				// The increment sits inside a finally block of a constrained region, so an
				// asynchronous abort cannot separate it from setting the flag. Cleanup then
				// decrements only what was actually counted.
				Interlocked.Increment(ref anz);
				counted = true;
			}
			// axz runs after the domain has been counted, so a failure inside it leads to Cleanup
			// giving the count back.
			axz(self);
		}
		catch (Exception innerException)
		{
			// Cleanup rethrows any error of its own as a nested load exception. The original
			// failure is still carried as the inner exception.
			if (counted)
			{
				Cleanup(self, innerException);
			}
			// The message comes from the rooted string last assigned. It therefore names the step
			// that was running when the load failed.
			ThrowModuleLoadException(GcRootGet((gp*)self), innerException);
		}
		catch
		{
			if (counted)
			{
				Cleanup(self, null);
			}
			ThrowModuleLoadException(GcRootGet((gp*)self), null);
		}
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static gp* GcRootCtor(gp* self)
	{
		// The handle starts with a null target. It is later pointed at the message describing the
		// current load step.
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(int*)self = (int)handle;
		return self;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void GcRootDtor(gp* self)
	{
		// The handle is freed and the stored value is zeroed, so it cannot be freed a second time
		// through this root.
		nint val = new IntPtr(*(int*)self);
		((GCHandle)val).Free();
		*(int*)self = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static gp* GcRootAssign(gp* self, string t)
	{
		nint val = new IntPtr(*(int*)self);
		GCHandle gCHandle = (GCHandle)val;
		// Changing Target keeps the same handle; the previous string is no longer held by it.
		gCHandle.Target = t;
		return self;
	}

	[SecuritySafeCritical]
	internal unsafe static string GcRootGet(gp* self)
	{
		nint val = new IntPtr(*(int*)self);
		GCHandle gCHandle = (GCHandle)val;
		// Returns the message last assigned, or null if none has been assigned since construction.
		return (string)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ValueType GetLockHandle()
	{
		// A null handle value yields null instead of a GCHandle. Otherwise the handle is rebuilt
		// and boxed.
		return (s_lockHandle != null) ? ((ValueType)GCHandle.FromIntPtr(new IntPtr(s_lockHandle))) : null;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void SetLockObject(object value)
	{
		// The stored handle value is cleared before ayp receives the new object.
		s_lockHandle = null;
		ayp(value);
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool LockExists()
	{
		// The lock counts as existing whenever ayq returns an object.
		return ayq() != null;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void AddLockRef()
	{
		// The lock object is created lazily, and the reference count restarts from zero at that
		// moment. This pairs each InitLock with a TermLock.
		if (!LockExists())
		{
			SetLockObject(new object());
			s_lockRefCount = 0;
		}
		s_lockRefCount++;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ReleaseLockRef()
	{
		s_lockRefCount--;
		// The lock is released when the last reference is dropped.
		if (s_lockRefCount == 0)
		{
			ayr();
		}
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void EnterLock()
	{
		// Monitor.Enter throws on a null object, so this must run only while LockExists is true;
		// TryEnterLock checks that first.
		Monitor.Enter(ayq());
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ExitLock()
	{
		// The calling thread must hold the monitor, or Monitor.Exit throws
		// SynchronizationLockException.
		Monitor.Exit(ayq());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		bool result = false;
		// When no lock object exists, this does nothing and returns false. Callers treat that as a
		// failure to lock.
		if (LockExists())
		{
			EnterLock();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		bool result = false;
		// Mirrors TryEnterLock: with no lock object, nothing is released and false is returned.
		if (LockExists())
		{
			ExitLock();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitLock()
	{
		// The result reports whether a lock object exists after the reference was added.
		AddLockRef();
		return LockExists();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void TermLock()
	{
		ReleaseLockRef();
	}

	[SecurityCritical]
	internal unsafe static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
	{
		// This is the expected result of TryEnterLock. A false result, meaning no lock object,
		// skips the whole update and returns -1.
		bool locked = true;
		delegate*<void> registered = null;
		// A null callback is rejected before the lock is taken, so it never enters the exit list.
		if (func == null)
		{
			return -1;
		}
		if (TryEnterLock() == locked)
		{
			try
			{
				// The list bounds are stored in encoded form. They must be decoded before any
				// arithmetic and encoded again before they are written back.
				delegate*<void>* begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
				delegate*<void>* end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
				// Used space is measured in bytes here and shifted right by 2 below to count
				// 4-byte slots.
				int usedBytes = (int)((nint)end - (nint)begin);
				// The list is full when used slots reach size minus one. Example: size 32 and 124
				// used bytes gives 31 slots, and 31 >= 31 triggers growth, so one slot always
				// stays free before an append.
				if (*__pexit_list_size - 1u < ((uint)usedBytes >> 2))
				{
					try
					{
						// Growth doubles the block up to a cap. Example: 32 slots is 128 bytes,
						// which becomes 256 bytes. Once the block reaches 2048 bytes it grows by
						// at most 2048 bytes, or 512 slots, each time.
						uint currentBytes = *__pexit_list_size * 4u;
						uint growBytes = (currentBytes < 2048u) ? currentBytes : 2048u;
						IntPtr newBlock = Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((int)(currentBytes + growBytes)));
						end = (delegate*<void>*)((nint)newBlock.ToPointer() + usedBytes);
						begin = (delegate*<void>*)newBlock.ToPointer();
						uint currentSize = *__pexit_list_size;
						// Example: 1024 slots grow by 512 to 1536, which matches the 2048 extra
						// bytes; 32 slots grow by 32 to 64.
						uint growSize = (512u < currentSize) ? 512u : currentSize;
						*__pexit_list_size = currentSize + growSize;
					}
					catch (OutOfMemoryException)
					{
						// If the larger reallocation fails, this retries with room for only two
						// more slots, and the size counter grows by those two.
						IntPtr newBlock = Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((int)(*__pexit_list_size * 4u + 8u)));
						// The end pointer is rebased onto the new block by keeping its byte
						// distance from the old begin pointer. The old block must not be used
						// after ReAllocHGlobal returns.
						end = (delegate*<void>*)((nint)newBlock.ToPointer() - (nint)begin + (nint)end);
						// begin is replaced only after end has been rebased, because the rebase
						// still needs the old begin.
						begin = (delegate*<void>*)newBlock.ToPointer();
						*__pexit_list_size += 2u;
					}
				}
				*end = func;
				// The new entry goes at the old end, and end then moves one 4-byte slot forward.
				end++;
				// registered is set only after the append, so any exception thrown earlier leaves
				// it null.
				registered = func;
				*__ponexitbegin_e = (delegate*<void>*)EncodePointer(begin);
				*__ponexitend_e = (delegate*<void>*)EncodePointer(end);
			}
			catch (OutOfMemoryException)
			{
			}
			finally
			{
				// The lock is released on every path, including the swallowed out-of-memory case.
				TryExitLock();
			}
			// Success is reported only when the function was actually appended. An out-of-memory
			// error, or a lock that does not exist, both return -1.
			if (registered != null)
			{
				return 0;
			}
		}
		return -1;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		// This is the expected result of InitLock. Without a lock object, nothing is allocated and
		// 0 is returned.
		bool locked = true;
		int result = 0;
		if (InitLock() == locked)
		{
			// The initial list is 128 bytes, which holds 32 four-byte function pointers. The begin
			// and end pointers start out equal, meaning the list is empty.
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			// The begin pointer is encoded before it is stored, because _atexit_helper decodes the
			// list bounds before use.
			aom = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			aon = aom;
			// aol counts capacity in slots, not bytes.
			aol = 32u;
			result = 1;
		}
		return result;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		if (InitLock() == true)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			// Same setup as _initatexit_m, but it writes the per-domain begin, end and size fields
			// instead.
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		// This returns 1 even when InitLock fails. In that case the per-domain list stays
		// unallocated.
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetModuleHandle()
	{
		// Returns the handle of the module that defines c.ThisModule, which is where
		// ResolveFunction looks tokens up.
		return typeof(c.ThisModule).Module.ModuleHandle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveFunction(delegate*<void*> methodToken)
	{
		// The token is resolved in this module to a native entry point, so it must be a method
		// token that exists here.
		return (delegate*<void*>)GetModuleHandle().ResolveMethodHandle((int)methodToken).GetFunctionPointer().ToPointer();
	}
}
