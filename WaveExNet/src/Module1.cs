/*
 * Holds the module's native interop surface and the static helpers of a wave-audio control built
 * on it: Win32, C runtime, audio compression and waveform imports, plus functions that read and
 * write native objects at fixed byte offsets through 32-bit pointers. Strings are
 * reference-counted blocks whose header sits 12 bytes before the characters, and an emptied string
 * points at one shared zeroed block that startup creates. Startup runs from the static
 * constructor: Initialize counts the domain and calls InitializeStages, which sets the progress
 * fields, builds the process and per-domain exit lists and the shared empty string, and then
 * registers DomainUnload. A failure surfaces as a ModuleLoadException carrying the message of the
 * stage that was running. On unload each domain runs its own exit list, and the last domain also
 * runs the process list and shuts the C runtime down if this module started it.
 */
using CrtImplementationDetails;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using BelnoTra.WaveExNet;
using WaveLibrary;

internal partial class Module1
{
	/// <summary>
	/// Set to 1 by DomainUnload through Interlocked.Exchange, so per-domain teardown runs at most
	/// once. FixedAddressValueType keeps this static's address fixed for its lifetime, like the
	/// other marked fields here.
	/// </summary>
	[FixedAddressValueType]
	internal static int uninitialized;

	/// <summary>
	/// InitializeStages moves this from Started to Completed with no work in between. A value left
	/// at Started would mark the stage in which loading stopped.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State initializedVtables;

	/// <summary>
	/// Filled at the start of InitializeStages from AppDomain.CurrentDomain.IsDefaultAppDomain().
	/// </summary>
	[FixedAddressValueType]
	internal static bool isDefaultDomain;

	/// <summary>
	/// Set to Started before the IsSafeToInitialize check. If that check throws, the field stays at
	/// Started.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State initializedNative;

	/// <summary>
	/// Set to 1 only after every exit list exists and just before DomainUnload is registered.
	/// DomainUnload does no teardown while it is 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int initialized;

	/// <summary>
	/// Like initializedVtables, it goes from Started to Completed with no work in between.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State initializedPerProcess;

	/// <summary>
	/// Brackets the call to _initatexit_app_domain, so Started without Completed means building the
	/// per-domain exit list failed.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State initializedPerAppDomain;

	/// <summary>
	/// Capacity of the per-domain exit list, 32 once the list is built. Nonzero also means the list
	/// holds one reference on the global lock, which _app_exit_callback releases when it zeroes
	/// this field.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Encoded start of the 128-byte per-domain list block. It must pass through DecodePointer
	/// before any use, and RunExitList frees the decoded address.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* __onexitbegin_app_domain;

	/// <summary>
	/// Encoded end of the used part of the list. It equals the begin pointer while the list is
	/// empty, and each entry between the two is itself an encoded function pointer.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* __onexitend_app_domain;

	/// <summary>
	/// Raw value of a GCHandle to the lock object, or null when no lock exists. Only
	/// AllocateLockHandle sets it, and SetLockObject and FreeLockHandle clear it.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* lockHandle;

	/// <summary>
	/// Outstanding references on the lock. Each built exit list adds one and each torn-down list
	/// removes one, and the handle is freed when the count returns to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockCount;

	/// <summary>
	/// Number of domains that have passed the increment in Initialize. Whichever decrement brings
	/// it to 0, in DomainUnload or Cleanup, also runs the process-wide teardown.
	/// </summary>
	internal static int domainCount;

	/// <summary>
	/// True once the process exit list has been built. UninitializeDefaultDomain clears it, so a
	/// later NeedsInitialization call asks for setup again.
	/// </summary>
	internal static bool perProcessInitialized;

	/// <summary>
	/// Set at the end of InitializeDefaultDomain. NeedsUninitialization returns it, so process-wide
	/// teardown runs only when process-wide setup ran.
	/// </summary>
	internal static bool defaultDomainInitialized;

	/// <summary>
	/// True after the native state step of InitializeDefaultDomain, whether or not that step had to
	/// create anything.
	/// </summary>
	internal static bool nativeInitialized;

	/// <summary>
	/// Records that this module moved the native startup state to initialized. It decides whether
	/// UninitializeDefaultDomain calls _cexit.
	/// </summary>
	internal static bool nativeStartedByModule;

	/// <summary>
	/// Encoded start of the process-wide exit list. It follows the same rules as the per-domain
	/// pair but is owned by _initatexit_m and _exit_callback.
	/// </summary>
	internal static unsafe void* __onexitbegin_m;

	internal static unsafe void* __onexitend_m;

	/// <summary>
	/// Capacity of the process exit list. A nonzero value is what _exit_callback tests before
	/// running and freeing the list.
	/// </summary>
	internal static uint __exit_list_size;

	/// <summary>
	/// The 16-byte zeroed block behind every emptied CString. CString helpers compare a buffer's
	/// header address against it, so it must exist before any CString is released.
	/// </summary>
	internal static unsafe void* emptyCStringHeader;

	/// <summary>
	/// Points 12 bytes into emptyCStringHeader, at the zero characters. An emptied CString stores
	/// this pointer, so reading it gives an empty string instead of null.
	/// </summary>
	internal static unsafe sbyte* emptyCStringBuffer;

	/// <summary>
	/// uint.MaxValue means no native DllMain notification is being handled. IsSafeToInitialize
	/// refuses to proceed for the attach and detach values.
	/// </summary>
	internal static uint __native_dllmain_reason = uint.MaxValue;

	/// <summary>
	/// Any value other than uint.MaxValue makes IsSafeToInitialize succeed, whatever the DllMain
	/// reason is.
	/// </summary>
	internal static uint __native_vcclrit_reason = uint.MaxValue;

	/// <summary>
	/// Goes from __uninitialized to __initializing to __initialized in InitializeDefaultDomain. It
	/// returns to __uninitialized only when this module had started it.
	/// </summary>
	internal static __enative_startup_state __native_startup_state;

	/// <summary>
	/// Runs once per app domain, before Module1 is first used. It builds the message holder, runs
	/// the staged startup, and frees the message handle on every path. An exception leaving it
	/// reaches callers wrapped in a TypeInitializationException.
	/// </summary>
	[SecuritySafeCritical]
	static unsafe Module1()
	{
		// A stack value whose first word holds a GCHandle to the current failure message. Every
		// stage rewrites that message before it starts.
		LanguageSupport languageSupport;
		Module1.ConstructLanguageSupport(&languageSupport);
		try
		{
			Module1.Initialize(&languageSupport);
		}
		finally
		{
			// The message handle is freed even when Initialize throws. The ModuleLoadException has
			// already copied the message text, so nothing still needs the handle.
			Module1.DestroyLanguageSupport(&languageSupport);
		}
	}

