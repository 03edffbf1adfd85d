#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt.@event
{
/// <summary>
/// Generated for java.awt.event.KeyListener
/// </summary>

public class KeyListener : JObject
{
   public static JClass clazz; 

// default constructor
public KeyListener() {}

// copy constructor
public KeyListener(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
