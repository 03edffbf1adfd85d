/*
 * Abstract base that fixes the instance overload signatures the native entry points invoke;
 * JNIHelloWordJNINImpl supplies the bodies.
 */
using System;
using ObjectOrientedJNI;

namespace ObjectOrientedJNI_CS
{
	public abstract class JNIHelloWordJNIProxy : JNIHelloWord
	{

		public JNIHelloWordJNIProxy(JObject o) : base(o)
		{
			
		}	


		public abstract void PrintMessage();
	 	public  abstract int PrintMessage(int p0);
		public  abstract JObject PrintMessage(JObject p0, Int32 p1);
		public  abstract JObject PrintMessage(JObject p0, Int64 p1);

	}
}
