/*
 * Managed wrapper for java.awt.Canvas; its JNI class is looked up once, in the static constructor.
 */
using ObjectOrientedJNI;
namespace ObjectOrientedJNIInterop.java.awt
{
	public class Canvas : JObject
	{
		static public JClass clazz;
		static Canvas()
		{
			clazz = JNIEnvHelper.FindClass("java/awt/Canvas");
		}
		public Canvas()
		{
		}
		public Canvas(JObject o): base(o)
		{
		}
	}
}
