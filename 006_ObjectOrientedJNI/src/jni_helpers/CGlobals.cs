/*
 * Declares two field-less value types that mirror native objects, 12 bytes in jni_helpers and 28
 * bytes in std. Each is copied and released only through pointers passed to native helper
 * functions.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace jni_helpers
{
    /// <summary>
    /// The 12-byte size is the struct's whole footprint, since it has no managed fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    [NativeCppClass]
    [MiscellaneousBits(64),
    DebugInfoInPDB]
    internal struct CSmartString
    {
        [SpecialName]
        public static unsafe void op_Assign(jni_helpers.CSmartString* self, jni_helpers.CSmartString* source)
        {
            // Copies source into self through native code; both pointers must point at live objects.
            NativeMethods.jni_helpers_CSmartString_Assign(self, source);
        }

        [SpecialName]
        public static unsafe void _Deallocate(jni_helpers.CSmartString* self)
        {
            NativeMethods.jni_helpers_CSmartString__Deallocate(self);
        }
    }
}

namespace std
{
    /// <summary>
    /// Has the same 28-byte footprint as CDelimiters and std._Container_base12, but each is
    /// declared separately.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [NativeCppClass]
    [DebugInfoInPDB,
    UnsafeValueType,
    MiscellaneousBits(64)]
    internal struct _Vector_val
    {
        [SpecialName]
        public static unsafe void op_Assign(std._Vector_val* self, std._Vector_val* source)
        {
            // Native copy of source's contents into self.
            NativeMethods.std__Vector_val_Assign(self, source);
        }

        /// <summary>
        /// Release goes through native code, because managed code sees no fields to clean up.
        /// </summary>
        [SpecialName]
        public static unsafe void _Deallocate(std._Vector_val* self)
        {
            NativeMethods.std__Vector_val__Deallocate(self);
        }
    }
}
