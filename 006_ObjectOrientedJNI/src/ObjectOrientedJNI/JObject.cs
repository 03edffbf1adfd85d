using System;

namespace ObjectOrientedJNI
{
  /// <summary>
  /// The root class to wrap envelop jobject instead of having jobject numbers,
  /// that are allocated and deallocated automatically when the wrapping objects go out of scope.
  /// <seealso href="JClass.html#Inheritanse">JClass</seealso>
  /// </summary>
  public partial class JObject : System.IDisposable
  {
    /// <summary>
    /// The wrapped native object.
    /// </summary>
    unsafe private JObject_t* jobj;

    /// <summary>
    /// The copy constructor.
    /// </summary>
    /// <param name="o">The ObjectOrientedJNI.JObject.</param>
    public unsafe JObject(JObject o)
    {
      JObject_t* tmp = (JObject_t*)NativeMethods.@new((uint)sizeof(JObject_t));
      bool constructed = false;
      JObject_t* created;
      try
      {
        // A failed allocation leaves jobj null instead of throwing here.
        created = (tmp != null) ? NativeMethods.jni_helpers_JObject_Assign(tmp, o.jobj) : null;
        // Set only after Assign returns, so the finally block frees the raw allocation only when
        // Assign threw.
        constructed = true;
      }
      finally
      {
        if (!constructed)
          NativeMethods.delete(tmp);
      }
      // The field is written only after construction succeeded, so a throw leaves it unset.
      jobj = created;
    }

    /// <summary>
    /// The internal constructor is to be used only by descendants.
    /// </summary>
    /// <param name="o">The provided Java object pointer usually provided by the overridden wrapper.</param>
    internal unsafe JObject(_jobject* o)
    {
      JObject_t* tmp = (JObject_t*)NativeMethods.@new((uint)sizeof(JObject_t));
      bool constructed = false;
      JObject_t* created;
      try
      {
        created = (tmp != null) ? NativeMethods.jni_helpers_JObject_Assign(tmp, o) : null;
        constructed = true;
      }
      finally
      {
        if (!constructed)
          NativeMethods.delete(tmp);
      }
      jobj = created;
    }

    /// <summary>
    /// Constructs the wrapper from a Java object reference number.
    /// </summary>
    /// <param name="o">The Java object reference number.</param>
    public unsafe JObject(int o)
      : this((_jobject*)NativeMethods.Ref(o))
    { }

    // Avoid creation of mentionless JObjects.
    // But preserve the common base creator for the successors.
    // The being created wrapper changes its type by the following
    // Assign() call in the constructor body.
    /// <exclude/>
    protected unsafe JObject()
    {
      // Descendants fill jobj later through Init or Assign; until then every int conversion gives
      // 0.
      jobj = null;
    }

    /// <summary>
    /// Converts ObjectOrientedJNI.JObject to int.
    /// </summary>
    /// <param name="o">The ObjectOrientedJNI.JObject</param>
    /// <returns>The Java object reference number.</returns>
    public static unsafe implicit operator int(JObject o)
    {
      // Both a null wrapper and an empty wrapper convert to 0.
      if (o != null && o.jobj != null)
        return NativeMethods.jni_helpers_JObject_jobject_get_val(o.jobj);
      return 0;
    }

    /// <summary>
    /// Assigns the reference value from a source ObjectOrientedJNI.JObject.
    /// </summary>
    /// <param name="o">The  source ObjectOrientedJNI.JObject.</param>
    public unsafe void Assign(JObject o)
    {
      // A new native holder is allocated on every call; the previous one and its Java reference
      // are released once the new one is made.
      JObject_t* tmp = (JObject_t*)NativeMethods.@new((uint)sizeof(JObject_t));
      bool constructed = false;
      JObject_t* created;
      try
      {
        created = (tmp != null) ? NativeMethods.jni_helpers_JObject_Assign(tmp, o.jobj) : null;
        constructed = true;
      }
      finally
      {
        if (!constructed)
          NativeMethods.delete(tmp);
      }
      JObject_t* previous = jobj;
      jobj = created;
      if (previous != null)
      {
        NativeMethods.jni_helpers_JObject_Deallocate(previous);
        NativeMethods.delete(previous);
      }
    }

    /// <summary>
    /// Constructs the common base of the JObject with a new OOJNI object.
    /// </summary>
    /// <param name="o">The newly constructed OOJNI object to be assigned.</param>
    unsafe protected void Init(void* o)
    {
      // Takes the pointer as it is; ownership passes to this wrapper and it is not copied.
      jobj = (JObject_t*)o;
    }

    /// <summary>
    /// The Java class name, as Class.getName gives it: "[I" style for arrays.
    /// </summary>
    public string ClassName
    {
      get { return NativeMethods.jni_helpers_JObject_ClassName(this); }
    }

    /// <summary>
    /// Calls Java's toString.
    /// </summary>
    public string toString()
    {
      return NativeMethods.jni_helpers_JObject_toString(this);
    }

    /// <summary>
    /// Creates a new local reference to the object, which a native returns to Java.
    /// </summary>
    /// <returns>The local reference number.</returns>
    public int NewNativeRef()
    {
      return NativeMethods.jni_helpers_JObject_NewNativeRef(this);
    }

    ~JObject()
    {
      Dispose(false);
    }

    /// <summary>
    /// Releases the Java reference that this wrapper holds.
    /// </summary>
    /// <param name="disposing">'true' when called from <see cref="Dispose()"/>.</param>
    protected virtual unsafe void Dispose(bool disposing)
    {
      JObject_t* o = jobj;
      jobj = null;
      if (o != null)
      {
        NativeMethods.jni_helpers_JObject_Deallocate(o);
        NativeMethods.delete(o);
      }
    }

    /// <summary>
    /// Disposes all resources used by this  ObjectOrientedJNI.JObject.
    /// </summary>
    public void Dispose()
    {
      // Finalization is suppressed only after the virtual Dispose(true) returns.
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
