/*
 * Managed wrapper for a Java object; its JNI class is found once, in the static constructor, and
 * kept in clazz.
 */
using ObjectOrientedJNI;
namespace ObjectOrientedJNIInterop.com.oojni
{
	public class WPFContainer : JObject
	{
		static public JClass clazz;
		static WPFContainer()
		{
			clazz = JNIEnvHelper.FindClass("com/oojni/WPFContainer");
		}
		public WPFContainer()
		{
		}
		public WPFContainer(JObject o): base(o)
		{
		}
	}
}
