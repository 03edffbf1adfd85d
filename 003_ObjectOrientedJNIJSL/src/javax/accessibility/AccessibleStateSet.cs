#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.javax.accessibility
{
/// <summary>
/// Generated for javax.accessibility.AccessibleStateSet
/// </summary>

public class AccessibleStateSet : JObject
{
   public static JClass clazz; 

// default constructor
public AccessibleStateSet() {}

// copy constructor
public AccessibleStateSet(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
