/*
 * Stands for java/awt/im/InputMethodRequests as a JObject subclass whose only data is the static
 * JClass built from that name, shared by every instance.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.awt.im
{

	public class InputMethodRequests : JObject
	{

		#region Class Declaration
		public static JClass clazz = new JClass("java/awt/im/InputMethodRequests");
		#endregion

		#region Constructors
		public InputMethodRequests()
		{
		}
		public InputMethodRequests(JObject o)
			: base(o)
		{
		}
		#endregion

		#region Methods
		[JavaFlags(4227073)]
		public override String ToString()
		{
			// ToString is routed to ObjectImpl.jloToString so all these types produce their text
			// the same way.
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
