#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt.@event
{
/// <summary>
/// Generated for java.awt.event.HierarchyListener
/// </summary>

public class HierarchyListener : JObject
{
   public static JClass clazz; 

// default constructor
public HierarchyListener() {}

// copy constructor
public HierarchyListener(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
