namespace ObjectOrientedJNI
{
  /// <summary>
  /// Wraps a Java string.
  /// </summary>
  public partial class JString : JObject
  {
    /// <summary>
    /// Constructs the string wrapper from a wrapped Java object.
    /// </summary>
    /// <param name="o">The ObjectOrientedJNI.JObject.</param>
    public JString(JObject o)
      : base((int)o)
    { }

    /// <summary>
    /// The empty string wrapper constructor.
    /// </summary>
    public JString()
    { }

    /// <summary>
    /// The cast lets the JObject base hold the string reference, since a jstring is a kind of
    /// jobject.
    /// </summary>
    internal unsafe JString(_jstring* o)
      : base((_jobject*)o)
    { }

    /// <summary>
    /// Constructs the Java string from a .Net string.
    /// </summary>
    /// <param name="s">The .Net string.</param>
    public unsafe JString(string s)
    {
      Init(NativeMethods.jni_helpers_JString_New(s));
    }

    /// <summary>
    /// Converts the Java string to a .Net string.
    /// </summary>
    /// <param name="s">The ObjectOrientedJNI.JString.</param>
    /// <returns>The .Net string, null for a Java null.</returns>
    public static explicit operator string(JString s)
    {
      return NativeMethods.jni_helpers_JString_ToString(s);
    }

    /// <summary>
    /// Constructs the string wrapper from a wrapped Java object.
    /// </summary>
    /// <param name="o">The ObjectOrientedJNI.JObject.</param>
    /// <returns>A new ObjectOrientedJNI.JString.</returns>
    public static JString FromJObject(JObject o)
    {
      // The result shares the reference value of o through the int conversion; o stays usable and
      // still needs its own Dispose.
      return new JString(o);
    }

    /// <summary>
    /// Constructs the Java string from a .Net string.
    /// </summary>
    /// <param name="s">The .Net string.</param>
    /// <returns>A new ObjectOrientedJNI.JString.</returns>
    public static implicit operator JString(string s)
    {
      // A new Java string is created on every conversion; each result must be disposed separately.
      return new JString(s);
    }
  }
}
