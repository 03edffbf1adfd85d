namespace ObjectOrientedJNI.PrimitiveArrays
{
	/// <summary>
	/// Class that represents an array of chars.
	/// </summary>
	public partial class JCharArray : JArray
	{
		#region Conversion Operators
		/// <summary>
		/// Implements operator implicit cast to int. It unboxes a JCharArray
		/// returning the object pointer value.
		/// </summary>
		/// <param name="o">JCharArray to unbox.</param>
		/// <returns>The object pointer value.</returns>
		public static implicit operator int(JCharArray o)
		{
			// Gives back the raw JNI handle; the value is valid only while this wrapper holds its
			// reference.
			return (int)(JObject)o;
		}

		/// <summary>
		/// Upcasts a JCharArray to a new object of its base class.
		/// </summary>
		/// <param name="o">JCharArray to upcast.</param>
		/// <returns>The JObject base object.</returns>
		public static JObject ToJObject(JCharArray o)
		{
			// The new JObject wraps the same handle value, so the Java array is shared, not
			// copied.
			return new JObject((int)(JObject)o);
		}

		/// <summary>
		/// Downcasts a JObject to a JCharArray object.
		/// </summary>
		/// <param name="o">JObject base object to downcast.</param>
		/// <returns>A JCharArray derived object.</returns>
		public static new JCharArray FromJObject(JObject o)
		{
			// The element type is not checked; a JObject that is not a char array still gets
			// wrapped here.
			return new JCharArray(o);
		}
		#endregion

		/// <summary>
		/// Instantiates a new JCharArray object from a JObject base
		/// object.  This constructor does not verify that base object
		/// is a valid object array, so using it to instantiate invalid 
		/// arrays (not object arrays) is possible.
		/// </summary>
		/// <param name="ja">Java array to build from.</param>
		public JCharArray(JObject ja) : base (ja)
		{
		}

		/// <summary>
		/// Creates a new Java array of the given dimensions.
		/// </summary>
		/// <param name="dims">The length of each dimension.</param>
		public JCharArray(int[] dims) : base (dims)
		{
		}

		/// <summary>
		/// Creates the Java array for the dimensions.
		/// </summary>
		protected override JObject CreateArray(int[] dim)
		{
			return NewArray(dim, "C");
		}
	}
}
