/*
 * Declares a C# type for java/awt/Window that carries the slash-form class name in a shared static
 * JClass and inherits all per-object state from JObject.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.awt
{
	
	public class Window : JObject
	{
		
		#region Class Declaration
		public static JClass clazz = new JClass("java/awt/Window");
		#endregion
		
		#region Constructors
		public Window() { }
		public Window(JObject o) : base (o){ }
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
			// Two steps: ObjectImpl.clone(this), whose result is ignored, then the inherited
			// shallow copy, which is what the caller receives.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		#endregion
	}
}
