/*
 * Gives managed code a facade over native JNI helpers. JVM, CustomClassLoader and JNIEnvHelper
 * forward static calls to Module1 entry points. JObject and its subclasses wrap a pointer to a
 * native holder for a Java reference; each new holder is an 8-byte block from Module1.@new, filled
 * by jni_helpers_JObject_Assign and freed again if that call throws. JNINativeMethod turns a
 * static managed method into an unmanaged function pointer paired with a Java name and JNI
 * signature. UnregisterNatives frees the signature buffers stored per class in a synchronized
 * table keyed by the class's ToString value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System;
using System.Collections;
using System.Reflection;
using System.Reflection.Emit;
using System.Security;

namespace ObjectOrientedJNI {
	/// <summary>
	/// Exception type that carries a pointer to a native jni_helpers exception object.
	/// </summary>
	[Serializable()]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public sealed class InitializationException : System.Exception {
		unsafe private jni_helpers.InitializationException* exception;
	}

	public sealed partial class JVM {
		/// <summary>
		/// Private constructor, so callers cannot create instances and use the static members
		/// instead.
		/// </summary>
		private JVM() {
		}

		/// <summary>
		/// Passes an empty version string to the two-argument overload.
		/// </summary>
		public static void load(JREProvider ejre) {
			load(ejre, "");
		}

		/// <summary>
		/// Uses JREProvider.NONE, which ends up in load(NONE, "").
		/// </summary>
		public static void load() {
			load(JREProvider.NONE);
		}

		/// <summary>
		/// Fills in the third argument with the literal string "8888".
		/// </summary>
		public static void load_dbg(JREProvider jreProvider, string strVersion) {
			load_dbg(jreProvider, strVersion, "8888");
		}

		/// <summary>
		/// Empty version, then continues through the three-argument overload.
		/// </summary>
		public static void load_dbg(JREProvider jreProvider) {
			load_dbg(jreProvider, "");
		}

		/// <summary>
		/// Calls the single-string overload with "8888", not the JREProvider chain above.
		/// </summary>
		public static void load_dbg() {
			load_dbg("8888");
		}

		/// <summary>
		/// SuppressUnmanagedCodeSecurity skips the runtime's unmanaged-code permission stack walk
		/// on this direct native call.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		public static void unload() {
			Module1.jni_helpers_JVM_unload();
		}

		/// <summary>
		/// Passes an empty string to the one-argument overload.
		/// </summary>
		public static void initClassPath() {
			initClassPath("");
		}

		[SuppressUnmanagedCodeSecurity()]
		public static void clearClassPath() {
			Module1.jni_helpers_JVM_clearClassPath();
		}

		[SuppressUnmanagedCodeSecurity()]
		public static void clearOptions() {
			Module1.jni_helpers_JVM_clearOptions();
		}

		/// <summary>
		/// Returns the native status code unchanged.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		[Obsolete("Do not call this method. It will be removed in future.")]
		public static int attachCurrentThread() {
			return Module1.jni_helpers_JVM_attachCurrentThread();
		}

		[SuppressUnmanagedCodeSecurity()]
		public static int detachCurrentThread() {
			return Module1.jni_helpers_JVM_detachCurrentThread();
		}

		/// <summary>
		/// Casting the signed native result to uint turns a negative value into a large number; for
		/// example, -1 becomes 4294967295.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		public static uint version() {
			return (uint)(Module1.jni_helpers_JVM_versionLoaded());
		}
	}

	/// <summary>
	/// Its constructors are internal, so only this assembly creates it; JNINativeMethod and
	/// UnregisterNatives use it to report errors.
	/// </summary>
	[Serializable()]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public sealed class JVMException : System.Exception {
		unsafe private jni_helpers.JVMException* exception;

		internal JVMException() {
		}

		internal JVMException(string message) : base(message) {
		}
	}

	/// <summary>
	/// jobj is null when a subclass uses the protected constructor, until Init or Assign sets it.
	/// </summary>
	public class JObject {
		unsafe private JObject_t* jobj;

		public unsafe JObject(JObject o) {
			JObject_t* allocated = (JObject_t*) Module1.@new(0x00000008);
			JObject_t* created;
			bool constructed = false;
			// constructed is set only after Assign returns, so the finally block frees the 8-byte
			// block only when Assign threw.
			try {
				if (allocated != null) {
					created = Module1.jni_helpers_JObject_Assign(allocated, o.jobj);
				} else {
					created = null;
				}
				constructed = true;
			} finally {
				if (false == constructed) {
					Module1.delete(allocated);
				}
			}
			jobj = created;
		}

		/// <summary>
		/// Same steps as the copy constructor, but starts from a raw JNI reference.
		/// </summary>
		internal unsafe JObject(_jobject* o) {
			JObject_t* allocated = (JObject_t*) Module1.@new(0x00000008);
			JObject_t* created;
			bool constructed = false;
			try {
				if (allocated != null) {
					created = Module1.jni_helpers_JObject_Assign(allocated, o);
				} else {
					created = null;
				}
				constructed = true;
			} finally {
				if (false == constructed) {
					Module1.delete(allocated);
				}
			}
			jobj = created;
		}

		/// <summary>
		/// Leaves no holder, so the subclass can supply one later through Init.
		/// </summary>
		protected unsafe JObject() {
			jobj = null;
		}

		/// <summary>
		/// A null wrapper or a null holder converts to 0; otherwise the result is the value read by
		/// jni_helpers_JObject_jobject_get_val.
		/// </summary>
		public static unsafe implicit operator int (JObject o) {
			if (o != null) {
				if (o.jobj != null) {
					return Module1.jni_helpers_JObject_jobject_get_val(o.jobj);
				}
			}
			return 0;
		}

		/// <summary>
		/// Replaces the holder pointer and frees the previous holder.
		/// </summary>
		public unsafe void Assign(JObject o) {
			// The new holder is built before the old one is touched, so if Assign throws, jobj
			// still points at the previous holder.
			JObject_t* allocated = (JObject_t*) Module1.@new(0x00000008);
			JObject_t* created;
			bool constructed = false;
			try {
				if (allocated != null) {
					created = Module1.jni_helpers_JObject_Assign(allocated, o.jobj);
				} else {
					created = null;
				}
				constructed = true;
			} finally {
				if (false == constructed) {
					Module1.delete(allocated);
				}
			}
			JObject_t* previous = jobj;
			jobj = created;
			if (previous != null) {
				Module1.delete(previous);
			}
		}

		/// <summary>
		/// Stores o as the holder pointer directly, with no native copy made.
		/// </summary>
		protected unsafe void Init(void* o) {
			jobj = (JObject_t*) o;
		}
	}

	public class JClass : JObject {
		public unsafe JClass(JObject o) : base(o) {
		}

		public JClass() {
		}

		internal unsafe JClass(_jclass* o) : base((_jobject*)o) {
		}

		/// <summary>
		/// Casting up to JObject runs the base conversion, so a null JClass gives 0.
		/// </summary>
		public static implicit operator int (JClass o) {
			return (int)(JObject)(o);
		}
	}

	public partial class JString : JObject {
		public unsafe JString(JObject o) : base(o) {
		}

		public JString() {
		}

		internal unsafe JString(_jstring* o) : base((_jobject*)o) {
		}

		/// <summary>
		/// Declared by name with SpecialName because C# rejects the operator keyword for a
		/// conversion from a base class. Each call wraps a fresh copy of o's reference.
		/// </summary>
		[SpecialName()]
		public static JString op_Implicit(JObject o) {
			return new JString(o);
		}

		/// <summary>
		/// Builds the wrapper through the JString(string) constructor.
		/// </summary>
		public static implicit operator JString (string s) {
			return new JString(s);
		}
	}

	public partial class JWeakReference : JObject {
		/// <summary>
		/// A raw reference kept apart from the base holder; the int conversion returns it.
		/// </summary>
		unsafe private _jobject* wr;

		/// <summary>
		/// Returns o itself only when its exact type is JWeakReference; subclasses and other types
		/// get a new wrapper. o must not be null, since GetType is called on it.
		/// </summary>
		[SpecialName()]
		public static JWeakReference op_Implicit(JObject o) {
			if (o.GetType() != typeof(JWeakReference)) {
				return new JWeakReference(o);
			}
			return (JWeakReference)(o);
		}

		/// <summary>
		/// Gives the wr pointer as an int, not the base holder's value; o must not be null.
		/// </summary>
		public static unsafe implicit operator int (JWeakReference o) {
			return (int)(o.wr);
		}
	}

	public class JNINativeMethod {
		internal IntPtr psigToDelete;
		/// <summary>
		/// A static scope for SignatureHelper, shared by every instance.
		/// </summary>
		internal static Module mb;
		internal string name;
		internal string signature;
		public IntPtr fnPtr;

		/// <summary>
		/// Rejects instance methods before allocating anything. It then builds a standard
		/// calling-convention signature from the return type and each parameter type in order,
		/// copies its bytes into an AllocHGlobal buffer kept in psigToDelete, and wraps the
		/// method's function pointer in an unmanaged thunk that becomes fnPtr.
		/// </summary>
		public JNINativeMethod(string name, string signature, MethodInfo method) {
			psigToDelete = new IntPtr(0);
			if (!method.IsStatic) {
				throw new JVMException("Only static method can implement Java native methods");
			}
			SignatureHelper sigHelper = SignatureHelper.GetMethodSigHelper(mb, CallingConventions.Standard, method.ReturnType);
			ParameterInfo[] parameters = method.GetParameters();
			for (int index = 0; index < parameters.Length; index++) {
				sigHelper.AddArgument(parameters[index].ParameterType);
			}
			byte[] sigBytes = sigHelper.GetSignature();
			int sigLength = sigBytes.Length;
			psigToDelete = Marshal.AllocHGlobal(sigBytes.Length);
			Marshal.Copy(sigBytes, 0, psigToDelete, sigLength);
			RuntimeMethodHandle methodHandle = method.MethodHandle;
			IntPtr functionPointer = methodHandle.GetFunctionPointer();
			IntPtr thunk = Marshal.GetUnmanagedThunkForManagedMethodPtr(functionPointer, psigToDelete, sigLength);
			this.name = name;
			this.signature = signature;
			fnPtr = thunk;
		}

		/// <summary>
		/// Same steps as the MethodInfo overload, taking the method from the delegate; a null
		/// delegate raises JVMException first.
		/// </summary>
		public JNINativeMethod(string name, string signature, Delegate del) {
			psigToDelete = new IntPtr(0);
			if (del == null) {
				throw new JVMException("Null Delegator");
			}
			MethodInfo method = del.Method;
			if (!method.IsStatic) {
				throw new JVMException("Only static method can implement Java natives");
			}
			SignatureHelper sigHelper = SignatureHelper.GetMethodSigHelper(mb, CallingConventions.Standard, method.ReturnType);
			ParameterInfo[] parameters = method.GetParameters();
			for (int index = 0; index < parameters.Length; index++) {
				sigHelper.AddArgument(parameters[index].ParameterType);
			}
			byte[] sigBytes = sigHelper.GetSignature();
			int sigLength = sigBytes.Length;
			psigToDelete = Marshal.AllocHGlobal(sigBytes.Length);
			Marshal.Copy(sigBytes, 0, psigToDelete, sigLength);
			RuntimeMethodHandle methodHandle = method.MethodHandle;
			IntPtr functionPointer = methodHandle.GetFunctionPointer();
			IntPtr thunk = Marshal.GetUnmanagedThunkForManagedMethodPtr(functionPointer, psigToDelete, sigLength);
			this.name = name;
			this.signature = signature;
			fnPtr = thunk;
		}
	}

	public sealed class CustomClassLoader {
		private CustomClassLoader() {
		}

		[SuppressUnmanagedCodeSecurity()]
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool Init() {
			return Module1.jni_helpers_CustomClassLoader_Init();
		}

		[SuppressUnmanagedCodeSecurity()]
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool Init(JClass clazz, JObject @object) {
			return Module1.jni_helpers_CustomClassLoader_Init(clazz, @object);
		}

		[SuppressUnmanagedCodeSecurity()]
		public static void Deinit() {
			Module1.jni_helpers_CustomClassLoader_Deinit();
		}
	}

	public sealed partial class JNIEnvHelper {
		/// <summary>
		/// Maps a class's ToString value to an ArrayList of PointerHolder entries.
		/// Hashtable.Synchronized makes each single table operation take a lock.
		/// </summary>
		internal static Hashtable classesImplemented;

		static JNIEnvHelper() {
			classesImplemented = Hashtable.Synchronized(new Hashtable());
		}

		private JNIEnvHelper() {
		}

		/// <summary>
		/// Passes an empty message to the two-argument overload.
		/// </summary>
		public static void ExceptionCheck(int line) {
			ExceptionCheck(line, "");
		}

		/// <summary>
		/// Passes 0 as the line number.
		/// </summary>
		public static void ExceptionCheck() {
			ExceptionCheck(0);
		}

		public static void TraceRefCount([MarshalAs(UnmanagedType.U1)] bool setTrace) {
			Module1.jni_helpers_TraceRefCount(setTrace);
		}

		[SuppressUnmanagedCodeSecurity()]
		public static unsafe int UnregisterNatives(JClass clazz) {
			int result;
			try {
				result = Module1.jni_helpers_JNIEnvHelper_UnregisterNatives(clazz);
				// Read before Remove so the list can still be reached for freeing.
				ArrayList holders = (ArrayList) JNIEnvHelper.classesImplemented[clazz.ToString()];
				JNIEnvHelper.classesImplemented.Remove(clazz.ToString());
				if (holders != null) {
					for (int index = 0; index < holders.Count; index++) {
						Marshal.FreeHGlobal(((JNIEnvHelper.PointerHolder) holders[index]).psig);
					}
				}
				JNIEnvHelper.ExceptionCheck();
			} catch (Exception ex) {
				throw new JVMException(ex.Message);
			}
			return result;
		}

		[SuppressUnmanagedCodeSecurity()]
		[Obsolete("Do not call this method. It will be removed in future.")]
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool isInitialized() {
			return Module1.jni_helpers_isInitialized();
		}

		[SuppressUnmanagedCodeSecurity()]
		[Obsolete("Do not call this method. It will be removed in future.")]
		public static unsafe void init(int env) {
			Module1.jni_helpers_JNIEnvHelper_init(env);
		}

		/// <summary>
		/// Holds one unmanaged signature pointer; the cast in UnregisterNatives throws if a list
		/// holds any other type.
		/// </summary>
		public class PointerHolder {
			public IntPtr psig;

			public PointerHolder() {
			}
		}
	}

	public class JComponentLock {
		/// <summary>
		/// Native lock object that Lock and Unlock forward to; the private constructor leaves it
		/// unset.
		/// </summary>
		unsafe private jni_helpers.JComponentLock* javaLockObject;

		private JComponentLock() {
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Lock() {
			return Module1.jni_helpers_JComponentLock_Lock(javaLockObject);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Unlock() {
			return Module1.jni_helpers_JComponentLock_UnLock(javaLockObject);
		}
	}
}
