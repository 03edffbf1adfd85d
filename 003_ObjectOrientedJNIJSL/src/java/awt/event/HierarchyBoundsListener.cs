#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt.@event
{
/// <summary>
/// Generated for java.awt.event.HierarchyBoundsListener
/// </summary>

public class HierarchyBoundsListener : JObject
{
   public static JClass clazz; 

// default constructor
public HierarchyBoundsListener() {}

// copy constructor
public HierarchyBoundsListener(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
