/*
 * Gives java/awt/im/InputContext a JObject-based C# type; the nested Java package path appears
 * both in the clazz string and in the namespace.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.awt.im
{

	public class InputContext : JObject
	{

		#region Class Declaration
		public static JClass clazz = new JClass("java/awt/im/InputContext");
		#endregion

		#region Constructors
		public InputContext()
		{
		}
		/// <summary>
		/// Forwards the JObject argument unchanged to the base constructor; the parameterless form
		/// leaves initialisation to JObject's default constructor.
		/// </summary>
		public InputContext(JObject o)
			: base(o)
		{
		}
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
