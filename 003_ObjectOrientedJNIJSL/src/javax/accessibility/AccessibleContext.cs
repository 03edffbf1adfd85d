#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.javax.accessibility
{
/// <summary>
/// Generated for javax.accessibility.AccessibleContext
/// </summary>

public class AccessibleContext : JObject
{
   public static JClass clazz; 

// default constructor
public AccessibleContext() {}

// copy constructor
public AccessibleContext(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
