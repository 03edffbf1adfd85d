/*
 * Gives the Java class java/io/PrintStream a C# JObject type; its static JClass is created once
 * from that name, and instances add no state.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.io
{
	
	public class PrintStream : JObject
	{
		
		#region Class Declaration
		public static JClass clazz = new JClass("java/io/PrintStream");
        #endregion
		
		#region Constructors
		public PrintStream() { }
		public PrintStream(JObject o) : base (o){ }
		#endregion
		
		#region Methods
		[JavaFlags(4227073)]
		public override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			// Returns the base shallow copy after calling ObjectImpl.clone, whose result is not
			// used.
			return base.MemberwiseClone();
		}
		#endregion
	}
}
