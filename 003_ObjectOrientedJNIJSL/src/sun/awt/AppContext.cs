/*
 * Names the Java class sun/awt/AppContext in a static JClass on a JObject subclass, the only type
 * here from the sun package.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.sun.awt
{
	
	public class AppContext : JObject
	{
		
		#region Class Declaration
		public static JClass clazz = new JClass("sun/awt/AppContext");
        #endregion
		
		#region Constructors
		public AppContext() { }
		/// <summary>
		/// Forwards the JObject argument to the base; the empty constructor uses JObject's
		/// parameterless one.
		/// </summary>
		public AppContext(JObject o) : base (o){ }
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
