#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
/// <summary>
/// Generated for FrameWindow
/// </summary>
using java.awt;

namespace ObjectOrientedJNI_JSL
{
public class FrameWindowJNINImpl : FrameWindowJNIProxy
{
	public FrameWindowJNINImpl(JObject o) : base(o)
	{
	}

	public override int create()
	{
                 MyEmbeddedFrame myEmbeddedFrame = new MyEmbeddedFrame(this);

                 GlobalReference gRef = new GlobalReference(myEmbeddedFrame, true);                 
                 return gRef.Reference.ToInt32();
	}
	public override void dispose(int peer)
	{
            MyEmbeddedFrame myEmbeddedFrame = (MyEmbeddedFrame) new GlobalReference(new global::java.lang.Integer(peer), false).Object;
            myEmbeddedFrame.Dispose();
	}

}
}

#endif // _NETGENERATED_JAVA_