	/// <summary>
	/// Returns the C runtime's encoded form of null.
	/// </summary>
	[DllImport("MSVCR100.dll", EntryPoint = "_encoded_null", CallingConvention = CallingConvention.Cdecl)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public static extern unsafe void* _encoded_null();

	/// <summary>
	/// Reverses EncodePointer. RunExitList uses it on the list bounds and on every entry, so each
	/// value it sees must have gone through EncodePointer in this process.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public static extern unsafe void* DecodePointer(void* Ptr);

	/// <summary>
	/// Used when an exit list is created, so the stored begin and end are never plain addresses.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public static extern unsafe void* EncodePointer(void* Ptr);

	/// <summary>
	/// The Win32 imports below use the ANSI entry points, so their string arguments are
	/// null-terminated byte strings in the system code page. SetLastError makes the native error
	/// code readable afterwards through Marshal.GetLastWin32Error.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int GetWindowLongA(HWND__* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int SetWindowLongA(HWND__* p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe HWND__* CreateWindowExA(uint p0, sbyte* p1, sbyte* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int DefWindowProcA(HWND__* p0, uint p1, uint p2, int p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int UnregisterClassA(sbyte* p0, HINSTANCE__* p1);

	/// <summary>
	/// C++ operator new from the C runtime. Blocks from it are released here with the matching
	/// delete import, never with free or Marshal.FreeHGlobal.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void* @new(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe ushort RegisterClassA(tagWNDCLASSA* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe HINSTANCE__* GetModuleHandleA(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void delete(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int lstrlenA(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe uint GetModuleFileNameA(HINSTANCE__* p0, sbyte* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int FreeLibrary(HINSTANCE__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe HINSTANCE__* LoadLibraryA(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int EnableWindow(HWND__* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe HWND__* GetDlgItem(HWND__* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int EndDialog(HWND__* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern int __CxxQueryExceptionSize();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe int __CxxDetectRethrow(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("OLEAUT32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int SendMessageA(HWND__* p0, uint p1, uint p2, int p3);

	/// <summary>
	/// Returns the decremented value. CStringEmpty and CStringDestroy free a string block only when
	/// this reaches 0 or below.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int InterlockedDecrement(int* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int InterlockedIncrement(int* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int LoadStringA(HINSTANCE__* p0, uint p1, sbyte* p2, int p3);

	/// <summary>
	/// Uses the thiscall convention, so p0 is the exception object being constructed and p1 the one
	/// copied from.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal static extern unsafe std.exception* ConstructException(std.exception* p0, std.exception* p1);

	/// <summary>
	/// C++ operator new[]. wide2str, RunFormatChooser, AddFormatItem and SetWaveFormat allocate
	/// through it and release with delete.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void* NewArray(uint p0);

	/// <summary>
	/// The ACM tag-details query used by RefreshFormatStrings. A return of 0 means success and only
	/// then is the returned name read.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSACM32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe uint acmFormatTagDetailsA(HACMDRIVER__* p0, tACMFORMATTAGDETAILSA* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal static extern unsafe void DestroyException(std.exception* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int IsWindowEnabled(HWND__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int SetWindowTextA(HWND__* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

	/// <summary>
	/// These declarations carry no DllImport library. In each one p0 is the native object the call
	/// acts on, as the wrappers below pass their t pointer straight through.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyInvisibleWindow(InvisibleWindow* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* GetWaveFormatName(CWaveFormat* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe MyCOMHelper.CString* GetWaveFormatString(CWaveFormat* p0, MyCOMHelper.CString* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CloseWaveConvert(CWaveConvert* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CWaveExCtrl* ConstructWaveExCtrl(CWaveExCtrl* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CWaveConvert* GetWaveConvert(CWaveExCtrl* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe MyCOMHelper.CString* GetWaveExCtrlString(CWaveExCtrl* p0, MyCOMHelper.CString* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyWaveExCtrl(CWaveExCtrl* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CloseWaveExCtrl(CWaveExCtrl* p0);

	/// <summary>
	/// Constructors here take the storage to build in as p0 and return that same pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CRecordFormat* ConstructRecordFormat(CRecordFormat* p0, sbyte* p1, CWaveFormat* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RunRecordFormat(CRecordFormat* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyPropertyPage(CMyPropertyPageImp* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyRedirectVector(std.RedirectDataVector* p0);

	/// <summary>
	/// Passes p2 bytes from p1 into the converter, and WaveConvertRead takes converted bytes back
	/// out into a caller buffer of p2 bytes.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int WaveConvertFeed(CWaveConvert* p0, byte* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int WaveConvertRead(CWaveConvert* p0, byte* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe HINSTANCE__* GetModuleHandleW(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int Get_RIFFHeader(tWAVEFORMATEX* p0, int p1, _Chunk* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("OLEAUT32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe void SysFreeString(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("OLEAUT32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int SetErrorInfo(uint p0, IErrorInfo* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("OLEAUT32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int CreateErrorInfo(ICreateErrorInfo** p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ContainerOrphanAll(std._Container_base0* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCP100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void ThrowLengthError(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SoundFileWrite(CSoundFile* p0, byte* p1, int p2);

	/// <summary>
	/// MarshalAs U1 maps a one-byte native bool. The default bool marshalling reads four bytes and
	/// would pick up stray bytes above the low one.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool SoundFileRead(CSoundFile* p0, byte* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SFCombineWaveFiles(sbyte* p0, sbyte* p1, sbyte* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SetSourceFormat(CWaveConvert* p0, tWAVEFORMATEX* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SoundFileSetPosition(CSoundFile* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int WaveConvertOpen(CWaveConvert* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SetTargetFormat(CWaveConvert* p0, tWAVEFORMATEX* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int WaveConvertCreate(CWaveConvert* p0, sbyte* p1, tWAVEFORMATEX* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyWaveConvert(CWaveConvert* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CWaveConvert* ConstructWaveConvert(CWaveConvert* p0);

	/// <summary>
	/// The volume word packs the left channel in its low 16 bits and the right channel in its high
	/// 16 bits.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("WINMM.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe uint waveOutSetVolume(HWAVEOUT__* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("WINMM.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe uint waveOutGetVolume(HWAVEOUT__* p0, uint* p1);

	/// <summary>
	/// The bool argument is marshalled as one byte, matching the native signature.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SoundInPause(CSoundIn* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SoundOutPause(CSoundOut* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CPipe* ConstructPipe(CPipe* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Init_AllFormats();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern void Sleep(uint p0);

	/// <summary>
	/// Attaches an input to the pipe and reports success as a one-byte bool. PipeConnectOutput does
	/// the same for an output.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool PipeConnectInput(CPipe* p0, CSoundIn* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool PipeConnectOutput(CPipe* p0, CSoundOut* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SoundFileClose(CSoundFile* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool SoundFileIsOpen(CSoundFile* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SoundFileOpen(CSoundFile* p0, int p1, sbyte* p2, int p3);

	/// <summary>
	/// Builds a playback object in p0 that reads from the pipe in p3 using the format in p4.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CSoundOut* ConstructSoundOut(CSoundOut* p0, uint p1, sbyte* p2, CPipe* p3, tWAVEFORMATEX* p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe bool StereoFileIsOpen(CStereoFile* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int StereoFileOpen(CStereoFile* p0, int p1, sbyte* p2, int p3, sbyte* p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CSoundIn* ConstructSoundIn(CSoundIn* p0, uint p1, sbyte* p2, CPipe* p3, tWAVEFORMATEX* p4, int p5);

	/// <summary>
	/// Queues the message and returns without waiting for it. g_MsgCallBack and PostControlMessage
	/// rely on this so that callers never block on the window's thread.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int PostMessageA(HWND__* p0, uint p1, uint p2, int p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("WINMM.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe uint waveOutGetDevCapsW(uint p0, tagWAVEOUTCAPSW* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("WINMM.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe uint waveInGetDevCapsW(uint p0, tagWAVEINCAPSW* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("ADVAPI32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("WINMM.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern uint waveInGetNumDevs();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("WINMM.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern uint waveOutGetNumDevs();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("OLEAUT32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe void VariantInit(tagVARIANT* p0);

	/// <summary>
	/// Opens a registry key into the HKEY written through p4. RegKeyClose is the matching release
	/// for a key held in a CRegKey.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("ADVAPI32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int RegOpenKeyExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, HKEY__** p4);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("ADVAPI32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int RegCloseKey(HKEY__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SoundFileSetVolume(CSoundFile* p0, float p1);

	/// <summary>
	/// Overload that builds the exception from a pointer to a message string pointer instead of
	/// from another exception.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal static extern unsafe std.exception* ConstructException(std.exception* p0, sbyte** p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int DestroyWindow(HWND__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe HWND__* GetActiveWindow();

	/// <summary>
	/// Writes the text of p0 in radix p2 into the buffer p1 and returns p1.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe sbyte* itoa(int p0, sbyte* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int KillTimer(HWND__* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int SetDlgItemTextA(HWND__* p0, int p1, sbyte* p2);

	/// <summary>
	/// Every copy in this file goes through memmove, so overlapping source and destination ranges
	/// are handled.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void* memmove(void* p0, void* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe sbyte* CharNextA(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe int atoi(sbyte* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern int _ismbcspace(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern int _ismbcdigit(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("OLEAUT32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe char* SysAllocString(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("OLEAUT32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe char* SysAllocStringLen(char* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int lstrlenW(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe int _mbsicmp(byte* p0, byte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe byte* _mbschr(byte* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int MessageBoxA(HWND__* p0, sbyte* p1, sbyte* p2, uint p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ExpireCheck(CExpireEx* p0, sbyte* p1, sbyte* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegAlgoVerify(MyRegAlgo* p0, sbyte* p1, sbyte* p2, ushort* p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe int strncmp(sbyte* p0, sbyte* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyRegAlgo(MyRegAlgo* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe MyRegAlgo* ConstructRegAlgo(MyRegAlgo* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern uint GetTickCount();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ExpireGetState(CExpireEx* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyExpire(CExpireEx* p0);

	/// <summary>
	/// Both GUIDs are passed by value as whole structures.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CExpireEx* ConstructExpire(CExpireEx* p0, _GUID p1, _GUID p2, int p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("SHELL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe HINSTANCE__* ShellExecuteA(HWND__* p0, sbyte* p1, sbyte* p2, sbyte* p3, sbyte* p4, int p5);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe int strtol(sbyte* p0, sbyte** p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe sbyte* strrchr(sbyte* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("OLE32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe void CoTaskMemFree(void* p0);

	/// <summary>
	/// Writes a pointer to the format at index p0 into p1.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetFormatByIndex(int p0, tWAVEFORMATEX** p1);

	/// <summary>
	/// Shows the format chooser and blocks until it closes. It returns 0 only when a format was
	/// accepted.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSACM32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe uint acmFormatChooseA(tACMFORMATCHOOSEA* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe uint strtoul(sbyte* p0, sbyte** p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSACM32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe uint acmFormatDetailsA(HACMDRIVER__* p0, tACMFORMATDETAILSA* p1, uint p2);

	/// <summary>
	/// RunFormatChooser uses it to learn the largest format size before allocating the chooser's
	/// buffer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSACM32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe uint acmMetrics(HACMOBJ__* p0, uint p1, void* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSACM32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe uint acmDriverDetailsA(HACMDRIVERID__* p0, tACMDRIVERDETAILSA* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int ShowWindow(HWND__* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("VERSION.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int GetFileVersionInfoA(sbyte* p0, uint p1, uint p2, void* p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("VERSION.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe uint GetFileVersionInfoSizeA(sbyte* p0, uint* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("VERSION.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern unsafe int VerQueryValueA(void* p0, sbyte* p1, void** p2, uint* p3);

	/// <summary>
	/// C runtime free, distinct from the delete import used for blocks from new.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe void free(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* _getFiberPtrId();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	/// <summary>
	/// Runs C runtime exit processing without ending the process. UninitializeDefaultDomain calls
	/// it only when this module started the runtime state.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern void _cexit();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern void terminate();

	/// <summary>
	/// Drops this CString's reference and leaves it empty. A second call does nothing, because the
	/// pointer then already matches the shared empty block created by InitializeDefaultDomain.
	/// </summary>
	internal static unsafe void CStringEmpty(MyCOMHelper.CString* t)
	{
		// Pointers are read as 4-byte integers, as they are throughout this file, which matches a
		// 32-bit process.
		int num = *(int*)t;
		uint num2 = (uint)num;
		// The word at the CString pointer is the character buffer. The shared header (refcount
		// first) sits 12 bytes before it. A header at emptyCStringHeader is the shared empty-string
		// block, which is never freed or refcounted here.
		if ((int)(num2 - 12U) != (int)emptyCStringHeader)
		{
			// The refcount is decremented atomically because copies of the same buffer may be
			// released from other threads. Only the caller that brings it to zero frees the block.
			if (Module1.InterlockedDecrement((int*)(num2 - 12U)) <= 0)
			{
				// The block is freed from the header address, 12 bytes before the characters,
				// because that is where the allocation starts.
				Module1.delete((void*)(num - 12));
			}
			*(int*)t = (int)emptyCStringBuffer;
		}
	}

	/// <summary>
	/// Stores the dirty flag at offset 28, then passes the same flag to EnableWindow for the window
	/// at offset 16. 1 enables that window and 0 disables it.
	/// </summary>
	internal static unsafe void SetDirty(CMyPropertyPageImp* t, int bDirty)
	{
		*(int*)((byte*)t + 28) = bDirty;
		HWND__* hWnd = (HWND__*)(*(int*)((byte*)t + 16));
		Module1.EnableWindow(hWnd, bDirty);
	}

	/// <summary>
	/// Returns 0 for every message, leaving lResult unwritten, so this map reports nothing as
	/// handled.
	/// </summary>
	internal static unsafe int ProcessWindowMessage(CMyDialogImp* t, HWND__* hWnd, uint uMsg, uint wParam, int lParam, int* lResult, uint dwMsgMapID)
	{
		return 0;
	}

	/// <summary>
	/// Releases the buffer the same way as CStringEmpty but leaves the pointer unchanged. Use it
	/// only when the CString itself is going away.
	/// </summary>
	internal static unsafe void CStringDestroy(MyCOMHelper.CString* t)
	{
		int num = *(int*)t;
		uint num2 = (uint)num;
		if ((int)(num2 - 12U) != (int)emptyCStringHeader)
		{
			if (Module1.InterlockedDecrement((int*)(num2 - 12U)) <= 0)
			{
				Module1.delete((void*)(num - 12));
				return;
			}
		}
	}

	/// <summary>
	/// Returns the character pointer itself. An emptied CString yields the shared empty text rather
	/// than null, and the pointer stays valid only while the CString keeps its reference.
	/// </summary>
	internal static unsafe sbyte* CStringGetBuffer(MyCOMHelper.CString* t)
	{
		return (sbyte*)(*(int*)t);
	}

	/// <summary>
	/// Acts as the ACM format enumeration callback, where a nonzero return continues the
	/// enumeration. AddFormatItem returns 1, so every reported format is appended to the list whose
	/// head is at dwInstance.
	/// </summary>
	internal static unsafe int FormatEnumProc2(HACMDRIVERID__* hadid, tACMFORMATDETAILSA* pafd, uint dwInstance, uint fdwSupport)
	{
		int result;
		// A zero instance value carries no target, so enumeration is stopped by returning 0.
		if (dwInstance != 0U)
		{
			result = Module1.AddFormatItem(dwInstance, hadid, pafd);
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// The combo handle at offset 48 is read again before the second message instead of reusing the
	/// first read. The handler returns 0 and leaves bHandled untouched.
	/// </summary>
	internal static unsafe int OnFormatTagSelChange(CRecordFormat* t, ushort wNotifyCode, ushort wID, HWND__* hWndCtl, int* bHandled)
	{
		// Any selection change marks the page dirty, which also enables the window stored at
		// offset 16.
		Module1.SetDirty((CMyPropertyPageImp*)t, 1);
		HWND__* combo = (HWND__*)(*(int*)((byte*)t + 48));
		// CB_GETCURSEL (327) returns the selected index, which is then used with CB_GETITEMDATA
		// (336) to fetch the item data passed to ApplyFormatItem.
		int num = Module1.SendMessageA(combo, 327U, 0U, 0);
		combo = (HWND__*)(*(int*)((byte*)t + 48));
		Module1.ApplyFormatItem(t, (tItemType*)Module1.SendMessageA(combo, 336U, (uint)num, 0));
		return 0;
	}

	/// <summary>
	/// Offset 4 of the item is the format copy made by AddFormatItem. SetWaveFormat copies it
	/// again, so the item keeps its own copy. For example, with the first button enabled but
	/// unchecked and the second checked, the mode becomes 2. With the first button disabled, the
	/// mode stays 3 whatever the checks are.
	/// </summary>
	internal static unsafe int ApplyFormatItem(CRecordFormat* t, tItemType* pmitem)
	{
		int pwfx = *(int*)((byte*)pmitem + 4);
		Module1.SetWaveFormat(*(int*)((byte*)t + 40), pwfx);
		// The default mode is 3. It becomes 1 or 2 only when the first button is enabled and one
		// of the two buttons is checked (BM_GETCHECK, 240).
		int num = 3;
		HWND__* firstButton = (HWND__*)(*(int*)((byte*)t + 56));
		if (Module1.IsWindowEnabled(firstButton) != 0)
		{
			if (Module1.SendMessageA(firstButton, 240U, 0U, 0) != 0)
			{
				num = 1;
			}
			else
			{
				HWND__* secondButton = (HWND__*)(*(int*)((byte*)t + 60));
				if (Module1.SendMessageA(secondButton, 240U, 0U, 0) != 0)
				{
					num = 2;
				}
			}
		}
		Module1.SetChannelMode(*(int*)((byte*)t + 40), num);
		return 0;
	}

	/// <summary>
	/// Marks the page dirty and re-applies the current combo selection. ApplySelectedFormatItem
	/// does nothing when no item is selected.
	/// </summary>
	internal static unsafe int OnSettingChanged(CRecordFormat* t, ushort wNotifyCode, ushort wID, HWND__* hWndCtl, int* bHandled)
	{
		Module1.SetDirty((CMyPropertyPageImp*)t, 1);
		Module1.ApplySelectedFormatItem(t, 0);
		return 0;
	}

	/// <summary>
	/// Frees every item list attached to the combo at offset 44 while the window is destroyed. The
	/// combo items and their data pointers stay in place. For example, two items whose lists hold 3
	/// and 1 nodes lead to 12 delete calls, three for each node.
	/// </summary>
	internal static unsafe int OnDestroy(CRecordFormat* t, uint uMsg, uint wParam, int lParam, int* bHandled)
	{
		uint num = (uint)(*(int*)((byte*)t + 44));
		int result;
		// If no combo handle was ever stored, there are no item lists to free.
		if (num == 0U)
		{
			result = 0;
		}
		else
		{
			int i = 0;
			HWND__* combo = (HWND__*)num;
			// 326 is CB_GETCOUNT. The count is queried again after every item, so the loop bound
			// follows the combo's live count.
			int num2 = Module1.SendMessageA(combo, 326U, 0U, 0);
			if (num2 > 0)
			{
				do
				{
					tItemType* ptr = (tItemType*)Module1.SendMessageA((HWND__*)(*(int*)((byte*)t + 44)), 336U, (uint)i, 0);
					if (ptr != null)
					{
						do
						{
							tItemType* item = ptr;
							Module1.delete((void*)(*(int*)((byte*)ptr + 4)));
							Module1.delete((void*)(*(int*)((byte*)ptr + 8)));
							// Each combo item's data is the head of a singly linked list. The
							// first word is the next node, and offsets 4 and 8 hold owned
							// allocations. The next pointer is read before the node is freed.
							ptr = (tItemType*)(*(int*)ptr);
							Module1.delete((void*)item);
						}
						while (ptr != null);
					}
					i++;
				}
				while (i < Module1.SendMessageA((HWND__*)(*(int*)((byte*)t + 44)), 326U, 0U, 0));
			}
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Writes an empty terminator first, so lpw holds a valid empty string even if the conversion
	/// fails. Code page 0 is the ANSI page, and -1 converts through the source terminator. nChars
	/// is the wide buffer size in characters, terminator included.
	/// </summary>
	internal static unsafe char* AtlA2WHelper(char* lpw, sbyte* lpa, int nChars)
	{
		*(short*)lpw = 0;
		Module1.MultiByteToWideChar(0U, 0U, lpa, -1, lpw, nChars);
		return lpw;
	}

	/// <summary>
	/// The narrow counterpart: lpa starts as an empty string, and nChars is the byte size of lpa
	/// including its terminator.
	/// </summary>
	internal static unsafe sbyte* AtlW2AHelper(sbyte* lpa, char* lpw, int nChars)
	{
		*lpa = 0;
		Module1.WideCharToMultiByte(0U, 0U, lpw, -1, lpa, nChars, null, null);
		return lpa;
	}

	/// <summary>
	/// Returns the number of bytes written including the terminator. For example, the wide text
	/// "ab" with count 8 writes 'a', 'b' and 0 and returns 3.
	/// </summary>
	internal static unsafe int WcsToMbs(sbyte* mbstr, char* wcstr, uint count)
	{
		// With a zero count and a real buffer, nothing can be written. Returning 0 avoids a call
		// that would report a sizing query.
		if (count == 0U && mbstr != null)
		{
			return 0;
		}
		int num = Module1.WideCharToMultiByte(0U, 0U, wcstr, -1, mbstr, (int)count, null, null);
		if (num > 0)
		{
			mbstr[num - 1] = 0;
		}
		return num;
	}

	/// <summary>
	/// Tests the byte as a multibyte-aware digit and returns nonzero for '0' to '9'.
	/// </summary>
	internal static int IsDigit(sbyte ch)
	{
		return Module1._ismbcdigit((uint)ch);
	}

	/// <summary>
	/// atoi returns 0 for text with no leading number, so "0" and "abc" both give 0.
	/// </summary>
	internal static unsafe int ParseInt(sbyte* nptr)
	{
		return Module1.atoi(nptr);
	}

	/// <summary>
	/// Placement delete, which frees nothing. PushBack calls it in its catch blocks, so a failed
	/// write leaves the vector's storage with its owner.
	/// </summary>
	internal unsafe static void delete(void* t, void* place)
	{
	}

	/// <summary>
	/// Channel files are read from offsets 4 and 8. The second one may be 0, as in the mono case.
	/// </summary>
	internal unsafe static int StereoFileSetVolume(CStereoFile* t, float value)
	{
		// The first channel file is always used. The second one is optional and its result is
		// ignored, so only the first channel's status is returned.
		int result = Module1.SoundFileSetVolume((CSoundFile*)(*(int*)((byte*)t + 4)), value);
		uint num = (uint)(*(int*)((byte*)t + 8));
		if (num != 0U)
		{
			Module1.SoundFileSetVolume((CSoundFile*)num, value);
		}
		return result;
	}

	/// <summary>
	/// The name is the CString at offset 164 inside the first channel file. The returned pointer is
	/// borrowed and must not be freed.
	/// </summary>
	internal unsafe static sbyte* StereoFileGetName(CStereoFile* t)
	{
		return Module1.CStringGetBuffer((MyCOMHelper.CString*)(*(int*)((byte*)t + 4) + 164));
	}

	/// <summary>
	/// Offset 12 is the window handle that g_MsgCallBack and PostControlMessage also use.
	/// </summary>
	internal unsafe static HWND__* GetHwnd(CWaveExCtrl* t)
	{
		return (HWND__*)(*(int*)((byte*)t + 12));
	}

	/// <summary>
	/// A CRegKey's first word is its HKEY. A zero word means no key is open.
	/// </summary>
	internal unsafe static void RegKeyClose(CRegKey* t)
	{
		uint num = (uint)(*(int*)t);
		// The handle is cleared after closing, so a second call does nothing.
		if (num != 0U)
		{
			Module1.RegCloseKey((HKEY__*)num);
			*(int*)t = 0;
		}
	}

	/// <summary>
	/// Offsets 36 and 40 are plain storage for the caller. The put methods store the value as given
	/// and the get methods return it unchanged.
	/// </summary>
	internal unsafe static int GetUserData1(CWaveExCtrl* t, int* pVal)
	{
		*pVal = *(int*)((byte*)t + 36);
		return 0;
	}

	internal unsafe static int PutUserData1(CWaveExCtrl* t, int newVal)
	{
		*(int*)((byte*)t + 36) = newVal;
		return 0;
	}

	internal unsafe static int GetUserData2(CWaveExCtrl* t, int* pVal)
	{
		*pVal = *(int*)((byte*)t + 40);
		return 0;
	}

	internal unsafe static int PutUserData2(CWaveExCtrl* t, int newVal)
	{
		*(int*)((byte*)t + 40) = newVal;
		return 0;
	}

	/// <summary>
	/// The label at offset 84 is narrow text. The result is a new BSTR the caller must release with
	/// SysFreeString. pVal is set to null when the text cannot be converted, and the call still
	/// returns S_OK.
	/// </summary>
	internal unsafe static int GetLabel1(CWaveExCtrl* t, char** pVal)
	{
		return Module1.CopyTextToBstr(t, *(int*)((byte*)t + 84), pVal);
	}

	/// <summary>
	/// Returns S_OK without storing anything, so a later GetLabel1 still returns the text at offset
	/// 84.
	/// </summary>
	internal unsafe static int PutLabel1(CWaveExCtrl* t, char* newVal)
	{
		return 0;
	}

	internal unsafe static int GetLabel2(CWaveExCtrl* t, char** pVal)
	{
		return Module1.CopyTextToBstr(t, *(int*)((byte*)t + 88), pVal);
	}

	internal unsafe static int PutLabel2(CWaveExCtrl* t, char* newVal)
	{
		return 0;
	}

	/// <summary>
	/// RefreshDeviceCounts reloads both counts at once, so a changed output count also updates the
	/// input count at offset 44.
	/// </summary>
	internal unsafe static int GetOutDeviceCount(CWaveExCtrl* t, int* pVal)
	{
		// A changed device count (hot-plug) triggers a refresh through RefreshDeviceCounts before
		// the cached count at offset 48 is returned.
		if ((int)Module1.waveOutGetNumDevs() != *(int*)((byte*)t + 48))
		{
			Module1.RefreshDeviceCounts(t, 1);
		}
		*pVal = *(int*)((byte*)t + 48);
		return 0;
	}

	internal unsafe static int GetInDeviceCount(CWaveExCtrl* t, int* pVal)
	{
		// Same refresh rule as GetOutDeviceCount, for the input count at offset 44.
		if ((int)Module1.waveInGetNumDevs() != *(int*)((byte*)t + 44))
		{
			Module1.RefreshDeviceCounts(t, 1);
		}
		*pVal = *(int*)((byte*)t + 44);
		return 0;
	}

	/// <summary>
	/// Receiver is read like a control object, with its window handle at offset 12. hr goes out as
	/// wParam and the errNo pointer as lParam, and szLineName is not sent. With the posted path,
	/// the errNo text must stay valid until the window handles the message.
	/// </summary>
	internal unsafe static void g_MsgCallBack(void* Sender, void* Receiver, int hr, sbyte* errNo, sbyte* szLineName)
	{
		if (Receiver != null)
		{
			// The receiver's window handle is read at offset 12, the same slot GetHwnd uses.
			// Without a window the notification is dropped.
			HWND__* hWnd = (HWND__*)(*(int*)((byte*)Receiver + 12));
			if (hWnd != null)
			{
				if (Sender != null)
				{
					// A non-null sender means the message comes from an audio worker, so it is
					// posted and the worker never blocks on the UI thread. With no sender it is
					// sent synchronously. Both use user-range messages 1055 and 1056.
					Module1.PostMessageA(hWnd, 1055U, (uint)hr, (int)errNo);
					return;
				}
				Module1.SendMessageA(hWnd, 1056U, (uint)hr, (int)errNo);
			}
		}
	}

	/// <summary>
	/// Always reports 0, and PutUnusedFlag accepts any value without storing it.
	/// </summary>
	internal unsafe static int GetUnusedFlag(CWaveExCtrl* t, short* pVal)
	{
		*pVal = 0;
		return 0;
	}

	internal unsafe static int PutUnusedFlag(CWaveExCtrl* t, short newVal)
	{
		return 0;
	}

	/// <summary>
	/// Any nonzero value pauses, so both 1 and VARIANT_TRUE (-1) pause, and 0 resumes.
	/// </summary>
	internal unsafe static int PutPlayPaused(CWaveExCtrl* t, short newVal)
	{
		// With no playback object at offset 28 this does nothing and still returns success.
		uint num = (uint)(*(int*)((byte*)t + 28));
		if (num != 0U)
		{
			Module1.SoundOutPause((CSoundOut*)num, newVal != 0);
		}
		return 0;
	}

	/// <summary>
	/// Like PutPlayPaused, any nonzero newVal pauses and 0 resumes. Both branches return S_OK.
	/// </summary>
	internal unsafe static int PutRecordPaused(CWaveExCtrl* t, short newVal)
	{
		// With no recorder at offset 32, pausing does nothing and still returns success.
		uint num = (uint)(*(int*)((byte*)t + 32));
		int result;
		if (num != 0U)
		{
			Module1.SoundInPause((CSoundIn*)num, newVal != 0);
			result = 0;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// newVal goes through unchanged, so its halves set the two channels. For example, 0xFFFF0000
	/// turns the right channel fully up and the left channel off.
	/// </summary>
	internal unsafe static int PutOutputVolume(CWaveExCtrl* t, uint newVal)
	{
		// The stored out-device is the index plus one, so subtracting one gives the waveOut device
		// index. A stored 0 (no device chosen) becomes -1, which the handle cast passes as an
		// all-ones value.
		Module1.waveOutSetVolume((HWAVEOUT__*)(*(int*)((byte*)t + 64) - 1), newVal);
		return 0;
	}

	/// <summary>
	/// Returns the cached status word at offset 68 without querying any device.
	/// </summary>
	internal unsafe static int GetStatus(CWaveExCtrl* t, int* pVal)
	{
		*pVal = *(int*)((byte*)t + 68);
		return 0;
	}

	/// <summary>
	/// The device is stored as index plus one, so a stored 0 reads back as -1 for no device. For
	/// example, PutInDevice(2) stores 3 and GetInDevice then returns 2.
	/// </summary>
	internal unsafe static int GetInDevice(CWaveExCtrl* t, int* pVal)
	{
		*pVal = *(int*)((byte*)t + 60) - 1;
		return 0;
	}

	internal unsafe static int PutInDevice(CWaveExCtrl* t, int newVal)
	{
		*(int*)((byte*)t + 60) = newVal + 1;
		return 0;
	}

	/// <summary>
	/// Same index-plus-one encoding as the input device, using offset 64, which PutOutputVolume
	/// also reads.
	/// </summary>
	internal unsafe static int GetOutDevice(CWaveExCtrl* t, int* pVal)
	{
		*pVal = *(int*)((byte*)t + 64) - 1;
		return 0;
	}

	internal unsafe static int PutOutDevice(CWaveExCtrl* t, int newVal)
	{
		*(int*)((byte*)t + 64) = newVal + 1;
		return 0;
	}

	/// <summary>
	/// Converts the CString at offset 92 into a new BSTR owned by the caller. An empty CString
	/// gives a zero-length BSTR.
	/// </summary>
	internal unsafe static int GetString1(CWaveExCtrl* t, char** pVal)
	{
		*(int*)pVal = (int)Module1.CStringAllocSysString((MyCOMHelper.CString*)((byte*)t + 92));
		return 0;
	}

	internal unsafe static int PutString1(CWaveExCtrl* t, char* newVal)
	{
		return 0;
	}

	/// <summary>
	/// Same as GetString1, for the CString at offset 96. GetString3 uses offset 100.
	/// </summary>
	internal unsafe static int GetString2(CWaveExCtrl* t, char** pVal)
	{
		*(int*)pVal = (int)Module1.CStringAllocSysString((MyCOMHelper.CString*)((byte*)t + 96));
		return 0;
	}

	internal unsafe static int GetString3(CWaveExCtrl* t, char** pVal)
	{
		*(int*)pVal = (int)Module1.CStringAllocSysString((MyCOMHelper.CString*)((byte*)t + 100));
		return 0;
	}

	internal unsafe static int PutString3(CWaveExCtrl* t, char* newVal)
	{
		return 0;
	}

	/// <summary>
	/// Offset 152 is returned as stored, with no new operation run.
	/// </summary>
	internal unsafe static int GetLastResult(CWaveExCtrl* t, int* pVal)
	{
		*pVal = *(int*)((byte*)t + 152);
		return 0;
	}

	/// <summary>
	/// Returns the cached value at offset 128. PutPosition seeks the playback file but does not
	/// write this field.
	/// </summary>
	internal unsafe static int GetPosition(CWaveExCtrl* t, int* pVal)
	{
		*pVal = *(int*)((byte*)t + 128);
		return 0;
	}

	/// <summary>
	/// When the playback object exists, the seek's own status is returned to the caller.
	/// </summary>
	internal unsafe static int PutPosition(CWaveExCtrl* t, int newVal)
	{
		// Seeking applies only while the playback file at offset 28 is open. Otherwise it returns
		// success without moving.
		uint num = (uint)(*(int*)((byte*)t + 28));
		if (num != 0U)
		{
			return Module1.SoundFileSetPosition((CSoundFile*)num, newVal);
		}
		return 0;
	}

	/// <summary>
	/// The message is posted, so it returns before the control window handles it.
	/// </summary>
	internal unsafe static int PostControlMessage(CWaveExCtrl* t, int iMsg, int wparam, int lparam)
	{
		int result;
		// Only message 1053 may be forwarded to the control window. Any other message returns
		// E_FAIL (-2147467259).
		if (iMsg != 1053)
		{
			result = -2147467259;
		}
		else
		{
			HWND__* hWnd = (HWND__*)(*(int*)((byte*)t + 12));
			Module1.PostMessageA(hWnd, 1053U, (uint)wparam, lparam);
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Stores the receiver at 156 and the callback at 160 as raw 32-bit values. Only those two
	/// fields change.
	/// </summary>
	internal unsafe static int SetCallback(CWaveExCtrl* t, int Receiver, int pCBFun, int* phWnd)
	{
		*(int*)((byte*)t + 156) = Receiver;
		*(int*)((byte*)t + 160) = pCBFun;
		return 0;
	}

	internal unsafe static int GetIsPlaying(CWaveExCtrl* t, short* pVal)
	{
		// Playing means the output object at offset 28 exists. It does not check whether playback
		// is paused.
		*pVal = (*(int*)((byte*)t + 28) == 0) ? (short)0 : (short)1;
		return 0;
	}

	/// <summary>
	/// Reads the cached value at offset 172 that PutVolume stores, not the device's current level.
	/// </summary>
	internal unsafe static int GetVolume(CWaveExCtrl* t, float* pVal)
	{
		*pVal = *(float*)((byte*)t + 172);
		return 0;
	}

	/// <summary>
	/// The value is stored before any device is touched, so a file opened later can pick it up from
	/// offset 172.
	/// </summary>
	internal unsafe static int PutVolume(CWaveExCtrl* t, float newVal)
	{
		*(float*)((byte*)t + 172) = newVal;
		// The volume is applied to the recording stereo file's first channel and, if present, its
		// second channel. It is then also applied to the playback file.
		uint num = (uint)(*(int*)((byte*)t + 32));
		if (num != 0U)
		{
			CStereoFile* stereo = (CStereoFile*)num;
			Module1.SoundFileSetVolume((CSoundFile*)(*(int*)((byte*)stereo + 4)), newVal);
			uint num2 = (uint)(*(int*)((byte*)stereo + 8));
			if (num2 != 0U)
			{
				Module1.SoundFileSetVolume((CSoundFile*)num2, newVal);
			}
		}
		uint num3 = (uint)(*(int*)((byte*)t + 28));
		if (num3 != 0U)
		{
			Module1.SoundFileSetVolume((CSoundFile*)num3, *(float*)((byte*)t + 172));
		}
		return 0;
	}

	/// <summary>
	/// The reserved properties report 0 or a null string and ignore every value put to them, always
	/// returning S_OK.
	/// </summary>
	internal unsafe static int GetReserved1(CWaveExCtrl* t, int* pVal)
	{
		*pVal = 0;
		return 0;
	}

	internal unsafe static int PutReserved1(CWaveExCtrl* t, int newVal)
	{
		return 0;
	}

	internal unsafe static int GetReserved2(CWaveExCtrl* t, int* pVal)
	{
		*pVal = 0;
		return 0;
	}

	internal unsafe static int PutReserved2(CWaveExCtrl* t, int newVal)
	{
		return 0;
	}

	internal unsafe static int GetReserved3(CWaveExCtrl* t, char** pVal)
	{
		*(int*)pVal = 0;
		return 0;
	}

	internal unsafe static int PutReserved3(CWaveExCtrl* t, char* newVal)
	{
		return 0;
	}

	/// <summary>
	/// Reads the short at offset 180 that PutVisible stores.
	/// </summary>
	internal unsafe static int GetVisible(CWaveExCtrl* t, short* pVal)
	{
		*pVal = *(short*)((byte*)t + 180);
		return 0;
	}

	internal unsafe static int PutVisible(CWaveExCtrl* t, short newVal)
	{
		*(short*)((byte*)t + 180) = newVal;
		// Visibility is stored at offset 180. The word at offset 8 is set from it, with -1 used
		// when the control is hidden.
		if (newVal != 0)
		{
			*(int*)((byte*)t + 8) = -338845832;
		}
		else
		{
			*(int*)((byte*)t + 8) = -1;
		}
		return 0;
	}

	internal unsafe static int PutReserved4(CWaveExCtrl* t, char* newVal)
	{
		return 0;
	}

	/// <summary>
	/// Returns the cached length at offset 132 without asking the file.
	/// </summary>
	internal unsafe static int GetLength(CWaveExCtrl* t, int* pVal)
	{
		*pVal = *(int*)((byte*)t + 132);
		return 0;
	}

	/// <summary>
	/// Appends one pointer to a vector laid out as begin at 0, end at 4, capacity end at 8 and
	/// allocator at 12. For example, with begin 0x1000, end and capacity 0x100C, and _Val at
	/// 0x1004, the index is 1. Reserve grows the capacity from 3 to 4, the value is re-read from
	/// the new begin plus 4 and written at the new begin plus 12, and end advances to the new begin
	/// plus 16.
	/// </summary>
	internal unsafe static void PushBack(std.SoundOutVector* t, CSoundOut** _Val)
	{
		uint num = (uint)(*(int*)((byte*)t + 4));
		int bDynamic;
		// This tests whether _Val points into the vector's own storage, between the begin and end
		// words. A reallocation would leave such a pointer dangling, so it is turned into an index
		// first.
		if (!((uint)_Val >= num) && !((uint)(*(int*)t) > (uint)_Val))
		{
			bDynamic = 1;
		}
		else
		{
			bDynamic = 0;
		}
		CSoundOut** ptr;
		void* slot;
		// bDynamic is 1 exactly when _Val lies in the range from begin up to but not including
		// end.
		if ((byte)bDynamic != 0)
		{
			// The element index is the byte offset divided by 4 (32-bit pointers). For example,
			// _Val at begin+12 gives index 3, which stays valid after the buffer moves.
			int num2 = ((int)_Val - *(int*)t) >> 2;
			// The end pointer equals the capacity pointer, so the buffer is full. Reserve grows it
			// by at least one slot before the write.
			if ((int)num == *(int*)((byte*)t + 8))
			{
				Module1.Reserve(t, 1U);
			}
			// The source address is rebuilt from the saved index against the possibly new buffer.
			CSoundOut** ptr2 = (CSoundOut**)(num2 * 4 + *(int*)t);
			slot = (void*)(*(int*)((byte*)t + 4));
			ptr = (CSoundOut**)slot;
			try
			{
				// The slot is only written when it is non-null. On any exception the slot is
				// released and the exception is rethrown, so the end pointer is never advanced
				// past a failed write.
				if (slot != null)
				{
					*(int*)slot = *(int*)ptr2;
				}
			}
			catch
			{
				Module1.delete(ptr, slot);
				throw;
			}
			*(int*)((byte*)t + 4) = *(int*)((byte*)t + 4) + 4;
		}
		else
		{
			// When _Val is outside the buffer, growing cannot invalidate it, so it is read
			// directly after any reallocation.
			if ((int)num == *(int*)((byte*)t + 8))
			{
				Module1.Reserve(t, 1U);
			}
			slot = (void*)(*(int*)((byte*)t + 4));
			ptr = (CSoundOut**)slot;
			try
			{
				if (slot != null)
				{
					*(int*)slot = *(int*)_Val;
				}
			}
			catch
			{
				Module1.delete(ptr, slot);
				throw;
			}
			*(int*)((byte*)t + 4) = *(int*)((byte*)t + 4) + 4;
		}
	}

	/// <summary>
	/// Same growth and aliasing rules as the CSoundOut overload, with Reserve doing the reallocation.
	/// </summary>
	internal unsafe static void PushBack(std.SoundInVector* t, CSoundIn** _Val)
	{
		uint num = (uint)(*(int*)((byte*)t + 4));
		int bDynamic;
		if (!((uint)_Val >= num) && !((uint)(*(int*)t) > (uint)_Val))
		{
			bDynamic = 1;
		}
		else
		{
			bDynamic = 0;
		}
		CSoundIn** ptr;
		void* slot;
		if ((byte)bDynamic != 0)
		{
			int num2 = ((int)_Val - *(int*)t) >> 2;
			if ((int)num == *(int*)((byte*)t + 8))
			{
				Module1.Reserve(t, 1U);
			}
			CSoundIn** ptr2 = (CSoundIn**)(num2 * 4 + *(int*)t);
			slot = (void*)(*(int*)((byte*)t + 4));
			ptr = (CSoundIn**)slot;
			try
			{
				if (slot != null)
				{
					*(int*)slot = *(int*)ptr2;
				}
			}
			catch
			{
				Module1.delete(ptr, slot);
				throw;
			}
			*(int*)((byte*)t + 4) = *(int*)((byte*)t + 4) + 4;
		}
		else
		{
			if ((int)num == *(int*)((byte*)t + 8))
			{
				Module1.Reserve(t, 1U);
			}
			slot = (void*)(*(int*)((byte*)t + 4));
			ptr = (CSoundIn**)slot;
			try
			{
				if (slot != null)
				{
					*(int*)slot = *(int*)_Val;
				}
			}
			catch
			{
				Module1.delete(ptr, slot);
				throw;
			}
			*(int*)((byte*)t + 4) = *(int*)((byte*)t + 4) + 4;
		}
	}

	/// <summary>
	/// Frees the whole block with delete. The count does not affect how much is released.
	/// </summary>
	internal unsafe static void Deallocate(std.RedirectDataAllocator* t, _tag_PREDIRECTDATA* _Ptr, uint count)
	{
		Module1.delete((void*)_Ptr);
	}

	internal unsafe static void Deallocate(std.SoundOutAllocator* t, CSoundOut** _Ptr, uint count)
	{
		Module1.delete((void*)_Ptr);
	}

	internal unsafe static void Deallocate(std.SoundInAllocator* t, CSoundIn** _Ptr, uint count)
	{
		Module1.delete((void*)_Ptr);
	}

	/// <summary>
	/// Copies elements by value into _Ptr and returns one past the last element written. The
	/// allocator passed along sits at offset 12 of the vector.
	/// </summary>
	internal unsafe static _tag_PREDIRECTDATA* CopyRange(std.RedirectDataVector* t, _tag_PREDIRECTDATA* _First, _tag_PREDIRECTDATA* _Last, _tag_PREDIRECTDATA* _Ptr)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return Module1.UninitializedCopy(_First, _Last, _Ptr, (std.RedirectDataAllocator*)((byte*)t + 12), 0, tag);
	}

	internal unsafe static CSoundOut** MoveRange(std.SoundOutVector* t, CSoundOut** _First, CSoundOut** _Last, CSoundOut** _Ptr)
	{
		// The byte count is the element count times 4. For example, 5 pointers move 20 bytes.
		// memmove is used because the source and destination ranges may overlap.
		uint num = (uint)(int)(((sbyte*)_Last - (sbyte*)_First >> 2) * 4L);
		// Returns one past the last element written at the destination.
		return (CSoundOut**)((long)Module1.memmove((void*)_Ptr, (void*)_First, num) + (long)((ulong)num));
	}

	internal unsafe static CSoundIn** MoveRange(std.SoundInVector* t, CSoundIn** _First, CSoundIn** _Last, CSoundIn** _Ptr)
	{
		uint num = (uint)(int)(((sbyte*)_Last - (sbyte*)_First >> 2) * 4L);
		return (CSoundIn**)((long)Module1.memmove((void*)_Ptr, (void*)_First, num) + (long)((ulong)num));
	}

	/// <summary>
	/// The name is the CString at offset 8. With bForce false it is queried only while still empty.
	/// If no format is set at offset 20, the empty text comes back as a zero-length BSTR.
	/// </summary>
	internal unsafe static int GetFormatName(CWaveFormat* t, char** pVal)
	{
		// The cached strings are refreshed before returning the name at offset 8.
		Module1.RefreshFormatStrings(t, false);
		*(int*)pVal = (int)Module1.CStringAllocSysString((MyCOMHelper.CString*)((byte*)t + 8));
		return 0;
	}

	internal unsafe static int GetFormatDescription(CWaveFormat* t, char** pVal)
	{
		Module1.RefreshFormatStrings(t, false);
		*(int*)pVal = (int)Module1.CStringAllocSysString((MyCOMHelper.CString*)((byte*)t + 12));
		return 0;
	}

	/// <summary>
	/// The method returns S_OK in all cases, and the outcome goes to retvalue as the chooser's
	/// result cut to a short. 0 means a format was accepted, and only then are the name and
	/// description rebuilt.
	/// </summary>
	internal unsafe static int ChooseFormat(CWaveFormat* t, char* Caption, short* retvalue)
	{
		*retvalue = 0;
		// RunFormatChooser runs the chooser with the current format at offset 20 and the caption
		// converted to narrow text. A zero result means a format was chosen, and the cached name
		// and description strings are refreshed.
		short num = (short)Module1.RunFormatChooser(t, *(int*)((byte*)t + 20), Module1.wide2str(Caption, 0, 0));
		*retvalue = num;
		if (num == 0)
		{
			Module1.RefreshFormatStrings(t, true);
		}
		return 0;
	}

	/// <summary>
	/// For example, during process attach the DllMain reason is 1 and the other reason is
	/// uint.MaxValue, so this returns false and InitializeStages throws.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSafeToInitialize()
	{
		// A reason of uint.MaxValue means no native DllMain call is in progress, so managed
		// initialization may run.
		if (__native_dllmain_reason == uint.MaxValue)
		{
			return true;
		}
		if (__native_vcclrit_reason != uint.MaxValue)
		{
			return true;
		}
		// Reason 1 (process attach) and 0 (process detach) mean the loader lock is held.
		// Initializing managed state then could deadlock, so it is refused.
		return __native_dllmain_reason != 1U && __native_dllmain_reason != 0U;
	}

	/// <summary>
	/// Throws in every case, so callers never continue past it. Both exceptions are kept, the load
	/// failure as inner and the cleanup failure as nested.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Adds the handler to the list that ModuleUninitializer runs when the domain unloads.
	/// </summary>
	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	[SecuritySafeCritical]
	internal static unsafe Guid FromGUID(_GUID* guid)
	{
		byte* bytes = (byte*)guid;
		// The fields are rebuilt from the native GUID layout: a 32-bit value, two 16-bit values
		// and eight bytes, in memory order.
		return new Guid((uint)(*(int*)guid), *(ushort*)(bytes + 4), *(ushort*)(bytes + 6), bytes[8], bytes[9], bytes[10], bytes[11], bytes[12], bytes[13], bytes[14], bytes[15]);
	}

	/// <summary>
	/// Returns 0 and never reads cookie, matching the shape of the cookie-taking callbacks such as
	/// UninitializeDefaultDomain.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe int DoNothing(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// On a first load both flags are false and the startup state is uninitialized, so this returns
	/// true. After InitializeDefaultDomain has run it returns false, and a later domain skips the
	/// default-domain step.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		// Initialization is needed when the per-process state has not been set up, or when native
		// startup has not run and the startup state is still uninitialized.
		return (Module1.HasPerProcessState() && !perProcessInitialized) || (Module1.HasNativeState() && !nativeInitialized && __native_startup_state == __enative_startup_state.__uninitialized);
	}

	/// <summary>
	/// Returns defaultDomainInitialized, so process-wide teardown runs only after the process-wide
	/// setup has run.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsUninitialization()
	{
		return defaultDomainInitialized;
	}

	/// <summary>
	/// Each Reset method puts one field back to the value it holds before InitializeStages runs.
	/// </summary>
	internal static void ResetInitialized()
	{
		initialized = 0;
	}

	internal static void ResetUninitialized()
	{
		uninitialized = 0;
	}

	internal static void ResetIsDefaultDomain()
	{
		isDefaultDomain = false;
	}

	internal static void ResetInitializedPerProcess()
	{
		initializedPerProcess = Progress.State.NotStarted;
	}

	internal static void ResetInitializedNative()
	{
		initializedNative = Progress.State.NotStarted;
	}

	internal static void ResetInitializedPerAppDomain()
	{
		initializedPerAppDomain = Progress.State.NotStarted;
	}

	internal static void ResetInitializedVtables()
	{
		initializedVtables = Progress.State.NotStarted;
	}

	/// <summary>
	/// Sets the failure message before the process-wide step, so an exception there reports the
	/// default-appdomain stage.
	/// </summary>
	[SecurityCritical]
	internal static unsafe void InitializeDefaultAppDomain(LanguageSupport* t)
	{
		Module1.AssignGCHandleString((GCHandleString*)t, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		Module1.InitializeDefaultDomain();
	}

	/// <summary>
	/// Registered last in InitializeStages, so unload teardown exists only for a fully initialized
	/// module, and DomainUnload also checks initialized itself.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void InitializeUninitializer(LanguageSupport* t)
	{
		Module1.AssignGCHandleString((GCHandleString*)t, "The C++ module failed to load during registration for the unload events.\n");
		Module1.RegisterModuleUninitializer(new EventHandler(Module1.DomainUnload));
	}

	/// <summary>
	/// Runs and frees only the current domain's exit list. The process list is left for
	/// UninitializeDefaultDomain.
	/// </summary>
	[SecurityCritical]
	internal static void UninitializeAppDomain()
	{
		Module1._app_exit_callback();
	}

	/// <summary>
	/// The process exit list runs before _cexit, so its entries still meet a running C runtime.
	/// nativeInitialized and perProcessInitialized are cleared, so a later load can set things up
	/// again.
	/// </summary>
	[SecurityCritical]
	internal static unsafe int UninitializeDefaultDomain(void* cookie)
	{
		Module1._exit_callback();
		perProcessInitialized = false;
		// The C runtime is shut down with _cexit only when this module started it. The startup
		// state is then reset so a later load can start it again.
		if (nativeStartedByModule)
		{
			Module1._cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			nativeStartedByModule = false;
		}
		nativeInitialized = false;
		return 0;
	}

	/// <summary>
	/// ReliabilityContract and PrePrepareMethod let the runtime prepare this method ahead of time,
	/// so it can run during unload without compiling code then.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	[SecurityCritical]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
		// The exchange makes per-domain teardown run once, even if unload is raised more than
		// once. Teardown only runs if initialization completed.
		if (initialized != 0 && Interlocked.Exchange(ref uninitialized, 1) == 0)
		{
			// domainCount counts live app domains. Only the domain that brings it to zero runs the
			// process-wide teardown, after its own domain exit callbacks.
			bool lastDomain = Interlocked.Decrement(ref domainCount) == 0;
			Module1.UninitializeAppDomain();
			if (lastDomain)
			{
				Module1.UninitializeDefaultDomainIfNeeded();
			}
		}
	}

	/// <summary>
	/// Called only from Initialize's catch block, after the domain count was taken. Only a failure
	/// inside cleanup itself is thrown from here, and the original load failure is then rethrown by
	/// Initialize.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal static unsafe void Cleanup(LanguageSupport* t, Exception innerException)
	{
		try
		{
			// Undoes the domain count taken in Initialize. A failure here is wrapped together with
			// the original load failure, so neither is lost.
			bool lastDomain = Interlocked.Decrement(ref domainCount) == 0;
			Module1.UninitializeAppDomain();
			if (lastDomain)
			{
				Module1.UninitializeDefaultDomainIfNeeded();
			}
		}
		catch (Exception nestedException)
		{
			Module1.ThrowNestedModuleLoadException(innerException, nestedException);
		}
	}

	/// <summary>
	/// Pairs with DestroyLanguageSupport: the handle allocated here must be freed there, as the
	/// static constructor's finally does.
	/// </summary>
	[SecurityCritical]
	internal static unsafe LanguageSupport* ConstructLanguageSupport(LanguageSupport* t)
	{
		Module1.ConstructGCHandleString((GCHandleString*)t);
		return t;
	}

	[SecurityCritical]
	internal static unsafe void DestroyLanguageSupport(LanguageSupport* t)
	{
		Module1.DestroyGCHandleString((GCHandleString*)t);
	}

	/// <summary>
	/// PrepareConstrainedRegions marks the following try as a constrained region, so the runtime
	/// prepares its handlers ahead of time. For example, a refusal from IsSafeToInitialize ends
	/// here as a ModuleLoadException whose message names native initialization, with the original
	/// exception inside.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal static unsafe void Initialize(LanguageSupport* t)
	{
		bool registered = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// The message is set before each stage, so a failure reports the stage it happened in.
			Module1.AssignGCHandleString((GCHandleString*)t, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			// The increment sits in a finally inside a constrained region, so it cannot be cut
			// short by a thread abort. That keeps registered in step with domainCount, and Cleanup
			// undoes only a count that was really taken.
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref domainCount);
				registered = true;
			}
			Module1.InitializeStages(t);
		}
		catch (Exception ex)
		{
			// Cleanup runs only when the domain count was actually incremented. Otherwise the
			// counter would underflow.
			if (registered)
			{
				Module1.Cleanup(t, ex);
			}
			// ThrowModuleLoadException always throws, so the catch block never falls through.
			Module1.ThrowModuleLoadException(Module1.GetGCHandleString((GCHandleString*)t), ex);
		}
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe GCHandleString* ConstructGCHandleString(GCHandleString* t)
	{
		// The handle is allocated empty so later stages can swap the message text in without
		// reallocating. DestroyGCHandleString must free it, or it leaks.
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(int*)t = (int)handle.ToPointer();
		return t;
	}

	/// <summary>
	/// Frees the handle and zeroes the word. The handle must not be used through this holder again.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void DestroyGCHandleString(GCHandleString* t)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)t);
		handle.Free();
		*(int*)t = 0;
	}

	/// <summary>
	/// Replaces the handle's target in place, so the previous message becomes collectable. It
	/// returns t so calls can be chained.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe GCHandleString* AssignGCHandleString(GCHandleString* t, string value)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)t);
		handle.Target = value;
		return t;
	}

	[SecuritySafeCritical]
	internal static unsafe string GetGCHandleString(GCHandleString* t)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)t);
		return (string)handle.Target;
	}

	/// <summary>
	/// Boxes the handle so that null can mean no lock exists. Callers unbox it back to a GCHandle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe ValueType GetLockHandle()
	{
		if (lockHandle != null)
		{
			return (ValueType)GCHandle.FromIntPtr(new IntPtr(lockHandle));
		}
		return null;
	}

	/// <summary>
	/// Clears lockHandle, then stores a new handle to value.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void SetLockObject(object value)
	{
		lockHandle = null;
		Module1.AllocateLockHandle(value);
	}

	/// <summary>
	/// True only when a lock handle exists and its target is not null.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockCreated()
	{
		return Module1.GetLockObject() != null;
	}

	/// <summary>
	/// lockCount changes without interlocking, so callers go through this only during startup and
	/// teardown, inside the initialization sequence.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void AddLockRef()
	{
		// The lock object is created on the first reference. The count is then reset from zero, so
		// references always pair with ReleaseLockRef calls.
		if (!Module1.IsLockCreated())
		{
			Module1.SetLockObject(new object());
			lockCount = 0;
		}
		lockCount++;
	}

	/// <summary>
	/// Each call pairs with one AddLockRef. When the count reaches 0 the handle is freed, and the
	/// next AddLockRef creates a new lock object.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ReleaseLockRef()
	{
		lockCount--;
		// When the last reference is released, the lock is freed.
		if (lockCount == 0)
		{
			Module1.FreeLockHandle();
		}
	}

	/// <summary>
	/// Takes one lock reference and reports whether the lock object now exists.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AllocateGlobalLock()
	{
		Module1.AddLockRef();
		return Module1.IsLockCreated();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void FreeGlobalLock()
	{
		Module1.ReleaseLockRef();
	}

	/// <summary>
	/// A successful call leaves one lock reference held for the process list, which _exit_callback
	/// gives back.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe int _initatexit_m()
	{
		int result = 0;
		if (Module1.AllocateGlobalLock())
		{
			// 128 bytes gives 32 four-byte entries for the exit list, matching the size of 32.
			// Begin and end both start at the encoded block address, meaning the list is empty.
			IntPtr block = Marshal.AllocHGlobal(128);
			// The list pointer is stored encoded and must be passed through DecodePointer before
			// use.
			__onexitbegin_m = (delegate*<void>*)Module1.EncodePointer(block.ToPointer());
			__onexitend_m = __onexitbegin_m;
			__exit_list_size = 32U;
			result = 1;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe int _initatexit_app_domain()
	{
		// Unlike _initatexit_m this always reports success, even if the lock could not be
		// allocated and the list stays unset.
		if (Module1.AllocateGlobalLock())
		{
			// The same 32-entry block layout as the process list. It is freed by RunExitList when
			// _app_exit_callback runs.
			IntPtr block = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)Module1.EncodePointer(block.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32U;
		}
		return 1;
	}

	/// <summary>
	/// Resolves to the module that contains the ThisModule type, which is the module ResolveMethod
	/// reads tokens from.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Tokens only make sense within their own module, so resolution always goes through
	/// GetThisModuleHandle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe delegate*<void*> ResolveMethod(delegate*<void*> methodToken)
	{
		ModuleHandle module = Module1.GetThisModuleHandle();
		// The function-pointer value is a metadata token within this module. It is resolved to the
		// method's real entry point.
		RuntimeMethodHandle method = module.ResolveMethodHandle((int)methodToken);
		IntPtr pointer = method.GetFunctionPointer();
		return (delegate*<void*>)pointer.ToPointer();
	}

	/// <summary>
	/// For example, "hello" has length 5, so 18 bytes are allocated, the header is set to 1, 5 and
	/// 5, and 6 bytes including the terminator are copied to offset 12.
	/// </summary>
	internal unsafe static void CStringAssign(MyCOMHelper.CString* t, sbyte* text)
	{
		int num = Module1.lstrlenA(text);
		// A new block holds the 12-byte header (reference count, length, allocated length) and
		// the characters with their terminator.
		int* header = (int*)Module1.@new((uint)(num + 13));
		*header = 1;
		header[1] = num;
		header[2] = num;
		Module1.memmove((void*)(header + 3), (void*)text, (uint)(num + 1));
		// The old buffer is released only after the copy, so text may point into this CString's
		// current characters.
		Module1.CStringEmpty(t);
		*(int*)t = (int)(header + 3);
	}

	/// <summary>
	/// Returns a new BSTR owned by the caller. An emptied CString gives a zero-length BSTR.
	/// </summary>
	internal unsafe static char* CStringAllocSysString(MyCOMHelper.CString* t)
	{
		char* result;
		Module1.CopyTextToBstr(null, *(int*)t, &result);
		return result;
	}

	/// <summary>
	/// For example, "abc" needs 4 wide characters including the terminator, so SysAllocStringLen
	/// reserves 3 characters plus its own terminator, and the conversion writes all 4. Even when
	/// pVal is null the return is S_OK.
	/// </summary>
	internal unsafe static int CopyTextToBstr(CWaveExCtrl* t, int text, char** pVal)
	{
		char* bstr = null;
		// The length counts the terminator, which SysAllocStringLen adds itself.
		int num = Module1.MultiByteToWideChar(0U, 0U, (sbyte*)text, -1, null, 0);
		if (num > 0)
		{
			bstr = Module1.SysAllocStringLen(null, (uint)(num - 1));
			if (bstr != null)
			{
				Module1.AtlA2WHelper(bstr, (sbyte*)text, num);
			}
		}
		*(int*)pVal = (int)bstr;
		return 0;
	}

	/// <summary>
	/// Returns a NewArray buffer that the caller releases with delete. It returns null when the
	/// sizing call reports 0. For example, "hi" sizes to 3 bytes including the terminator.
	/// </summary>
	internal unsafe static sbyte* wide2str(char* w, uint codePage, uint flags)
	{
		sbyte* text = null;
		int num = Module1.WideCharToMultiByte(codePage, flags, w, -1, null, 0, null, null);
		if (num > 0)
		{
			text = (sbyte*)Module1.NewArray((uint)num);
			Module1.WideCharToMultiByte(codePage, flags, w, -1, text, num, null, null);
		}
		return text;
	}

	/// <summary>
	/// Offset 20 holds the current format, whose first ushort is its format tag, and offsets 8 and
	/// 12 hold the cached name and description. If an ACM call fails, that string keeps its old
	/// value. For example, with bForce false, a cached name and an empty description, only the
	/// description is queried.
	/// </summary>
	internal unsafe static void RefreshFormatStrings(CWaveFormat* t, [MarshalAs(UnmanagedType.U1)] bool bForce)
	{
		uint num = (uint)(*(int*)((byte*)t + 20));
		if (num == 0U)
		{
			return;
		}
		// An empty CString points at the shared empty block: that one is not cached yet.
		if (bForce || *(int*)((byte*)t + 8) == (int)emptyCStringBuffer)
		{
			// 72 is the size of this structure, six 4-byte fields followed by the 48-byte name,
			// written into cbStruct first as ACM requires. The format tag goes into the field at
			// offset 8.
			tACMFORMATTAGDETAILSA tagDetails = default(tACMFORMATTAGDETAILSA);
			*(int*)(&tagDetails) = 72;
			*(int*)((byte*)(&tagDetails) + 8) = *(ushort*)num;
			// ACM_FORMATTAGDETAILSF_FORMATTAG (1): the details of the format's tag, whose name
			// starts at offset 24.
			if (Module1.acmFormatTagDetailsA(null, &tagDetails, 1U) == 0U)
			{
				Module1.CStringAssign((MyCOMHelper.CString*)((byte*)t + 8), (sbyte*)(&tagDetails) + 24);
			}
		}
		if (bForce || *(int*)((byte*)t + 12) == (int)emptyCStringBuffer)
		{
			// 152 is six 4-byte fields plus the 128-byte text. The format pointer goes at offset
			// 16 and its byte size from WaveFormatSize at offset 20.
			tACMFORMATDETAILSA details = default(tACMFORMATDETAILSA);
			*(int*)(&details) = 152;
			*(int*)((byte*)(&details) + 8) = *(ushort*)num;
			*(int*)((byte*)(&details) + 16) = (int)num;
			*(int*)((byte*)(&details) + 20) = (int)Module1.WaveFormatSize((int)num);
			// ACM_FORMATDETAILSF_FORMAT (1): the details of this format, whose text starts at
			// offset 24.
			if (Module1.acmFormatDetailsA(null, &details, 1U) == 0U)
			{
				Module1.CStringAssign((MyCOMHelper.CString*)((byte*)t + 12), (sbyte*)(&details) + 24);
			}
		}
	}

	/// <summary>
	/// On acceptance the format at offset 20 is freed and replaced by the chooser's buffer. On any
	/// other result the new buffer is freed and the old format stays. The cached strings are not
	/// touched here, and ChooseFormat refreshes them. For example, a format with 2 extra bytes
	/// copies 20 bytes into a buffer of the largest format size.
	/// </summary>
	internal unsafe static int RunFormatChooser(CWaveFormat* t, int pwfx, sbyte* caption)
	{
		uint size = 0U;
		// ACM_METRIC_MAX_SIZE_FORMAT (50): the chooser may return any format, so the buffer takes
		// the largest one.
		Module1.acmMetrics(null, 50U, (void*)(&size));
		void* format = Module1.NewArray(size);
		tACMFORMATCHOOSEA choose = default(tACMFORMATCHOOSEA);
		*(int*)(&choose) = 232;
		if (pwfx != 0)
		{
			Module1.memmove(format, (void*)pwfx, Module1.WaveFormatSize(pwfx));
			// ACMFORMATCHOOSE_STYLEF_INITTOWFXSTRUCT (16): the chooser opens on the current
			// format.
			*(int*)((byte*)(&choose) + 4) = 16;
		}
		*(int*)((byte*)(&choose) + 8) = (int)Module1.GetActiveWindow();
		*(int*)((byte*)(&choose) + 12) = (int)format;
		*(int*)((byte*)(&choose) + 16) = (int)size;
		*(int*)((byte*)(&choose) + 20) = (int)caption;
		// Blocks while the dialog is open. The active window recorded above is its owner.
		uint num = Module1.acmFormatChooseA(&choose);
		if (num == 0U)
		{
			Module1.delete((void*)(*(int*)((byte*)t + 20)));
			*(int*)((byte*)t + 20) = (int)format;
		}
		else
		{
			Module1.delete(format);
		}
		return (int)num;
	}

	/// <summary>
	/// Reloads both counts, whichever getter noticed the change.
	/// </summary>
	internal unsafe static void RefreshDeviceCounts(CWaveExCtrl* t, int bRefresh)
	{
		*(int*)((byte*)t + 44) = (int)Module1.waveInGetNumDevs();
		*(int*)((byte*)t + 48) = (int)Module1.waveOutGetNumDevs();
	}

	/// <summary>
	/// Unlike OnFormatTagSelChange, this returns without applying anything when no item is
	/// selected.
	/// </summary>
	internal unsafe static void ApplySelectedFormatItem(CRecordFormat* t, int bNotify)
	{
		HWND__* combo = (HWND__*)(*(int*)((byte*)t + 48));
		// CB_GETCURSEL (327) gives -1 when nothing is selected, and then nothing is applied.
		int num = Module1.SendMessageA(combo, 327U, 0U, 0);
		if (num >= 0)
		{
			Module1.ApplyFormatItem(t, (tItemType*)Module1.SendMessageA(combo, 336U, (uint)num, 0));
		}
	}

	/// <summary>
	/// The word at dwInstance serves as the head, and each node's first word is its next link, so
	/// the same loop walks both. For example, with an empty head the new node is stored in the head
	/// word. The next node is then stored in the first node's link word.
	/// </summary>
	internal unsafe static int AddFormatItem(uint dwInstance, HACMDRIVERID__* hadid, tACMFORMATDETAILSA* pafd)
	{
		// The node keeps its own copies of the format (pwfx at 16, cbwfx at 20) and of its text
		// (szFormat at 24). OnDestroy frees both.
		tItemType* item = (tItemType*)Module1.@new(12U);
		uint num = *(uint*)((byte*)pafd + 20);
		void* format = Module1.NewArray(num);
		Module1.memmove(format, (void*)(*(int*)((byte*)pafd + 16)), num);
		uint num2 = (uint)(Module1.lstrlenA((sbyte*)pafd + 24) + 1);
		void* text = Module1.NewArray(num2);
		Module1.memmove(text, (void*)((byte*)pafd + 24), num2);
		*(int*)item = 0;
		*(int*)((byte*)item + 4) = (int)format;
		*(int*)((byte*)item + 8) = (int)text;
		// The instance is the list head. The node goes at the end, so the list keeps the order of
		// the enumeration.
		int* slot = (int*)dwInstance;
		while (*slot != 0)
		{
			slot = (int*)(*slot);
		}
		*slot = (int)item;
		return 1;
	}

	/// <summary>
	/// For example, a format with 0 extra bytes gives 18, and one with 22 extra bytes gives 40.
	/// </summary>
	internal unsafe static uint WaveFormatSize(int pwfx)
	{
		// A WAVEFORMATEX is 18 bytes and the extra bytes counted at offset 16.
		return (uint)(*(ushort*)((byte*)pwfx + 16) + 18);
	}

	/// <summary>
	/// pFormat uses the CWaveFormat offsets: the names at 8 and 12 and the format pointer at 20.
	/// The copy is made before the old format is freed, so pwfx may be the current format itself.
	/// </summary>
	internal unsafe static void SetWaveFormat(int pFormat, int pwfx)
	{
		uint num = Module1.WaveFormatSize(pwfx);
		void* format = Module1.NewArray(num);
		Module1.memmove(format, (void*)pwfx, num);
		Module1.delete((void*)(*(int*)((byte*)pFormat + 20)));
		*(int*)((byte*)pFormat + 20) = (int)format;
		// The cached name and description belong to the old format.
		Module1.CStringEmpty((MyCOMHelper.CString*)((byte*)pFormat + 8));
		Module1.CStringEmpty((MyCOMHelper.CString*)((byte*)pFormat + 12));
	}

	/// <summary>
	/// Stores the mode chosen in ApplyFormatItem, 1, 2 or 3, at offset 16.
	/// </summary>
	internal unsafe static void SetChannelMode(int pFormat, int mode)
	{
		*(int*)((byte*)pFormat + 16) = mode;
	}

	/// <summary>
	/// Grows the buffer only when the free slots are fewer than count. For example, capacity 4,
	/// size 4 and count 1 grow to 6. An empty vector of capacity 0 grows to exactly 1, since half
	/// of 0 adds nothing.
	/// </summary>
	internal unsafe static void Reserve(std.SoundOutVector* t, uint count)
	{
		int first = *(int*)t;
		uint size = (uint)(*(int*)((byte*)t + 4) - first) >> 2;
		uint capacity = (uint)(*(int*)((byte*)t + 8) - first) >> 2;
		// Capacity is never below size, so this unsigned subtraction cannot wrap.
		if (capacity - size < count)
		{
			// The capacity grows by half, or to the size needed when that is more.
			uint num = capacity + capacity / 2U;
			if (num < size + count)
			{
				num = size + count;
			}
			CSoundOut** block = (CSoundOut**)Module1.@new(num * 4U);
			CSoundOut** end = Module1.MoveRange(t, (CSoundOut**)first, (CSoundOut**)(*(int*)((byte*)t + 4)), block);
			// A vector that never had storage has begin 0, and then there is no old block to free.
			if (first != 0)
			{
				Module1.Deallocate((std.SoundOutAllocator*)((byte*)t + 12), (CSoundOut**)first, capacity);
			}
			*(int*)t = (int)block;
			*(int*)((byte*)t + 4) = (int)end;
			*(int*)((byte*)t + 8) = (int)block + (int)(num * 4U);
		}
	}

	/// <summary>
	/// Both vectors hold 4-byte pointers, so the CSoundIn vector grows as the CSoundOut one.
	/// </summary>
	internal unsafe static void Reserve(std.SoundInVector* t, uint count)
	{
		Module1.Reserve((std.SoundOutVector*)t, count);
	}

	/// <summary>
	/// Copies each element as a plain struct assignment. The allocator, the checked flag and the
	/// tag do not change the result, which is one past the last written element.
	/// </summary>
	internal unsafe static _tag_PREDIRECTDATA* UninitializedCopy(_tag_PREDIRECTDATA* _First, _tag_PREDIRECTDATA* _Last, _tag_PREDIRECTDATA* _Dest, std.RedirectDataAllocator* _Al, int _Checked, std._Nonscalar_ptr_iterator_tag tag)
	{
		while (_First != _Last)
		{
			*_Dest = *_First;
			_First++;
			_Dest++;
		}
		return _Dest;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasPerProcessState()
	{
		// The module has per-process state: its exit list.
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasNativeState()
	{
		// The module has native state: the shared empty CString.
		return true;
	}

	/// <summary>
	/// Each step checks its own flag, so calling this again changes nothing already set up.
	/// UninitializeDefaultDomain does not free the empty-string block, and the null check here
	/// reuses it on a later load.
	/// </summary>
	[SecurityCritical]
	internal static unsafe void InitializeDefaultDomain()
	{
		if (Module1.HasPerProcessState() && !perProcessInitialized)
		{
			Module1._initatexit_m();
			perProcessInitialized = true;
		}
		if (Module1.HasNativeState() && !nativeInitialized)
		{
			// The native state is set up only when nothing started it before (nativeStartedByModule
			// records that this module did).
			if (__native_startup_state == __enative_startup_state.__uninitialized)
			{
				__native_startup_state = __enative_startup_state.__initializing;
				if (emptyCStringHeader == null)
				{
					// The shared empty CString: its header and its characters 12 bytes on, all
					// zero. It is never counted or freed.
					emptyCStringHeader = Module1.@new(16U);
					*(long*)emptyCStringHeader = 0L;
					*(long*)((byte*)emptyCStringHeader + 8) = 0L;
					emptyCStringBuffer = (sbyte*)emptyCStringHeader + 12;
				}
				__native_startup_state = __enative_startup_state.__initialized;
				nativeStartedByModule = true;
			}
			nativeInitialized = true;
		}
		defaultDomainInitialized = true;
	}

	/// <summary>
	/// Default-domain state is set up before the per-domain list, and initialized is set only once
	/// every list exists. The vtable and per-process stages do no work between Started and
	/// Completed.
	/// </summary>
	[SecurityCritical]
	internal static unsafe void InitializeStages(LanguageSupport* t)
	{
		isDefaultDomain = AppDomain.CurrentDomain.IsDefaultAppDomain();
		Module1.AssignGCHandleString((GCHandleString*)t, "The C++ module failed to load during vtable initialization.\n");
		initializedVtables = Progress.State.Started;
		initializedVtables = Progress.State.Completed;
		if (Module1.NeedsInitialization())
		{
			Module1.InitializeDefaultAppDomain(t);
		}
		Module1.AssignGCHandleString((GCHandleString*)t, "The C++ module failed to load during native initialization.\n");
		initializedNative = Progress.State.Started;
		// A refusal throws here with the native-initialization message and leaves
		// initializedNative at Started.
		if (!Module1.IsSafeToInitialize())
		{
			Module1.ThrowModuleLoadException(Module1.GetGCHandleString((GCHandleString*)t));
		}
		initializedNative = Progress.State.Completed;
		Module1.AssignGCHandleString((GCHandleString*)t, "The C++ module failed to load during process initialization.\n");
		initializedPerProcess = Progress.State.Started;
		initializedPerProcess = Progress.State.Completed;
		Module1.AssignGCHandleString((GCHandleString*)t, "The C++ module failed to load during appdomain initialization.\n");
		initializedPerAppDomain = Progress.State.Started;
		Module1._initatexit_app_domain();
		initializedPerAppDomain = Progress.State.Completed;
		initialized = 1;
		Module1.InitializeUninitializer(t);
	}

	/// <summary>
	/// Runs the process-wide teardown only when InitializeDefaultDomain had run.
	/// </summary>
	[SecurityCritical]
	internal static unsafe void UninitializeDefaultDomainIfNeeded()
	{
		if (Module1.NeedsUninitialization())
		{
			Module1.UninitializeDefaultDomain(null);
		}
	}

	/// <summary>
	/// The handle is a normal strong handle, so the lock object stays alive until FreeLockHandle
	/// frees it.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void AllocateLockHandle(object value)
	{
		lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	/// <summary>
	/// Returns the handle's target, or null when no handle exists.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static object GetLockObject()
	{
		ValueType handle = Module1.GetLockHandle();
		return (handle != null) ? ((GCHandle)handle).Target : null;
	}

	/// <summary>
	/// Clearing lockHandle makes IsLockCreated false, so the next AddLockRef starts a new lock with
	/// a count of 0.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeLockHandle()
	{
		ValueType handle = Module1.GetLockHandle();
		if (handle != null)
		{
			((GCHandle)handle).Free();
			lockHandle = null;
		}
	}

	/// <summary>
	/// Runs the entries, then clears the list fields, so a second call finds a size of 0 and does
	/// nothing.
	/// </summary>
	[SecurityCritical]
	internal static unsafe void _app_exit_callback()
	{
		// A list that was set up holds a lock reference, which goes with it.
		if (__exit_list_size_app_domain != 0U)
		{
			Module1.RunExitList(__onexitbegin_app_domain, __onexitend_app_domain);
			__onexitbegin_app_domain = null;
			__onexitend_app_domain = null;
			__exit_list_size_app_domain = 0U;
			Module1.FreeGlobalLock();
		}
	}

	/// <summary>
	/// The process-wide counterpart of _app_exit_callback. It gives back the lock reference taken
	/// in _initatexit_m.
	/// </summary>
	[SecurityCritical]
	internal static unsafe void _exit_callback()
	{
		if (__exit_list_size != 0U)
		{
			Module1.RunExitList(__onexitbegin_m, __onexitend_m);
			__onexitbegin_m = null;
			__onexitend_m = null;
			__exit_list_size = 0U;
			Module1.FreeGlobalLock();
		}
	}

	/// <summary>
	/// Entries run in reverse order, and null entries are skipped. For example, entries registered
	/// as A, B and C run as C, B, A. The decoded begin must be the address AllocHGlobal returned,
	/// because FreeHGlobal frees it.
	/// </summary>
	[SecurityCritical]
	internal static unsafe void RunExitList(void* encodedBegin, void* encodedEnd)
	{
		void** begin = (void**)Module1.DecodePointer(encodedBegin);
		void** end = (void**)Module1.DecodePointer(encodedEnd);
		// The entries are stored encoded and run last registered first.
		while (end > begin)
		{
			end--;
			void* entry = Module1.DecodePointer(*end);
			if (entry != null)
			{
				((delegate*<void>)entry)();
			}
		}
		Marshal.FreeHGlobal(new IntPtr((void*)begin));
	}
}
