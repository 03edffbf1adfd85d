using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace jni_helpers
{
    /// <summary>
    /// Size 12 must match the native CSmartString.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    [NativeCppClass]
    [MiscellaneousBits(64),
    DebugInfoInPDB]
    internal struct CSmartString
    {
        [SpecialName]
        public static unsafe void op_Assign(jni_helpers.CSmartString* A_0, jni_helpers.CSmartString* A_1)
        {
            // Copies A_1 into A_0 through native code; both pointers must point at live objects.
            NativeMethods.jni_helpers_CSmartString_Assign(A_0, A_1);
        }

        [SpecialName]
        public static unsafe void _Deallocate(jni_helpers.CSmartString* A_0)
        {
            // Frees only the native storage, not the struct memory itself.
            NativeMethods.jni_helpers_CSmartString__Deallocate(A_0);
        }
    }
}

namespace std
{
    /// <summary>
    /// Size 28 must match the native vector layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [NativeCppClass]
    [DebugInfoInPDB,
    UnsafeValueType,
    MiscellaneousBits(64)]
    internal struct _Vector_val
    {
        [SpecialName]
        public static unsafe void op_Assign(std._Vector_val* A_0, std._Vector_val* A_1)
        {
            // Native copy of A_1's contents into A_0.
            NativeMethods.std__Vector_val_Assign(A_0, A_1);
        }

        [SpecialName]
        public static unsafe void _Deallocate(std._Vector_val* A_0)
        {
            NativeMethods.std__Vector_val__Deallocate(A_0);
        }
    }
}
