namespace ObjectOrientedJNI.PrimitiveArrays
{
	/// <summary>
	/// Class that represents an array of bytes.
	/// </summary>
	public partial class JByteArray : JArray
	{
		#region Conversion Operators
		/// <summary>
		/// Implements operator implicit cast to int. It unboxes a JByteArray
		/// returning the object pointer value.
		/// </summary>
		/// <param name="o">JByteArray to unbox.</param>
		/// <returns>The object pointer value.</returns>
		public static implicit operator int(JByteArray o)
		{
			// Gives back the raw JNI handle; the value is valid only while this wrapper holds its
			// reference.
			return (int)(JObject)o;
		}

		/// <summary>
		/// Upcasts a JByteArray to a new object of its base class.
		/// </summary>
		/// <param name="o">JByteArray to upcast.</param>
		/// <returns>The JObject base object.</returns>
		public static JObject ToJObject(JByteArray o)
		{
			// The new JObject wraps the same handle value, so the Java array is shared, not
			// copied.
			return new JObject((int)(JObject)o);
		}

		/// <summary>
		/// Downcasts a JObject to a JByteArray object.
		/// </summary>
		/// <param name="o">JObject base object to downcast.</param>
		/// <returns>A JByteArray derived object.</returns>
		public static new JByteArray FromJObject(JObject o)
		{
			// The element type is not checked; a JObject that is not a byte array still gets
			// wrapped here.
			return new JByteArray(o);
		}
		#endregion

		/// <summary>
		/// Instantiates a new JByteArray object from a JObject base
		/// object.  This constructor does not verify that base object
		/// is a valid object array, so using it to instantiate invalid 
		/// arrays (not object arrays) is possible.
		/// </summary>
		/// <param name="ja">Java array.</param>
		public JByteArray(JObject ja) : base (ja)
		{
		}

		/// <summary>
		/// Creates a new Java array of the given dimensions.
		/// </summary>
		/// <param name="dims">The length of each dimension.</param>
		public JByteArray(int[] dims) : base (dims)
		{
		}

		/// <summary>
		/// Creates the Java array for the dimensions.
		/// </summary>
		protected override JObject CreateArray(int[] dim)
		{
			return NewArray(dim, "B");
		}
	}
}
