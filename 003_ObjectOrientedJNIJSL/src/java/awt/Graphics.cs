#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt
{
/// <summary>
/// Generated for java.awt.Graphics
/// </summary>

public class Graphics : JObject
{
   public static JClass clazz; 

// default constructor
public Graphics() {}

// copy constructor
public Graphics(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
