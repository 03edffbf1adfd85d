/*
 * Gives java/util/Vector a C# JObject counterpart; the static JClass carries the Java name, and
 * instances hold no elements or other fields.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.util
{
	
	public class Vector : JObject
	{
		
		#region Class Declaration
		public static JClass clazz = new JClass("java/util/Vector");
		#endregion
		
		#region Constructors
		public Vector() { }
		public Vector(JObject o) : base (o){ }
		#endregion
		
		#region Methods
		[JavaFlags(4227073)]
		public override String ToString()
		{
			// The result is whatever ObjectImpl.jloToString returns for this object.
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
