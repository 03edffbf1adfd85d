#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt.dnd
{
/// <summary>
/// Generated for java.awt.dnd.DropTarget
/// </summary>

public class DropTarget : JObject
{
   public static JClass clazz; 

// default constructor
public DropTarget() {}

// copy constructor
public DropTarget(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
