using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

/// <summary>
/// The size 8 must match the native object; JObject allocates sizeof(JObject_t) for it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
internal struct JObject_t
{
  [SpecialName]
  public static unsafe void op_Assign(JObject_t* self, JObject_t* source)
  {
    // Copies source into self through the native assignment.
    NativeMethods.jni_helpers_JObject_Assign(self, source);
  }

  [SpecialName]
  public static unsafe void _Deallocate(JObject_t* self)
  {
    // Frees the native storage held by self.
    NativeMethods.jni_helpers_JObject_Deallocate(self);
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
    public static unsafe void op_Assign(_Container_base12* self, _Container_base12* source)
    {
      NativeMethods.std__Container_base12_Assign(self, source);
    }

    [SpecialName]
    public static unsafe void _Deallocate(_Container_base12* self)
    {
      NativeMethods.std__Container_base12__Deallocate(self);
    }
  }
}
