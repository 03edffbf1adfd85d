#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt.@event
{
/// <summary>
/// Generated for java.awt.event.MouseWheelListener
/// </summary>

public class MouseWheelListener : JObject
{
   public static JClass clazz; 

// default constructor
public MouseWheelListener() {}

// copy constructor
public MouseWheelListener(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
