/*
 * Ties the C# type VolatileImage to the Java class java/awt/image/VolatileImage via a static
 * JClass; instances carry no fields of their own.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.awt.image
{
	
	public class VolatileImage : JObject
	{
		
		#region Class Declaration
		public static JClass clazz = new JClass("java/awt/image/VolatileImage");
		#endregion
		
		#region Constructors
		public VolatileImage() { }
		public VolatileImage(JObject o) : base (o){ }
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
			// ObjectImpl.clone runs first; if it throws, base.MemberwiseClone is skipped and
			// nothing is returned.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		#endregion
	}
}
