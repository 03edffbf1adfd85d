/*
 * Represents java/beans/PropertyChangeListener in C# as a JObject; the static clazz field keeps
 * the slash-separated Java name, and the remaining members only forward to the base class or
 * ObjectImpl.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.beans
{
	
	public class PropertyChangeListener : JObject
	{
		
		#region Class Declaration
		public static JClass clazz = new JClass("java/beans/PropertyChangeListener");
		#endregion
		
		#region Constructors
		public PropertyChangeListener() { }
		/// <summary>
		/// Passes its argument to JObject's constructor and does nothing else.
		/// </summary>
		public PropertyChangeListener(JObject o) : base (o){ }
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
