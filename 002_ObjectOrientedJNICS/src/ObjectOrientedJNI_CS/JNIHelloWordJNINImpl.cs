/*
 * Supplies the C# bodies behind the Java native methods: instance overloads override the proxy's
 * abstract ones, while static overloads are called directly by the native entry points.
 */
using System;
using ObjectOrientedJNI;

namespace ObjectOrientedJNI_CS
{
	public class JNIHelloWordJNINImpl : JNIHelloWordJNIProxy
	{

		public JNIHelloWordJNINImpl(JObject o) : base(o)
		{
			
		}	

		public override void PrintMessage()
		{
Console.WriteLine("CSharp-PrintMessage");
		
		}

	 	/// <summary>
	 	/// Echoes its argument, so 5 passed from Java returns 5.
	 	/// </summary>
	 	public override int PrintMessage(int p0)
	 	{
		 	return p0;
	 	}

		public override JObject PrintMessage(JObject p0, int p1)
		{
			return new JString(p0);
		}

		public override JObject PrintMessage(JObject p0, Int64 p1)
		{
			return new JString(p0);
		}

		public static JObject PrintMessageStatic()
		{
			return new JString("CSharp-PrintMessageStatic");
		}

		public static void PrintMessageStatic(int p0)
		{
			Console.WriteLine("CSharp-PrintMessageStatic(int)");
		}

		/// <summary>
		/// Prints the Java string and returns the fixed value 110.
		/// </summary>
		public static int PrintMessageStatic(JString p0)
		{
			Console.WriteLine((string)p0);
			return 110;
		}


	}
}
