#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt
{
/// <summary>
/// Generated for java.awt.GraphicsConfiguration
/// </summary>

public class GraphicsConfiguration : JObject
{
   public static JClass clazz; 

// default constructor
public GraphicsConfiguration() {}

// copy constructor
public GraphicsConfiguration(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
