/*
 * Declares the native entry points this module calls for windows, dialogs, the registry, audio
 * devices, audio compression formats, COM strings and the C runtime, plus the managed steps that
 * load and unload the module. Most members are extern bindings; the managed methods after them are
 * thin wrappers, fixed-result property handlers, and the start-up and shutdown sequence.
 * Initialize increments domainCount and runs InitializeStages, and on failure undoes the count
 * through Cleanup before throwing. OnDomainUnload and Cleanup decrement the same count, and only
 * the caller that brings it to zero calls UninitializeDefaultDomainIfNeeded. The two _initatexit
 * methods share AtExitLock and AtExitRefCount, and each sets up an encoded exit-list buffer.
 */
using System;
using System.Diagnostics;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using Microsoft.VisualC;
using BelnoTra.WaveExNet;
using State = CrtImplementationDetails.Progress.State;

internal partial class Module1
{
	/// <summary>
	/// Progress of module-level start-up, which ResetModuleInitState puts back to NotStarted.
	/// FixedAddressValueType keeps this static at one address for the life of the domain, so native
	/// code holding its address stays valid. The same holds for every field below that carries the
	/// attribute.
	/// </summary>
	[FixedAddressValueType]
	internal static State ModuleInitState;

	/// <summary>
	/// Cleared by ResetInitialized; no code here sets it to true.
	/// </summary>
	[FixedAddressValueType]
	internal static bool IsInitialized;

	/// <summary>
	/// Domain start-up progress, which ResetDomainInitState returns to NotStarted.
	/// </summary>
	[FixedAddressValueType]
	internal static State DomainInitState;

	/// <summary>
	/// Process start-up progress, which ResetProcessInitState returns to NotStarted.
	/// </summary>
	[FixedAddressValueType]
	internal static State ProcessInitState;

	/// <summary>
	/// Guard that lets the body of OnDomainUnload run once. Interlocked.Exchange sets it to 1, and
	/// only the caller that saw 0 continues. It is an int so that it can serve as the
	/// Interlocked.Exchange slot. ResetExitHandled sets it back to 0, so a later unload can pass
	/// the guard again.
	/// </summary>
	[FixedAddressValueType]
	internal static int ExitHandled;

	/// <summary>
	/// OnDomainUnload does nothing while this is 0; ResetExitRegistered clears it.
	/// </summary>
	[FixedAddressValueType]
	internal static int ExitRegistered;

	/// <summary>
	/// Vtable set-up progress, which ResetVtableInitState returns to NotStarted.
	/// </summary>
	[FixedAddressValueType]
	internal static State VtableInitState;

	/// <summary>
	/// Capacity of the domain exit list in entries, not bytes. _initatexit_app_domain sets it to 32
	/// for a 256-byte buffer, since 256 / 8 bytes per pointer = 32.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Pointer to the first slot of the domain exit list, stored as returned by _encode_pointer. It
	/// must go through _decode_pointer before its entries are read or called.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// End marker of the domain exit list. _initatexit_app_domain copies the encoded begin value
	/// into it, so begin equal to end means the list holds no entries yet.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Counts the calls to _initatexit_m and _initatexit_app_domain that share one lock. Each call
	/// adds one, and the count restarts at 0 only when a fresh lock is made.
	/// </summary>
	[FixedAddressValueType]
	internal static int AtExitRefCount;

	/// <summary>
	/// Set to null just before AllocateLockHandle, in both _initatexit methods, whenever
	/// GetLockObject() finds no lock.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* AtExitLock;

	/// <summary>
	/// The values returned here are stored in __onexitbegin_m and __onexitbegin_app_domain.
	/// _decode_pointer reverses the encoding, so any code reading those fields must decode them
	/// first.
	/// </summary>
	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public static extern unsafe void* _encode_pointer(void* p0);

	/// <summary>
	/// Inverse of _encode_pointer: it turns a value stored by the _initatexit methods back into a
	/// usable address.
	/// </summary>
	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public static extern unsafe void* _decode_pointer(void* p0);

