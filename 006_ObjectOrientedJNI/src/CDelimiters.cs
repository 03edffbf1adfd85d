/*
 * A 28-byte opaque value type standing in for a native C++ object, with pointer-based copy and
 * release handed to native helpers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

/// <summary>
/// No fields are declared, so the struct is used only through pointers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
[UnsafeValueType]
[NativeCppClass]
internal struct CDelimiters
{

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void op_Assign(CDelimiters* self, CDelimiters* source)
    {
        // Copies source into self through native code.
        NativeMethods.jni_helpers_CDelimiters_Assign(self, source);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void _Deallocate(CDelimiters* self)
    {
        // Frees the storage owned by self.
        NativeMethods.jni_helpers_CDelimiters__Deallocate(self);
    }
}
