#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt
{
/// <summary>
/// Generated for java.awt.ComponentOrientation
/// </summary>

public class ComponentOrientation : JObject
{
   public static JClass clazz; 

// default constructor
public ComponentOrientation() {}

// copy constructor
public ComponentOrientation(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
