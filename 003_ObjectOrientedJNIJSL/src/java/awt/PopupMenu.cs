/*
 * Names java/awt/PopupMenu in a static JClass and otherwise behaves as a plain JObject, with
 * construction passed to the base class unchanged.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.awt
{
	
	public class PopupMenu : JObject
	{
		
		#region Class Declaration
		public static JClass clazz = new JClass("java/awt/PopupMenu");
		#endregion
		
		#region Constructors
		public PopupMenu() { }
		public PopupMenu(JObject o) : base (o){ }
		#endregion
		
		#region Methods
		[JavaFlags(4227073)]
		public override String ToString()
		{
			// Text for this type goes through ObjectImpl.jloToString, the same helper used by
			// every other type in these files.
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
