/*
 * JObject subclass named after java/util/Set, the name kept in a static JClass, with no members
 * beyond its constructors and the ToString and MemberwiseClone overrides.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.util
{
	
	public class Set : JObject
	{
		
		#region Class Declaration
		public static JClass clazz = new JClass("java/util/Set");
		#endregion
		
		#region Constructors
		public Set() { }
		/// <summary>
		/// Hands the JObject to the base constructor unchanged.
		/// </summary>
		public Set(JObject o) : base (o){ }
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
