/*
 * JObject subclass for java/io/PrintWriter whose static clazz names the Java class; it matches
 * PrintStream member for member, differing only in that name.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.io
{
	
	public class PrintWriter : JObject
	{
		
		#region Class Declaration
		public static JClass clazz = new JClass("java/io/PrintWriter");
		#endregion
		
		#region Constructors
		public PrintWriter() { }
		public PrintWriter(JObject o) : base (o){ }
		#endregion
		
		#region Methods
		[JavaFlags(4227073)]
		public override String ToString()
		{
			// Text is taken from ObjectImpl.jloToString for this instance, with nothing added.
			return ObjectImpl.jloToString(this);
		}
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		#endregion
	}
}
