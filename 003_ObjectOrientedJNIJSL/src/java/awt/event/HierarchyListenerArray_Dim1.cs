#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
using ObjectOrientedJNI.Annotations;


namespace ObjectOrientedJNI_JSL.java.awt.@event
{
/// <summary>
/// Generated for java.awt.event.HierarchyListener[]
/// </summary>

public class HierarchyListenerArray_Dim1 : ObjectOrientedJNI.PrimitiveArrays.JObjectArray
{

// default constructor
public HierarchyListenerArray_Dim1() {}

// copy constructor
public HierarchyListenerArray_Dim1(JObject o) : base(o) {}

} // end of class
}
#endif // _NETGENERATED_JAVA_
