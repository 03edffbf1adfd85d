/*
 * A minimal JObject subclass for java/awt/Toolkit: one static JClass, a parameterless constructor,
 * one that forwards a JObject to the base, plus ToString and MemberwiseClone overrides.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.awt
{
	
	public class Toolkit : JObject
	{
		
		#region Class Declaration
		public static JClass clazz = new JClass("java/awt/Toolkit");
		#endregion
		
		#region Constructors
		public Toolkit() { }
		public Toolkit(JObject o) : base (o){ }
		#endregion
		
		#region Methods
		[JavaFlags(4227073)]
		public override String ToString()
		{
			// Returns exactly what ObjectImpl.jloToString yields for this instance, with no
			// formatting added here.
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