	/// <summary>
	/// Returns a null pointer in encoded form. An encoded field is tested for empty by comparing it
	/// with this value, not with plain null.
	/// </summary>
	[DllImport("MSVCR80.dll", CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public static extern unsafe void* _encoded_null();

	/// <summary>
	/// Every DllImport from here on sets SetLastError. After a failing call,
	/// Marshal.GetLastWin32Error therefore returns the code the native function left. All of them
	/// use Cdecl, and SuppressUnmanagedCodeSecurity skips the runtime security stack walk on each
	/// call.
	/// </summary>
	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int ShowWindow(HWND__* p0, int p1);

	[DllImport("SHELL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HINSTANCE__* ShellExecuteA(HWND__* p0, sbyte* p1, sbyte* p2, sbyte* p3, sbyte* p4, int p5);

	/// <summary>
	/// GetFileVersionInfoA fills a caller buffer whose length p2 should come from
	/// GetFileVersionInfoSizeA. VerQueryValueA then returns pointers into that same buffer, so the
	/// buffer must outlive every pointer it hands back.
	/// </summary>
	[DllImport("VERSION.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetFileVersionInfoA(sbyte* p0, uint p1, uint p2, void* p3);

	[DllImport("VERSION.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint GetFileVersionInfoSizeA(sbyte* p0, uint* p1);

	/// <summary>
	/// GetModuleFileNameA writes at most p2 characters, terminator included, into p1; a result of 0
	/// means failure.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint GetModuleFileNameA(HINSTANCE__* p0, sbyte* p1, uint p2);

	[DllImport("VERSION.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int VerQueryValueA(void* p0, sbyte* p1, void** p2, uint* p3);

	/// <summary>
	/// itoa writes the digits of p0 in radix p2 into p1 and returns p1. The buffer must fit the
	/// longest possible result: a negative 32-bit value in radix 2 prints 32 digits, so it needs 33
	/// bytes with the terminator.
	/// </summary>
	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* itoa(int p0, sbyte* p1, int p2);

	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HWND__* GetDlgItem(HWND__* p0, int p1);

	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SetWindowTextA(HWND__* p0, sbyte* p1);

	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SetDlgItemTextA(HWND__* p0, int p1, sbyte* p2);

	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void delete(void* p0);

	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __CxxQueryExceptionSize();

	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __CxxDetectRethrow(void* p0);

	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// The @ prefix lets the C# keyword new serve as the method name. It returns p0 bytes of native
	/// memory, which are later released with delete.
	/// </summary>
	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* @new(ulong p0);

	/// <summary>
	/// atoi returns 0 both for "0" and for text with no leading digits, so a 0 result alone cannot
	/// tell the two apart; ParseInt passes this on unchanged.
	/// </summary>
	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int atoi(sbyte* p0);

	/// <summary>
	/// Takes the character as an unsigned code; IsMultiByteDigit feeds it a sign-extended byte.
	/// </summary>
	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int _ismbcdigit(uint p0);

	/// <summary>
	/// VariantCopy clears p0 before copying p1 into it, so p0 must already hold a valid VARIANT,
	/// such as one set up by VariantInit.
	/// </summary>
	[DllImport("OLEAUT32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int lstrlenA(sbyte* p0);

	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void free(void* p0);

	/// <summary>
	/// With 8-byte pointers, these window-long calls read and store the slot as a 64-bit long.
	/// </summary>
	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe long GetWindowLongPtrA(HWND__* p0, int p1);

	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe long SetWindowLongPtrA(HWND__* p0, int p1, long p2);

	/// <summary>
	/// The final void* of CreateWindowExA reaches the new window's creation message unchanged.
	/// </summary>
	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HWND__* CreateWindowExA(uint p0, sbyte* p1, sbyte* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);

	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe long DefWindowProcA(HWND__* p0, uint p1, ulong p2, long p3);

	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int UnregisterClassA(sbyte* p0, HINSTANCE__* p1);

	/// <summary>
	/// RegisterClassA returns a class atom, or 0 on failure. UnregisterClassA undoes the
	/// registration when given the same class name and instance handle.
	/// </summary>
	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ushort RegisterClassA(tagWNDCLASSA* p0);

	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HINSTANCE__* GetModuleHandleA(sbyte* p0);

	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int FreeLibrary(HINSTANCE__* p0);

	/// <summary>
	/// Each successful LoadLibraryA call should be matched by one FreeLibrary on the returned
	/// handle, because the loader counts references per module.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HINSTANCE__* LoadLibraryA(sbyte* p0);

	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int EnableWindow(HWND__* p0, int p1);

	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int EndDialog(HWND__* p0, long p1);

	/// <summary>
	/// SendMessageA waits until the target window has handled the message, whereas PostMessageA
	/// further down queues it and returns at once.
	/// </summary>
	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe long SendMessageA(HWND__* p0, uint p1, ulong p2, long p3);

	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int LoadStringA(HINSTANCE__* p0, uint p1, sbyte* p2, int p3);

	/// <summary>
	/// The externs without DllImport name no library. MethodImplOptions.Unmanaged marks their
	/// bodies as native code, and PreserveSig keeps each signature exactly as declared, so returned
	/// codes arrive as plain values.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe std.basic_string* StringConstruct(std.basic_string* p0, std.basic_string* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void StringDestruct(std.basic_string* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* StringCStr(std.basic_string* p0);

	/// <summary>
	/// ConstructException has three overloads: this one copies from another exception, one further
	/// down takes no source, and the last takes a message pointer.
	/// </summary>
	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe std.exception* ConstructException(std.exception* p0, std.exception* p1);

	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* NewArray(ulong p0);

	/// <summary>
	/// The ACM calls return 0 on success and an error code otherwise, carried in their uint result.
	/// </summary>
	[DllImport("MSACM32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint acmFormatTagDetailsA(HACMDRIVER__* p0, tACMFORMATTAGDETAILSA* p1, uint p2);

	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DestroyException(std.exception* p0);

	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void ys(void* p0);

	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int IsWindowEnabled(HWND__* p0);

	/// <summary>
	/// AtlW2AHelper uses WideCharToMultiByte and AtlA2WHelper uses MultiByteToWideChar, both with a
	/// source length of -1 so that the terminator is converted too.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* WaveFormatGetText(CWaveFormat* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe MyCOMHelper.CString* WaveFormatDescribe(CWaveFormat* p0, MyCOMHelper.CString* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WaveConvertClose(WaveLibrary.CWaveConvert* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CWaveExCtrl* WaveExCtrlConstruct(CWaveExCtrl* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe WaveLibrary.CWaveConvert* WaveExCtrlGetSoundCore(CWaveExCtrl* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe MyCOMHelper.CString* WaveExCtrlGetFormatInfo(CWaveExCtrl* p0, MyCOMHelper.CString* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void WaveExCtrlInitialize(CWaveExCtrl* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void WaveExCtrlRelease(CWaveExCtrl* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* WaveExCtrlDelete(CWaveExCtrl* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CRecordFormat* RecordFormatConstruct(CRecordFormat* p0, sbyte* p1, CWaveFormat* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int RecordFormatShow(CRecordFormat* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* RecordFormatDelete(CRecordFormat* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WaveConvertRead(WaveLibrary.CWaveConvert* p0, byte* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WaveConvertWrite(WaveLibrary.CWaveConvert* p0, byte* p1, uint p2);

	/// <summary>
	/// GetModuleHandleW adds no reference to the module, so the handle it returns must not be
	/// passed to FreeLibrary.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HINSTANCE__* GetModuleHandleW(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int Get_RIFFHeader(tWAVEFORMATEX* p0, int p1, _Chunk* p2);

	/// <summary>
	/// Releases strings made by SysAllocString or SysAllocStringLen further down.
	/// </summary>
	[DllImport("OLEAUT32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void SysFreeString(char* p0);

	/// <summary>
	/// The IErrorInfo handed to SetErrorInfo is normally obtained from the ICreateErrorInfo object
	/// that CreateErrorInfo returns.
	/// </summary>
	[DllImport("OLEAUT32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SetErrorInfo(uint p0, IErrorInfo* p1);

	[DllImport("OLEAUT32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int CreateErrorInfo(ICreateErrorInfo** p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe std.basic_string* StringConstruct(std.basic_string* p0, sbyte* p1);

	/// <summary>
	/// _CxxThrowException does not return to its caller; p1 describes the thrown object p0.
	/// </summary>
	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _invalid_parameter_noinfo();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SoundFileRead(WaveLibrary.CSoundFile* p0, byte* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool SoundFileWrite(WaveLibrary.CSoundFile* p0, byte* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SFCombineWaveFiles(sbyte* p0, sbyte* p1, sbyte* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WaveConvertSetSourceFormat(WaveLibrary.CWaveConvert* p0, tWAVEFORMATEX* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SoundFileSeek(WaveLibrary.CSoundFile* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WaveConvertOpen(WaveLibrary.CWaveConvert* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WaveConvertSetDestFormat(WaveLibrary.CWaveConvert* p0, tWAVEFORMATEX* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WaveConvertCreate(WaveLibrary.CWaveConvert* p0, sbyte* p1, tWAVEFORMATEX* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void WaveConvertDestruct(WaveLibrary.CWaveConvert* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe WaveLibrary.CWaveConvert* WaveConvertConstruct(WaveLibrary.CWaveConvert* p0);

	/// <summary>
	/// The volume uint packs both channels, with the low word for left and the high word for right,
	/// so 0xFFFF0000 means right at full and left silent.
	/// </summary>
	[DllImport("WINMM.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint waveOutSetVolume(HWAVEOUT__* p0, uint p1);

	[DllImport("WINMM.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint waveOutGetVolume(HWAVEOUT__* p0, uint* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SoundInStop(WaveLibrary.CSoundIn* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SoundOutStop(WaveLibrary.CSoundOut* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe WaveLibrary.CPipe* PipeConstruct(WaveLibrary.CPipe* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void Init_AllFormats();

	/// <summary>
	/// Blocks the calling thread for p0 milliseconds.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void Sleep(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool PipeConnectInput(WaveLibrary.CPipe* p0, WaveLibrary.CSoundIn* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool PipeConnectOutput(WaveLibrary.CPipe* p0, WaveLibrary.CSoundOut* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SoundFileClose(WaveLibrary.CSoundFile* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool SoundFileIsOpen(WaveLibrary.CSoundFile* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SoundFileOpen(WaveLibrary.CSoundFile* p0, int p1, sbyte* p2, int p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe WaveLibrary.CSoundOut* SoundOutConstruct(WaveLibrary.CSoundOut* p0, uint p1, sbyte* p2, WaveLibrary.CPipe* p3, tWAVEFORMATEX* p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool StereoFileClose(WaveLibrary.CStereoFile* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int StereoFileOpen(WaveLibrary.CStereoFile* p0, int p1, sbyte* p2, int p3, sbyte* p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe WaveLibrary.CSoundIn* SoundInConstruct(WaveLibrary.CSoundIn* p0, uint p1, sbyte* p2, WaveLibrary.CPipe* p3, tWAVEFORMATEX* p4, int p5);

	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int PostMessageA(HWND__* p0, uint p1, ulong p2, long p3);

	/// <summary>
	/// Both capability calls take the device index first and the size of the caps structure last.
	/// Valid indices run from 0 up to one less than the count from waveOutGetNumDevs or
	/// waveInGetNumDevs.
	/// </summary>
	[DllImport("WINMM.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint waveOutGetDevCapsW(ulong p0, tagWAVEOUTCAPSW* p1, uint p2);

	[DllImport("WINMM.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint waveInGetDevCapsW(ulong p0, tagWAVEINCAPSW* p1, uint p2);

	/// <summary>
	/// p5 is in/out: the buffer size in bytes on entry, and the number of bytes written on return.
	/// </summary>
	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

	[DllImport("WINMM.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint waveInGetNumDevs();

	[DllImport("WINMM.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint waveOutGetNumDevs();

	[DllImport("OLEAUT32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void VariantInit(tagVARIANT* p0);

	/// <summary>
	/// The key returned through p4 is closed with RegCloseKey, which CloseRegKey does for a key
	/// stored in a CRegKey.
	/// </summary>
	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int RegOpenKeyExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, HKEY__** p4);

	[DllImport("ADVAPI32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int RegCloseKey(HKEY__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SoundFileSetRate(WaveLibrary.CSoundFile* p0, float p1);

	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe std.exception* ConstructException(std.exception* p0);

	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe std.exception* ConstructException(std.exception* p0, sbyte** p1);

	/// <summary>
	/// memmove_s refuses a copy larger than the destination size p1; memmove further down takes no
	/// destination size.
	/// </summary>
	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int memmove_s(void* p0, ulong p1, void* p2, ulong p3);

	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int DestroyWindow(HWND__* p0);

	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HWND__* GetActiveWindow();

	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int KillTimer(HWND__* p0, ulong p1);

	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* memmove(void* p0, void* p1, ulong p2);

	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* CharNextA(sbyte* p0);

	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int _ismbcspace(uint p0);

	[DllImport("OLEAUT32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe char* SysAllocString(char* p0);

	[DllImport("OLEAUT32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe char* SysAllocStringLen(char* p0, uint p1);

	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int _mbsicmp(byte* p0, byte* p1);

	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe byte* _mbschr(byte* p0, uint p1);

	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int lstrlenW(char* p0);

	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int MessageBoxA(HWND__* p0, sbyte* p1, sbyte* p2, uint p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int ExpireCheck(CExpireEx* p0, sbyte* p1, sbyte* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int RegAlgoVerify(MyRegAlgo* p0, sbyte* p1, sbyte* p2, ushort* p3);

	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int strncmp(sbyte* p0, sbyte* p1, ulong p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void RegAlgoDestruct(MyRegAlgo* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe MyRegAlgo* RegAlgoConstruct(MyRegAlgo* p0);

	/// <summary>
	/// The tick count is milliseconds held in a uint, so it wraps to 0 after 2^32 ms, about 49.7
	/// days.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetTickCount();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int ExpireGetStatus(CExpireEx* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void ExpireDestruct(CExpireEx* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CExpireEx* ExpireConstruct(CExpireEx* p0, _GUID p1, _GUID p2, int p3);

	/// <summary>
	/// strtol stores through p1 where parsing stopped, so a caller can tell "0" from no digits by
	/// comparing that position with p0.
	/// </summary>
	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int strtol(sbyte* p0, sbyte** p1, int p2);

	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* strrchr(sbyte* p0, int p1);

	/// <summary>
	/// Releases COM task memory; a null pointer is accepted.
	/// </summary>
	[DllImport("OLE32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void CoTaskMemFree(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetStandardFormat(int p0, tWAVEFORMATEX** p1);

	[DllImport("MSACM32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint acmFormatChooseA(tACMFORMATCHOOSEA* p0);

	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint strtoul(sbyte* p0, sbyte** p1, int p2);

	[DllImport("MSACM32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint acmFormatDetailsA(HACMDRIVER__* p0, tACMFORMATDETAILSA* p1, uint p2);

	[DllImport("MSACM32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint acmMetrics(HACMOBJ__* p0, uint p1, void* p2);

	[DllImport("MSACM32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint acmDriverDetailsA(HACMDRIVERID__* p0, tACMDRIVERDETAILSA* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* _getFiberPtrId();

	/// <summary>
	/// Ends the process with the runtime error message numbered p0.
	/// </summary>
	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void __security_init_cookie();

	/// <summary>
	/// Of the two overloads, Initialize uses the one that also carries an inner exception.
	/// </summary>
	[DllImport("MSCORWKS.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadException(string p0, Exception p1);

	[DllImport("MSCORWKS.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadException(string p0);

	[DllImport("MSCORWKS.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void aao();

	[DllImport("MSCORWKS.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowNestedModuleLoadException(Exception p0, Exception p1);

	/// <summary>
	/// OnDomainUnload has the (object, EventArgs) shape that an EventHandler passed here needs.
	/// </summary>
	[DllImport("MSCORWKS.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void RegisterModuleUninitializer(EventHandler p0);

	/// <summary>
	/// Runs the C runtime's exit-time cleanup without ending the process; UninitializeCallback
	/// calls it only when nativeStartedByModule is set.
	/// </summary>
	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _cexit();

	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("MSVCR80.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void terminate();

	/// <summary>
	/// Asks _ismbcdigit whether a single byte is a digit. The sbyte is sign-extended by the cast,
	/// so the byte 0xB0 (-80) arrives as 0xFFFFFFB0, while 0x00 to 0x7F pass unchanged; for
	/// example, '7' arrives as 0x37.
	/// </summary>
	internal static int IsMultiByteDigit(sbyte ch)
	{
		return _ismbcdigit((uint)ch);
	}

	/// <summary>
	/// Parses leading decimal digits with atoi and stops at the first non-digit, so "42abc" gives
	/// 42 and "abc" gives 0.
	/// </summary>
	internal unsafe static int ParseInt(sbyte* nptr)
	{
		return atoi(nptr);
	}

	/// <summary>
	/// Reads the first 8 bytes of the object as a pointer and returns it as the character buffer.
	/// This relies on the buffer pointer being the object's first field.
	/// </summary>
	internal unsafe static sbyte* GetStringBuffer(MyCOMHelper.CString* self)
	{
		return (sbyte*)(*(long*)self);
	}

	/// <summary>
	/// Returns 0 for every message and never writes *lResult, so a caller that reads lResult
	/// afterwards sees whatever it held before.
	/// </summary>
	internal unsafe static int ProcessDialogMessage(CMyDialogImp* self, HWND__* hWnd, uint uMsg, ulong wParam, long lParam, long* lResult, uint dwMsgMapID)
	{
		return 0;
	}

	/// <summary>
	/// Forwards one enumerated format and its driver id to AddFormatItem, whose result becomes the
	/// return value.
	/// </summary>
	internal unsafe static int FormatEnumProc2(HACMDRIVERID__* hadid, tACMFORMATDETAILSA* pafd, ulong dwInstance, uint fdwSupport)
	{
		// A zero dwInstance returns 0 without calling AddFormatItem, so no format is added when no
		// instance value was supplied.
		if (dwInstance != 0)
		{
			return AddFormatItem(dwInstance, hadid, pafd);
		}
		return 0;
	}

	/// <summary>
	/// Handles a reset command on the format page: it marks the page changed and then applies
	/// selection index 0. It always returns 0 and never writes bHandled.
	/// </summary>
	internal unsafe static long OnResetFormat(CRecordFormat* self, ushort wNotifyCode, ushort wID, HWND__* hWndCtl, int* bHandled)
	{
		// The CRecordFormat pointer is passed on as a CMyPropertyPageImp* without adjustment, so
		// SetDirty works from the same object start address.
		SetDirty((CMyPropertyPageImp*)self, 1);
		ApplySelectedFormatItem(self, 0);
		return 0L;
	}

	/// <summary>
	/// Converts a null-terminated narrow string to wide text in lpw, which must hold at least
	/// nChars wide characters. The zero written first leaves lpw as an empty string if the
	/// conversion fails. The conversion's result is ignored, and lpw is returned either way.
	/// </summary>
	internal unsafe static char* AtlA2WHelper(char* lpw, sbyte* lpa, int nChars)
	{
		*(short*)lpw = 0;
		MultiByteToWideChar(0u, 0u, lpa, -1, lpw, nChars);
		return lpw;
	}

	/// <summary>
	/// Mirror of AtlA2WHelper for wide to narrow text. lpa is zeroed first, must hold nChars bytes,
	/// and is returned whether or not the conversion succeeds; no default-character pointers are
	/// passed.
	/// </summary>
	internal unsafe static sbyte* AtlW2AHelper(sbyte* lpa, char* lpw, int nChars)
	{
		*lpa = 0;
		WideCharToMultiByte(0u, 0u, lpw, -1, lpa, nChars, null, null);
		return lpa;
	}

	/// <summary>
	/// Closes the registry key held in the object's first 8-byte field.
	/// </summary>
	internal unsafe static void CloseRegKey(CRegKey* self)
	{
		ulong key = (ulong)(*(long*)self);
		// A zero field means no key is open, so nothing is called. Zeroing the field after closing
		// makes a second call a no-op.
		if (key != 0)
		{
			RegCloseKey((HKEY__*)key);
			*(long*)self = 0L;
		}
	}

	/// <summary>
	/// Ignores newVal and returns 0; every Put*Property method below behaves the same way.
	/// </summary>
	internal unsafe static int PutStringProperty1(CWaveExCtrl* self, char* newVal)
	{
		return 0;
	}

	internal unsafe static int PutStringProperty2(CWaveExCtrl* self, char* newVal)
	{
		return 0;
	}

	/// <summary>
	/// Writes 0 to *pVal and returns 0. pVal is written without a null check, so it must point at
	/// valid storage; the same applies to the Get methods below.
	/// </summary>
	internal unsafe static int GetShortProperty(CWaveExCtrl* self, short* pVal)
	{
		*pVal = 0;
		return 0;
	}

	internal unsafe static int PutShortProperty(CWaveExCtrl* self, short newVal)
	{
		return 0;
	}

	internal unsafe static int PutStringProperty3(CWaveExCtrl* self, char* newVal)
	{
		return 0;
	}

	internal unsafe static int PutStringProperty4(CWaveExCtrl* self, char* newVal)
	{
		return 0;
	}

	internal unsafe static int GetIntProperty1(CWaveExCtrl* self, int* pVal)
	{
		*pVal = 0;
		return 0;
	}

	internal unsafe static int PutIntProperty1(CWaveExCtrl* self, int newVal)
	{
		return 0;
	}

	internal unsafe static int GetIntProperty2(CWaveExCtrl* self, int* pVal)
	{
		*pVal = 0;
		return 0;
	}

	internal unsafe static int PutIntProperty2(CWaveExCtrl* self, int newVal)
	{
		return 0;
	}

	/// <summary>
	/// Stores a null string pointer by writing 8 zero bytes through pVal, then returns 0.
	/// </summary>
	internal unsafe static int GetStringProperty(CWaveExCtrl* self, char** pVal)
	{
		*(long*)pVal = 0L;
		return 0;
	}

	internal unsafe static int PutStringProperty5(CWaveExCtrl* self, char* newVal)
	{
		return 0;
	}

	internal unsafe static int PutStringProperty6(CWaveExCtrl* self, char* newVal)
	{
		return 0;
	}

	/// <summary>
	/// Releases the whole block with a single delete. count is not read, so the block must come
	/// from one allocation whatever its element count; the two methods below follow the same rule.
	/// </summary>
	internal unsafe static void DeallocatePreDirectData(std.RedirectDataAllocator* self, _tag_PREDIRECTDATA* _Ptr, ulong count)
	{
		delete(_Ptr);
	}

	internal unsafe static void DeallocateSoundOutPointers(std.SoundOutAllocator* self, WaveLibrary.CSoundOut** _Ptr, ulong count)
	{
		delete(_Ptr);
	}

	internal unsafe static void DeallocateSoundInPointers(std.SoundInAllocator* self, WaveLibrary.CSoundIn** _Ptr, ulong count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Returns true unless three things hold together: the DllMain reason is set, the vcclrit
	/// reason is not set, and the DllMain reason is 0 or 1. uint.MaxValue in either field counts as
	/// not set. Trace: DllMain reason 1 with the vcclrit reason at MaxValue reaches the last test
	/// and returns false, while DllMain reason 2 there returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSafeForManagedCode()
	{
		int dllMainReasonSet;
		if (__native_dllmain_reason == uint.MaxValue)
		{
			dllMainReasonSet = 0;
		}
		else
		{
			dllMainReasonSet = 1;
		}
		if (dllMainReasonSet == 0)
		{
			return true;
		}
		int vcclritReasonSet;
		if (__native_vcclrit_reason == uint.MaxValue)
		{
			vcclritReasonSet = 0;
		}
		else
		{
			vcclritReasonSet = 1;
		}
		if (vcclritReasonSet != 0)
		{
			return true;
		}
		int result;
		if (__native_dllmain_reason != 1 && __native_dllmain_reason != 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Ignores cookie, passes a boxed int to GC.KeepAlive and returns 0.
	/// </summary>
	internal unsafe static int KeepAliveCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		int result;
		// Initialization is needed when HasPerProcessState() holds and perProcessInitialized is
		// not yet set, or when HasNativeState() holds, nativeInitialized is not set and native
		// startup is still uninitialized.
		if ((HasPerProcessState() && !perProcessInitialized) || (HasNativeState() && !nativeInitialized && __native_startup_state == __enative_startup_state.__uninitialized))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Each Reset method here writes one field back to 0, false or NotStarted and touches nothing
	/// else.
	/// </summary>
	internal static void ResetExitRegistered()
	{
		ExitRegistered = 0;
	}

	internal static void ResetExitHandled()
	{
		ExitHandled = 0;
	}

	internal static void ResetInitialized()
	{
		IsInitialized = false;
	}

	internal static void ResetModuleInitState()
	{
		ModuleInitState = State.NotStarted;
	}

	internal static void ResetProcessInitState()
	{
		ProcessInitState = State.NotStarted;
	}

	internal static void ResetVtableInitState()
	{
		VtableInitState = State.NotStarted;
	}

	internal static void ResetDomainInitState()
	{
		DomainInitState = State.NotStarted;
	}

	/// <summary>
	/// Calls _app_exit_callback directly; Cleanup goes through this method, while OnDomainUnload
	/// calls the callback itself.
	/// </summary>
	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// The order matters. The exit callback runs first, then _cexit only if nativeStartedByModule
	/// is set, and after _cexit the native startup state goes back to uninitialized so a later
	/// load can start again.
	/// </summary>
	internal unsafe static int UninitializeCallback(void* cookie)
	{
		_exit_callback();
		// Cleared unconditionally, so NeedsInitialization reports work again on the next check
		// whenever HasPerProcessState() holds.
		perProcessInitialized = false;
		if (nativeStartedByModule)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			nativeStartedByModule = false;
		}
		// Cleared whether or not _cexit ran.
		nativeInitialized = false;
		return 0;
	}

	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void OnDomainUnload(object source, EventArgs arguments)
	{
		// Both tests must pass: exit registration must be set, and the exchange lets only the
		// first caller through. Later or concurrent callers see 1 and return at once.
		if (ExitRegistered != 0 && Interlocked.Exchange(ref ExitHandled, 1) == 0)
		{
			// domainCount is decremented before the exit callback runs, so whether this was the last
			// user is decided from the count at that moment. Only that last user goes on to call
			// UninitializeDefaultDomainIfNeeded().
			bool lastUser = Interlocked.Decrement(ref domainCount) == 0;
			_app_exit_callback();
			// lastUser was fixed before the callback ran, so an increment of domainCount made
			// during the callback does not change this decision.
			if (lastUser)
			{
				UninitializeDefaultDomainIfNeeded();
			}
		}
	}

	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void Cleanup(CrtImplementationDetails.LanguageSupport* self, Exception innerException)
	{
		try
		{
			// Same order as OnDomainUnload: decrement first, run the exit callback, then call
			// UninitializeDefaultDomainIfNeeded() only when the count reached zero.
			bool lastUser = Interlocked.Decrement(ref domainCount) == 0;
			// The exit callback runs even when other users remain; only the default-domain
			// teardown waits for the last one.
			RunAppExitCallback();
			if (lastUser)
			{
				UninitializeDefaultDomainIfNeeded();
			}
		}
		catch (Exception ex)
		{
			Exception innerException2 = ex;
			// A failure during cleanup is reported with both the original load failure and the new
			// exception through ThrowNestedModuleLoadException.
			ThrowNestedModuleLoadException(innerException, innerException2);
		}
		catch
		{
			// Catches thrown objects that do not derive from Exception; only the original load
			// failure is passed on.
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void Initialize(CrtImplementationDetails.LanguageSupport* self)
	{
		// Records whether domainCount was incremented, so the catch blocks undo the count only in
		// that case.
		bool counted = false;
		// Prepares the handlers of the following try ahead of time, as a constrained region
		// requires.
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// The failure message is stored before any work starts, so both catch blocks can pass
			// it to ThrowModuleLoadException whatever step failed.
			SetHandleTarget((GCHandleString*)self, "The C++ module failed to load.\n");
			// The try block is empty so that the increment sits in a finally inside a constrained
			// region. A thread abort then cannot land between the increment and setting counted,
			// so the catch blocks know exactly whether domainCount must be undone.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				// Interlocked keeps concurrent loads from losing an increment.
				Interlocked.Increment(ref domainCount);
				counted = true;
			}
			// Runs after the increment, so any failure here reaches the catch blocks with counted
			// set.
			InitializeStages(self);
		}
		catch (Exception ex)
		{
			Exception innerException = ex;
			// Cleanup runs only if domainCount was actually incremented. Running it otherwise would
			// drop the count below the number of real users.
			if (counted)
			{
				Cleanup(self, innerException);
			}
			// Called after Cleanup, so domainCount is already restored when the load error
			// surfaces.
			ThrowModuleLoadException(GetHandleTarget((GCHandleString*)self), innerException);
		}
		catch
		{
			if (counted)
			{
				Cleanup(self, null);
			}
			ThrowModuleLoadException(GetHandleTarget((GCHandleString*)self), (Exception)null);
		}
	}

	/// <summary>
	/// Frees the GCHandle stored in the first field and then zeroes that field. GetHandleTarget and
	/// SetHandleTarget must not be used on it afterwards, because converting a zero IntPtr to
	/// GCHandle throws InvalidOperationException.
	/// </summary>
	internal unsafe static void FreeHandle(CrtImplementationDetails.LanguageSupport* self)
	{
		IntPtr intPtr = (IntPtr)(*(IntPtr*)self);
		GCHandle target = (GCHandle)intPtr;
		target.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// Replaces the target of the GCHandle in the first field with value and returns the same
	/// pointer. The handle must already be allocated; the string stays reachable through it until
	/// it is replaced or freed.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static GCHandleString* SetHandleTarget(GCHandleString* handle, string value)
	{
		IntPtr intPtr = (IntPtr)(*(IntPtr*)handle);
		GCHandle target = (GCHandle)intPtr;
		target.Target = value;
		return handle;
	}

	/// <summary>
	/// Reads the handle's target back as a string. A null target gives null, and a target that is
	/// not a string throws InvalidCastException at the cast.
	/// </summary>
	internal unsafe static string GetHandleTarget(GCHandleString* handle)
	{
		IntPtr intPtr = (IntPtr)(*(IntPtr*)handle);
		GCHandle target = (GCHandle)intPtr;
		return (string)target.Target;
	}

	/// <summary>
	/// Sets up the module exit list. On a first call no lock exists, so a lock object is made and
	/// AtExitRefCount goes from 0 to 1; if GetLockObject() then reports the lock, a buffer is
	/// allocated and 1 is returned. A second call keeps the existing lock and raises the count to
	/// 2.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		int lockExists;
		if (GetLockObject() == null)
		{
			lockExists = 0;
		}
		else
		{
			lockExists = 1;
		}
		if (lockExists == 0)
		{
			object obj = new object();
			AtExitLock = null;
			AllocateLockHandle(obj);
			// The count is reset only here, when a new lock is made; an existing lock keeps its
			// count.
			AtExitRefCount = 0;
		}
		AtExitRefCount++;
		int lockExistsNow;
		if (GetLockObject() == null)
		{
			lockExistsNow = 0;
		}
		else
		{
			lockExistsNow = 1;
		}
		// The list is set up only when GetLockObject() reports a lock after the step above. In that
		// case the method returns 1; otherwise it returns 0 and the list fields are left as they
		// were.
		if (lockExistsNow == 1)
		{
			// 256 bytes hold 32 entries of 8 bytes each, which is the 32 stored in
			// __exit_list_size, so the two numbers must change together. AllocHGlobal throws
			// OutOfMemoryException on failure instead of returning null.
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			// The buffer address is stored encoded, and the end pointer copies that encoded value,
			// so begin equal to end marks an empty list.
			__onexitbegin_m = (delegate*<void>*)(void*)_encode_pointer(intPtr.ToPointer());
			__onexitend_m = __onexitbegin_m;
			__exit_list_size = 32uL;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Repeats the steps of _initatexit_m but fills the domain-level list fields. It shares
	/// AtExitLock and AtExitRefCount with that method, so one call to each leaves the count at 2.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		int lockExists;
		if (GetLockObject() == null)
		{
			lockExists = 0;
		}
		else
		{
			lockExists = 1;
		}
		if (lockExists == 0)
		{
			object obj = new object();
			AtExitLock = null;
			AllocateLockHandle(obj);
			AtExitRefCount = 0;
		}
		AtExitRefCount++;
		int lockExistsNow;
		if (GetLockObject() == null)
		{
			lockExistsNow = 0;
		}
		else
		{
			lockExistsNow = 1;
		}
		if (lockExistsNow == 1)
		{
			// Same sizing as the module list: 256 bytes for 32 pointer entries of 8 bytes,
			// matching __exit_list_size_app_domain.
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			// Stored encoded; readers of these fields must pass them through _decode_pointer
			// first.
			__onexitbegin_app_domain = (delegate*<void>*)(void*)_encode_pointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		// Unlike _initatexit_m, this always returns 1, even when no list was allocated because
		// GetLockObject() still reported no lock.
		return 1;
	}
}
