#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt.@event
{
/// <summary>
/// Generated for java.awt.event.FocusListener
/// </summary>

public class FocusListener : JObject
{
   public static JClass clazz; 

// default constructor
public FocusListener() {}

// copy constructor
public FocusListener(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
