using System;
using System.Collections;

namespace ObjectOrientedJNI.PrimitiveArrays
{
	/// <summary>
	/// Base class that represents arrays of primitive java data
	/// types.
	/// </summary>
	public abstract partial class JArray : JObject
	{
		/// <summary>
		/// The dimensions of the array
		/// </summary>
		protected int[] dimensions;
		/// <summary>
		/// The rank of the array
		/// </summary>
		protected int rank;
		/// <summary>
		/// The type of the array.
		/// </summary>
		protected JArrayType arrayType;

		/// <summary>
		/// Abstract method that must be implemented by subclasses to create 
		/// a new array.
		/// </summary>
		/// <param name="dim">The dimensions of the array.</param>
		/// <returns>A reference to the array.</returns>
		protected abstract JObject CreateArray(int[] dim);

		/// <summary>
		/// Returns the rank, or number of dimensions, of the array.
		/// </summary>
		public int Rank
		{
			get { return this.rank; }
		}
		/// <summary>
		/// Returns the dimensions array itself.
		/// </summary>
		public int[] Dimensions
		{
			get { return this.dimensions; }
		}
		/// <summary>
		/// Returns an enumeration type that indicates which
		/// primitive data type the array represents.
		/// </summary>
		public JArrayType ArrayType
		{
			get {return this.arrayType;}
		}
 
		/// <summary>
		/// Verifiesif a given JObject variable stores an array
		/// </summary>
		/// <param name="o">JObject to verify.</param>
		/// <returns>True if o is a primitive array object,
		/// false otherwise.</returns>
		public static bool IsArray(JObject o)
		{
			bool ret = false;

			// Only the first character of the JNI class name is checked; a name starting with '['
			// marks any array, of primitives or of objects. An empty ClassName makes this index
			// throw.
			if(o.ClassName[0] == '[')
				ret = true;

			return ret;
		}

