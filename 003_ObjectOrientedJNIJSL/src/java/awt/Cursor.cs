#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt
{
/// <summary>
/// Generated for java.awt.Cursor
/// </summary>

public class Cursor : JObject
{
   public static JClass clazz; 

// default constructor
public Cursor() {}

// copy constructor
public Cursor(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
