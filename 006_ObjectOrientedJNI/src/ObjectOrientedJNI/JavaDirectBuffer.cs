using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;

namespace ObjectOrientedJNI
{
  /// <summary>
  /// Wraps a Java direct buffer sharing its memory with .Net.
  /// </summary>
  public sealed class JavaDirectBuffer : JObject
  {
    /// <summary>
    /// Null when the buffer wraps a null Java object; Capacity then reports 0.
    /// </summary>
    private UnmanagedMemoryStream stream;
    private IntPtr memPtr;
    private GCHandle handle;
    private Array arry;

    /// <summary>
    /// Capacity is used for both length and capacity, so the stream covers the whole buffer, e.g.
    /// 64 of 64 bytes.
    /// </summary>
    private unsafe JavaDirectBuffer(JObject buf)
    {
      handle = new GCHandle();
      arry = null;
      // Reference value 0 is a null Java object; no stream is made and only the wrapper is
      // assigned.
      if ((int)buf != 0)
      {
        stream = new UnmanagedMemoryStream(
          (byte*)NativeMethods.jni_helpers_GetDirectBufferAddress(buf),
          NativeMethods.jni_helpers_GetDirectBufferCapacity(buf),
          NativeMethods.jni_helpers_GetDirectBufferCapacity(buf),
          FileAccess.ReadWrite);
      }
      Assign(buf);
    }

    private unsafe JavaDirectBuffer(Array buf)
    {
      arry = buf;
      // The array is pinned for the life of this object so Java can use its address; the pin is
      // freed only in ReleaseNative.
      handle = GCHandle.Alloc(buf, GCHandleType.Pinned);
      // ByteLength counts bytes, not elements: an int[4] gives 16.
      int length = Buffer.ByteLength(buf);
      _jobject* local = NativeMethods.jni_helpers_NewDirectByteBuffer(handle.AddrOfPinnedObject().ToPointer(), length);
      JObject wrapper = new JObject(local);
      // The local reference can be deleted once the JObject wrapper has its own reference.
      if (local != null)
        NativeMethods.jni_helpers_DeleteLocalRef(local);
      Assign(wrapper);
      wrapper.Dispose();
      stream = new UnmanagedMemoryStream((byte*)handle.AddrOfPinnedObject().ToPointer(), length, length, FileAccess.ReadWrite);
    }

    private JavaDirectBuffer()
    {
      stream = null;
      arry = null;
      handle = new GCHandle();
    }

    /// <summary>
    /// Creates a Java direct buffer over the provided array.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public static JavaDirectBuffer CreateJavaDirectBuffer(ulong[] buf)
    {
      return new JavaDirectBuffer(buf);
    }

    /// <summary>
    /// Creates a Java direct buffer over the provided array.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public static JavaDirectBuffer CreateJavaDirectBuffer(uint[] buf)
    {
      return new JavaDirectBuffer(buf);
    }

    /// <summary>
    /// Creates a Java direct buffer over the provided array.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public static JavaDirectBuffer CreateJavaDirectBuffer(ushort[] buf)
    {
      return new JavaDirectBuffer(buf);
    }

    /// <summary>
    /// Creates a Java direct buffer over the provided array.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public static JavaDirectBuffer CreateJavaDirectBuffer(long[] buf)
    {
      return new JavaDirectBuffer(buf);
    }

    /// <summary>
    /// Creates a Java direct buffer over the provided array.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public static JavaDirectBuffer CreateJavaDirectBuffer(int[] buf)
    {
      return new JavaDirectBuffer(buf);
    }

    /// <summary>
    /// Creates a Java direct buffer over the provided array.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public static JavaDirectBuffer CreateJavaDirectBuffer(short[] buf)
    {
      return new JavaDirectBuffer(buf);
    }

    /// <summary>
    /// Creates a Java direct buffer over the provided array.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public static JavaDirectBuffer CreateJavaDirectBuffer(char[] buf)
    {
      return new JavaDirectBuffer(buf);
    }

    /// <summary>
    /// Creates a Java direct buffer over the provided array.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public static JavaDirectBuffer CreateJavaDirectBuffer(byte[] buf)
    {
      return new JavaDirectBuffer(buf);
    }

    /// <summary>
    /// Creates a Java direct buffer over the memory of the provided stream.
    /// </summary>
    /// <returns>The new buffer or null when it cannot be created.</returns>
    [SuppressUnmanagedCodeSecurity]
    public static unsafe JavaDirectBuffer CreateJavaDirectBuffer(UnmanagedMemoryStream buf)
    {
      JavaDirectBuffer result = null;
      buf.Seek(0L, SeekOrigin.Begin);
      _jobject* local = NativeMethods.jni_helpers_NewDirectByteBuffer(buf.PositionPointer, buf.Capacity);
      // When the native call returns null, the result is null and nothing is wrapped.
      if (local != null)
      {
        JObject wrapper = new JObject(local);
        NativeMethods.jni_helpers_DeleteLocalRef(local);
        result = new JavaDirectBuffer(wrapper);
        wrapper.Dispose();
      }
      return result;
    }

    /// <summary>
    /// Casts a wrapped Java object to the direct buffer wrapper.
    /// </summary>
    public static JavaDirectBuffer WrapJavaObject(JObject buf)
    {
      // This is a plain cast; it throws InvalidCastException unless buf already is a
      // JavaDirectBuffer.
      return (JavaDirectBuffer)buf;
    }

    /// <summary>
    /// The buffer capacity in bytes.
    /// </summary>
    public ulong Capacity
    {
      get
      {
        // Null stream gives 0; otherwise the byte count from construction.
        return (ulong)((stream != null) ? stream.Capacity : 0L);
      }
    }

    /// <summary>
    /// The stream over the buffer memory.
    /// </summary>
    public UnmanagedMemoryStream Stream
    {
      get
      {
        return stream;
      }
    }

    /// <summary>
    /// Returns the array wrapped by the buffer, if any.
    /// </summary>
    public Array ToArray()
    {
      // Null unless the buffer was made over a managed array.
      return arry;
    }

    private void ReleaseNative()
    {
      // Zeroed after freeing, so repeated release does nothing.
      if (memPtr != IntPtr.Zero)
      {
        Marshal.FreeCoTaskMem(memPtr);
        memPtr = IntPtr.Zero;
      }
      // IsAllocated guards against freeing a default handle or freeing one twice.
      if (handle.IsAllocated)
      {
        handle.Free();
      }
    }

    /// <summary>
    /// Destructor.
    /// </summary>
    protected sealed override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // The finally block makes the base release its Java reference even when unpinning throws.
        try
        {
          ReleaseNative();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        try
        {
          ReleaseNative();
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }
  }
}
