#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt.@event
{
/// <summary>
/// Generated for java.awt.event.MouseListener
/// </summary>

public class MouseListener : JObject
{
   public static JClass clazz; 

// default constructor
public MouseListener() {}

// copy constructor
public MouseListener(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
