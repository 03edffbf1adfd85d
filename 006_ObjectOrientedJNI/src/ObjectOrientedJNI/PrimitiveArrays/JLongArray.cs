namespace ObjectOrientedJNI.PrimitiveArrays
{
	/// <summary>
	/// Class that represents an array of longs.
	/// </summary>
	public partial class JLongArray : JArray
	{
		#region Conversion Operators
		/// <summary>
		/// Implements operator implicit cast to int. It unboxes a JLongArray
		/// returning the object pointer value.
		/// </summary>
		/// <param name="o">JLongArray to unbox.</param>
		/// <returns>The object pointer value.</returns>
		public static implicit operator int(JLongArray o)
		{
			// Gives back the raw JNI handle; the value is valid only while this wrapper holds its
			// reference.
			return (int)(JObject)o;
		}

		/// <summary>
		/// Upcasts a JLongArray to a new object of its base class.
		/// </summary>
		/// <param name="o">JLongArray to upcast.</param>
		/// <returns>The JObject base object.</returns>
		public static JObject ToJObject(JLongArray o)
		{
			// The new JObject wraps the same handle value, so the Java array is shared, not
			// copied.
			return new JObject((int)(JObject)o);
		}

		/// <summary>
		/// Downcasts a JObject to a JLongArray object.
		/// </summary>
		/// <param name="o">JObject base object to downcast.</param>
		/// <returns>A JLongArray derived object.</returns>
		public static new JLongArray FromJObject(JObject o)
		{
			// The element type is not checked; a JObject that is not a long array still gets
			// wrapped here.
			return new JLongArray(o);
		}
		#endregion

		/// <summary>
		/// Instantiates a new JLongArray object from a JObject base
		/// object.  This constructor does not verify that base object
		/// is a valid object array, so using it to instantiate invalid 
		/// arrays (not object arrays) is possible.
		/// </summary>
		/// <param name="ja">Java array to build from.</param>
		public JLongArray(JObject ja) : base (ja)
		{
		}

		/// <summary>
		/// Creates a new Java array of the given dimensions.
		/// </summary>
		/// <param name="dims">The length of each dimension.</param>
		public JLongArray(int[] dims) : base (dims)
		{
		}

		/// <summary>
		/// Creates the Java array for the dimensions.
		/// </summary>
		protected override JObject CreateArray(int[] dim)
		{
			return NewArray(dim, "J");
		}
	}
}
