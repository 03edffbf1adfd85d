using System;

namespace ObjectOrientedJNI.PrimitiveArrays
{
	/// <summary>
	/// Enum that represents the internal type of a java array.
	/// NOTE: *JString is not a Java primitive array*. We 
	/// include it here as part of the enum to set the
	/// array type to string, whuch is essential to later
	/// know what string is expanded into: this is because java
	/// strings can hold multiple values.
	/// </summary>
	public enum JArrayType : int
	{
		/// <summary>
		/// For arrays of strings.
		/// </summary>
		_JString = 10,
		/// <summary>
		/// Short int
		/// </summary>
		_JShort = 9,
		/// <summary>
		/// Long.
		/// </summary>
		_JLong = 8,
		/// <summary>
		/// Int.
		/// </summary>
		_JInt = 7,
		/// <summary>
		/// Float.
		/// </summary>
		_JFloat = 6,
		/// <summary>
		/// Double.
		/// </summary>
		_JDouble = 5,
		/// <summary>
		/// Char.
		/// </summary>
		_JChar = 4,
		/// <summary>
		/// Byte.
		/// </summary>
		_JByte = 3,
		/// <summary>
		/// Boolean.
		/// </summary>
		_JBoolean = 2,
		/// <summary>
		/// Java object.
		/// </summary>
		_JObject = 1,
		/// <summary>
		/// Unknown type
		/// </summary>
		_JUnknown = 0
	}
}
