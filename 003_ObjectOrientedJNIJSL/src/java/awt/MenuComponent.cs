/*
 * A JObject subclass standing in for java/awt/MenuComponent; its static clazz field names that
 * Java class in slash form, and both constructors defer entirely to JObject.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.awt
{
	
	public class MenuComponent : JObject
	{
		
		#region Class Declaration
		public static JClass clazz = new JClass("java/awt/MenuComponent");
		#endregion
		
		#region Constructors
		public MenuComponent() { }
		public MenuComponent(JObject o) : base (o){ }
		#endregion
		
		#region Methods
		[JavaFlags(4227073)]
		public override String ToString()
		{
			// Text comes from ObjectImpl.jloToString, so the result is whatever that helper
			// produces for this object.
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
