/*
 * Calls getHeight and getWidth on a wrapped Java Canvas through JNI, and WPFControl uses them to
 * size its hosted window. Each method ID is cached in a static field after the first lookup.
 */
using ObjectOrientedJNI;
namespace ObjectOrientedJNIInterop.java.awt
{
	public class CanvasJNIProxy : Canvas
	{
		private static int getHeight_ID = 0;
		private static int getWidth_ID = 0;
		public CanvasJNIProxy(JObject o) : base(o)
		{
		}
		public int getHeight()
		{
			// Zero marks an ID not yet looked up; the ID is taken from the Canvas class, so every
			// instance shares it.
			if (getHeight_ID == 0)
			{
				getHeight_ID = JNIEnvHelper.GetMethodID(clazz, "getHeight", "()I");
			}
			return JNIEnvHelper.CallIntMethod(this, getHeight_ID);
		}
		public int getWidth()
		{
			if (getWidth_ID == 0)
			{
				getWidth_ID = JNIEnvHelper.GetMethodID(clazz, "getWidth", "()I");
			}
			return JNIEnvHelper.CallIntMethod(this, getWidth_ID);
		}
	}
}
