/*
 * Reimplements native runtime helpers in managed code: DLL attach and detach handling, a
 * reference-counted BSTR wrapper, narrow and wide std string routines that switch between an
 * inline buffer and a heap pointer, codecvt facet answers, critical-section setup and registry-key
 * wrappers. Structures are read through raw byte offsets, so every routine depends on fixed
 * layouts. A _bstr_t Data_t holds a wide string at offset 0, a narrow string at 4 and a reference
 * count at 8. A std string keeps its inline buffer or heap pointer at 4, its length at 0x14 and
 * its capacity at 0x18.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Reflection.Emit;

internal partial class Module1 {
	/// <summary>
	/// Each construction path below hands its block back here when the constructor step throws.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity()]
	public unsafe static extern void delete(void* p0);

	/// <summary>
	/// Reason 1 stores the module handle, starts the C runtime and sets up a TLS index, returning 0
	/// if the TLS setup fails. Reason 0 tears them down in reverse order. Any other reason just
	/// returns 1.
	/// </summary>
	public static unsafe int DllMain(HINSTANCE__* hinstDLL, uint fdwReason, void* lpReserved) {
		switch (fdwReason) {
			case 1u:
				gm = hinstDLL;
				__crt_dll_initialize();
				if (InitTlsIndex() == false) {
					return 0;
				} else {
					break;
				}
			case 0u:
				DeinitTlsIndex();
				__crt_dll_terminate();
				break;
		}
		return 1;
	}

	[SpecialName()]
	public unsafe static _bstr_t* _bstr_t_Construct(_bstr_t* self, sbyte* s) {
		_bstr_t.Data_t* allocated = (_bstr_t.Data_t*) Module1.@new((uint)0x0000000c);
		_bstr_t.Data_t* data;
		bool constructed = false;
		try {
			if (allocated != null) {
				*(int*)((byte*)allocated + 0x00000004) = 0x00000000;
				*(int*)((byte*)allocated + 0x00000008) = 0x00000001;
				*(ushort**)allocated = Module1._com_util_ConvertStringToBSTR(s);
				data = allocated;
			} else {
				data = null;
			}
			constructed = true;
		} finally {
			// Frees the block only when the conversion threw before constructed was set.
			if (!constructed) {
				Module1.delete(allocated);
			}
		}
		*(_bstr_t.Data_t**)self = data;
		if (data == null) {
			Module1._com_issue_error(-2147024882);
		}
		return self;
	}

	[SpecialName()]
	public unsafe static _bstr_t* _bstr_t_Construct(_bstr_t* self, ushort* bstr, [MarshalAs(UnmanagedType.U1)] bool fCopy) {
		_bstr_t.Data_t* allocated = (_bstr_t.Data_t*) Module1.@new((uint)0x0000000c);
		_bstr_t.Data_t* data;
		bool constructed = false;
		try {
			if (allocated != null) {
				*(int*)((byte*)allocated + 0x00000004) = 0x00000000;
				*(int*)((byte*)allocated + 0x00000008) = 0x00000001;
				if (fCopy && bstr != null) {
					ushort* copy = Module1.SysAllocStringByteLen((sbyte*) bstr, Module1.SysStringByteLen(bstr));
					*(ushort**)allocated = copy;
					if (copy == null) {
						Module1._com_issue_error(-2147024882);
					}
				} else {
					*(ushort**)allocated = bstr;
				}
				data = allocated;
			} else {
				data = null;
			}
			constructed = true;
		} finally {
			if (!constructed) {
				Module1.delete(allocated);
			}
		}
		*(_bstr_t.Data_t**)self = data;
		if (data == null) {
			Module1._com_issue_error(-2147024882);
		}
		return self;
	}

	/// <summary>
	/// Gives up this wrapper's share of the Data_t and nulls self, so a second call does nothing.
	/// </summary>
	public unsafe static void _bstr_t__Free(_bstr_t* self) {
		_bstr_t.Data_t* data = *(_bstr_t.Data_t**)self;
		if (data != null) {
			Module1._bstr_t_Data_t_Release(data);
			*(_bstr_t.Data_t**)self = null;
		}
	}

	/// <summary>
	/// Builds the combined Data_t from self and s before releasing self's old data. If the combined
	/// data is null, the old data is neither released nor replaced.
	/// </summary>
	public unsafe static _bstr_t* _bstr_t_op_AddAssign(_bstr_t* self, _bstr_t* s) {
		_bstr_t.Data_t* combined;
		_bstr_t.Data_t* allocated = (_bstr_t.Data_t*) Module1.@new((uint)0x0000000c);
		bool constructed = false;
		try {
			if (allocated != null) {
				combined = Module1._bstr_t_Data_t_Construct(allocated, self, s);
			} else {
				combined = null;
			}
			constructed = true;
		} finally {
			if (!constructed) {
				Module1.delete(allocated);
			}
		}
		if (combined == null) {
			Module1._com_issue_error(-2147024882);
		} else {
			_bstr_t.Data_t* previous = *(_bstr_t.Data_t**)self;
			if (previous != null) {
				Module1._bstr_t_Data_t_Release(previous);
				*(_bstr_t.Data_t**)self = null;
			}
			*(_bstr_t.Data_t**)self = combined;
		}
		return self;
	}

	/// <summary>
	/// Decrements the count at offset 8 atomically. At zero it frees the wide string, then the
	/// narrow copy, then the block, and returns 0. Otherwise it returns the count read again after
	/// the decrement; for example, a count of 2 returns 1.
	/// </summary>
	public unsafe static uint _bstr_t_Data_t_Release(_bstr_t.Data_t* self) {
		int* refCount = (int*)((byte*)self + 0x00000008);
		if (Module1.InterlockedDecrement(refCount) == 0) {
			if (self != null) {
				ushort* wideString = *(ushort**)self;
				if (wideString != null) {
					Module1.SysFreeString(wideString);
				}
				sbyte* narrowString = *(sbyte**)((byte*)self + 0x00000004);
				if (narrowString != null) {
					Module1.delete(narrowString);
				}
				Module1.delete(self);
			}
			return 0x00000000;
		}
		return (uint)(*refCount);
	}

	/// <summary>
	/// Placement form: returns _P unchanged without allocating.
	/// </summary>
	public unsafe static void* @new(uint size, void* _P) {
		return _P;
	}

	/// <summary>
	/// Matching placement delete, which does nothing.
	/// </summary>
	public unsafe static void delete(void* pointer, void* place) {
	}

	/// <summary>
	/// Maps to the multibyte search _mbsstr.
	/// </summary>
	public unsafe static sbyte* _tcsstr(sbyte* _s1, sbyte* _s2) {
		return (sbyte*) Module1._mbsstr((byte*)(_s1), (byte*)(_s2));
	}

	/// <summary>
	/// Compares at most _n bytes via _mbsnbcmp.
	/// </summary>
	public unsafe static int _tcsncmp(sbyte* _s1, sbyte* _s2, uint _n) {
		return Module1._mbsnbcmp((byte*)(_s1), (byte*)(_s2), _n);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool std_codecvt_base_do_always_noconv(std.codecvt_base* self) {
		return true;
	}

	public unsafe static int std_codecvt_base_do_max_length(std.codecvt_base* self) {
		return 1;
	}

	public unsafe static int std_codecvt_base_do_encoding(std.codecvt_base* self) {
		return 1;
	}

	/// <summary>
	/// Creates a wcodecvt in a 16-byte block only when _Ppf is non-null and its slot is empty; a
	/// filled slot is left untouched. The result is 2 in every case.
	/// </summary>
	public unsafe static uint std_wcodecvt__Getcat(std.locale.facet** _Ppf) {
		if ((_Ppf != null) && (*_Ppf == null)) {
			std.wcodecvt* allocated = (std.wcodecvt*) Module1.@new((uint)0x00000010);
			std.wcodecvt* facet;
			bool constructed = false;
			try {
				if (allocated != null) {
					facet = Module1.std_wcodecvt_Construct(allocated, 0x00000000);
				} else {
					facet = null;
				}
				constructed = true;
			} finally {
				if (constructed == false) {
					Module1.delete(allocated);
				}
			}
			*_Ppf = (std.locale.facet*)(facet);
		}
		return 2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool std_wcodecvt_do_always_noconv(std.wcodecvt* self) {
		return false;
	}

	public unsafe static int std_wcodecvt_do_max_length(std.wcodecvt* self) {
		return 5;
	}

	public unsafe static int std_wcodecvt_do_encoding(std.wcodecvt* self) {
		return 0;
	}

	[SpecialName()]
	public unsafe static std.@string* std_string_Construct(std.@string* self) {
		*(int*)((byte*)self + 0x00000018) = 15;
		*(int*)((byte*)self + 0x00000014) = 0x00000000;
		*(sbyte*)((byte*)self + 0x00000004) = 0;
		return self;
	}

	[SpecialName()]
	public unsafe static std.@string* std_string_Construct(std.@string* self, std.@string* _Right) {
		*(int*)((byte*)self + 0x00000018) = 15;
		*(int*)((byte*)self + 0x00000014) = 0x00000000;
		*(sbyte*)((byte*)self + 0x00000004) = 0;
		Module1.std_string_assign(self, _Right, 0x00000000, 0xffffffff);
		return self;
	}

	[SpecialName()]
	public unsafe static std.@string* std_string_Construct(std.@string* self, sbyte* _Ptr) {
		*(int*)((byte*)self + 0x00000018) = 15;
		*(int*)((byte*)self + 0x00000014) = 0x00000000;
		*(sbyte*)((byte*)self + 0x00000004) = 0;
		uint length = Module1.strlen(_Ptr);
		Module1.std_string_assign(self, _Ptr, length);
		return self;
	}

	/// <summary>
	/// A capacity of 16 or more means offset 4 holds a heap pointer, which is deleted. For example,
	/// capacity 31 frees its block and capacity 15 frees nothing. In both cases the string returns
	/// to the empty inline state.
	/// </summary>
	public unsafe static void std_string__Tidy(std.@string* self) {
		if (16 <= *(uint*)((byte*)self + 0x00000018)) {
			Module1.delete(*(void**)((byte*)self + 0x00000004));
		}
		*(int*)((byte*)self + 0x00000018) = 15;
		*(int*)((byte*)self + 0x00000014) = 0x00000000;
		*(sbyte*)((byte*)self + 0x00000004) = 0;
		return;
	}

	public unsafe static std.@string* std_string_op_Assign(std.@string* self, std.@string* _Right) {
		return Module1.std_string_assign(self, _Right, 0x00000000, 0xffffffff);
	}

	public unsafe static std.@string* std_string_op_Assign(std.@string* self, sbyte* _Ptr) {
		uint length = Module1.strlen(_Ptr);
		return Module1.std_string_assign(self, _Ptr, length);
	}

	/// <summary>
	/// Uses the same threshold as _Tidy: the stored pointer when capacity is at least 16, otherwise
	/// the address of the inline buffer.
	/// </summary>
	public unsafe static sbyte* std_string_c_str(std.@string* self) {
		sbyte* text;
		if (16 <= *(uint*)((byte*)self + 0x00000018)) {
			text = *(sbyte**)((byte*)self + 0x00000004);
		} else {
			text = (sbyte*)((byte*)self + 0x00000004);
		}
		return text;
	}

	/// <summary>
	/// Wide version of _Tidy: the inline capacity is 7 wide chars, so the heap case starts at 8.
	/// </summary>
	public unsafe static void std_wstring__Tidy(std.wstring* self) {
		if (8 <= *(uint*)((byte*)self + 0x00000018)) {
			Module1.delete(*(void**)((byte*)self + 0x00000004));
		}
		*(int*)((byte*)self + 0x00000018) = 7;
		*(int*)((byte*)self + 0x00000014) = 0x00000000;
		*(short*)((byte*)self + 0x00000004) = 0;
		return;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool std_wstring__Inside(std.wstring* self, ushort* _Ptr) {
		uint capacity = *(uint*)((byte*)self + 0x00000018);
		byte* buffer = (byte*)self + 0x00000004;
		ushort* data;
		if (8 <= capacity) {
			data = *(ushort**)buffer;
		} else {
			data = (ushort*)buffer;
		}
		if (_Ptr < data || data + *(uint*)((byte*)self + 0x00000014) <= _Ptr) {
			return false;
		} else {
			return true;
		}
	}

	/// <summary>
	/// Calls _Xran when _Off is past the length, clips _N0 to the chars left, compares the smaller
	/// of _N0 and _Count, and breaks ties by length. Example: length 5, _Off 2 and _N0 10 clip to
	/// 3; against _Count 4 with the first 3 chars equal, the result is -1.
	/// </summary>
	public unsafe static int std_wstring_compare(std.wstring* self, uint _Off, uint _N0, ushort* _Ptr, uint _Count) {
		if (*(uint*)((byte*)self + 0x00000014) < _Off) {
			Module1.std__String_base__Xran((std._String_base*)self);
		}
		uint remaining = *(uint*)((byte*)self + 0x00000014) - _Off;
		if (remaining < _N0) {
			_N0 = remaining;
		}
		if (_N0 != 0x00000000) {
			uint compareCount;
			if (_N0 < _Count) {
				compareCount = _N0;
			} else {
				compareCount = _Count;
			}
			byte* buffer = (byte*)self + 0x00000004;
			ushort* data;
			if (8 <= *(uint*)((byte*)self + 0x00000018)) {
				data = *(ushort**)buffer;
			} else {
				data = (ushort*)buffer;
			}
			int result = Module1.std_char_traits_wchar_compare(data + _Off, _Ptr, compareCount);
			if (result != 0) {
				return result;
			}
		}
		if (_N0 < _Count) {
			return -1;
		}
		return (_N0 != _Count) ? 1 : 0;
	}

	/// <summary>
	/// Returns 0 on success. If InitializeCriticalSection throws, the exception code chooses
	/// between two fixed failure results.
	/// </summary>
	public unsafe static int ATL_CComCriticalSection_Init(ATL.CComCriticalSection* self) {
		int result = 0;
		try {
			Module1.InitializeCriticalSection((_RTL_CRITICAL_SECTION*)(self));
		} catch {
			if (-1073741801 != Marshal.GetExceptionCode()) {
				result = -2147467259;
			} else {
				result = -2147024882;
			}
		}
		return result;
	}

	[SpecialName()]
	public unsafe static ATL.CRegKey* ATL_CRegKey_Construct(ATL.CRegKey* self) {
		*(uint*)self = 0x00000000;
		return self;
	}

	/// <summary>
	/// Closes the key and nulls the handle, so calling it twice is harmless. Unlike
	/// ATL_CRegKey_Close, it drops the close result.
	/// </summary>
	public unsafe static void ATL_CRegKey_Destruct(ATL.CRegKey* self) {
		HKEY__* key = *(HKEY__**)self;
		if (key != null) {
			Module1.RegCloseKey(key);
			*(HKEY__**)self = null;
		}
		return;
	}

	public unsafe static HKEY__* ATL_CRegKey_op_HKEY(ATL.CRegKey* self) {
		return *(HKEY__**)self;
	}

	/// <summary>
	/// Returns RegCloseKey's result, or 0 when no key is held, and nulls the handle either way.
	/// </summary>
	public unsafe static int ATL_CRegKey_Close(ATL.CRegKey* self) {
		int result = 0;
		HKEY__* key = *(HKEY__**)self;
		if (key != null) {
			result = Module1.RegCloseKey(key);
			*(HKEY__**)(self) = null;
		}
		return result;
	}

	/// <summary>
	/// Passes null for the reserved argument. pnBytes gives the buffer size going in and the byte
	/// count coming back.
	/// </summary>
	public unsafe static int ATL_CRegKey_QueryValue(ATL.CRegKey* self, sbyte* pszValueName, uint* pdwType, void* pData, uint* pnBytes) {
		return Module1.RegQueryValueExA(*(HKEY__**)self, pszValueName, null, pdwType, (byte*)(pData), pnBytes);
	}

	/// <summary>
	/// Stops at the first differing pair and returns -1 if the first unit is smaller as an unsigned
	/// value, else 1. It returns 0 when all pairs match or _Count is 0; for example, 'a' against
	/// 'b' gives -1.
	/// </summary>
	public unsafe static int std_char_traits_wchar_compare(ushort* _First1, ushort* _First2, uint _Count) {
		ushort* second = _First2;
		ushort* first = _First1;
		uint remaining = _Count;
		int result = 0;
		while (0 < remaining) {
			if (*first != *second) {
				int difference = -1;
				if ((uint)(*first) >= (uint)(*second)) {
					difference = -difference;
				}
				result = difference;
				break;
			}
			first++;
			second++;
			remaining = remaining - 1;
		}
		return result;
	}
}
