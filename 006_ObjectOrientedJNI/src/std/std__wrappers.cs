using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

/// <summary>
/// The size 8 must match the native object; JObject allocates exactly 8 bytes for it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
internal struct JObject_t
{
  [SpecialName]
  public static unsafe void op_Assign(JObject_t* A_0, JObject_t* A_1)
  {
    // Copies A_1 into A_0 through the native assignment.
    NativeMethods.jni_helpers_JObject_Assign(A_0, A_1);
  }

  [SpecialName]
  public static unsafe void _Deallocate(JObject_t* A_0)
  {
    // Frees the native storage held by A_0.
    NativeMethods.jni_helpers_JObject_Deallocate(A_0);
  }
}

namespace std
{
  /// <summary>
  /// Size 28 must match the native layout.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 28)]
  [NativeCppClass]
  [MiscellaneousBits(64)]
  [UnsafeValueType]
  [DebugInfoInPDB]
  internal struct _Container_base12
  {
    [SpecialName]
    public static unsafe void op_Assign(_Container_base12* A_0, _Container_base12* A_1)
    {
      NativeMethods.std__Container_base12_Assign(A_0, A_1);
    }

    [SpecialName]
    public static unsafe void _Deallocate(_Container_base12* A_0)
    {
      NativeMethods.std__Container_base12__Deallocate(A_0);
    }
  }
}
