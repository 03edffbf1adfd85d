#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt
{
/// <summary>
/// Generated for java.awt.Color
/// </summary>

public class Color : JObject
{
   public static JClass clazz; 

// default constructor
public Color() {}

// copy constructor
public Color(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
