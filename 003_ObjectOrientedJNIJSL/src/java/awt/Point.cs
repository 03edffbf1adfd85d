/*
 * Pairs a C# type with the Java class java/awt/Point through the static clazz field; the type
 * holds no fields of its own beyond that shared handle.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.awt
{
	
	public class Point : JObject
	{
		
		#region Class Declaration
		public static JClass clazz = new JClass("java/awt/Point");
		#endregion
		
		#region Constructors
		public Point() { }
		public Point(JObject o) : base (o){ }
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
			// ObjectImpl.clone runs first and its return value is dropped; only the shallow copy
			// from base.MemberwiseClone reaches the caller.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		#endregion
	}
}
