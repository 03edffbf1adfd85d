/*
 * Maps java/util/Locale to a JObject subclass with a static JClass holding the slash-separated
 * name and two constructors that only reach the base.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.util
{
	
	public class Locale : JObject
	{
		
		#region Class Declaration
		public static JClass clazz = new JClass("java/util/Locale");
		#endregion
		
		#region Constructors
		public Locale() { }
		public Locale(JObject o) : base (o){ }
		#endregion
		
		#region Methods
		[JavaFlags(4227073)]
		public override String ToString()
		{
			// Delegates to ObjectImpl.jloToString; no locale data is read here.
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
