#if _NETGENERATED_JAVA_

using ObjectOrientedJNI;
/// <summary>
/// Generated for FrameWindow
/// </summary>

using System;

namespace ObjectOrientedJNI_JSL
{
public class FrameWindowJNINatives
{
	public static int Java_FrameWindow_create(int env, int obj)
	{
		try
		{
			return new FrameWindowJNINImpl(new JObject(obj)).create();
		}
		catch(Exception)
		{
			JNIEnvHelper.ThrowNew("Exception in Native Code");
		}

		return default(int);
	}

	public static void Java_FrameWindow_dispose(int env, int obj, int p0)
	{
		try
		{
			new FrameWindowJNINImpl(new JObject(obj)).dispose(p0);
		}
		catch(Exception)
		{
			JNIEnvHelper.ThrowNew("Exception in Native Code");
		}
	}

}
}

#endif // _NETGENERATED_JAVA_
