/*
 * Represents java/awt/PointerInfo on the C# side as a JObject with a single shared JClass and no
 * members besides the two constructors and two overrides.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.awt
{
	
	public class PointerInfo : JObject
	{
		
		#region Class Declaration
		public static JClass clazz = new JClass("java/awt/PointerInfo");
		#endregion
		
		#region Constructors
		public PointerInfo() { }
		public PointerInfo(JObject o) : base (o){ }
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
			// If ObjectImpl.clone throws, base.MemberwiseClone is never reached and no copy is
			// returned.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		#endregion
	}
}
