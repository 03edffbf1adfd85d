#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt
{
/// <summary>
/// Generated for java.awt.Image
/// </summary>

public class Image : JObject
{
   public static JClass clazz; 

// default constructor
public Image() {}

// copy constructor
public Image(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
