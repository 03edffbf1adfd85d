/*
 * Wraps Java arrays reached through JNI in typed .NET classes and converts between them and
 * System.Array. JArray keeps the rank, the length of each dimension and an element-kind tag from
 * JArrayType, and each subclass handles one Java element kind with conversions from JObject, to
 * JObject and to int. Casting a JObject to JArray goes through initArray, which picks the subclass
 * from GetArrayType. Casting to or from System.Array works from the element type of one side,
 * allocates the other side with matching dimensions and fills it with Copy. getIndexes turns a
 * flat position into one index per dimension, with the last dimension varying fastest.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ObjectOrientedJNI.PrimitiveArrays {
    /// <summary>
    /// Element-kind tags held in JArray.arrayType; the integer values are what internalCast and
    /// initArray switch on, and _JUnknown (0) matches no case in either, so both return null for
    /// it.
    /// </summary>
    public enum JArrayType : int {
        _JObject = 1,
        _JBoolean = 2,
        _JByte = 3,
        _JChar = 4,
        _JDouble = 5,
        _JFloat = 6,
        _JInt = 7,
        _JLong = 8,
        _JShort = 9,
        _JString = 10,
        _JUnknown = 0,
    }
    
    /// <summary>
    /// JArray is stand-in class for all Java Arrays.
    /// object o;
    /// o = new int[5][4][3][][];
    /// System.Array so = (System.Array)o;
    /// //or
    /// JArray ja = (JArray)o;
    /// </summary>
    [DefaultMemberAttribute("Item")]
    public abstract partial class JArray : JObject {
        /// <summary>
        /// One length per dimension, in order from outermost to innermost; internalCast(JArray)
        /// passes this array straight to Array.CreateInstance, so its length must equal rank.
        /// </summary>
        protected int[] dimensions;
        /// <summary>
        /// Number of dimensions, e.g. 2 for a Java int[][]; internalCast(JArray) sizes its local
        /// index buffer from it.
        /// </summary>
        protected int rank;
        /// <summary>
        /// Which Java element kind the array holds; picks the .NET element type when converting to
        /// System.Array.
        /// </summary>
        protected JArrayType arrayType;

        /// <summary>
        /// Each subclass implements this: it takes one length per dimension and returns the result
        /// as a JObject.
        /// </summary>
        protected abstract JObject CreateArray(int[] dim);
        
        /// <summary>
        /// Returns the Rank of the JArray
        /// (i.e. The number of dimensions within the Array)
        /// </summary>
        public int Rank {
            get {
                return this.rank;
            }
        }
        
        /// <summary>
        /// Returns the Dimensions of a JArray
        /// int[] dims;
        /// dims = JArr.Dimensions;
        /// </summary>
        public int[] Dimensions {
            // Returns the internal array itself, not a copy, so writing into the returned int[]
            // changes this JArray's dimensions.
            get {
                return this.dimensions;
            }
        }
        
        /// <summary>
        /// Returns the JArrayType of the JArray.
        /// </summary>
        public JArrayType ArrayType {
            get {
                return this.arrayType;
            }
        }
        
        /// <summary>
        /// static function to check if an object is of type Java array.
        /// </summary>
        /// <param name="o">JObject o</param>
        /// <returns>true if type of o is Array</returns>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool IsArray(JObject o) {
            // JNI class names of arrays start with '[' (for example "[I" or
            // "[[Ljava/lang/String;"), so only the first character is checked; a null o throws
            // NullReferenceException and an empty ClassName throws IndexOutOfRangeException.
            bool ifArray = false;
            if ((o.ClassName[0] == '[')) {
                ifArray = true;
            }
            return ifArray;
        }
        
        /// <summary>
        /// Explicit cast to a .NET System.Array whose element type comes from ArrayType; see
        /// internalCast(JArray).
        /// </summary>
        public static explicit operator Array(JArray a) {
            return internalCast(a);
        }
        
        /// <summary>
        /// Explicit cast from any .NET System.Array; the element type picks the JArray subclass,
        /// see internalCast(Array).
        /// </summary>
        public static explicit operator JArray(Array a) {
            return internalCast(a);
        }
        
        /// <summary>
        /// Provides a cast from JObject to a specific JArrayType.
        /// </summary>
        /// <param name="a">JObject to be cast</param>
        /// <returns>JArray of specified type</returns>
        [SpecialName]
        public static JArray op_Implicit(JObject a) {
            // C# does not allow a user-defined conversion from a base class such as JObject to be
            // written with the operator keyword, so it is written as a method under the operator's
            // metadata name; the result is null when GetArrayType matches no known kind.
            return initArray(a);
        }
        
        /// <summary>
        /// Walks a Java array recursively, adds every one-dimensional leaf array to list and
        /// returns a length taken from the leaves; a ClassName not starting with '[' returns 0 and
        /// adds nothing.
        /// </summary>
        private static int Mangle(JObject arry, ArrayList list) {
            int returnVal = 0;
            int retVal = 0;
            int count = 0;
            string arr = arry.ClassName;
            int dims = 0;
            if ((arr[0] == '[')) {
                // Counts the leading '[' characters to get the number of dimensions: "[[I" gives
                // dims = 2, "[I" gives 1.
                do {
                    dims = (dims + 1);
                } while ((arr[dims] == '['));
                if ((dims > 1)) {
                    int dimSize = 0;
                    dimSize = JNIEnvHelper.GetArrayLength(arry);
                    // For a multi-dimensional array, each element is itself an array reference,
                    // fetched with GetObjectArrayElement and walked in turn.
                    for (count = 0; (count < dimSize); count = (count + 1)) {
                        retVal = Mangle(JNIEnvHelper.GetObjectArrayElement(arry, count), list);
                        // 0 means no length has been recorded yet; after that only a smaller child
                        // result replaces it, so leaves of lengths 3 and 2 give 2, the shortest
                        // row of a jagged array.
                        if ((returnVal == 0)) {
                            returnVal = retVal;
                        }
                        else {
                            if ((retVal < returnVal)) {
                                returnVal = retVal;
                            }
                        }
                    }
                }
                else {
                    if ((dims == 1)) {
                        // A one-dimensional array is a leaf: it is collected as it stands and its
                        // own length is returned.
                        list.Add(arry);
                        return JNIEnvHelper.GetArrayLength(arry);
                    }
                }
            }
            return returnVal;
        }
        
        /// <summary>
        /// Builds a rectangular .NET array with the same dimensions as the JArray and an element
        /// type chosen from ArrayType, then fills it with Copy; for example a _JInt array with
        /// Dimensions {2,3} becomes an int[2,3].
        /// </summary>
        private static Array internalCast(JArray array) {
            Array newArray = null;
            int iterator;
            int rank = array.Rank;
            int[] dims = new int[rank];
            dims.Initialize();
            for (iterator = 0; (iterator < rank); iterator = (iterator + 1)) {
                dims[iterator] = array.Dimensions[iterator];
            }
            // Every case follows the same pattern; an ArrayType with no case here (such as
            // _JUnknown) skips allocation and Copy, and the method returns null.
            switch ((int)array.ArrayType) {
                    case ((int)JArrayType._JObject):
                        // Object arrays keep their elements as JObject wrappers instead of turning
                        // them into native .NET objects.
                        newArray = Array.CreateInstance(typeof(JObject), array.Dimensions);
                        Copy(array, newArray);
                        break;
                    case ((int)JArrayType._JBoolean):
                        newArray = Array.CreateInstance(typeof(bool), array.Dimensions);
                        Copy(array, newArray);
                        break;
                    case ((int)JArrayType._JByte):
                        newArray = Array.CreateInstance(typeof(byte), array.Dimensions);
                        Copy(array, newArray);
                        break;
                    case ((int)JArrayType._JChar):
                        newArray = Array.CreateInstance(typeof(char), array.Dimensions);
                        Copy(array, newArray);
                        break;
                    case ((int)JArrayType._JDouble):
                        newArray = Array.CreateInstance(typeof(double), array.Dimensions);
                        Copy(array, newArray);
                        break;
                    case ((int)JArrayType._JFloat):
                        newArray = Array.CreateInstance(typeof(float), array.Dimensions);
                        Copy(array, newArray);
                        break;
                    case ((int)JArrayType._JInt):
                        newArray = Array.CreateInstance(typeof(int), array.Dimensions);
                        Copy(array, newArray);
                        break;
                    case ((int)JArrayType._JLong):
                        newArray = Array.CreateInstance(typeof(long), array.Dimensions);
                        Copy(array, newArray);
                        break;
                    case ((int)JArrayType._JShort):
                        newArray = Array.CreateInstance(typeof(short), array.Dimensions);
                        Copy(array, newArray);
                        break;
                    case ((int)JArrayType._JString):
                        newArray = Array.CreateInstance(typeof(string), array.Dimensions);
                        Copy(array, newArray);
                        break;
            }
            return newArray;
        }
        
        /// <summary>
        /// Chooses the JArray subclass from the .NET element type name, sized with the source
        /// array's length in each dimension, then fills it with Copy.
        /// </summary>
        private static JArray internalCast(Array array) {
            Type newType;
            int[] dims;
            JArray jarray;
            int iterator;
            int rank = array.Rank;
            dims = new int[rank];
            dims.Initialize();
            for (iterator = 0; (iterator < rank); iterator = (iterator + 1)) {
                dims[iterator] = array.GetLength(iterator);
            }
            // For a jagged array such as int[][] the element type is Int32[], whose name matches
            // none of the tests below, so it becomes a JObjectArray.
            newType = array.GetType().GetElementType();
            // Names are compared without regard to case; Java has no unsigned types, so each
            // unsigned .NET type below goes to the Java type of the same width, for example a
            // uint[2,3] becomes a JIntArray with dims {2,3}.
            if (((string.Compare(newType.Name, "Boolean", true) == 0) 
                        == true)) {
                jarray = new JBooleanArray(dims);
            }
            else {
                if ((((string.Compare(newType.Name, "Byte", true) == 0) 
                                || (string.Compare(newType.Name, "SByte", true) == 0)) 
                                == true)) {
                    jarray = new JByteArray(dims);
                }
                else {
                    if (((string.Compare(newType.Name, "Char", true) == 0) 
                                == true)) {
                        jarray = new JCharArray(dims);
                    }
                    else {
                        if (((string.Compare(newType.Name, "Single", true) == 0) 
                                    == true)) {
                            jarray = new JFloatArray(dims);
                        }
                        else {
                            if (((string.Compare(newType.Name, "Double", true) == 0) 
                                        == true)) {
                                jarray = new JDoubleArray(dims);
                            }
                            else {
                                if ((((string.Compare(newType.Name, "Int16", true) == 0) 
                                                || (string.Compare(newType.Name, "UInt16", true) == 0)) 
                                                == true)) {
                                    jarray = new JShortArray(dims);
                                }
                                else {
                                    if ((((string.Compare(newType.Name, "Int32", true) == 0) 
                                                    || (string.Compare(newType.Name, "UInt32", true) == 0)) 
                                                    == true)) {
                                        jarray = new JIntArray(dims);
                                    }
                                    else {
                                        if ((((string.Compare(newType.Name, "Int64", true) == 0) 
                                                        || (string.Compare(newType.Name, "UInt64", true) == 0)) 
                                                        == true)) {
                                            jarray = new JLongArray(dims);
                                        }
                                        else {
                                            if (((string.Compare(newType.Name, "String", true) == 0) 
                                                        == true)) {
                                                jarray = new JStringArray(dims);
                                            }
                                            else {
                                                // Any element type not named above, such as Decimal
                                                // or a class type, falls through to an object array.
                                                jarray = new JObjectArray(dims);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            Copy(array, jarray);
            return jarray;
        }
        
        /// <summary>
        /// Converts a flat position into one index per dimension in row-major order; with dims
        /// {2,3}, index 4 gives {1,1}, because 1*3 + 1 = 4; an empty dims gives an empty result.
        /// </summary>
        private static int[] getIndexes(int[] dims, int index) {
            ArrayList al = new ArrayList();
            nextIndex(dims, index, al, (dims.Length - 1));
            return ((int[])(al.ToArray(typeof(int))));
        }
        
        /// <summary>
        /// Fills inds from the innermost level outward by repeated remainder and division,
        /// inserting each digit at the front so the outermost index comes first; a zero length in
        /// dims throws DivideByZeroException.
        /// </summary>
        private static void nextIndex(int[] dims, int ind, ArrayList inds, int level) {
            if ((level >= 0)) {
                do {
                    // The remainder is this level's index; for dims {2,3}, ind 4, level 1: 4 % 3 =
                    // 1.
                    int divisor = (ind % dims[level]);
                    inds.Insert(0, divisor);
                    int newlevel = (level - 1);
                    // Subtracting the remainder before dividing leaves an exact quotient for the
                    // next level: (4 - 1) / 3 = 1, then at level 0, 1 % 2 = 1, giving {1,1}.
                    ind = (ind - divisor);
                    ind = (ind / dims[level]);
                    level = newlevel;
                } while ((level >= 0));
            }
        }
        
        /// <summary>
        /// Wraps the same JObject in the subclass that matches its Java element kind, as reported
        /// by GetArrayType; a kind with no case here returns null.
        /// </summary>
        private static JArray initArray(JObject arry) {
            JArray returnArry = null;
            switch ((int)GetArrayType(arry)) {
                    case ((int)JArrayType._JObject):
                        returnArry = new JObjectArray(arry);
                        break;
                    case ((int)JArrayType._JBoolean):
                        returnArry = new JBooleanArray(arry);
                        break;
                    case ((int)JArrayType._JByte):
                        returnArry = new JByteArray(arry);
                        break;
                    case ((int)JArrayType._JChar):
                        returnArry = new JCharArray(arry);
                        break;
                    case ((int)JArrayType._JDouble):
                        returnArry = new JDoubleArray(arry);
                        break;
                    case ((int)JArrayType._JFloat):
                        returnArry = new JFloatArray(arry);
                        break;
                    case ((int)JArrayType._JInt):
                        returnArry = new JIntArray(arry);
                        break;
                    case ((int)JArrayType._JLong):
                        returnArry = new JLongArray(arry);
                        break;
                    case ((int)JArrayType._JShort):
                        returnArry = new JShortArray(arry);
                        break;
                    case ((int)JArrayType._JString):
                        returnArry = new JStringArray(arry);
                        break;
            }
            return returnArry;
        }
    }
    
    /// <summary>
    /// Stand-in class for typical Java Object arrays. 
    /// Supports all JArray methods.
    /// </summary>
    public partial class JObjectArray : JArray {
        protected string type;

        /// <summary>
        /// Written as a method under the operator's metadata name because C# does not allow a
        /// conversion from the base class JObject to be declared with the operator keyword.
        /// </summary>
        [SpecialName]
        public static JObjectArray op_Implicit(JObject o) {
            return new JObjectArray(o);
        }
        
        /// <summary>
        /// Converts to JObject first and then uses JObject's conversion to int, so the value is
        /// whatever that conversion gives for the underlying object.
        /// </summary>
        public static implicit operator int(JObjectArray o) {
            return ((int)(((JObject)(o))));
        }
        
        /// <summary>
        /// Turns the array back into a plain JObject built by the JObject constructor; a conversion
        /// to a base class cannot be declared with the operator keyword in C#.
        /// </summary>
        [SpecialName]
        public static JObject op_Explicit(JObjectArray o) {
            return new JObject(o);
        }
    }
    
    /// <summary>
    /// Stand-in class for typical Java Boolean arrays. 
    /// Supports all JArray methods.
    /// </summary>
    public partial class JBooleanArray : JArray {
        /// <summary>
        /// Wraps a JObject as a boolean array with no check on its element kind; initArray is the
        /// path that checks the kind first.
        /// </summary>
        [SpecialName]
        public static JBooleanArray op_Implicit(JObject o) {
            return new JBooleanArray(o);
        }
        
        /// <summary>
        /// Gives the int value of the underlying JObject by way of JObject's own conversion to int.
        /// </summary>
        public static implicit operator int(JBooleanArray o) {
            return ((int)(((JObject)(o))));
        }
        
        [SpecialName]
        public static JObject op_Explicit(JBooleanArray o) {
            return new JObject(o);
        }
        
        /// <summary>
        /// Passes the Java object straight to the JArray base constructor, which sets up the shared
        /// state.
        /// </summary>
        public JBooleanArray(JObject ja) : 
                base(ja) {
        }
    }
    
    /// <summary>
    /// Stand-in class for typical Java byte arrays. 
    /// Supports all JArray methods.
    /// </summary>
    public partial class JByteArray : JArray {
        /// <summary>
        /// Wraps a JObject as a byte array with no check on its element kind; on the .NET side both
        /// Byte and SByte map to this class.
        /// </summary>
        [SpecialName]
        public static JByteArray op_Implicit(JObject o) {
            return new JByteArray(o);
        }
        
        public static implicit operator int(JByteArray o) {
            return ((int)(((JObject)(o))));
        }
        
        [SpecialName]
        public static JObject op_Explicit(JByteArray o) {
            return new JObject(o);
        }
        
        /// <summary>
        /// Hands the Java object to the base constructor unchanged.
        /// </summary>
        public JByteArray(JObject ja) : 
                base(ja) {
        }
    }
    
    /// <summary>
    /// Stand-in class for typical Java character arrays. 
    /// Supports all JArray methods.
    /// </summary>
    public partial class JCharArray : JArray {
        /// <summary>
        /// Wraps a JObject as a char array with no check on its element kind.
        /// </summary>
        [SpecialName]
        public static JCharArray op_Implicit(JObject o) {
            return new JCharArray(o);
        }
        
        public static implicit operator int(JCharArray o) {
            return ((int)(((JObject)(o))));
        }
        
        [SpecialName]
        public static JObject op_Explicit(JCharArray o) {
            return new JObject(o);
        }
        
        public JCharArray(JObject ja) : 
                base(ja) {
        }
    }
    
    /// <summary>
    /// Stand-in class for typical Java short arrays. 
    /// Supports all JArray methods.
    /// </summary>
    public partial class JShortArray : JArray {
        /// <summary>
        /// Wraps a JObject as a short array; Int16 and UInt16 arrays from .NET map to this class.
        /// </summary>
        [SpecialName]
        public static JShortArray op_Implicit(JObject o) {
            return new JShortArray(o);
        }
        
        public static implicit operator int(JShortArray o) {
            return ((int)(((JObject)(o))));
        }
        
        [SpecialName]
        public static JObject op_Explicit(JShortArray o) {
            return new JObject(o);
        }
        
        public JShortArray(JObject ja) : 
                base(ja) {
        }
    }
    
    /// <summary>
    /// Stand-in class for typical Java integer arrays. 
    /// Supports all JArray methods.
    /// </summary>
    public partial class JIntArray : JArray {
        /// <summary>
        /// Wraps a JObject as an int array; Int32 and UInt32 arrays from .NET map to this class.
        /// </summary>
        [SpecialName]
        public static JIntArray op_Implicit(JObject o) {
            return new JIntArray(o);
        }
        
        public static implicit operator int(JIntArray o) {
            return ((int)(((JObject)(o))));
        }
        
        [SpecialName]
        public static JObject op_Explicit(JIntArray o) {
            return new JObject(o);
        }
        
        public JIntArray(JObject ja) : 
                base(ja) {
        }
    }
    
    /// <summary>
    /// Stand-in class for typical Java long arrays. 
    /// Supports all JArray methods.
    /// </summary>
    public partial class JLongArray : JArray {
        /// <summary>
        /// Wraps a JObject as a long array; Int64 and UInt64 arrays from .NET map to this class.
        /// </summary>
        [SpecialName]
        public static JLongArray op_Implicit(JObject o) {
            return new JLongArray(o);
        }
        
        public static implicit operator int(JLongArray o) {
            return ((int)(((JObject)(o))));
        }
        
        [SpecialName]
        public static JObject op_Explicit(JLongArray o) {
            return new JObject(o);
        }
        
        public JLongArray(JObject ja) : 
                base(ja) {
        }
    }
    
    /// <summary>
    /// Stand-in class for typical Java float arrays. 
    /// Supports all JArray methods.
    /// </summary>
    public partial class JFloatArray : JArray {
        /// <summary>
        /// Wraps a JObject as a float array; the .NET Single type maps here.
        /// </summary>
        [SpecialName]
        public static JFloatArray op_Implicit(JObject o) {
            return new JFloatArray(o);
        }
        
        public static implicit operator int(JFloatArray o) {
            return ((int)(((JObject)(o))));
        }
        
        [SpecialName]
        public static JObject op_Explicit(JFloatArray o) {
            return new JObject(o);
        }
        
        public JFloatArray(JObject ja) : 
                base(ja) {
        }
    }
    
    /// <summary>
    /// Stand-in class for typical Java double arrays. 
    /// Supports all JArray methods.
    /// </summary>
    public partial class JDoubleArray : JArray {
        
        /// <summary>
        /// Wraps a JObject as a double array with no check on its element kind.
        /// </summary>
        [SpecialName]
        public static JDoubleArray op_Implicit(JObject o) {
            return new JDoubleArray(o);
        }
        
        public static implicit operator int(JDoubleArray o) {
            return ((int)(((JObject)(o))));
        }
        
        [SpecialName]
        public static JObject op_Explicit(JDoubleArray o) {
            return new JObject(o);
        }
        
        public JDoubleArray(JObject ja) : 
                base(ja) {
        }
    }
    
    /// <summary>
    /// Stand-in class for typical Java String arrays. 
    /// Note there is differnce between a String and a String[] in Java. 
    /// To summarize, in java, a String[] cannot be cast to a String. 
    /// Casting a String as a String[] in Java is an exception. 
    /// Supports all JArray methods.
    /// </summary>
    public partial class JStringArray : JArray {
        /// <summary>
        /// Takes any JArray, whatever its kind, and returns a JObjectArray built over it, not a
        /// JStringArray.
        /// </summary>
        [SpecialName]
        public static JObjectArray op_Implicit(JArray s) {
            return new JObjectArray(s);
        }
        
        /// <summary>
        /// Wraps a JObject as a string array with no check on its element kind.
        /// </summary>
        [SpecialName]
        public static JStringArray op_Implicit(JObject o) {
            return new JStringArray(o);
        }
        
        public static implicit operator int(JStringArray o) {
            return ((int)(((JObject)(o))));
        }
        
        [SpecialName]
        public static JObject op_Explicit(JStringArray o) {
            // Returns a new JObject built from this array, so the result is typed as a plain Java
            // object and not as an array.
            return new JObject(o);
        }
        
        public JStringArray(JObject ja) : 
                base(ja) {
        }
    }
}
