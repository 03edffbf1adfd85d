namespace ObjectOrientedJNI
{
  /// <summary>
  /// Wraps a Java class reference.
  /// </summary>
  public class JClass : JObject
  {
    /// <summary>
    /// Constructs the class wrapper from a wrapped Java object.
    /// </summary>
    /// <param name="o">The ObjectOrientedJNI.JObject.</param>
    public JClass(JObject o)
      : base((int)o)
    { }

    /// <summary>
    /// The empty class wrapper constructor.
    /// </summary>
    public JClass()
    { }

    /// <summary>
    /// The cast lets the JObject base hold the class reference, since a jclass is a kind of
    /// jobject.
    /// </summary>
    internal unsafe JClass(_jclass* o)
      : base((_jobject*)o)
    { }

    /// <summary>
    /// Converts ObjectOrientedJNI.JClass to int.
    /// </summary>
    /// <param name="o">The ObjectOrientedJNI.JClass</param>
    /// <returns>The Java class reference number.</returns>
    public static implicit operator int(JClass o)
    {
      // The cast to JObject uses the base conversion, so a null JClass gives 0.
      return (int)(JObject)o;
    }
  }
}
