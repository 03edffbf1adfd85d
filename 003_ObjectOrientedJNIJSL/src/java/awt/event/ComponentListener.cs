#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt.@event
{
/// <summary>
/// Generated for java.awt.event.ComponentListener
/// </summary>

public class ComponentListener : JObject
{
   public static JClass clazz; 

// default constructor
public ComponentListener() {}

// copy constructor
public ComponentListener(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
