/*
 * C# counterpart of java/awt/image/ImageProducer built on JObject: a shared JClass naming the Java
 * type, two pass-through constructors, and ToString and MemberwiseClone routed through ObjectImpl.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.awt.image
{
	
	public class ImageProducer : JObject
	{
		
		#region Class Declaration
		public static JClass clazz = new JClass("java/awt/image/ImageProducer");
		#endregion
		
		#region Constructors
		public ImageProducer() { }
		/// <summary>
		/// Nothing is stored here; the given JObject goes straight to the base constructor.
		/// </summary>
		public ImageProducer(JObject o) : base (o){ }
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
