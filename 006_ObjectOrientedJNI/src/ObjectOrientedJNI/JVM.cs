using System;
using Microsoft.Win32;
using System.Security;

namespace ObjectOrientedJNI
{
  /// <summary>
  /// Loads, unloads and configures the JVM.
  /// </summary>    
  public sealed partial class JVM
  {
    // The class cannot be created
    private JVM()
    {}

    /// <summary>
    /// Loads JVM from a JRE under the provided path.
    /// </summary>
    /// <param name="ejre">Instance of type JREKind.</param>
    /// <exception cref="ObjectOrientedJNI.JVMException">Thrown when JVM cannot be started.</exception>
    public static void load(JREProvider ejre)
    {
        // An empty string is passed as the second argument of the two-argument load.
        load(ejre,"");
    }
        
    /// <summary>
    /// Loads JVM from the JRE under JAVA_HOME, or the one of the java on the PATH; provider and
    /// version are not used.
    /// </summary>
    /// <param name="ejre">Instance of type JREKind.</param>
    /// <param name="strVersion">The JRE version string.</param>
    /// <exception cref="ObjectOrientedJNI.JVMException">Thrown when JVM cannot be started.</exception>
    [SuppressUnmanagedCodeSecurity]
    public static void load(JREProvider ejre, string strVersion)
    {
      NativeMethods.jni_helpers_JVM_load((int)ejre, strVersion);
    }

    /// <summary>
    /// Loads JVM from a JRE. This method choses a JRE available in a system.
    /// </summary>
    /// <exception cref="ObjectOrientedJNI.JVMException">Thrown when JVM cannot be started.</exception>
    public static void load()
    {
        // NONE leaves the choice of JRE to the native loader.
        load(JREProvider.NONE,"");
    }
      
    /// <summary>
    /// Loads JVM from a JRE for DEBUGing.
    /// </summary>
    /// <param name="jreProvider">Instance of type JREKind.</param>
    /// <param name="strVersion">The Jdbe version string.</param>
    /// <exception cref="ObjectOrientedJNI.JVMException">Thrown when JVM cannot be started.</exception>
    public static void load_dbg(JREProvider jreProvider, string strVersion)
    {
        // Every debug overload uses "8888" as the default third argument.
        load_dbg(jreProvider,strVersion,"8888");
    }
      
    /// <summary>
    /// Loads JVM from a JRE for DEBUGing.
    /// </summary>
    /// <param name="jreProvider">Instance of type JREKind.</param>
    /// <exception cref="ObjectOrientedJNI.JVMException">Thrown when JVM cannot be started.</exception>
    public static void load_dbg(JREProvider jreProvider)
    {
        load_dbg(jreProvider,"","8888");
    }
        
    /// <summary>
    /// Loads JVM from a JRE for DEBUGing: the JVM's debug agent listens on the port of this
    /// machine.
    /// </summary>
    /// <param name="jreProvider">Instance of type JREKind.</param>
    /// <param name="strVersion">The JRE version string.</param>
    /// <param name="port">The debug port.</param>
    /// <exception cref="ObjectOrientedJNI.JVMException">Thrown when JVM cannot be started.</exception>
    [SuppressUnmanagedCodeSecurity]
    public static void load_dbg(JREProvider jreProvider, string strVersion, string port)
    {
      NativeMethods.jni_helpers_JVM_load_dbg((int)jreProvider, strVersion, port);
    }

    /// <summary>
    /// Loads JVM from a JRE for DEBUGing on the port. The method chooses JRE automatically.
    /// </summary>
    /// <param name="port">The debug port.</param>
    /// <exception cref="ObjectOrientedJNI.JVMException">Thrown when JVM cannot be started.</exception>
    public static void load_dbg(string port)
    {
      load_dbg(JREProvider.NONE, "", port);
    }

    /// <summary>
    /// Loads JVM from a JRE for DEBUGing. The method chooses JRE automatically.
    /// </summary>
    /// <exception cref="ObjectOrientedJNI.JVMException">Thrown when JVM cannot be started.</exception>
    public static void load_dbg()
    {
        // Chooses the JRE automatically and passes "8888" on.
        load_dbg("8888");
    }
      
    /// <summary>
    /// Unloads JVM releasing the used resourses.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public static void unload()
    {
      // After this call, existing wrappers refer to a JVM that is gone; dispose them first.
      NativeMethods.jni_helpers_JVM_unload();
    }
    /// <summary>
    /// Initializes system class path loading all the used classes.
    /// </summary>
    /// <exception cref="ObjectOrientedJNI.JVMException">Thrown when JVM cannot be initialized.</exception>
    public static void initClassPath()
    {
      // The empty string is the argument of the one-argument overload.
      initClassPath("");
    }
        
    /// <summary>
    /// Adds a path to the class path of the JVM to be loaded.
    /// </summary>
    /// <param name="path">The class path entry.</param>
    [SuppressUnmanagedCodeSecurity]
    public static void initClassPath(string path)
    {
      NativeMethods.jni_helpers_JVM_initClassPath(path);
    }

    /// <summary>
    /// Clears JVM's assigned class path.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public static void clearClassPath()
    {
      // Clears the class path held for a JVM load; call it before load to start from an empty
      // path.
      NativeMethods.jni_helpers_JVM_clearClassPath();
    }
        
    /// <summary>
    /// Clears options allocated for loading the VM.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    public static void clearOptions()
    {
      // Discards the options collected for a JVM load so a later load starts without them.
      NativeMethods.jni_helpers_JVM_clearOptions();
    }
        
    /// <summary>
    /// <see cref="NTJNIEnv.attachCurrentThread()"/>
    /// </summary>
    /// <returns>
    /// <see cref="NTJNIEnv.attachCurrentThread()"/>
    /// </returns>
    [SuppressUnmanagedCodeSecurity]
    [Obsolete("Do not call this method. It will be removed in future.")]
    public static int attachCurrentThread()
    {
      return NativeMethods.jni_helpers_JVM_attachCurrentThread();
    }
      
    /// <summary>
    /// <see cref="NTJNIEnv.detachCurrentThread()"/>
    /// </summary>
    /// <returns>
    /// <see cref="NTJNIEnv.detachCurrentThread()"/>
    /// </returns>
    [SuppressUnmanagedCodeSecurity]
    public static int detachCurrentThread()
    {
      return NativeMethods.jni_helpers_JVM_detachCurrentThread();
    }
      
    /// <summary>
    /// <see cref="NTJNIEnv.versionLoaded()"/>
    /// </summary>
    /// <returns>
    /// <see cref="NTJNIEnv.versionLoaded()"/>
    /// </returns>
    [SuppressUnmanagedCodeSecurity]
    public static uint versionLoaded()
    {
      // The native version value is cast to uint; a negative native result would wrap to a large
      // number.
      return (uint)NativeMethods.jni_helpers_JVM_versionLoaded();
    }
  }
}
