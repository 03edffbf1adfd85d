#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt.@event
{
/// <summary>
/// Generated for java.awt.event.MouseWheelEvent
/// </summary>

public class MouseWheelEvent : JObject
{
   public static JClass clazz; 

// default constructor
public MouseWheelEvent() {}

// copy constructor
public MouseWheelEvent(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
