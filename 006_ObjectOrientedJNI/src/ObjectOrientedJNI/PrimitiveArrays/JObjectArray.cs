using System;

namespace ObjectOrientedJNI.PrimitiveArrays
{
	/// <summary>
	/// Class that represents an array of Java objects.
	/// </summary>
	public partial class JObjectArray : JArray
	{
		#region Private Data Members
		/// <summary>
		/// Java object array type.  This stores object types 
		/// ('java/lang/String', 'java/lang/Thread', etc.) or primitive
		/// type values ('Z', 'B', 'J', etc.).
		/// </summary>
		protected string type;
		#endregion

		#region Conversion Operators
		/// <summary>
		/// Implements operator implicit cast to int. It unboxes a JObjectArray
		/// returning the object pointer value.
		/// </summary>
		/// <param name="o">JObjectArray to unbox.</param>
		/// <returns>The object pointer value.</returns>
		public static implicit operator int(JObjectArray o)
		{
			// Gives back the raw JNI handle, not a copy; the value stays valid only while this
			// wrapper holds its reference.
			return (int)(JObject)o;
		}

		/// <summary>
		/// Upcasts a JObjectArray to a new object of its base class.
		/// </summary>
		/// <param name="o">JObjectArray to upcast.</param>
		/// <returns>The JObject base object.</returns>
		public static JObject ToJObject(JObjectArray o)
		{
			// The returned JObject wraps the same handle value, so both wrappers refer to one Java
			// array.
			return new JObject((int)(JObject)o);
		}

		/// <summary>
		/// Downcasts a JObject to a JObjectArray object.
		/// </summary>
		/// <param name="o">JObject base object to downcast.</param>
		/// <returns>A JObjectArray derived object.</returns>
		public static new JObjectArray FromJObject(JObject o)
		{
			return new JObjectArray(o);
		}
		#endregion

		/// <summary>
		/// Instantiates a new JObjectArray object from a JObject base
		/// object.  This constructor does not verify that base object
		/// is a valid object array, so using it to instantiate invalid 
		/// arrays (not object arrays) is possible and will result in invalid 
		/// results if you try to get Type property, which returns the object
		/// type this array holds (java/lang/String, java/lang/Thread, etc.).
		/// </summary>
		/// <param name="ja">Reference to the java array.</param>
		public JObjectArray(JObject ja) : base (ja)
		{
			bool isOk = false;
			try
			{
				string className;

				JClass jc = JNIEnvHelper.GetObjectClass(ja);
				if((int)jc != 0)
				{
					className = jc.toString();
				}
				else
				{
					className = "";
				}
				if(className.Length != 0)
				{
					className = className.Replace('.', '/');
					// Keeps the text after the first space. When there is no space, IndexOf gives
					// -1 and the whole string is kept.
					className = className.Substring(className.IndexOf(' ') + 1, className.Length - (className.IndexOf(' ') + 1));
					// Keeps the element type: "[[Ljava/lang/String;" gives "Ljava/lang/String;",
					// "[[I" gives "I".
					className = className.Substring(className.LastIndexOf('[') + 1);
				}
				// An object element type returns here as its class name; primitive ones, and a
				// null class handle, go through the switch below.
				if(className.StartsWith("L"))
				{
					this.type = className.Substring(1, className.Length - 2);
					isOk = true;
					return;
				}
				switch(this.arrayType)
				{
					case JArrayType._JBoolean:
						this.type = "Z";
						isOk = true;
						break;
					case JArrayType._JByte:
						this.type = "B";
						isOk = true;
						break;
					case JArrayType._JChar:
						this.type = "C";
						isOk = true;
						break;
					case JArrayType._JDouble:
						this.type = "D";
						isOk = true;
						break;
					case JArrayType._JFloat:
						this.type = "F";
						isOk = true;
						break;
					case JArrayType._JInt:
						this.type = "I";
						isOk = true;
						break;
					case JArrayType._JLong:
						this.type = "J";
						isOk = true;
						break;
					case JArrayType._JShort:
						this.type = "S";
						isOk = true;
						break;
					// Object, string and unknown arrays all fall back to "java/lang/Object".
					default:
						this.type = "java/lang/Object";
						isOk = true;
						break;
				}
			}
			finally
			{
				if(!isOk)
					base.Dispose(true);
			}
		}

		/// <summary>
		/// Creates a new Java array of the given dimensions.
		/// </summary>
		/// <param name="dims">The length of each dimension.</param>
		public JObjectArray(int[] dims) : base (dims)
		{
		}

		/// <summary>
		/// Creates the Java array for the dimensions.
		/// </summary>
		protected override JObject CreateArray(int[] dim)
		{
			return NewArray(dim, "Ljava/lang/Object;");
		}

		/// <summary>
		/// The element at the index.
		/// </summary>
		public JObject this[int index]
		{
			get { return JNIEnvHelper.GetObjectArrayElement(this, index); }
			set
			{
				NativeMethods.jni_helpers_SetObjectArrayElement(this, index, value);
				JNIEnvHelper.ExceptionCheck();
			}
		}
	}
}
