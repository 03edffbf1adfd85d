using System;
using System.Collections;
using System.Security;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ObjectOrientedJNI
{
  /// <summary>
  /// Provides the static helpers for the code involving the JNI interface internal structures.
  /// </summary>
  public sealed partial class JNIEnvHelper
  {
    /// <summary>
    /// Synchronized because native registration may run on several threads; keyed by the class's
    /// toString text.
    /// </summary>
    internal static Hashtable clssesImplemented = Hashtable.Synchronized(new Hashtable());
    public class PointerHolder
    {
       public System.IntPtr psig;
    }

    // The class cannot be created
    private JNIEnvHelper()
    {}

    /// <summary>
    /// <see cref="NTJNIEnv.ExceptionCheck(int)"/>
    /// </summary>
    /// <param name="line">
    /// <see cref="NTJNIEnv.ExceptionCheck(int)"/>
    /// </param>
    public static void ExceptionCheck(int line)
    {
      ExceptionCheck(line,"");
    }
    
    /// <summary>
    /// <see cref="NTJNIEnv.ExceptionCheck()"/>
    /// </summary>
    public static void ExceptionCheck()
    {
      // Line 0 and an empty text are the defaults.
      ExceptionCheck(0,"");
    }

    /// <summary>
    /// <see cref="NTJNIEnv.TraceRefCount(bool setTrace)"/>
    /// </summary>
    /// <param name="setTrace">
    /// <see cref="NTJNIEnv.TraceRefCount(bool setTrace)"/>
    /// </param>
    public static void TraceRefCount([MarshalAs(UnmanagedType.U1)] bool setTrace)
    {
        bool bLogRefs = true;
        // Equivalent to setTrace itself.
        bool bSetTrace = setTrace == bLogRefs;
        NativeMethods.jni_helpers_TraceRefCount(bSetTrace);
    }

    /// <summary>
    /// <see cref="NTJNIEnv.UnregisterNatives(int clazz)"/>
    /// </summary>
    /// <param name="clazz">
    /// <see cref="NTJNIEnv.UnregisterNatives(int clazz)"/>
    /// </param>
    /// <returns>
    /// <see cref="NTJNIEnv.UnregisterNatives(int clazz)"/>
    /// </returns>
    [SuppressUnmanagedCodeSecurity]
    public static unsafe int UnregisterNatives(JClass clazz)
    {
      Exception e = null;
      try
      {
        // The map entry is removed even when the native call reported failure.
        int retVal = NativeMethods.jni_helpers_JNIEnvHelper_UnregisterNatives((int)clazz);
        if(clssesImplemented.ContainsKey(clazz.toString()))
          clssesImplemented.Remove(clazz.toString());
        // A pending Java exception is raised here, after the map has already been changed.
        ExceptionCheck();
        return retVal;
      }
      catch(Exception ex)
      {
        e = ex;
        // Any error, including a JVMException from ExceptionCheck, is rethrown as a new
        // JVMException with only its message.
        throw new JVMException(e.Message); 
      }
    }
    
    /// <summary>
    /// <see cref="ObjectOrientedJNI.isInitialized()"/>
    /// </summary>
    /// <returns>
    /// <see cref="ObjectOrientedJNI.isInitialized()"/>
    /// </returns>
    [Obsolete("Do not call this method. It will be removed in future.")]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool isInitialized()
    {
      return (bool)NativeMethods.jni_helpers_isInitialized();
    }

    /// <summary>
    /// <see cref="JNIEnvHelper.init(int env)"/>
    /// </summary>
    /// <value>
    /// <see cref="JNIEnvHelper.init(int env)"/>
    /// </value>
    [SuppressUnmanagedCodeSecurity]
    [Obsolete("Do not call this method. It will be removed in future.")]
    public static unsafe void init(int env)
    {
      // Convert.ToInt32 on an int keeps the value unchanged.
      NativeMethods.jni_helpers_JNIEnvHelper_init(Convert.ToInt32(env));
    }
  }
}
