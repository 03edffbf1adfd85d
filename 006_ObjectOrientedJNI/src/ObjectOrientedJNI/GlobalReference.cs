using System;

namespace ObjectOrientedJNI
{
    /// <summary>
    /// "Wrapper" around GCHandle. Manages global references,
    /// which are global handles to created objects (as opposed
    /// to local references).
    /// </summary>
    public class GlobalReference : IDisposable
    {
        /// <summary>
        /// Internal handle to the object. We save the IntPtr so we don't
        /// need to cast and typecheck every time we want to get the object.
        /// </summary>
        private IntPtr                    reference = IntPtr.Zero;

        /// <summary>
        /// Tells whether this reference is to be deleted.
        /// </summary>
        private bool                        toDelete = false;

        /// <summary>
        /// Constructor that takes the pointer to the object.
        /// </summary>
        /// <param name="r">Pointer to the object.</param>
        /// <param name="copy">True if the handle is not owned by this reference.</param>
        public GlobalReference(long r, bool copy)
        {
            this.reference = new IntPtr(r);
            // Ownership is the reverse of copy: only an owning reference frees the handle when it
            // is disposed or finalized.
            toDelete = !copy;
        }

        /// <summary>
        /// Constructor that takes the pointer to the object.
        /// </summary>
        /// <param name="r">Pointer to the object.</param>
        /// <param name="copy">True if the handle is not owned by this reference.</param>
        public GlobalReference(IntPtr r, bool copy)
        {
            this.reference = r;
            toDelete = !copy;
        }

        /// <summary>
        /// Constructor that takes the pointer to the object.
        /// </summary>
        /// <param name="r">Pointer to the object.</param>
        public GlobalReference(long r)
        {
            this.reference = new IntPtr(r);
            // A reference built from a raw pointer without the copy flag never owns it and never
            // frees it.
            toDelete = false;
        }

        /// <summary>
        /// Constructor that takes the pointer to the object.
        /// </summary>
        /// <param name="r">Pointer to the object.</param>
        public GlobalReference(IntPtr r)
        {
            this.reference = r;
            toDelete = false;
        }

        /// <summary>
        /// Constructor that takes an System.Object object as parameter.
        /// </summary>
        /// <param name="o">Object to which we want to maintain a reference.</param>
        /// <param name="copy">True if the handle is not to be freed by this reference.</param>
        public GlobalReference(object o, bool copy)
        {
            // The handle keeps o alive until it is freed, and it is freed only when toDelete is
            // true.
            reference = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(o);
            toDelete = !copy;
        }

        /// <summary>
        /// Constructor that takes an System.Object object as parameter.
        /// </summary>
        /// <param name="o">Object to which we want to maintain a reference.</param>
        public GlobalReference(object o)
        {
            reference = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(o);
            // Allocates its own handle, so this reference always owns it.
            toDelete = true;
        }


        /// <summary>
        /// Private default constructor.
        /// </summary>
        private GlobalReference()
        {
        }


        /// <summary>
        /// The (IntPtr) reference.
        /// </summary>
        public IntPtr Reference
        {
            get
            {
                return reference;
            }                
        }

        /// <summary>
        /// The actual reference to the object it holds.
        /// </summary>
        public Object Object
        {
            get
            {
                if(reference != IntPtr.Zero)
                {
                    // This conversion requires reference to come from a GCHandle; a raw pointer
                    // from another source would not convert to a valid handle.
                    System.Runtime.InteropServices.GCHandle h = (System.Runtime.InteropServices.GCHandle)reference;
                    return h.Target;
                }
                else
                    return null;
            }
        }


        #region IDisposable Members

        /// <summary>
        /// Finalizer.
        /// </summary>
        ~GlobalReference()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Frees the handle when this reference is finalized.
        /// </summary>
        private void releaseHandle()
        {
            if(toDelete)
            {
                System.Runtime.InteropServices.GCHandle r = (System.Runtime.InteropServices.GCHandle)reference;
                r.Free();
                // Clearing the flag makes a second release do nothing, which guards against
                // freeing the handle twice.
                toDelete = false;
            }
        }

        /// <summary>
        /// Releases all resources used for this object.
        /// </summary>
        /// <param name="disposing">True if called from Dispose,
        /// false if called from Finalize.</param>
        protected virtual void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(toDelete)
                {
                    System.Runtime.InteropServices.GCHandle r = (System.Runtime.InteropServices.GCHandle)reference;
                    r.Free();
                    // Clearing the flag after Free means a later call, whether from Dispose or the
                    // finalizer, does nothing, so the handle is never freed twice.
                    toDelete = false;
                }
            }
            else
            {
                releaseHandle();
            }
        }

        /// <summary>
        /// Releases resources used by this GlobalReference.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Once the handle is released, the finalizer has nothing left to do, so it is
            // suppressed.
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
