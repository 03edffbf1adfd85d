#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt.@event
{
/// <summary>
/// Generated for java.awt.event.MouseMotionListener
/// </summary>

public class MouseMotionListener : JObject
{
   public static JClass clazz; 

// default constructor
public MouseMotionListener() {}

// copy constructor
public MouseMotionListener(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
