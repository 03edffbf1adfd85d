#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt
{
/// <summary>
/// Generated for java.awt.Event
/// </summary>

public class Event : JObject
{
   public static JClass clazz; 

// default constructor
public Event() {}

// copy constructor
public Event(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
