#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt
{
/// <summary>
/// Generated for java.awt.FontMetrics
/// </summary>

public class FontMetrics : JObject
{
   public static JClass clazz; 

// default constructor
public FontMetrics() {}

// copy constructor
public FontMetrics(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
