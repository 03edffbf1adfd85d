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
    internal static Hashtable classesImplemented = Hashtable.Synchronized(new Hashtable());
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
    /// Throws a pending Java exception as a JVMException, after clearing it in Java.
    /// </summary>
    /// <param name="line">The source line of the check, or 0.</param>
    /// <param name="text">Where the check is made, or an empty string.</param>
    public static unsafe void ExceptionCheck(int line, string text)
    {
      jni_helpers.JVMException* native = NativeMethods.jni_helpers_JVMException_take();
      if (native == null)
        return;
      string message = NativeMethods.jni_helpers_JVMException_toString(native);
      if (!string.IsNullOrEmpty(text))
        message = text + "(" + line + "): " + message;
      throw new JVMException(native, message);
    }

    /// <summary>
    /// Finds a Java class, through the custom class loader while one is set.
    /// </summary>
    /// <param name="name">The class name, e.g. "java/lang/String".</param>
    public static unsafe JClass FindClass(string name)
    {
      return LocalClass(NativeMethods.jni_helpers_JNIEnvHelper_FindClass(name));
    }

    /// <summary>
    /// Gives the class of a Java object.
    /// </summary>
    public static unsafe JClass GetObjectClass(JObject o)
    {
      return LocalClass(NativeMethods.jni_helpers_JNIEnvHelper_GetObjectClass(o));
    }

    private static unsafe JClass LocalClass(_jclass* local)
    {
      ExceptionCheck();
      JClass clazz = new JClass(local);
      NativeMethods.jni_helpers_DeleteLocalRef((_jobject*)local);
      return clazz;
    }

    /// <summary>
    /// Gives the ID of an instance method.
    /// </summary>
    public static int GetMethodID(JClass clazz, string name, string signature)
    {
      int id = NativeMethods.jni_helpers_JNIEnvHelper_GetMethodID(clazz, name, signature, false);
      ExceptionCheck();
      return id;
    }

    /// <summary>
    /// Gives the ID of a static method.
    /// </summary>
    public static int GetStaticMethodID(JClass clazz, string name, string signature)
    {
      int id = NativeMethods.jni_helpers_JNIEnvHelper_GetMethodID(clazz, name, signature, true);
      ExceptionCheck();
      return id;
    }

    /// <summary>
    /// Calls a Java instance method without arguments that returns int.
    /// </summary>
    public static int CallIntMethod(JObject o, int methodID)
    {
      int result = NativeMethods.jni_helpers_JNIEnvHelper_CallIntMethod(o, methodID);
      ExceptionCheck();
      return result;
    }

    /// <summary>
    /// Calls a static void Java method with object arguments.
    /// </summary>
    public static void CallStaticVoidMethod(JClass clazz, int methodID, params JObject[] args)
    {
      NativeMethods.jni_helpers_JNIEnvHelper_CallStaticVoidMethod(clazz, methodID, Array.ConvertAll(args, a => (int)a));
      ExceptionCheck();
    }

    /// <summary>
    /// Raises a java.lang.RuntimeException with the message in Java; a native calls it and
    /// returns, and Java sees the exception.
    /// </summary>
    public static void ThrowNew(string message)
    {
      NativeMethods.jni_helpers_JNIEnvHelper_ThrowNew(message);
    }

    /// <summary>
    /// Binds .Net methods to the native methods of a Java class.
    /// </summary>
    /// <returns>0 on success.</returns>
    [SuppressUnmanagedCodeSecurity]
    public static int RegisterNatives(JClass clazz, JNINativeMethod[] methods)
    {
      System.Collections.Generic.List<IntPtr> allocated = new System.Collections.Generic.List<IntPtr>();
      int retVal = NativeMethods.jni_helpers_JNIEnvHelper_RegisterNatives(clazz,
        Array.ConvertAll(methods, m => m.name), Array.ConvertAll(methods, m => m.signature),
        Array.ConvertAll(methods, m => m.Adapter()), allocated);
      ArrayList holders = (ArrayList)classesImplemented[clazz.toString()] ?? new ArrayList();
      foreach (IntPtr p in allocated)
        holders.Add(new PointerHolder { psig = p });
      classesImplemented[clazz.toString()] = holders;
      ExceptionCheck();
      return retVal;
    }

    /// <summary>
    /// Gives the length of a Java array.
    /// </summary>
    public static int GetArrayLength(JObject array)
    {
      int length = NativeMethods.jni_helpers_GetArrayLength(array);
      ExceptionCheck();
      return length;
    }

    /// <summary>
    /// Gives an element of a Java object array.
    /// </summary>
    public static unsafe JObject GetObjectArrayElement(JObject array, int index)
    {
      _jobject* local = NativeMethods.jni_helpers_GetObjectArrayElement(array, index);
      ExceptionCheck();
      JObject element = new JObject(local);
      NativeMethods.jni_helpers_DeleteLocalRef(local);
      return element;
    }

    /// <summary>
    /// Gives the native window of a Java component (on X11 its window id).
    /// </summary>
    public static int GetWindowHandleFromComponent(JObject component)
    {
      return NativeMethods.jni_helpers_JNIEnvHelper_GetWindowHandleFromComponent(component);
    }

    /// <summary>
    /// <see cref="NTJNIEnv.TraceRefCount(bool setTrace)"/>
    /// </summary>
    /// <param name="setTrace">
    /// <see cref="NTJNIEnv.TraceRefCount(bool setTrace)"/>
    /// </param>
    public static void TraceRefCount([MarshalAs(UnmanagedType.U1)] bool setTrace)
    {
        NativeMethods.jni_helpers_TraceRefCount(setTrace);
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
      try
      {
        // The map entry is removed even when the native call reported failure.
        int retVal = NativeMethods.jni_helpers_JNIEnvHelper_UnregisterNatives(clazz);
        ArrayList holders = (ArrayList)classesImplemented[clazz.toString()];
        if(classesImplemented.ContainsKey(clazz.toString()))
          classesImplemented.Remove(clazz.toString());
        if (holders != null)
          foreach (PointerHolder holder in holders)
            Marshal.FreeHGlobal(holder.psig);
        // A pending Java exception is raised here, after the map has already been changed.
        ExceptionCheck();
        return retVal;
      }
      catch(Exception e)
      {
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
      return NativeMethods.jni_helpers_isInitialized();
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
      NativeMethods.jni_helpers_JNIEnvHelper_init(env);
    }
  }
}
