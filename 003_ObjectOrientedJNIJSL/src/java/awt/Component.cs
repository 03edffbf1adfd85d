#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt
{
/// <summary>
/// Generated for java.awt.Component
/// </summary>

public class Component : JObject
{
   public static JClass clazz; 

// default constructor
public Component() {}

// copy constructor
public Component(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
