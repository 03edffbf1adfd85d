#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt
{
/// <summary>
/// Generated for java.awt.BufferCapabilities
/// </summary>

public class BufferCapabilities : JObject
{
   public static JClass clazz; 

// default constructor
public BufferCapabilities() {}

// copy constructor
public BufferCapabilities(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
