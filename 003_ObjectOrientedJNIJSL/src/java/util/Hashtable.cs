/*
 * C# JObject type for java/util/Hashtable; it stores no entries itself, only the shared static
 * JClass naming the Java class.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.util
{
	
	public class Hashtable : JObject
	{
		
		#region Class Declaration
		public static JClass clazz = new JClass("java/util/Hashtable");
		#endregion
		
		#region Constructors
		public Hashtable() { }
		public Hashtable(JObject o) : base (o){ }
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
			// ObjectImpl.clone is called and its result ignored; the caller gets
			// base.MemberwiseClone's shallow copy.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		#endregion
	}
}
