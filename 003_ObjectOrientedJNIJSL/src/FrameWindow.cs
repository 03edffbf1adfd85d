#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;

namespace ObjectOrientedJNI_JSL
{
/// <summary>
/// Generated for FrameWindow
/// </summary>

public class FrameWindow : JObject
{
   public static JClass clazz; 

// default constructor
public FrameWindow() {}

// copy constructor
public FrameWindow(JObject o) : base(o) {}
} 
}
#endif // _NETGENERATED_JAVA_
