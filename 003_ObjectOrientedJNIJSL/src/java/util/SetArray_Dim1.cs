/*
 * Array type on JObjectArray, named after Set; like the other array types here it has no static
 * JClass and both constructors defer to the base.
 */
using System;
using ObjectOrientedJNI;
using ObjectOrientedJNI.PrimitiveArrays;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.util
{
	
	public class SetArray_Dim1 : JObjectArray
	{
		
		#region Class Declaration
		public SetArray_Dim1() { }
		public SetArray_Dim1(JObject o) : base (o){ }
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
			// If ObjectImpl.clone throws, no copy is made.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		#endregion
	}
}
