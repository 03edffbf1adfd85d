#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt
{
/// <summary>
/// Generated for java.awt.Font
/// </summary>

public class Font : JObject
{
   public static JClass clazz; 

// default constructor
public Font() {}

// copy constructor
public Font(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
