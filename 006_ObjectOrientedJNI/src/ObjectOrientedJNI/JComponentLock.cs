/*
 * Wraps a pointer to a native lock. Lock and Unlock pass it to native calls that return a one-byte
 * success flag, and disposal deletes it once. The private constructor leaves the pointer null.
 */
namespace ObjectOrientedJNI
{
  using System;
  using System.Runtime.InteropServices;
  using System.Security;

  public partial class JComponentLock : System.IDisposable
  {
    #region Com64Impl

    /// <summary>
    /// Null after disposal, so any later Lock or Unlock call passes null to native code.
    /// </summary>
    private unsafe jni_helpers.JComponentLock* javaLockObject;

    // The class cannot be created
    private JComponentLock()
    {}

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool Lock()
    {
      return NativeMethods.jni_helpers_JComponentLock_Lock(javaLockObject);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool Unlock()
    {
      return NativeMethods.jni_helpers_JComponentLock_UnLock(javaLockObject);
    }

    /// <summary>
    /// Disposes all resources used by this ObjectOrientedJNI.JComponentLock
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Releases the lock object.
    /// </summary>
    protected virtual unsafe void Dispose(bool disposing)
    {
      // The disposing flag is ignored here. Setting the field to null after the delete makes
      // repeated Dispose calls do nothing.
      if (javaLockObject != null)
        NativeMethods.delete(javaLockObject);
      javaLockObject = null;
    }

    #endregion // Com64Impl
  }
}
