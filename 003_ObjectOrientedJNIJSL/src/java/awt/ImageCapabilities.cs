/*
 * Gives the Java type java/awt/ImageCapabilities a C# counterpart derived from JObject, with one
 * static JClass built from that slash-separated name and shared by all instances.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.awt
{

	public class ImageCapabilities : JObject
	{

		#region Class Declaration
		public static JClass clazz = new JClass("java/awt/ImageCapabilities");
		#endregion

		#region Constructors
		public ImageCapabilities()
		{
		}
		/// <summary>
		/// The JObject overload hands its argument to the base constructor and adds nothing, so all
		/// state lives in the base part.
		/// </summary>
		public ImageCapabilities(JObject o)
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
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		#endregion
	}
}
