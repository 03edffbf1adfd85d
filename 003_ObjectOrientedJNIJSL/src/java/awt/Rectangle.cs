/*
 * Maps the Java class java/awt/Rectangle to a C# JObject subclass; the class name is held once in
 * the static clazz field, set by its field initialiser.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.awt
{
	
	public class Rectangle : JObject
	{
		
		#region Class Declaration
		public static JClass clazz = new JClass("java/awt/Rectangle");
		#endregion
		
		#region Constructors
		public Rectangle() { }
		public Rectangle(JObject o) : base (o){ }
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
			// The helper call comes before the copy, so a failure there prevents the copy.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		#endregion
	}
}
