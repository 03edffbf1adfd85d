namespace ObjectOrientedJNI
{
  using System.Runtime;

  /// <summary>
  ///  Wraps Java weak reference.
  /// </summary>
  public sealed partial class JWeakReference : JObject
  {
    /// <remarks>
    /// The wrapped native weak reference.
    /// </remarks>
    unsafe private _jobject *wr;

    /// <summary>
    /// The empty weak reference constructor.
    /// </summary>
    public unsafe JWeakReference()
      : base(0)
    {
      // The base is built with reference value 0, so only wr carries the weak reference.
      wr = null;
    }

    /// <remarks>
    /// Assisting constructor.
    /// Do not use this.
    /// </remarks>
    /// <param name="wr">Java weak reference.</param>
    internal unsafe JWeakReference(_jobject *wr)
      : base(0)
    {
      this.wr = wr;
    }

    /// <summary>
    /// Constructs a weak reference to the object; its number is the weak reference's.
    /// </summary>
    /// <param name="o">The object to refer to.</param>
    public unsafe JWeakReference(JObject o)
      : base(0)
    {
      wr = (_jobject*)NativeMethods.jni_helpers_NewWeakGlobalRef(o);
    }

    private unsafe void ReleaseNative()
    {
      NativeMethods.jni_helpers_DeleteWeakGlobalRef((int)wr);
      wr = null;
    }

    /// <summary>
    /// Dereferences the weak reference.
    /// </summary>
    /// <returns>Returns the source object from the weak reference.</returns>
    public static unsafe implicit operator int(JWeakReference o)
    {
      // A null wrapper throws here. The value is the weak reference itself; dereferencing is left
      // to Java.
      return (int)o.wr;
    }

    /// <summary>
    /// Constructs the weak reference from the .Net wrapping object.
    /// </summary>
    /// <param name="o">.Net object which reference will be wrapped into the new weak reference object.</param>
    /// <returns>Return a new obbject.</returns>
    public static JWeakReference FromJObject(JObject o)
    {
      // An existing JWeakReference is returned as it is; any other object gets a new weak wrapper.
      return (o.GetType() != typeof(JWeakReference)) ?
        new JWeakReference(o) :
        (JWeakReference)o;
    }

    #region Destructor

    /// <summary>
    /// Destructor.
    /// </summary>
    protected sealed override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // The finally block makes the base release run even when the weak reference release
        // throws.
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

    #endregion // Destructor
  }
}
