/*
 * A JObject subclass standing for java/awt/peer/ComponentPeer, with that name in its static clazz
 * field and construction left entirely to the base class.
 */
using System;
using ObjectOrientedJNI;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang.reflect;
namespace ObjectOrientedJNI_JSL.java.awt.peer
{
	
	public class ComponentPeer : JObject
	{
		
		#region Class Declaration
		public static JClass clazz = new JClass("java/awt/peer/ComponentPeer");
		#endregion
		
		#region Constructors
		public ComponentPeer() { }
		public ComponentPeer(JObject o) : base (o){ }
		#endregion
		
		#region Methods
		[JavaFlags(4227073)]
		public override String ToString()
		{
			// Produces the text via ObjectImpl.jloToString, since this class has no fields of its
			// own to format.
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
