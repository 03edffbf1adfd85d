namespace ObjectOrientedJNI.PrimitiveArrays
{
	/// <summary>
	/// Class that represents an array of java strings.
	/// </summary>
	public partial class JStringArray : JArray
	{
		#region Conversion Operators
		/// <summary>
		/// Implements operator implicit cast to int. It unboxes a JStringArray
		/// returning the object pointer value.
		/// </summary>
		/// <param name="o">JStringArray to unbox.</param>
		/// <returns>The object pointer value.</returns>
		public static implicit operator int(JStringArray o)
		{
			// Gives back the raw JNI handle; the value is valid only while this wrapper holds its
			// reference.
			return (int)(JObject)o;
		}

		/// <summary>
		/// Upcasts a JStringArray to a new object of its base class.
		/// </summary>
		/// <param name="o">JStringArray to upcast.</param>
		/// <returns>The JObject base object.</returns>
		public static JObject ToJObject(JStringArray o)
		{
			// The new JObject wraps the same handle value, so the Java array is shared, not
			// copied.
			return new JObject((int)(JObject)o);
		}

		/// <summary>
		/// Downcasts a JObject to a JStringArray object.
		/// </summary>
		/// <param name="o">JObject base object to downcast.</param>
		/// <returns>A JStringArray derived object.</returns>
		public static new JStringArray FromJObject(JObject o)
		{
			// The element type is not checked; a JObject that is not a string array still gets
			// wrapped here.
			return new JStringArray(o);
		}
		#endregion

		/// <summary>
		/// Instantiates a new JStringArray object from a JObject base
		/// object.  This constructor does not verify that base object
		/// is a valid string array, so using it to instantiate invalid 
		/// arrays (not object arrays) is possible.
		/// </summary>
		/// <param name="ja">Java array object.</param>
		public JStringArray(JObject ja) : base (ja)
		{
		}

		/// <summary>
		/// Creates a new Java array of the given dimensions.
		/// </summary>
		/// <param name="dims">The length of each dimension.</param>
		public JStringArray(int[] dims) : base (dims)
		{
		}

		/// <summary>
		/// Creates the Java array for the dimensions.
		/// </summary>
		protected override JObject CreateArray(int[] dim)
		{
			return NewArray(dim, "Ljava/lang/String;");
		}

		/// <summary>
		/// The string at the index.
		/// </summary>
		public JString this[int index]
		{
			get
			{
				using (JObject element = JNIEnvHelper.GetObjectArrayElement(this, index))
					return new JString(element);
			}
			set
			{
				NativeMethods.jni_helpers_SetObjectArrayElement(this, index, value);
				JNIEnvHelper.ExceptionCheck();
			}
		}
	}
}
