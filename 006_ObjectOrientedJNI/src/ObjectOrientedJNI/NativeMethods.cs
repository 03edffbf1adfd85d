/*
 * Runs a JVM in this process on Linux and gives the library int handles in place of Java
 * references, so that managed code can use JNI without keeping raw pointers. jni_helpers_JVM_load
 * finds libjvm.so, starts the JVM and saves the invocation pointer, and each later call finds the
 * calling thread's JNIEnv through Env() and calls into its function table by slot number. Every
 * reference or method ID that goes to the library is stored in the shared refs table and resolved
 * again by Ref on each call. Handles made while a native runs are released by LeaveNative. The AWT
 * region loads libjawt.so from the same JRE to reach the X11 windows behind Java components.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using ObjectOrientedJNI;

/// <summary>
/// Java's jobject, jclass and jstring: only pointed at, never read.
/// </summary>
internal struct _jobject { }
internal struct _jclass { }
internal struct _jstring { }

namespace jni_helpers
{
  /// <summary>
  /// The Java throwable of a JVMException, held by a global reference.
  /// </summary>
  internal struct JVMException
  {
    public IntPtr throwable;
  }

  internal struct InitializationException { }

  internal struct JComponentLock { }
}

/// <summary>
/// The library's native layer: the JNI function table of the JVM in libjvm.so, called through
/// function pointers. Java references and method IDs are pointers, which the library passes as
/// int handles: each is given out here and resolved back on every call.
/// </summary>
internal static unsafe class NativeMethods
{
  // Slots of the JNI function table (jni.h).
  private const int GetVersion = 4, FindClass = 6, ThrowNew = 14, ExceptionOccurred = 15, ExceptionClear = 17,
    NewGlobalRef = 21, DeleteGlobalRef = 22, DeleteLocalRef = 23, NewLocalRef = 25,
    GetObjectClass = 31, IsInstanceOf = 32, GetMethodID = 33, CallObjectMethodA = 36, CallIntMethodA = 51,
    GetStaticMethodID = 113, CallStaticObjectMethodA = 116, CallStaticVoidMethodA = 143, NewString = 163, GetStringLength = 164,
    GetStringChars = 165, ReleaseStringChars = 166, GetArrayLength = 171, NewObjectArray = 172,
    GetObjectArrayElement = 173, SetObjectArrayElement = 174, NewBooleanArray = 175,
    GetBooleanArrayRegion = 199, SetBooleanArrayRegion = 207, RegisterNatives = 215,
    UnregisterNatives = 216, NewWeakGlobalRef = 226, DeleteWeakGlobalRef = 227, ExceptionCheck = 228,
    NewDirectByteBuffer = 229, GetDirectBufferAddress = 230, GetDirectBufferCapacity = 231;

  /// <summary>
  /// Requested both from GetEnv when a thread looks up its JNIEnv and from JNI_CreateJavaVM when
  /// the JVM starts.
  /// </summary>
  private const int JNI_VERSION_1_8 = 0x00010008;
  /// <summary>
  /// Written into the version field of the JAWT struct before JAWT_GetAWT fills in its function
  /// pointers.
  /// </summary>
  private const int JAWT_VERSION_1_4 = 0x00010004;

  /// <summary>
  /// dlopen and dlsym load libjvm.so and libjawt.so at run time, because the JRE is only found when
  /// the program runs.
  /// </summary>
  [DllImport("libdl.so.2")]
  private static extern IntPtr dlopen(string file, int mode);
  [DllImport("libdl.so.2")]
  private static extern IntPtr dlsym(IntPtr handle, string name);
  /// <summary>
  /// realpath follows symbolic links, so a java found through a link on the PATH leads to the real
  /// JDK directory.
  /// </summary>
  [DllImport("libc")]
  private static extern IntPtr realpath(string path, IntPtr resolved);
  [DllImport("libX11.so.6")]
  private static extern IntPtr XOpenDisplay(IntPtr name);
  [DllImport("libX11.so.6")]
  private static extern int XReparentWindow(IntPtr display, IntPtr window, IntPtr parent, int x, int y);
  [DllImport("libX11.so.6")]
  private static extern int XFlush(IntPtr display);
  [DllImport("libX11.so.6")]
  private static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);

  /// <summary>
  /// The JavaVM pointer is process-wide and stays zero until a load succeeds; Release and the
  /// exception cleanup skip JNI calls while it is zero.
  /// </summary>
  private static IntPtr vm;
  private static string javaHome;
  /// <summary>
  /// Cached JAWT struct, filled on first use by Awt().
  /// </summary>
  private static IntPtr jawt;
  /// <summary>
  /// X display connection, opened on first use by Display().
  /// </summary>
  private static IntPtr display;
  /// <summary>
  /// Colon-joined class path, passed as -Djava.class.path only when it is not empty.
  /// </summary>
  private static string classPath = "";
  private static readonly List<string> options = new List<string>();
  private static bool traceRefs;
  /// <summary>
  /// Set together by SetClassLoader: while classLoader is nonzero, FindClassLocal looks classes up
  /// through that loader instead of JNI FindClass.
  /// </summary>
  private static IntPtr classLoader, loadClass;
  /// <summary>
  /// Each thread has its own JNIEnv, so the cache is thread-static; a thread that has not called
  /// Env() yet sees zero here.
  /// </summary>
  [ThreadStatic] private static IntPtr env;

  // The handles: entry 0 stays the null reference.
  private static readonly List<IntPtr> refs = new List<IntPtr> { IntPtr.Zero };
  /// <summary>
  /// Freed handle numbers, reused last-in first-out. With refs [0, A, B], freeing 1 pushes 1, and
  /// the next Handle(C) gets 1 again.
  /// </summary>
  private static readonly Stack<int> freeHandles = new Stack<int>();
  /// <summary>
  /// Maps each method ID to its handle, so asking twice for the same ID gives the same number.
  /// </summary>
  private static readonly Dictionary<IntPtr, int> ids = new Dictionary<IntPtr, int>();
  // Handles that live for one call of a native: they are freed when the native returns.
  [ThreadStatic] private static List<int> callHandles;
  /// <summary>
  /// Counts nested EnterNative calls on this thread; CallHandle records handles only while it is
  /// above zero.
  /// </summary>
  [ThreadStatic] private static int callDepth;

  #region Handles
  /// <summary>
  /// Stores a reference in a free or new slot and returns its index. A null reference always maps
  /// to handle 0 and takes no slot.
  /// </summary>
  internal static int Handle(IntPtr reference)
  {
    if (reference == IntPtr.Zero)
      return 0;
    lock (refs)
    {
      if (freeHandles.Count > 0)
      {
        int h = freeHandles.Pop();
        refs[h] = reference;
        return h;
      }
      refs.Add(reference);
      return refs.Count - 1;
    }
  }

  /// <summary>
  /// Handle 0, negative handles and handles past the end all resolve to zero, so a stale or bad
  /// number becomes a null reference instead of an index error.
  /// </summary>
  internal static IntPtr Ref(int handle)
  {
    lock (refs)
      return (handle > 0 && handle < refs.Count) ? refs[handle] : IntPtr.Zero;
  }

  /// <summary>
  /// Zeroes the slot before reuse, so Ref on a freed handle gives null until the slot is given out
  /// again. Returns the old reference so the caller can still delete it in the JVM.
  /// </summary>
  private static IntPtr FreeHandle(int handle)
  {
    lock (refs)
    {
      IntPtr reference = refs[handle];
      refs[handle] = IntPtr.Zero;
      freeHandles.Push(handle);
      return reference;
    }
  }

  /// <summary>
  /// Handle of a method ID: IDs stay valid while their class is loaded, so each keeps one handle.
  /// </summary>
  private static int IdHandle(IntPtr id)
  {
    // The ids lock is taken before Handle takes the refs lock; no path here takes them in the
    // other order.
    lock (ids)
    {
      int h;
      if (!ids.TryGetValue(id, out h))
        ids[id] = h = Handle(id);
      return h;
    }
  }

  /// <summary>
  /// A handle for a reference that Java owns for the current native call.
  /// </summary>
  internal static int CallHandle(IntPtr reference)
  {
    int h = Handle(reference);
    // Outside a native (depth 0) the handle is not recorded and stays until something frees it.
    // callHandles may still be null then, and it is not touched.
    if (callDepth > 0 && h != 0)
      callHandles.Add(h);
    return h;
  }

  /// <summary>
  /// Returns the mark to pass to the matching LeaveNative. Example: an outer native gets mark 0 and
  /// records handles 5 and 6; a nested native gets mark 2 and records 7.
  /// </summary>
  internal static int EnterNative()
  {
    if (callHandles == null)
      callHandles = new List<int>();
    callDepth++;
    return callHandles.Count;
  }

  /// <summary>
  /// Frees only the handles recorded after the mark, newest first. In the example above,
  /// LeaveNative(2) frees 7, and then LeaveNative(0) frees 6 and 5. The JNI local references
  /// themselves are not deleted here, since the JVM drops a native's local references when it
  /// returns.
  /// </summary>
  internal static void LeaveNative(int mark)
  {
    for (int i = callHandles.Count - 1; i >= mark; i--)
      FreeHandle(callHandles[i]);
    callHandles.RemoveRange(mark, callHandles.Count - mark);
    callDepth--;
  }
  #endregion

  #region JNI function table
  /// <summary>
  /// A JNIEnv points to a table of function pointers; slot is the index in that table, as listed in
  /// the constants above.
  /// </summary>
  private static IntPtr Fn(IntPtr e, int slot)
  {
    return (*(IntPtr**)e)[slot];
  }

  /// <summary>
  /// The JNIEnv of the calling thread; a thread that never met the JVM is attached first.
  /// </summary>
  internal static IntPtr Env()
  {
    // The cached JNIEnv is used as is; the invocation table is only reached the first time a
    // thread calls.
    if (env != IntPtr.Zero)
      return env;
    if (vm == IntPtr.Zero)
      throw new JVMException("The JVM is not loaded");
    IntPtr e;
    // Entries 6 and 7 of the JavaVM invocation table are GetEnv and AttachCurrentThreadAsDaemon.
    // GetEnv works for an attached thread; otherwise the thread is attached as a daemon, so it
    // does not keep DestroyJavaVM waiting.
    IntPtr* invoke = *(IntPtr**)vm;
    if (((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, int, int>)invoke[6])(vm, &e, JNI_VERSION_1_8) != 0
        && ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, IntPtr, int>)invoke[7])(vm, &e, IntPtr.Zero) != 0)
      throw new JVMException("The thread cannot be attached to the JVM");
    return env = e;
  }

  /// <summary>
  /// Null-terminated UTF-8 copy for the char* arguments of JNI and JAWT; the caller frees it with
  /// Marshal.FreeHGlobal.
  /// </summary>
  private static IntPtr Utf8(string s)
  {
    byte[] bytes = Encoding.UTF8.GetBytes(s + "\0");
    IntPtr p = Marshal.AllocHGlobal(bytes.Length);
    Marshal.Copy(bytes, 0, p, bytes.Length);
    return p;
  }

  /// <summary>
  /// Calls any JNI function of the form f(env, jobject) that returns a reference, such as
  /// NewGlobalRef, NewLocalRef, GetObjectClass or NewWeakGlobalRef.
  /// </summary>
  private static IntPtr Local(int slot, IntPtr arg)
  {
    IntPtr e = Env();
    return ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr>)Fn(e, slot))(e, arg);
  }

  /// <summary>
  /// A zero reference is skipped, so callers can pass the result of a failed lookup.
  /// </summary>
  private static void DeleteLocal(IntPtr local)
  {
    if (local != IntPtr.Zero)
    {
      IntPtr e = Env();
      ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, void>)Fn(e, DeleteLocalRef))(e, local);
    }
  }

  private static IntPtr FindClassLocal(string name)
  {
    IntPtr e = Env();
    if (classLoader != IntPtr.Zero)
    {
      // loadClass and forName take dotted names, so "java/lang/String" becomes "java.lang.String".
      IntPtr jname = NewStringLocal(name.Replace('/', '.'));
      // Arguments as jvalues: loadClass reads only the name; forName reads name, initialize =
      // false (the zero in args[1]) and the loader.
      IntPtr* args = stackalloc IntPtr[3];
      args[0] = jname;
      args[1] = IntPtr.Zero;
      args[2] = classLoader;
      // loadClass takes no array names: Class.forName(name, false, loader) does.
      IntPtr found = name.StartsWith("[")
        ? CallStaticObject("java/lang/Class", "forName", "(Ljava/lang/String;ZLjava/lang/ClassLoader;)Ljava/lang/Class;", args)
        : ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr, IntPtr*, IntPtr>)Fn(e, CallObjectMethodA))(e, classLoader, loadClass, args);
      // Only the name string is deleted; the class found is a local reference that the caller must
      // delete.
      DeleteLocal(jname);
      return found;
    }
    // Without a custom loader, JNI FindClass takes the slash-separated name as UTF-8.
    IntPtr p = Utf8(name);
    try
    {
      return ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr>)Fn(e, FindClass))(e, p);
    }
    finally
    {
      Marshal.FreeHGlobal(p);
    }
  }

  /// <summary>
  /// Returns zero when the method is missing, and the JVM then has a pending NoSuchMethodError.
  /// </summary>
  private static IntPtr MethodID(IntPtr clazz, string name, string signature, bool isStatic)
  {
    IntPtr e = Env();
    IntPtr n = Utf8(name), s = Utf8(signature);
    try
    {
      return ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>)Fn(e, isStatic ? GetStaticMethodID : GetMethodID))(e, clazz, n, s);
    }
    finally
    {
      Marshal.FreeHGlobal(n);
      Marshal.FreeHGlobal(s);
    }
  }

  private static IntPtr CallObject(IntPtr obj, string clazz, string name, string signature)
  {
    IntPtr e = Env();
    // The class reference is only needed to look up the ID, so it is deleted before the call.
    IntPtr c = FindClassLocal(clazz);
    IntPtr id = MethodID(c, name, signature, false);
    DeleteLocal(c);
    // A missing method gives zero, and obj is not called.
    if (id == IntPtr.Zero)
      return IntPtr.Zero;
    // No arguments are passed, so only methods without parameters can be called this way; the
    // result is a local reference that the caller must delete.
    return ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr, IntPtr*, IntPtr>)Fn(e, CallObjectMethodA))(e, obj, id, null);
  }

  private static IntPtr NewStringLocal(string s)
  {
    IntPtr e = Env();
    // C# strings are UTF-16 like Java's, so the chars are passed straight to NewString; fixed pins
    // them during the call, and the length counts chars, not bytes.
    fixed (char* chars = s)
      return ((delegate* unmanaged[Cdecl]<IntPtr, char*, int, IntPtr>)Fn(e, NewString))(e, chars, s.Length);
  }

  /// <summary>
  /// A null jstring gives null. Otherwise the chars are copied into a managed string before
  /// ReleaseStringChars, so the result does not depend on JVM memory.
  /// </summary>
  private static string ToManaged(IntPtr jstring)
  {
    if (jstring == IntPtr.Zero)
      return null;
    IntPtr e = Env();
    int length = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, int>)Fn(e, GetStringLength))(e, jstring);
    char* chars = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, byte*, char*>)Fn(e, GetStringChars))(e, jstring, null);
    string s = new string(chars, 0, length);
    ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, char*, void>)Fn(e, ReleaseStringChars))(e, jstring, chars);
    return s;
  }

  /// <summary>
  /// When tracing is on, prints which JNI call made or deleted a reference, and the reference in
  /// hexadecimal.
  /// </summary>
  private static void Trace(string what, IntPtr reference)
  {
    if (traceRefs)
      Console.WriteLine("ObjectOrientedJNI: " + what + " 0x" + reference.ToString("x"));
  }
  #endregion

  #region Memory
  /// <summary>
  /// Native heap memory for the library's structs; each block is freed with delete.
  /// </summary>
  internal static void* @new(uint size)
  {
    return Marshal.AllocHGlobal((int)size).ToPointer();
  }

  internal static void delete(void* p)
  {
    Marshal.FreeHGlobal((IntPtr)p);
  }

  /// <summary>
  /// Copies the whole struct, bit for bit.
  /// </summary>
  internal static void std__Container_base12_Assign(std._Container_base12* a, std._Container_base12* b)
  {
    *a = *b;
  }

  /// <summary>
  /// Resets the struct to its default value; no memory is freed here.
  /// </summary>
  internal static void std__Container_base12__Deallocate(std._Container_base12* a)
  {
    *a = default(std._Container_base12);
  }
  #endregion

  #region JVM
  private static string JavaHome()
  {
    // A non-empty JAVA_HOME always wins over the PATH search.
    string home = Environment.GetEnvironmentVariable("JAVA_HOME");
    if (!string.IsNullOrEmpty(home))
      return home;
    // Takes the first PATH directory holding a file named java; empty entries are skipped.
    foreach (string dir in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(':'))
    {
      string java = Path.Combine(dir, "java");
      if (dir.Length > 0 && File.Exists(java))
      {
        // Example: /usr/bin/java may link to /opt/jdk/bin/java; the first GetDirectoryName gives
        // /opt/jdk/bin and the second gives /opt/jdk.
        IntPtr real = realpath(java, IntPtr.Zero);
        // The JDK's home holds bin/java.
        return Path.GetDirectoryName(Path.GetDirectoryName(Marshal.PtrToStringAnsi(real)));
      }
    }
    throw new JVMException("No JRE: JAVA_HOME is not set and no java is on the PATH");
  }

  /// <summary>
  /// Starts the JVM of the JRE under JAVA_HOME, or of the java on the PATH, with the class path
  /// and the collected options. The provider and version are not used.
  /// </summary>
  internal static void jni_helpers_JVM_load(int provider, string version)
  {
    // Loading again while a JVM is running does nothing, so options or class path set after the
    // first load have no effect until jni_helpers_JVM_unload.
    if (vm != IntPtr.Zero)
      return;
    javaHome = JavaHome();
    // Mode 2 | 0x100 is RTLD_NOW | RTLD_GLOBAL: all symbols are resolved at once, and they are
    // visible to the libraries the JVM loads next.
    IntPtr lib = dlopen(Path.Combine(javaHome, "lib/server/libjvm.so"), 2 | 0x100);
    IntPtr create = lib == IntPtr.Zero ? IntPtr.Zero : dlsym(lib, "JNI_CreateJavaVM");
    if (create == IntPtr.Zero)
      throw new JVMException("No JVM in " + javaHome);
    // Works on a copy, so adding the class path does not change the options kept for a later load.
    List<string> all = new List<string>(options);
    if (classPath.Length > 0)
      all.Add("-Djava.class.path=" + classPath);
    // Each JavaVMOption is two pointers: the option string and extraInfo, which is left null.
    // Example: options ["-Xmx1g"] with class path "app.jar" gives two options in four slots.
    IntPtr* opts = stackalloc IntPtr[2 * all.Count + 1];
    for (int i = 0; i < all.Count; i++)
    {
      opts[2 * i] = Utf8(all[i]);
      opts[2 * i + 1] = IntPtr.Zero;
    }
    // JavaVMInitArgs: version, nOptions, options, ignoreUnrecognized.
    long* args = stackalloc long[3];
    ((int*)args)[0] = JNI_VERSION_1_8;
    ((int*)args)[1] = all.Count;
    ((IntPtr*)args)[1] = (IntPtr)opts;
    // The third 8-byte field, ignoreUnrecognized, is false, so an unknown option makes
    // JNI_CreateJavaVM fail.
    args[2] = 0;
    IntPtr newVm, newEnv;
    int result = ((delegate* unmanaged[Cdecl]<IntPtr*, IntPtr*, long*, int>)create)(&newVm, &newEnv, args);
    // The option strings are freed whether or not the start worked.
    for (int i = 0; i < all.Count; i++)
      Marshal.FreeHGlobal(opts[2 * i]);
    if (result != 0)
      throw new JVMException("The JVM cannot be started (" + result + ")");
    vm = newVm;
    // The starting thread gets its JNIEnv here; other threads get theirs through Env().
    env = newEnv;
  }

  /// <summary>
  /// The JVM's debug agent listens on the given port of this machine.
  /// </summary>
  internal static void jni_helpers_JVM_load_dbg(int provider, string version, string port)
  {
    // The option stays in the options list, so it is also used by later loads until
    // jni_helpers_JVM_clearOptions.
    options.Add("-agentlib:jdwp=transport=dt_socket,server=y,suspend=n,address=127.0.0.1:" + port);
    jni_helpers_JVM_load(provider, version);
  }

  internal static void jni_helpers_JVM_initClassPath(string path)
  {
    // Joins with Path.PathSeparator, which is ':' on Linux. Example: "a.jar" then "b.jar" gives
    // "a.jar:b.jar"; an empty path leaves the value as it was.
    classPath = (classPath.Length > 0 && path.Length > 0) ? classPath + Path.PathSeparator + path : classPath + path;
  }

  internal static void jni_helpers_JVM_clearClassPath()
  {
    classPath = "";
  }

  internal static void jni_helpers_JVM_clearOptions()
  {
    options.Clear();
  }

  /// <summary>
  /// Waits until the Java program's threads are done, then destroys the JVM.
  /// </summary>
  internal static void jni_helpers_JVM_unload()
  {
    if (vm == IntPtr.Zero)
      return;
    IntPtr v = vm;
    ((delegate* unmanaged[Cdecl]<IntPtr, int>)(*(IntPtr**)v)[3])(v);
    vm = IntPtr.Zero;
    // Only this thread's cached JNIEnv is cleared; other threads keep their thread-static values.
    env = IntPtr.Zero;
  }

  internal static int jni_helpers_JVM_attachCurrentThread()
  {
    IntPtr e;
    // Entry 4 is AttachCurrentThread, which attaches as a normal thread, unlike the daemon attach
    // in Env(). It needs a loaded JVM.
    int result = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr*, IntPtr, int>)(*(IntPtr**)vm)[4])(vm, &e, IntPtr.Zero);
    if (result == 0)
      env = e;
    return result;
  }

  internal static int jni_helpers_JVM_detachCurrentThread()
  {
    // The cache is cleared before detaching, so this thread attaches again through Env() if it
    // uses JNI later.
    env = IntPtr.Zero;
    return ((delegate* unmanaged[Cdecl]<IntPtr, int>)(*(IntPtr**)vm)[5])(vm);
  }

  internal static int jni_helpers_JVM_versionLoaded()
  {
    IntPtr e = Env();
    // The JNI version of the JVM: major version in the high 16 bits, minor version in the low 16
    // bits.
    return ((delegate* unmanaged[Cdecl]<IntPtr, int>)Fn(e, GetVersion))(e);
  }

  internal static bool jni_helpers_isInitialized()
  {
    // Per thread: true only once this thread has a cached JNIEnv.
    return env != IntPtr.Zero;
  }

  internal static void jni_helpers_JNIEnvHelper_init(int e)
  {
    // The JNIEnv comes from the handle table, so e must be a handle made from a JNIEnv pointer.
    env = Ref(e);
  }

  internal static void jni_helpers_TraceRefCount(bool setTrace)
  {
    traceRefs = setTrace;
  }
  #endregion

  #region References
  /// <summary>
  /// A JObject_t holds only an int handle in its first four bytes. Each assignment makes a new
  /// global reference, so the object stays alive across native calls and threads; a null object
  /// stores handle 0.
  /// </summary>
  internal static JObject_t* jni_helpers_JObject_Assign(JObject_t* target, _jobject* o)
  {
    IntPtr global = IntPtr.Zero;
    if (o != null)
    {
      global = Local(NewGlobalRef, (IntPtr)o);
      Trace("NewGlobalRef", global);
    }
    *(int*)target = Handle(global);
    return target;
  }

  internal static JObject_t* jni_helpers_JObject_Assign(JObject_t* target, JObject_t* source)
  {
    // The source's object gets a second global reference, so each JObject_t owns its own reference
    // and can be released on its own.
    return jni_helpers_JObject_Assign(target, (_jobject*)Ref(*(int*)source));
  }

  internal static int jni_helpers_JObject_jobject_get_val(JObject_t* o)
  {
    return *(int*)o;
  }

  internal static void jni_helpers_JObject_Deallocate(JObject_t* o)
  {
    // The handle is zeroed before release, so a second Deallocate of the same JObject_t sees 0 and
    // does nothing.
    int h = *(int*)o;
    *(int*)o = 0;
    Release(h, DeleteGlobalRef, "DeleteGlobalRef");
  }

  /// <summary>
  /// Frees a handle and deletes its reference through the JNI slot given.
  /// </summary>
  private static void Release(int handle, int slot, string what)
  {
    // When the JVM has been destroyed, its references are gone with it, and the handle is kept as
    // it is instead of being freed.
    if (handle == 0 || vm == IntPtr.Zero)
      return;
    IntPtr reference = FreeHandle(handle);
    Trace(what, reference);
    IntPtr e = Env();
    ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, void>)Fn(e, slot))(e, reference);
  }

  /// <summary>
  /// A new local reference to the object, for a native's return value.
  /// </summary>
  internal static int jni_helpers_JObject_NewNativeRef(int o)
  {
    // Recorded as a call handle, so the handle is freed on LeaveNative, while the local reference
    // itself goes back to Java as the return value.
    return CallHandle(Local(NewLocalRef, Ref(o)));
  }

  internal static string jni_helpers_JObject_toString(int o)
  {
    return JavaToString(Ref(o));
  }

  internal static string jni_helpers_JVMException_toString(jni_helpers.JVMException* x)
  {
    return JavaToString(x->throwable);
  }

  private static string JavaToString(IntPtr o)
  {
    // Calls Object.toString on the object; the returned local string is deleted once it has been
    // copied.
    IntPtr s = CallObject(o, "java/lang/Object", "toString", "()Ljava/lang/String;");
    try
    {
      return ToManaged(s);
    }
    finally
    {
      DeleteLocal(s);
    }
  }

  internal static string jni_helpers_JObject_ClassName(int o)
  {
    IntPtr c = Local(GetObjectClass, Ref(o));
    // Class.getName gives the dotted form, for example "java.lang.String" or "[I" for an int
    // array.
    IntPtr s = CallObject(c, "java/lang/Class", "getName", "()Ljava/lang/String;");
    DeleteLocal(c);
    try
    {
      return ToManaged(s);
    }
    finally
    {
      DeleteLocal(s);
    }
  }

  /// <summary>
  /// A new Java string, held by a new JObject_t.
  /// </summary>
  internal static JObject_t* jni_helpers_JString_New(string s)
  {
    // The local string is only needed until the global reference exists, so it is deleted in
    // finally, also when the assignment throws.
    IntPtr local = NewStringLocal(s);
    try
    {
      // The JObject_t comes from @new, so the caller releases it with
      // jni_helpers_JObject_Deallocate and delete.
      return jni_helpers_JObject_Assign((JObject_t*)@new((uint)sizeof(JObject_t)), (_jobject*)local);
    }
    finally
    {
      DeleteLocal(local);
    }
  }

  internal static string jni_helpers_JString_ToString(int s)
  {
    return ToManaged(Ref(s));
  }

  internal static void jni_helpers_DeleteLocalRef(_jobject* local)
  {
    DeleteLocal((IntPtr)local);
  }

  internal static int jni_helpers_NewWeakGlobalRef(int o)
  {
    IntPtr weak = Local(NewWeakGlobalRef, Ref(o));
    Trace("NewWeakGlobalRef", weak);
    // The weak reference gets an ordinary handle; it must be released through
    // jni_helpers_DeleteWeakGlobalRef, not through the global-reference path.
    return Handle(weak);
  }

  internal static void jni_helpers_DeleteWeakGlobalRef(int weak)
  {
    Release(weak, DeleteWeakGlobalRef, "DeleteWeakGlobalRef");
  }
  #endregion

  #region Exceptions
  /// <summary>
  /// Clears a pending Java exception and gives its throwable, or null when none is pending.
  /// </summary>
  internal static jni_helpers.JVMException* jni_helpers_JVMException_take()
  {
    IntPtr e = Env();
    // ExceptionCheck makes no reference, so the common case of no pending exception costs no
    // allocation.
    if (((delegate* unmanaged[Cdecl]<IntPtr, byte>)Fn(e, ExceptionCheck))(e) == 0)
      return null;
    IntPtr t = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr>)Fn(e, ExceptionOccurred))(e);
    ((delegate* unmanaged[Cdecl]<IntPtr, void>)Fn(e, ExceptionClear))(e);
    jni_helpers.JVMException* x = (jni_helpers.JVMException*)@new((uint)sizeof(jni_helpers.JVMException));
    // The throwable becomes a global reference so it outlives the native frame, and its local
    // reference is deleted.
    x->throwable = Local(NewGlobalRef, t);
    DeleteLocal(t);
    return x;
  }

  internal static _jobject* jni_helpers_JVMException_wrappedObject(jni_helpers.JVMException* x)
  {
    // The raw global reference stays owned by x and becomes invalid after
    // jni_helpers_JVMException_delete.
    return (_jobject*)x->throwable;
  }

  internal static void jni_helpers_JVMException_delete(jni_helpers.JVMException* x)
  {
    // The global reference is deleted only while the JVM exists; the struct itself is always
    // freed.
    if (vm != IntPtr.Zero)
    {
      IntPtr e = Env();
      ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, void>)Fn(e, DeleteGlobalRef))(e, x->throwable);
    }
    delete(x);
  }

  internal static void jni_helpers_InitializationException_delete(jni_helpers.InitializationException* x, uint free)
  {
    // The memory is freed only when free is nonzero.
    if (free != 0)
      delete(x);
  }

  /// <summary>
  /// The RuntimeException becomes pending in Java and is thrown there when the native returns; the
  /// message is passed as standard UTF-8.
  /// </summary>
  internal static void jni_helpers_JNIEnvHelper_ThrowNew(string message)
  {
    IntPtr e = Env();
    IntPtr c = FindClassLocal("java/lang/RuntimeException");
    IntPtr m = Utf8(message);
    ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr, int>)Fn(e, ThrowNew))(e, c, m);
    Marshal.FreeHGlobal(m);
    DeleteLocal(c);
  }
  #endregion

  #region Classes and methods
  internal static _jclass* jni_helpers_JNIEnvHelper_FindClass(string name)
  {
    // Returns a local reference, which the caller deletes with jni_helpers_DeleteLocalRef.
    return (_jclass*)FindClassLocal(name);
  }

  internal static _jclass* jni_helpers_JNIEnvHelper_GetObjectClass(int o)
  {
    return (_jclass*)Local(GetObjectClass, Ref(o));
  }

  internal static int jni_helpers_JNIEnvHelper_GetMethodID(int clazz, string name, string signature, bool isStatic)
  {
    // A method ID that is not found becomes handle 0, and a NoSuchMethodError stays pending.
    return IdHandle(MethodID(Ref(clazz), name, signature, isStatic));
  }

  internal static int jni_helpers_JNIEnvHelper_CallIntMethod(int o, int methodID)
  {
    IntPtr e = Env();
    // No argument array is given, so only int methods without parameters can be called.
    return ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr, long*, int>)Fn(e, CallIntMethodA))(e, Ref(o), Ref(methodID), null);
  }

  internal static void jni_helpers_JNIEnvHelper_CallStaticVoidMethod(int clazz, int methodID, int[] args)
  {
    IntPtr e = Env();
    // Each handle becomes one jvalue slot holding an object reference, so only reference arguments
    // can be passed. Example: {h1, h2} gives values[0] = Ref(h1) and values[1] = Ref(h2).
    IntPtr* values = stackalloc IntPtr[args.Length + 1];
    for (int i = 0; i < args.Length; i++)
      values[i] = Ref(args[i]);
    ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr, IntPtr*, void>)Fn(e, CallStaticVoidMethodA))(e, Ref(clazz), Ref(methodID), values);
  }

  /// <summary>
  /// Binds each native (name, signature and function pointer) to the class; the strings it
  /// allocates are given back for UnregisterNatives to free.
  /// </summary>
  internal static int jni_helpers_JNIEnvHelper_RegisterNatives(int clazz, string[] names, string[] signatures, IntPtr[] functions, List<IntPtr> allocated)
  {
    IntPtr e = Env();
    // JNINativeMethod is three pointers: name, signature and function. Example: two natives fill
    // six slots. names, signatures and functions must have the same length.
    IntPtr* methods = stackalloc IntPtr[3 * names.Length + 1];
    for (int i = 0; i < names.Length; i++)
    {
      allocated.Add(methods[3 * i] = Utf8(names[i]));
      allocated.Add(methods[3 * i + 1] = Utf8(signatures[i]));
      methods[3 * i + 2] = functions[i];
    }
    // Returns 0 on success and a negative value on failure; the strings in allocated stay owned by
    // the caller in both cases.
    return ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr*, int, int>)Fn(e, RegisterNatives))(e, Ref(clazz), methods, names.Length);
  }

  internal static int jni_helpers_JNIEnvHelper_UnregisterNatives(int clazz)
  {
    IntPtr e = Env();
    // Removes every native bound to the class, not only the ones registered here.
    return ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, int>)Fn(e, UnregisterNatives))(e, Ref(clazz));
  }

  internal static bool jni_helpers_CustomClassLoader_Init()
  {
    // The current thread's context class loader becomes the loader for later FindClassLocal calls.
    IntPtr thread = CallStaticObject("java/lang/Thread", "currentThread", "()Ljava/lang/Thread;", null);
    IntPtr loader = CallObject(thread, "java/lang/Thread", "getContextClassLoader", "()Ljava/lang/ClassLoader;");
    DeleteLocal(thread);
    IntPtr clazz = FindClassLocal("java/lang/ClassLoader");
    // Returns false when there is no context loader, and the previous loader, if any, is kept.
    bool set = SetClassLoader(clazz, loader);
    DeleteLocal(clazz);
    DeleteLocal(loader);
    return set;
  }

  internal static bool jni_helpers_CustomClassLoader_Init(int clazz, int loader)
  {
    return SetClassLoader(Ref(clazz), Ref(loader));
  }

  private static bool SetClassLoader(IntPtr clazz, IntPtr loader)
  {
    IntPtr e = Env();
    // Returns false, and keeps the old loader, when either reference is null or the loader is not
    // an instance of clazz.
    if (clazz == IntPtr.Zero || loader == IntPtr.Zero
        || ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr, byte>)Fn(e, IsInstanceOf))(e, loader, clazz) == 0)
      return false;
    IntPtr id = MethodID(clazz, "loadClass", "(Ljava/lang/String;)Ljava/lang/Class;", false);
    if (id == IntPtr.Zero)
    {
      // The lookup's NoSuchMethodError is not left for the next call.
      ((delegate* unmanaged[Cdecl]<IntPtr, void>)Fn(e, ExceptionClear))(e);
      return false;
    }
    // The old global reference is released only after the new loader has been checked, so a failed
    // call changes nothing.
    jni_helpers_CustomClassLoader_Deinit();
    loadClass = id;
    // The loader is held by a global reference, so it can be used from any thread and across
    // native calls.
    classLoader = Local(NewGlobalRef, loader);
    return true;
  }

  internal static void jni_helpers_CustomClassLoader_Deinit()
  {
    // After this, FindClassLocal falls back to JNI FindClass.
    if (classLoader != IntPtr.Zero)
    {
      IntPtr e = Env();
      ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, void>)Fn(e, DeleteGlobalRef))(e, classLoader);
      classLoader = IntPtr.Zero;
    }
  }

  private static IntPtr CallStaticObject(string clazz, string name, string signature, IntPtr* args)
  {
    IntPtr e = Env();
    IntPtr c = FindClassLocal(clazz);
    IntPtr id = MethodID(c, name, signature, true);
    // The class is deleted only after the call, because the static call needs it. The result is a
    // local reference that the caller must delete.
    IntPtr result = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr, IntPtr*, IntPtr>)Fn(e, CallStaticObjectMethodA))(e, c, id, args);
    DeleteLocal(c);
    return result;
  }
  #endregion

  #region Arrays and buffers
  internal static int jni_helpers_GetArrayLength(int array)
  {
    IntPtr e = Env();
    return ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, int>)Fn(e, GetArrayLength))(e, Ref(array));
  }

  internal static _jobject* jni_helpers_GetObjectArrayElement(int array, int index)
  {
    IntPtr e = Env();
    // Returns a local reference; an index out of range leaves an ArrayIndexOutOfBoundsException
    // pending.
    return (_jobject*)((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, int, IntPtr>)Fn(e, GetObjectArrayElement))(e, Ref(array), index);
  }

  internal static void jni_helpers_SetObjectArrayElement(int array, int index, int value)
  {
    IntPtr e = Env();
    ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, int, IntPtr, void>)Fn(e, SetObjectArrayElement))(e, Ref(array), index, Ref(value));
  }

  /// <summary>
  /// A new array of length elements: of the primitive type numbered as in the JNI table
  /// (boolean 0 ... double 7), or of the class for a negative type.
  /// </summary>
  internal static _jobject* jni_helpers_NewArray(int type, int length, int elementClass)
  {
    IntPtr e = Env();
    if (type < 0)
      return (_jobject*)((delegate* unmanaged[Cdecl]<IntPtr, int, IntPtr, IntPtr, IntPtr>)Fn(e, NewObjectArray))(e, length, Ref(elementClass), IntPtr.Zero);
    // The New<Primitive>Array slots come right after one another, so type 4 (int) gives slot 179,
    // NewIntArray.
    return (_jobject*)((delegate* unmanaged[Cdecl]<IntPtr, int, IntPtr>)Fn(e, NewBooleanArray + type))(e, length);
  }

  /// <summary>
  /// Copies a region between a Java primitive array and memory: type numbered as in jni_helpers_NewArray.
  /// </summary>
  internal static void jni_helpers_ArrayRegion(bool set, int type, int array, int start, int length, IntPtr buffer)
  {
    IntPtr e = Env();
    ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, int, int, IntPtr, void>)Fn(e, (set ? SetBooleanArrayRegion : GetBooleanArrayRegion) + type))(e, Ref(array), start, length, buffer);
  }

  internal static _jobject* jni_helpers_NewDirectByteBuffer(void* address, long capacity)
  {
    IntPtr e = Env();
    // Java does not own the memory: it must stay allocated as long as the buffer is used.
    return (_jobject*)((delegate* unmanaged[Cdecl]<IntPtr, void*, long, IntPtr>)Fn(e, NewDirectByteBuffer))(e, address, capacity);
  }

  internal static void* jni_helpers_GetDirectBufferAddress(int buffer)
  {
    IntPtr e = Env();
    // Returns null when the object is not a direct buffer.
    return ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, void*>)Fn(e, GetDirectBufferAddress))(e, Ref(buffer));
  }

  internal static long jni_helpers_GetDirectBufferCapacity(int buffer)
  {
    IntPtr e = Env();
    // Returns -1 when the object is not a direct buffer.
    return ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, long>)Fn(e, GetDirectBufferCapacity))(e, Ref(buffer));
  }
  #endregion

  #region AWT
  private static IntPtr* Awt()
  {
    if (jawt == IntPtr.Zero)
    {
      // libjawt.so is taken from the same JRE as the JVM, so a JVM must already have been loaded
      // here, which sets javaHome.
      IntPtr lib = dlopen(Path.Combine(javaHome, "lib/libjawt.so"), 2 | 0x100);
      IntPtr getAwt = lib == IntPtr.Zero ? IntPtr.Zero : dlsym(lib, "JAWT_GetAWT");
      // The JAWT struct: version field, then function pointers; slot 1 is GetDrawingSurface, 2
      // FreeDrawingSurface, 3 Lock and 4 Unlock.
      IntPtr awt = Marshal.AllocHGlobal(10 * IntPtr.Size);
      *(int*)awt = JAWT_VERSION_1_4;
      if (getAwt == IntPtr.Zero || ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, byte>)getAwt)(Env(), awt) == 0)
        throw new JVMException("JAWT is not available");
      // Cached only after JAWT_GetAWT succeeds, so a failed attempt is tried again on the next
      // call.
      jawt = awt;
    }
    return (IntPtr*)jawt;
  }

  /// <summary>
  /// The native window of a Java component through JAWT: on X11 the drawable is the window.
  /// </summary>
  internal static int jni_helpers_JNIEnvHelper_GetWindowHandleFromComponent(int component)
  {
    IntPtr e = Env();
    IntPtr* awt = Awt();
    // Drawing surface slots: 2 Lock, 3 GetDrawingSurfaceInfo, 4 FreeDrawingSurfaceInfo and 5
    // Unlock.
    IntPtr* ds = ((delegate* unmanaged[Cdecl]<IntPtr, IntPtr, IntPtr*>)awt[1])(e, Ref(component));
    if (ds == null)
      throw new JVMException("The component has no drawing surface");
    try
    {
      // Bit 1 of Lock's result is JAWT_LOCK_ERROR; the other bits only report changes to the
      // surface.
      if ((((delegate* unmanaged[Cdecl]<IntPtr*, int>)ds[2])(ds) & 1) != 0)
        throw new JVMException("The drawing surface cannot be locked");
      IntPtr* dsi = ((delegate* unmanaged[Cdecl]<IntPtr*, IntPtr*>)ds[3])(ds);
      // The info's first field points to the X11 platform info, whose first field is the drawable,
      // which is the component's X window.
      int window = (int)*(long*)dsi[0];
      ((delegate* unmanaged[Cdecl]<IntPtr*, void>)ds[4])(dsi);
      ((delegate* unmanaged[Cdecl]<IntPtr*, void>)ds[5])(ds);
      // The info is freed and the surface unlocked before returning; the finally block frees the
      // surface even when locking fails.
      return window;
    }
    finally
    {
      ((delegate* unmanaged[Cdecl]<IntPtr*, void>)awt[2])(ds);
    }
  }

  internal static bool jni_helpers_JComponentLock_Lock(jni_helpers.JComponentLock* l)
  {
    ((delegate* unmanaged[Cdecl]<IntPtr, void>)Awt()[3])(Env());
    return true;
  }

  internal static bool jni_helpers_JComponentLock_UnLock(jni_helpers.JComponentLock* l)
  {
    ((delegate* unmanaged[Cdecl]<IntPtr, void>)Awt()[4])(Env());
    return true;
  }

  /// <summary>
  /// Moves an X window into another one, at its top left corner.
  /// </summary>
  internal static void jni_helpers_ReparentWindow(IntPtr window, IntPtr parent)
  {
    // Display() runs first and sets the display field that XFlush then uses. XFlush sends the
    // request at once instead of leaving it in Xlib's buffer.
    XReparentWindow(Display(), window, parent, 0, 0);
    XFlush(display);
  }

  /// <summary>
  /// Gives the keyboard to an X window.
  /// </summary>
  internal static void jni_helpers_SetInputFocus(IntPtr window)
  {
    // RevertTo 2 is RevertToParent: if the window is hidden, focus goes to its parent. Time 0 is
    // CurrentTime.
    XSetInputFocus(Display(), window, 2, IntPtr.Zero);
    XFlush(display);
  }

  private static IntPtr Display()
  {
    if (display == IntPtr.Zero)
      display = XOpenDisplay(IntPtr.Zero);
    return display;
  }
  #endregion
}
