#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt
{
/// <summary>
/// Generated for java.awt.AWTEvent
/// </summary>

public class AWTEvent : JObject
{
   public static JClass clazz; 

// default constructor
public AWTEvent() {}

// copy constructor
public AWTEvent(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
