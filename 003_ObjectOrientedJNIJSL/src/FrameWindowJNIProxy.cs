#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
/// <summary>
/// Generated for FrameWindow
/// </summary>

namespace ObjectOrientedJNI_JSL
{
public abstract class FrameWindowJNIProxy : FrameWindow
{
	public FrameWindowJNIProxy(JObject o) : base(o)
	{
	}
    public abstract int create();
    public abstract void dispose(int p0);
}
}

#endif // _NETGENERATED_JAVA_
