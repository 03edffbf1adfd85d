namespace ObjectOrientedJNI.PrimitiveArrays
{
	/// <summary>
	/// Class that represents an array of java floats.
	/// </summary>
	public partial class JFloatArray : JArray
	{
		#region Conversion Operators
		/// <summary>
		/// Implements operator implicit cast to int. It unboxes a JFloatArray
		/// returning the object pointer value.
		/// </summary>
		/// <param name="o">JFloatArray to unbox.</param>
		/// <returns>The object pointer value.</returns>
		public static implicit operator int(JFloatArray o)
		{
			// Gives back the raw JNI handle; the value is valid only while this wrapper holds its
			// reference.
			return (int)(JObject)o;
		}

		/// <summary>
		/// Upcasts a JFloatArray to a new object of its base class.
		/// </summary>
		/// <param name="o">JFloatArray to upcast.</param>
		/// <returns>The JObject base object.</returns>
		public static JObject ToJObject(JFloatArray o)
		{
			// The new JObject wraps the same handle value, so the Java array is shared, not
			// copied.
			return new JObject((int)(JObject)o);
		}

		/// <summary>
		/// Downcasts a JObject to a JFloatArray object.
		/// </summary>
		/// <param name="o">JObject base object to downcast.</param>
		/// <returns>A JFloatArray derived object.</returns>
		public static new JFloatArray FromJObject(JObject o)
		{
			// The element type is not checked; a JObject that is not a float array still gets
			// wrapped here.
			return new JFloatArray(o);
		}
		#endregion

		/// <summary>
		/// Instantiates a new JFloatArray object from a JObject base
		/// object.  This constructor does not verify that base object
		/// is a valid object array, so using it to instantiate invalid 
		/// arrays (not object arrays) is possible.
		/// </summary>
		/// <param name="ja">Java array to build from.</param>
		public JFloatArray(JObject ja) : base (ja)
		{
		}

		/// <summary>
		/// Creates a new Java array of the given dimensions.
		/// </summary>
		/// <param name="dims">The length of each dimension.</param>
		public JFloatArray(int[] dims) : base (dims)
		{
		}

		/// <summary>
		/// Creates the Java array for the dimensions.
		/// </summary>
		protected override JObject CreateArray(int[] dim)
		{
			return NewArray(dim, "F");
		}
	}
}
