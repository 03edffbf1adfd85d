/*
 * C# wrapper type for Java JNIHelloWord objects, whose class handle is looked up once when first
 * used.
 */
using ObjectOrientedJNI;

namespace ObjectOrientedJNI_CS
{
	public class JNIHelloWord : JObject
	{
		public static JClass clazz = null;
		
		static JNIHelloWord ()
		{
			clazz = JNIEnvHelper.FindClass("JNIHelloWord");
		}
		public JNIHelloWord() 
		{
			
		}

		public JNIHelloWord(JObject o) : base(o)
		{
			
		}
		
	}
}
