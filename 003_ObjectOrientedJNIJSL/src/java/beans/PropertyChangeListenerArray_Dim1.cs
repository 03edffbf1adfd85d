/*
 * An array type derived from JObjectArray rather than JObject, paired by name with
 * PropertyChangeListener; unlike the element types it declares no static JClass field.
 */
using System;
using ObjectOrientedJNI;
using ObjectOrientedJNI.PrimitiveArrays;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.beans
{
	
	public class PropertyChangeListenerArray_Dim1 : JObjectArray
	{
		
		#region Class Declaration
		public PropertyChangeListenerArray_Dim1() { }
		/// <summary>
		/// The JObject passed in goes to the JObjectArray constructor unchanged.
		/// </summary>
		public PropertyChangeListenerArray_Dim1(JObject o) : base (o){ }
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
