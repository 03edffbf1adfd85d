/*
 * Builds Java arrays of any rank and moves element data between them and .NET arrays. A
 * multi-dimensional Java array is built as nested arrays of arrays, created level by level from
 * the outermost dimension inward. Primitive data is copied one innermost Java array at a time
 * through a single native region call, Region, chosen by a type code. Object and string elements
 * are set or read one at a time. Both Copy methods walk the .NET array in flat row-major order, so
 * that the n-th innermost Java array matches the n-th run of elements in the .NET array.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace ObjectOrientedJNI.PrimitiveArrays {
    public abstract partial class JArray {
        /// <summary>
        /// Creates a new Java array of the given dimensions through the subclass's CreateArray.
        /// </summary>
        /// <param name="dims">The length of each dimension.</param>
        protected JArray(int[] dims) {
            // CreateArray is supplied by the subclass. Assign takes over the new array, and the
            // temporary JObject is disposed right after, so only this instance keeps the array.
            JObject array = CreateArray(dims);
            Assign(array);
            array.Dispose();
            // Rank is the count of dimensions: 1 for int[], 2 for int[,].
            this.rank = dims.Length;
            this.dimensions = dims;
            // GetArrayType runs last because it inspects this instance, which only refers to the
            // Java array once Assign has run.
            this.arrayType = GetArrayType(this);
        }

        /// <summary>
        /// A new Java array of the given dimensions, arrays of arrays for more than one; signature
        /// is the JNI signature of the element type ("I", "Ljava/lang/String;").
        /// </summary>
        protected static JObject NewArray(int[] dims, string signature) {
            // The recursion starts at level 0, the outermost dimension.
            return NewArray(dims, 0, signature);
        }

        private static unsafe JObject NewArray(int[] dims, int level, string signature) {
            // Only the last level holds elements of the element type; every other level holds
            // arrays.
            bool leaf = (level == dims.Length - 1);
            JClass element = null;
            // For a non-leaf level, the element class is an array class with one '[' for each
            // level still below. For dims {2,3} and "I" at level 0, that gives "[I". For a leaf of
            // object type, the 'L' and ';' are cut off, so "Ljava/lang/String;" becomes
            // "java/lang/String".
            if (!leaf)
                element = JNIEnvHelper.FindClass(new string('[', dims.Length - level - 1) + signature);
            else if (signature[0] == 'L')
                element = JNIEnvHelper.FindClass(signature.Substring(1, signature.Length - 2));
            // Primitive leaves pass their position in "ZBCSIJFD" as a type code, for example 4 for
            // "I", with no class. Arrays of objects or arrays pass -1 together with the element
            // class.
            _jobject* local = NativeMethods.jni_helpers_NewArray(element == null ? "ZBCSIJFD".IndexOf(signature[0]) : -1, dims[level], element);
            // A failed creation, such as a negative length, is raised here before the reference is
            // used.
            JNIEnvHelper.ExceptionCheck();
            // The array is kept through this JObject, so the local reference can be deleted at
            // once. Each recursive level does the same, so local references do not build up with
            // the number of sub-arrays.
            JObject array = new JObject(local);
            NativeMethods.jni_helpers_DeleteLocalRef(local);
            // This loop runs only for non-leaf levels. Each sub-array is disposed once it is
            // stored, since the outer Java array now holds it; dims {2,3} gives one outer array
            // filled with two int[3].
            for (int i = 0; !leaf && i < dims[level]; i++) {
                using (JObject sub = NewArray(dims, level + 1, signature))
                    NativeMethods.jni_helpers_SetObjectArrayElement(array, i, sub);
            }
            // The caller owns the returned JObject.
            return array;
        }

        /// <summary>
        /// Fills dims from level on with the lengths of the array and of its first elements.
        /// </summary>
        protected static int[] GetArrayBounds(JObject array, int[] dims, int level) {
            // Only the first element of each level is measured, so the bounds describe a
            // rectangular array. Java int[2][3] with dims of length 2 yields {2,3}.
            dims[level] = JNIEnvHelper.GetArrayLength(array);
            // An empty level stops the descent, and later entries of dims keep whatever they held
            // before.
            if (level + 1 < dims.Length && dims[level] > 0) {
                using (JObject first = JNIEnvHelper.GetObjectArrayElement(array, 0))
                    GetArrayBounds(first, dims, level + 1);
            }
            return dims;
        }

        /// <summary>
        /// Copies between a Java primitive array and memory; type in the order "ZBCSIJFD".
        /// </summary>
        private static void Region(bool set, int type, JObject array, int start, int length, IntPtr buffer) {
            // With set true, data flows from the buffer into the Java array; with false, it flows
            // from the Java array into the buffer. The element type comes from type, counted in
            // "ZBCSIJFD".
            NativeMethods.jni_helpers_ArrayRegion(set, type, array, start, length, buffer);
            // A pending Java exception, such as a region out of bounds, is checked right after the
            // native call, before any other JNI call.
            JNIEnvHelper.ExceptionCheck();
        }

        /// <summary>
        /// Each wrapper fixes the direction and the type code: Boolean 0, Byte 1, Char 2, Short 3,
        /// Int 4, Long 5, Float 6, Double 7.
        /// </summary>
        private static void SetBooleanArrayRegion(JObject a, int start, int length, IntPtr buffer) { Region(true, 0, a, start, length, buffer); }
        private static void SetByteArrayRegion(JObject a, int start, int length, IntPtr buffer) { Region(true, 1, a, start, length, buffer); }
        private static void SetCharArrayRegion(JObject a, int start, int length, IntPtr buffer) { Region(true, 2, a, start, length, buffer); }
        private static void SetShortArrayRegion(JObject a, int start, int length, IntPtr buffer) { Region(true, 3, a, start, length, buffer); }
        private static void SetIntArrayRegion(JObject a, int start, int length, IntPtr buffer) { Region(true, 4, a, start, length, buffer); }
        private static void SetLongArrayRegion(JObject a, int start, int length, IntPtr buffer) { Region(true, 5, a, start, length, buffer); }
        private static void SetFloatArrayRegion(JObject a, int start, int length, IntPtr buffer) { Region(true, 6, a, start, length, buffer); }
        private static void SetDoubleArrayRegion(JObject a, int start, int length, IntPtr buffer) { Region(true, 7, a, start, length, buffer); }
        private static void GetBooleanArrayRegion(JObject a, int start, int length, IntPtr buffer) { Region(false, 0, a, start, length, buffer); }
        private static void GetByteArrayRegion(JObject a, int start, int length, IntPtr buffer) { Region(false, 1, a, start, length, buffer); }
        private static void GetCharArrayRegion(JObject a, int start, int length, IntPtr buffer) { Region(false, 2, a, start, length, buffer); }
        private static void GetShortArrayRegion(JObject a, int start, int length, IntPtr buffer) { Region(false, 3, a, start, length, buffer); }
        private static void GetIntArrayRegion(JObject a, int start, int length, IntPtr buffer) { Region(false, 4, a, start, length, buffer); }
        private static void GetLongArrayRegion(JObject a, int start, int length, IntPtr buffer) { Region(false, 5, a, start, length, buffer); }
        private static void GetFloatArrayRegion(JObject a, int start, int length, IntPtr buffer) { Region(false, 6, a, start, length, buffer); }
        private static void GetDoubleArrayRegion(JObject a, int start, int length, IntPtr buffer) { Region(false, 7, a, start, length, buffer); }

        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        private static unsafe void Copy(Array source, JArray dest) {
            int stInd = 0;
            int size = 0;
            int cnt2;
            IntPtr ptr;
            int cnt;
            // This default handle is replaced in each primitive case before use.
            GCHandle pinHandle = new GCHandle();
            ArrayList destArraySet = new ArrayList();
            // Mangle fills the list with the innermost Java arrays as JObjects and returns the
            // element count each one takes. Every loop below copies size elements per entry.
            size = Mangle(dest, destArraySet);
            // Object and string elements are taken from this enumerator, which walks a
            // multi-dimensional .NET array in row-major order, the same order as the list of
            // innermost arrays.
            IEnumerator srcEnum = source.GetEnumerator();
            for (cnt = 0; (cnt < destArraySet.Count); cnt = (cnt + 1)) {
                switch (dest.ArrayType) {
                    case JArrayType._JObject:
                        JObjectArray jrefArry = new JObjectArray(((JObject)(destArraySet[cnt])));
                        // If the source runs out first, the remaining Java elements are left as
                        // created.
                        for (cnt2 = 0; (cnt2 < size); cnt2 = (cnt2 + 1)) {
                            if ((srcEnum.MoveNext() == false)) {
                                break;
                            }
                            jrefArry[cnt2] = ((JObject)(srcEnum.Current));
                        }
                        break;
                    case JArrayType._JBoolean:
                        pinHandle = GCHandle.Alloc(source);
                        // stInd is a flat row-major element index into the .NET array. For
                        // int[2,3], the first innermost Java array receives elements 0 to 2 and
                        // the second receives elements 3 to 5.
                        ptr =  Marshal.UnsafeAddrOfPinnedArrayElement(source, stInd);
                        SetBooleanArrayRegion(((JObject)(destArraySet[cnt])), 0, size, ptr);
                        pinHandle.Free();
                        // stInd advances by one innermost array, ready for the next entry of the
                        // list.
                        stInd = (size + stInd);
                        break;
                    case JArrayType._JByte:
                        pinHandle = GCHandle.Alloc(source);
                        ptr =  Marshal.UnsafeAddrOfPinnedArrayElement(source, stInd);
                        SetByteArrayRegion(((JObject)(destArraySet[cnt])), 0, size, ptr);
                        pinHandle.Free();
                        stInd = (size + stInd);
                        break;
                    case JArrayType._JShort:
                        pinHandle = GCHandle.Alloc(source);
                        ptr =  Marshal.UnsafeAddrOfPinnedArrayElement(source, stInd);
                        SetShortArrayRegion(((JObject)(destArraySet[cnt])), 0, size, ptr);
                        pinHandle.Free();
                        stInd = (size + stInd);
                        break;
                    case JArrayType._JInt:
                        pinHandle = GCHandle.Alloc(source);
                        ptr =  Marshal.UnsafeAddrOfPinnedArrayElement(source, stInd);
                        SetIntArrayRegion(((JObject)(destArraySet[cnt])), 0, size, ptr);
                        pinHandle.Free();
                        stInd = (size + stInd);
                        break;
                    case JArrayType._JLong:
                        pinHandle = GCHandle.Alloc(source);
                        ptr =  Marshal.UnsafeAddrOfPinnedArrayElement(source, stInd);
                        SetLongArrayRegion(((JObject)(destArraySet[cnt])), 0, size, ptr);
                        pinHandle.Free();
                        stInd = (size + stInd);
                        break;
                    case JArrayType._JFloat:
                        pinHandle = GCHandle.Alloc(source);
                        ptr =  Marshal.UnsafeAddrOfPinnedArrayElement(source, stInd);
                        SetFloatArrayRegion(((JObject)(destArraySet[cnt])), 0, size, ptr);
                        pinHandle.Free();
                        stInd = (size + stInd);
                        break;
                    case JArrayType._JDouble:
                        pinHandle = GCHandle.Alloc(source);
                        ptr =  Marshal.UnsafeAddrOfPinnedArrayElement(source, stInd);
                        SetDoubleArrayRegion(((JObject)(destArraySet[cnt])), 0, size, ptr);
                        pinHandle.Free();
                        stInd = (size + stInd);
                        break;
                    case JArrayType._JChar:
                        pinHandle = GCHandle.Alloc(source);
                        ptr =  Marshal.UnsafeAddrOfPinnedArrayElement(source, stInd);
                        SetCharArrayRegion(((JObject)(destArraySet[cnt])), 0, size, ptr);
                        pinHandle.Free();
                        stInd = (size + stInd);
                        break;
                    case JArrayType._JString:
                        JStringArray jstrArry = new JStringArray(((JObject)(destArraySet[cnt])));
                        for (cnt2 = 0; (cnt2 < size); cnt2 = (cnt2 + 1)) {
                            if ((srcEnum.MoveNext() == false)) {
                                break;
                            }
                            // Each .NET string becomes a new Java string before it is stored.
                            jstrArry[cnt2] = new JString(((string)(srcEnum.Current)));
                        }
                        break;
                }
            }
        }
        
        [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
        private static unsafe void Copy(JArray source, Array dest) {
            int stInd = 0;
            int size = 0;
            int cnt2;
            IntPtr ptr;
            int cnt;
            ArrayList srcArraySet = new ArrayList();
            size = Mangle(source, srcArraySet);
            int count;
            int[] indices;
            GCHandle pinHandle = new GCHandle();
            int iterator;
            count = 1;
            stInd = 0;
            // The total element count is the product of the dimensions; {2,3} gives 6.
            for (iterator = 0; (iterator < source.Rank); iterator = (iterator + 1)) {
                count = (source.Dimensions[iterator] * count);
            }
            // Clearing first leaves every element at its default (zero or null) wherever no Java
            // data is copied over it.
            Array.Clear(dest, 0, count);
            cnt = 0;
            // When size is 0, no innermost array has elements, so the cleared array is the result.
            if (size > 0) {
                while (cnt < (srcArraySet.Count)) {
                    switch (source.ArrayType) {
                        case JArrayType._JObject:
                            JObjectArray jrefArry = new JObjectArray(((JObject)(srcArraySet[cnt])));
                            for (cnt2 = 0; (cnt2 < size); cnt2 = (cnt2 + 1)) {
                                // getIndexes turns the running flat position into the
                                // per-dimension indices that SetValue needs. Object and string
                                // elements cannot be copied as one block of memory.
                                indices = getIndexes(source.Dimensions, stInd);
                                // Each element gets its own JObject in the .NET array.
                                dest.SetValue(new JObject(jrefArry[cnt2]), indices);
                                stInd = (stInd + 1);
                            }
                            break;
                        case JArrayType._JBoolean:
                            pinHandle = GCHandle.Alloc(dest);
                            // The region lands at flat element stInd of the .NET array, for
                            // example element 3 for the second row of int[2,3].
                            ptr =  Marshal.UnsafeAddrOfPinnedArrayElement(dest, stInd);
                            GetBooleanArrayRegion(((JObject)(srcArraySet[cnt])), 0, size, ptr);
                            pinHandle.Free();
                            stInd = (size + stInd);
                            break;
                        case JArrayType._JByte:
                            pinHandle = GCHandle.Alloc(dest);
                            ptr =  Marshal.UnsafeAddrOfPinnedArrayElement(dest, stInd);
                            GetByteArrayRegion(((JObject)(srcArraySet[cnt])), 0, size, ptr);
                            pinHandle.Free();
                            stInd = (size + stInd);
                            break;
                        case JArrayType._JShort:
                            pinHandle = GCHandle.Alloc(dest);
                            ptr =  Marshal.UnsafeAddrOfPinnedArrayElement(dest, stInd);
                            GetShortArrayRegion(((JObject)(srcArraySet[cnt])), 0, size, ptr);
                            pinHandle.Free();
                            stInd = (size + stInd);
                            break;
                        case JArrayType._JInt:
                            pinHandle = GCHandle.Alloc(dest);
                            ptr =  Marshal.UnsafeAddrOfPinnedArrayElement(dest, stInd);
                            GetIntArrayRegion(((JObject)(srcArraySet[cnt])), 0, size, ptr);
                            pinHandle.Free();
                            stInd = (size + stInd);
                            break;
                        case JArrayType._JLong:
                            pinHandle = GCHandle.Alloc(dest);
                            ptr =  Marshal.UnsafeAddrOfPinnedArrayElement(dest, stInd);
                            GetLongArrayRegion(((JObject)(srcArraySet[cnt])), 0, size, ptr);
                            pinHandle.Free();
                            stInd = (size + stInd);
                            break;
                        case JArrayType._JFloat:
                            pinHandle = GCHandle.Alloc(dest);
                            ptr =  Marshal.UnsafeAddrOfPinnedArrayElement(dest, stInd);
                            GetFloatArrayRegion(((JObject)(srcArraySet[cnt])), 0, size, ptr);
                            pinHandle.Free();
                            stInd = (size + stInd);
                            break;
                        case JArrayType._JDouble:
                            pinHandle = GCHandle.Alloc(dest);
                            ptr =  Marshal.UnsafeAddrOfPinnedArrayElement(dest, stInd);
                            GetDoubleArrayRegion(((JObject)(srcArraySet[cnt])), 0, size, ptr);
                            pinHandle.Free();
                            stInd = (size + stInd);
                            break;
                        case JArrayType._JChar:
                            pinHandle = GCHandle.Alloc(dest);
                            ptr =  Marshal.UnsafeAddrOfPinnedArrayElement(dest, stInd);
                            GetCharArrayRegion(((JObject)(srcArraySet[cnt])), 0, size, ptr);
                            pinHandle.Free();
                            stInd = (size + stInd);
                            break;
                        case JArrayType._JString:
                            JStringArray jstrArry = new JStringArray(((JObject)(srcArraySet[cnt])));
                            for (cnt2 = 0; (cnt2 < size); cnt2 = (cnt2 + 1)) {
                                indices = getIndexes(source.Dimensions, stInd);
                                // Each Java string element is converted to a .NET string before it
                                // is stored.
                                dest.SetValue(((string)(jstrArry[cnt2])), indices);
                                stInd = (stInd + 1);
                            }
                            break;
                    }
                    cnt = (cnt + 1);
                }
            }
        }
        
    }
}
