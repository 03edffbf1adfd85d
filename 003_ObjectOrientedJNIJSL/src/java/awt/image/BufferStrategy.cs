/*
 * A C# JObject type bound to java/awt/image/BufferStrategy through its static clazz field; it adds
 * no behaviour beyond the constructors and the two overrides that delegate to ObjectImpl.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.awt.image
{

	public class BufferStrategy : JObject
	{

		#region Class Declaration
		public static JClass clazz = new JClass("java/awt/image/BufferStrategy");
        #endregion

		#region Constructors
		public BufferStrategy()
		{
		}
		public BufferStrategy(JObject o)
			: base(o)
		{
		}
        #endregion
		#region Methods
		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override Object MemberwiseClone()
		{
			// ObjectImpl.clone is invoked and its return value discarded before
			// base.MemberwiseClone makes the copy that is returned.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
        #endregion
	}
}
