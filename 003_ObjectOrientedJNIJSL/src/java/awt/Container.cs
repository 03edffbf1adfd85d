#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt
{
/// <summary>
/// Generated for java.awt.Container
/// </summary>

public class Container : JObject
{
   public static JClass clazz; 

// default constructor
public Container() {}

// copy constructor
public Container(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
