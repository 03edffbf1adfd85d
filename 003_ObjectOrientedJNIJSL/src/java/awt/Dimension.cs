#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt
{
/// <summary>
/// Generated for java.awt.Dimension
/// </summary>

public class Dimension : JObject
{
   public static JClass clazz; 

// default constructor
public Dimension() {}

// copy constructor
public Dimension(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
