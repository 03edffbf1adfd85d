/*
 * Provides a JObject subclass for java/awt/image/ImageObserver, with the Java name kept once in
 * the static clazz field and read by no instance member of this class.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.awt.image
{
	
	public class ImageObserver : JObject
	{
		
		#region Class Declaration
		public static JClass clazz = new JClass("java/awt/image/ImageObserver");
		#endregion
		
		#region Constructors
		public ImageObserver() { }
		public ImageObserver(JObject o) : base (o){ }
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
			// A failing ObjectImpl.clone call ends the method before any copy is made.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		#endregion
	}
}
