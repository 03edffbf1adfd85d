/*
 * Represents java/lang/RuntimeException as a class derived from JObject, with the Java name in its
 * static clazz field and no members beyond its constructors and two overrides.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.lang
{
	
	public class RuntimeException : JObject
	{
		
		#region Class Declaration
		public static JClass clazz = new JClass("java/lang/RuntimeException");
		#endregion
		
		#region Constructors
		public RuntimeException() { }
		/// <summary>
		/// Forwards o to the base constructor; nothing else is set.
		/// </summary>
		public RuntimeException(JObject o) : base (o){ }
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
			return base.MemberwiseClone();
		}
		#endregion
	}
}