		/// <summary>
		/// Finds what array type value is stored by a JObject. If 
		/// the object is not an array, JUnknown value is returned.
		/// </summary>
		/// <remarks>
		/// The implementation assumes that multidimensional arrays are
		/// represented as arrays of arrays(they are in both SUN and IBM 
		/// jvms).  If arrays in jvms, or other jvms, are represented in 
		/// other ways, the implementation will have to be updated.
		/// </remarks>
		/// <param name="arry">The array to check.</param>
		/// <returns>The type of the array.</returns>
		public static JArrayType GetArrayType(JObject arry)
		{
			JArrayType ret = JArrayType._JUnknown;
			string className;

			if(arry.ClassName[0] == '[')
			{
				className = arry.ClassName;
				// LastIndexOf returns -1 when there is no '[', so index is never -1 here; the
				// Length check below is what guards the Substring.
				int index = className.LastIndexOf('[') + 1;
				if(index != -1)
				{
					if(className.Length > index)
					{
						// For "[[I" the index is 2 and the remainder is "I"; for
						// "[Ljava/lang/String;" the remainder starts with 'L', so only the
						// innermost element type decides the result, whatever the rank.
						className = className.Substring(index);
						switch(
							className[0]
							)
						{
							case 'Z':
								ret = JArrayType._JBoolean;
								break;
							case 'B':
								ret = JArrayType._JByte;
								break;
							case 'C':
								ret = JArrayType._JChar;
								break;
							case 'D':
								ret = JArrayType._JDouble;
								break;
							case 'F':
								ret = JArrayType._JFloat;
								break;
							case 'I':
								ret = JArrayType._JInt;
								break;
							case 'J':
								ret = JArrayType._JLong;
								break;
							case 'S':
								ret = JArrayType._JShort;
								break;
							case 'L':
								// Dots are turned into slashes so that both the "java.lang.String"
								// and "java/lang/String" spellings match the test below.
								className = className.Replace('.', '/');
								// Only java/lang/String itself counts as a string array, not
								// StringBuffer or StringBuilder.
								if(className == "Ljava/lang/String;")
									ret = JArrayType._JString;
								else
									ret = JArrayType._JObject;
								break;
						}
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Creates a JArray instance from a JObject. This constructor
		/// is used by children classes to set the instance object's
		/// Object and GlobalReference properties.
		/// </summary>
		/// <param name="obj">Array object.</param>
		protected JArray(JObject obj) : base(obj)
		{
			bool isOk = false;
			try
			{
				this.dimensions = null;
				this.arrayType = JArrayType._JUnknown;
				// A handle of zero stands for a Java null; it is accepted with null dimensions and
				// an unknown type, and rank keeps its default of 0.
				if((int)obj == 0)
				{
					isOk = true;
					return;
				}
				//get the array base type from the class name
				//this will be string if it is an object 
				//array
				string thisClass = JNIEnvHelper.GetObjectClass(obj).toString();
				//thisClass is in JNI format '[[' + CLASSIDENT(ex, [['I or [['java/lang/String)
				int pos = thisClass.IndexOf('[');
				if(pos == -1)
					throw new InitializationException("Array Initialization Error");

				// Anything before the first '[' is dropped so that rank can be counted from
				// position 0. Example: "[[I" gives rank = 1 + 1 = 2 and leaves "I".
				thisClass = thisClass.Substring(pos);
				this.rank = thisClass.LastIndexOf('[') + 1;
				thisClass = thisClass.Substring(this.rank);
				this.dimensions = new int[rank];
				// GetArrayBounds fills one length per dimension and must run after rank is known,
				// because the array it is handed has rank slots.
				this.dimensions = GetArrayBounds(
					obj, 
					this.dimensions, 
					0);
				switch(thisClass[0])
				{
					case 'L':
						thisClass = thisClass.Replace('.', '/');
						if(thisClass == "Ljava/lang/String;")
						{
							this.arrayType = JArrayType._JString;
							isOk = true;
							break;
						}
						else
						{
							this.arrayType = JArrayType._JObject;
							isOk = true;
							break;
						}					
					case 'Z':
						this.arrayType = JArrayType._JBoolean;
						isOk = true;
						break;
					case 'B':
						this.arrayType = JArrayType._JByte;
						isOk = true;
						break;
					case 'C':
						this.arrayType = JArrayType._JChar;
						isOk = true;
						break;
					case 'D':
						this.arrayType = JArrayType._JDouble;
						isOk = true;
						break;
					case 'F':
						this.arrayType = JArrayType._JFloat;
						isOk = true;
						break;
					case 'I':
						this.arrayType = JArrayType._JInt;
						isOk = true;
						break;
					case 'J':
						this.arrayType = JArrayType._JLong;
						isOk = true;
						break;
					case 'S':
						this.arrayType = JArrayType._JShort;
						isOk = true;
						break;
					// An unrecognised element code still counts as success, so arrayType stays
					// _JUnknown instead of the object being disposed.
					default:
						isOk = true;
						break;
				}
			}
			finally
			{
				// Any exception thrown above, including the InitializationException, leaves isOk
				// false, so the base handle is released before the exception propagates.
				if(!isOk)
					base.Dispose(true);
			}
		}

		/// <summary>
		/// Default constructor builds a null instance.
		/// </summary>
		protected JArray()
		{
			bool isOk = false;
			try
			{
				this.rank = 0;
				this.dimensions = null;
				this.arrayType = JArrayType._JUnknown;
				isOk = true;
			}
			finally
			{
				if(!isOk)
					base.Dispose(true);
			}
		}

		/// <summary>
		/// Converts a JObject holding a java array to the JArray 
		/// subclass that matches its array type.
		/// </summary>
		/// <remarks>
		/// If a.ClassName is not a valid array name, null is returned.
		/// </remarks>
		/// <param name="a">JObject with array to convert.</param>
		/// <returns>A JArray subclass.</returns>
		public static JArray FromJObject(JObject a)
		{
			// Returns null when GetArrayType gives _JUnknown, which includes non-array objects.
			return initArray(a);
		}

		/// <summary>
		/// Implicit operator for converting a .NET array to a java array.
		/// </summary>
		/// <param name="a">.NET array to convert.</param>
		/// <returns>A JArray subclass holding a copy of the data.</returns>
		public static implicit operator JArray(Array a)
		{
			return internalCast(a);
		}

		/// <summary>
		/// Explicit operator for converting a java array to a .NET array.
		/// </summary>
		/// <param name="a">Java array to convert.</param>
		/// <returns>A .NET array holding a copy of the data.</returns>
		public static explicit operator Array(JArray a)
		{
			return internalCast(a);
		}

		/// <summary>
		/// Auxiliary function for array GetArrayBounds.  Finds
		/// array sizes.
		/// </summary>
		/// <param name="arry">Array to traverse.</param>
		/// <param name="list">List of object arrays to find sizes 
		/// for.</param>
		/// <returns>The smallest length found.</returns>
		private static int Mangle(JObject arry, ArrayList list)
		{
			// Walks a nested object array. Only one-dimensional leaf arrays are added to list, and
			// the smallest leaf length is returned, so ragged arrays are cut down to their
			// shortest row.
			int arryLen, len, array_rank;
			int mindim = 0;
			string classname = arry.ClassName;
			array_rank = 0;
			if(classname[0] == '[')
			{
				array_rank++;
				// Counts the leading '[' characters: "[[[I" gives array_rank 3.
				while(classname[array_rank] == '[') 
					array_rank++;
				if(array_rank > 1) 
				{
					arryLen = JNIEnvHelper.GetArrayLength(arry);
					for(int i=0; i<arryLen; i++) 
					{
						len = Mangle(
							JNIEnvHelper.GetObjectArrayElement(arry, i), 
							list);
						// The first leaf sets the minimum, even when it is empty.
						if(i == 0)
							mindim = len;
						else
							mindim = 
								len < mindim 
								? len 
								: mindim;
					}
				} 
				else if(array_rank == 1) 
				{
					//if we have an array of objects add array
					//to the list
					list.Add(arry);
					return JNIEnvHelper.GetArrayLength(arry);
				}
			}
			// Non-array elements, and outer arrays with no elements, give 0.
			return mindim;
		}

		/// <summary>
		/// Actual implementation for converting a JArray to a .NET array.
		/// </summary>
		/// <param name="arry">Java array to copy from.</param>
		/// <returns>The converted .NET array.</returns>
		private static Array internalCast(JArray arry)
		{
			Array ret = null;
			// A _JUnknown array leaves ret null, so no copy is made and null is returned.
			switch(arry.arrayType)
			{
				case JArrayType._JObject:
					ret = Array.CreateInstance(typeof(JObject), arry.dimensions);
					break;
				case JArrayType._JBoolean:
					ret = Array.CreateInstance(typeof(bool), arry.dimensions);
					break;
				case JArrayType._JByte:
					ret = Array.CreateInstance(typeof(byte), arry.dimensions);
					break;
				case JArrayType._JChar:
					ret = Array.CreateInstance(typeof(char), arry.dimensions);
					break;
				case JArrayType._JDouble:
					ret = Array.CreateInstance(typeof(double), arry.dimensions);
					break;
				case JArrayType._JFloat:
					ret = Array.CreateInstance(typeof(float), arry.dimensions);
					break;
				case JArrayType._JInt:
					ret = Array.CreateInstance(typeof(int), arry.dimensions);
					break;
				case JArrayType._JLong:
					ret = Array.CreateInstance(typeof(long), arry.dimensions);
					break;
				case JArrayType._JShort:
					ret = Array.CreateInstance(typeof(short), arry.dimensions);
					break;
				case JArrayType._JString:
					ret = Array.CreateInstance(typeof(string), arry.dimensions);
					break;
			}
			if(ret != null)
				Copy(arry, ret);
			return ret;
		}

		/// <summary>
		/// Actual implementation for converting a .NET array to a JArray.
		/// </summary>
		/// <param name="arry">.NET array to copy from.</param>
		/// <returns>The converted java array.</returns>
		private static JArray internalCast(Array arry)
		{
			JArray ret;
			// Keeps the .NET shape: a [2,3] array produces dims {2,3}.
			int[] dims = new int[arry.Rank];
			for(int i=0; i<dims.Length; i++)
				dims[i] = arry.GetLength(i);

			// Matching is done on the element type's short name, ignoring case. Unsigned types
			// share the Java type of the same width, so their values are reinterpreted in Java's
			// signed form, and every unlisted element type falls back to an object array.
			string name = arry.GetType().GetElementType().Name;
			if(string.Compare(name, "Boolean", true) == 0)
				ret = new JBooleanArray(dims);
			else if(string.Compare(name, "Byte", true) == 0 || string.Compare(name, "SByte", true) == 0)
				ret = new JByteArray(dims);
			else if(string.Compare(name, "Char", true) == 0)
				ret = new JCharArray(dims);
			else if(string.Compare(name, "Single", true) == 0)
				ret = new JFloatArray(dims);
			else if(string.Compare(name, "Double", true) == 0)
				ret = new JDoubleArray(dims);
			else if(string.Compare(name, "Int16", true) == 0 || string.Compare(name, "UInt16", true) == 0)
				ret = new JShortArray(dims);
			else if(string.Compare(name, "Int32", true) == 0 || string.Compare(name, "UInt32", true) == 0)
				ret = new JIntArray(dims);
			else if(string.Compare(name, "Int64", true) == 0 || string.Compare(name, "UInt64", true) == 0)
				ret = new JLongArray(dims);
			else if(string.Compare(name, "String", true) == 0)
				ret = new JStringArray(dims);
			else
				ret = new JObjectArray(dims);

			Copy(arry, ret);
			return ret;
		}
	
		/// <summary>
		/// Converts a linear index into the index of each
		/// array dimension.
		/// </summary>
		/// <param name="dims">Sizes of the array dimensions.</param>
		/// <param name="ind">Linear index to convert.</param>
		/// <returns>The index in each dimension.</returns>
		private static int[] getIndexes(int[] dims, int ind)
		{
			ArrayList tmp = new ArrayList();
			// Row-major split starting from the last dimension. Example: dims {2,3}, ind 4 gives 4
			// % 3 = 1, then (4-1)/3 = 1, then 1 % 2 = 1, so the result is {1,1}.
			nextIndex(dims, ind, tmp, dims.Length - 1);
			return (int[])tmp.ToArray(typeof(int));
		}
		/// <summary>
		/// Iterative function for getIndexes.  
		/// </summary>
		/// <param name="dims">Array of integers that represents the dimensions.</param>
		/// <param name="ind">Current index to extract dimensions from.</param>
		/// <param name="inds">List where indexes are to be stored.</param>
		/// <param name="level">Current level of recursion.</param>
		private static void nextIndex(int[] dims, int ind, ArrayList inds, int level)
		{
			if(level >= 0)
			{
				// A zero in dims makes this a division by zero, so callers must not pass empty
				// dimensions.
				int t = ind % dims[level];
				inds.Insert(0, t);
				nextIndex(dims, (ind - t) / dims[level], inds, --level);
			}
		}

		/// <summary>
		/// Helper function to convert JObject to JArray.
		/// </summary>
		/// <param name="arry">Object to convert</param>
		/// <returns>The converted array.</returns>
		private static JArray initArray(JObject arry)
		{
			JArray arrayref = null;
			switch(JArray.GetArrayType(arry))
			{
				case JArrayType._JObject:
					arrayref = new JObjectArray(arry);
					break;
				case JArrayType._JBoolean:
					arrayref = new JBooleanArray(arry);
					break;
				case JArrayType._JByte:
					arrayref = new JByteArray(arry);
					break;
				case JArrayType._JChar:
					arrayref = new JCharArray(arry);
					break;
				case JArrayType._JDouble:
					arrayref = new JDoubleArray(arry);
					break;
				case JArrayType._JFloat:
					arrayref = new JFloatArray(arry);
					break;
				case JArrayType._JInt:
					arrayref = new JIntArray(arry);
					break;
				case JArrayType._JLong:
					arrayref = new JLongArray(arry);
					break;
				case JArrayType._JShort:
					arrayref = new JShortArray(arry);
					break;
				case JArrayType._JString:
					arrayref = new JStringArray(arry);
					break;
			}
			return arrayref;
		}
	}
}
