using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Security;

namespace ObjectOrientedJNI
{
  /// <summary>
  /// Wrapper for setting and disposing custom loader for free callbacks between the JVM and .Net.
  /// </summary>
  public sealed class CustomClassLoader
  {
    private CustomClassLoader() {}
    
    /// <summary>
    /// Sets the custom loader for free callbacks between the JVM and .Net.
    /// </summary>
    /// <returns>Returns 'true' on success and 'false' otherwise.</returns>
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool Init()
    { 
      // Native result; false means the loader was not set.
      return NativeMethods.jni_helpers_CustomClassLoader_Init();
    }
        
    /// <summary>
    /// Sets the custom loader for free callbacks between the JVM and .Net.
    /// </summary>
    /// <returns>Returns 'true' on success and 'false' otherwise.</returns>
    /// <param name="clazz">The loader class.</param>
    /// <param name="object">The object which provides the class to be laoded by the custom loader.</param>
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool Init(JClass clazz, JObject @object)
    {
      // Both arguments pass as reference numbers; a null wrapper passes 0.
      return NativeMethods.jni_helpers_CustomClassLoader_Init(clazz, @object);
    }
        
    /// <summary>
    /// Deinitializes and disposes the custom loader.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public static void Deinit()
    {
      // Call it after a successful Init, while the JVM is still loaded.
      NativeMethods.jni_helpers_CustomClassLoader_Deinit();
    }         
    
  }
}
