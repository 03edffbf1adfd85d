using System;
using System.Runtime.InteropServices;

namespace ObjectOrientedJNI {
    /// <summary>
    /// A reference used for callbacks to keep a pointer to a .NET object alive.
    /// The Object and Reference properties allow access to the object itself, so a GlobalReference
    /// minimizes the amount of memory being used between .NET and the JRE.
    /// </summary>
    public class GlobalReference {
        /// <summary>
        /// Holds a GCHandle converted to IntPtr; IntPtr.Zero means no object is held.
        /// </summary>
        private IntPtr reference; // The reference to the .NET object
        /// <summary>
        /// Set to the inverse of the copy argument.
        /// </summary>
        private bool toDelete; // Indicates if the reference should be released when this object is destroyed

        /// <summary>
        /// (New 3.0) Constructs a new GlobalReference with a specific pointer value created by GCHandle.
        /// </summary>
        /// <param name="ref">The reference to be encapsulated</param>
        /// <param name="copy">Indicates if this reference should be released (true) or if the reference is a copy (false)</param>
        public GlobalReference(long @ref, [MarshalAs(UnmanagedType.U1)] bool copy) {
            reference = new IntPtr(@ref);
            toDelete = !copy;
        }
        public GlobalReference(IntPtr @ref, [MarshalAs(UnmanagedType.U1)] bool copy) {
            this.reference = @ref;
            toDelete = !copy;
        }

        /// <summary>
        /// (New 3.0) Constructs a new GlobalReference with a specific pointer value created by GCHandle.
        /// This GlobalReference will handle the deconstruction of its memory.
        /// </summary>
        /// <param name="ref">The reference to be encapsulated</param>
        public GlobalReference(long @ref) {
            reference = new IntPtr(@ref);
            // Marked as not to be released, even though the summary above says this reference
            // handles its own memory.
            toDelete = false;
        }
        public GlobalReference(IntPtr @ref) {
            this.reference = @ref;
            toDelete = false;
        }

        /// <summary>
        /// (New 3.0) Constructs a new GlobalReference around a .NET object.
        /// </summary>
        /// <param name="o">The object to be placed into the GlobalReference</param>
        /// <param name="copy">Indicates if this reference should be released (true) or if the reference is a copy (false)</param>
        public GlobalReference(object o, [MarshalAs(UnmanagedType.U1)] bool copy) {
            IntPtr _p;
            // A normal GCHandle keeps o alive until it is freed, even while only native code holds
            // the pointer.
            GCHandle handle = GCHandle.Alloc(o);
            _p = (IntPtr)handle;
            reference = _p;
            toDelete = !copy;
        }

        public GlobalReference(object o) {
            IntPtr _p;
            GCHandle handle = GCHandle.Alloc(o);
            _p = (IntPtr)handle;
            reference = _p;
            toDelete = true;
        }

        private GlobalReference() {
        }

        /// <summary>
        /// (READ ONLY)
        /// Returns the pointer to the object.
        /// </summary>
        public IntPtr Reference {
            get {
                return reference;
            }
        }

        /// <summary>
        /// (READ ONLY)
        /// Returns the .NET object that is encapsulated by a specific GlobalReference.
        /// </summary>
        public object Object {
            get {
                if (reference != IntPtr.Zero) {
                    // Valid only while the handle has not been freed; reference must have come
                    // from a GCHandle.
                    GCHandle t = (GCHandle)(reference);
                    return t.Target;
                }
                else
                    return null;
            }
        }
    }
}
