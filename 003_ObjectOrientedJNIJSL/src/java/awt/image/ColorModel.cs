/*
 * Holds the Java class name java/awt/image/ColorModel in a static JClass and otherwise inherits
 * everything from JObject; neither constructor adds logic.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.awt.image
{
	
	public class ColorModel : JObject
	{
		
		#region Class Declaration
		public static JClass clazz = new JClass("java/awt/image/ColorModel");
		#endregion
		
		#region Constructors
		public ColorModel() { }
		public ColorModel(JObject o) : base (o){ }
		#endregion
		
		#region Methods
		[JavaFlags(4227073)]
		public override String ToString()
		{
			// The string comes wholly from ObjectImpl.jloToString called with this object; nothing
			// is cached between calls.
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
