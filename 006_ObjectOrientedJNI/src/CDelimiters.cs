using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

/// <summary>
/// Size 28 must match the native CDelimiters layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
[UnsafeValueType]
[NativeCppClass]
internal struct CDelimiters
{

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void op_Assign(CDelimiters* A_0, CDelimiters* A_1)
    {
        // Copies A_1 into A_0 through native code.
        NativeMethods.jni_helpers_CDelimiters_Assign(A_0, A_1);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void _Deallocate(CDelimiters* A_0)
    {
        // Frees the storage owned by A_0.
        NativeMethods.jni_helpers_CDelimiters__Deallocate(A_0);
    }
}
