#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt.@event
{
/// <summary>
/// Generated for java.awt.event.InputMethodListener
/// </summary>

public class InputMethodListener : JObject
{
   public static JClass clazz; 

// default constructor
public InputMethodListener() {}

// copy constructor
public InputMethodListener(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
