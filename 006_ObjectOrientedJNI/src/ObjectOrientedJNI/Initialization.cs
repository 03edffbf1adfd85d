using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Windows.Forms;

namespace ObjectOrientedJNI
{
    #region Exceptions

    /// <summary>
    /// Java JVM exception wrapper.
    /// </summary>
    [Serializable, ClassInterface(ClassInterfaceType.AutoDual)]
    public sealed partial class JVMException : Exception, IDisposable
    {
        /// <summary>
        /// Points at the native exception object; a null pointer means there is nothing to wrap or
        /// release.
        /// </summary>
        private unsafe jni_helpers.JVMException* exception;

        internal JVMException()
        {
        }

        /// <summary>
        /// Constructs the exception with a message and no Java throwable.
        /// </summary>
        /// <param name="message">The message.</param>
        public JVMException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Wraps the Java throwable that a JNI call left pending.
        /// </summary>
        internal unsafe JVMException(jni_helpers.JVMException* native, string message)
            : base(message)
        {
            exception = native;
        }

        ~JVMException()
        {
            Dispose(false);
        }

        private unsafe void ReleaseNative()
        {
            jni_helpers.JVMException* native = exception;
            exception = null;
            if (native != null)
                NativeMethods.jni_helpers_JVMException_delete(native);
        }

        /// <summary>
        /// Implicit conversion operator: from <c>ObjectOrientedJNI.JVMException</c> to <c>ObjectOrientedJNI.JObject</c>.
        /// </summary>
        /// <param name="o"></param>
        /// <returns>ObjectOrientedJNI.JObject</returns>
        public static implicit operator JObject(JVMException o)
        {
            unsafe
            {
                // A null native pointer converts to a null JObject rather than to a wrapper around
                // nothing.
                jni_helpers.JVMException* native = o.exception;
                if (native == null)
                    return null;
                _jobject* jobj = NativeMethods.jni_helpers_JVMException_wrappedObject(native);
                // A wrapper is made only when the native exception holds a Java object; otherwise
                // the result is null.
                return (jobj != null) ? new JObject(jobj) : null;
            }
        }

        private void DisposeManaged()
        {
            ReleaseNative();
        }

        /// <summary>
        /// Releases the resources used by this exception.
        /// </summary>
        /// <param name="disposing">'true' when called from <see cref="Dispose()"/>.</param>
        protected void Dispose(bool disposing)
        {
            // Both paths end in ReleaseNative, so the native object is freed the same way whether
            // disposal is explicit or from finalization.
            if (disposing)
            {
                DisposeManaged();
            }
            else
            {
                ReleaseNative();
            }
        }

        /// <summary>
        /// Disposes all resources used by this exception.
        /// </summary>
        public void Dispose()
        {
            // Finalization is suppressed only after Dispose(true) returns, so a throwing release
            // still leaves the finalizer to try again.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Java DLL initialization exception wrapper.
    /// </summary>
    public sealed class InitializationException : Exception, IDisposable
    {
        private unsafe jni_helpers.InitializationException* exception;

        /// <summary>
        /// Constructs the exception with a message.
        /// </summary>
        /// <param name="message">The message.</param>
        public InitializationException(string message)
            : base(message)
        {
        }

        private void DisposeManaged()
        {
            ReleaseNative();
        }

        private unsafe void ReleaseNative()
        {
            // The pointer is cleared after deletion, so a second Dispose or a later finalizer
            // deletes nothing twice.
            if (exception != null)
            {
                // The native delete needs a JNI environment, so the calling thread is attached
                // first when the helper reports it is not initialized.
                if (!NativeMethods.jni_helpers_isInitialized())
                    NativeMethods.jni_helpers_JVM_attachCurrentThread();
                NativeMethods.jni_helpers_InitializationException_delete(exception, 1u);
                exception = null;
            }
        }

        /// <summary>
        /// Releases the resources used by this exception.
        /// </summary>
        /// <param name="disposing">'true' when called from <see cref="Dispose()"/>.</param>
        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeManaged();
            }
            else
            {
                ReleaseNative();
            }
        }

        /// <summary>
        /// Disposes all resources used by this exception.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion // Exceptions
}
