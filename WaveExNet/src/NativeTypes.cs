/*
 * Declares value types with no fields, used only by name or through pointers, grouped under the
 * global, MyCOMHelper, WaveLibrary and std namespaces. Where StructLayout gives a Size, the
 * runtime reserves exactly that many bytes for each value, so a local or pointer step covers that
 * block even without fields; the rest take the runtime's minimum size for an empty struct.
 */
using System.Runtime.InteropServices;

internal struct HWND__
{
}

internal struct HINSTANCE__
{
}

internal struct HMENU__
{
}

internal struct HKEY__
{
}

internal struct HWAVEOUT__
{
}

internal struct HACMDRIVER__
{
}

internal struct HACMDRIVERID__
{
}

internal struct HACMOBJ__
{
}

internal struct tWAVEFORMATEX
{
}

internal struct tagVARIANT
{
}

internal struct _GUID
{
}

/// <summary>
/// The three ACM structs fix their sizes at 152, 72 and 232 bytes, so locals and pointer arithmetic
/// on them span those exact blocks.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 152)]
internal struct tACMFORMATDETAILSA
{
}

[StructLayout(LayoutKind.Sequential, Size = 72)]
internal struct tACMFORMATTAGDETAILSA
{
}

[StructLayout(LayoutKind.Sequential, Size = 232)]
internal struct tACMFORMATCHOOSEA
{
}

internal struct tACMDRIVERDETAILSA
{
}

internal struct tagWNDCLASSA
{
}

internal struct tagWAVEOUTCAPSW
{
}

internal struct tagWAVEINCAPSW
{
}

internal struct _s__ThrowInfo
{
}

internal struct _EXCEPTION_POINTERS
{
}

internal struct IErrorInfo
{
}

internal struct ICreateErrorInfo
{
}

internal struct CWaveExCtrl
{
}

internal struct CWaveFormat
{
}

internal struct CRecordFormat
{
}

internal struct CMyPropertyPageImp
{
}

internal struct CMyDialogImp
{
}

internal struct CExpireEx
{
}

internal struct MyRegAlgo
{
}

internal struct CRegKey
{
}

internal struct InvisibleWindow
{
}

internal struct _Chunk
{
}

internal struct _tag_PREDIRECTDATA
{
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct tItemType
{
}

/// <summary>
/// Four bytes, the same size as LanguageSupport and MyCOMHelper.CString.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct GCHandleString
{
}

/// <summary>
/// Members are numbered 0, 1, 2 in declared order, so a zeroed field of this type reads as
/// __uninitialized.
/// </summary>
internal enum __enative_startup_state
{
	__uninitialized,
	__initializing,
	__initialized
}

namespace MyCOMHelper
{
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct CString
	{
	}
}

namespace WaveLibrary
{
	internal struct CWaveConvert
	{
	}

	internal struct CSoundOut
	{
	}

	internal struct CSoundIn
	{
	}

	internal struct CSoundFile
	{
	}

	internal struct CPipe
	{
	}

	internal struct CStereoFile
	{
	}
}

namespace std
{
	internal struct exception
	{
	}

	internal struct RedirectDataVector
	{
	}

	internal struct SoundOutVector
	{
	}

	internal struct SoundInVector
	{
	}

	internal struct RedirectDataAllocator
	{
	}

	internal struct SoundOutAllocator
	{
	}

	internal struct SoundInAllocator
	{
	}

	internal struct _Container_base0
	{
	}

	internal struct _Nonscalar_ptr_iterator_tag
	{
	}
}
