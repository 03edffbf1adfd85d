/*
 * Managed wrapper for a Java object; its JNI class is looked up once, in the static constructor,
 * and kept in clazz.
 */
using ObjectOrientedJNI;
namespace ObjectOrientedJNIInterop.com.oojni
{
	public class CalendarContainer : JObject
	{
		static public JClass clazz;
		static CalendarContainer()
		{
			clazz = JNIEnvHelper.FindClass("com/oojni/CalendarContainer");
		}
		public CalendarContainer()
		{
		}
		public CalendarContainer(JObject o): base(o)
		{
		}
	}
}
