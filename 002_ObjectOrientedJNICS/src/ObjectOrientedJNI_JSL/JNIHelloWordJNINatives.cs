/*
 * Provides C# entry points named by JNI native-method mangling for the Java class JNIHelloWord.
 * Each suffix after the double underscore encodes one overload's parameters. Each export wraps the
 * raw int handles in JObject, then either builds a JNIHelloWordJNINImpl for an instance call or
 * calls its static methods. Object results go back as int handles through NewNativeRef. A C#
 * exception is caught and passed to ThrowNew with a fixed message, and non-void exports then
 * return zero.
 */
namespace ObjectOrientedJNI_JSL {

    using System;

    public class JNIHelloWordJNINatives {

        #region Native Methods
        /// <summary>
        /// The empty suffix matches PrintMessage(). Every call builds a fresh wrapper from the obj
        /// handle, so no C# state survives between calls.
        /// </summary>
        public static void Java_JNIHelloWord_PrintMessage__(int env, int obj) {
            try {
                new JNIHelloWordJNINImpl(new ObjectOrientedJNI.JObject(obj)).PrintMessage();
            } catch (System.Exception e) {
                ObjectOrientedJNI.JNIEnvHelper.ThrowNew("Exception in Native Code");
            }
        }

        public static int Java_JNIHelloWord_PrintMessage__I(int env, int obj, int p0) {
            try {
                return new JNIHelloWordJNINImpl(new ObjectOrientedJNI.JObject(obj)).PrintMessage(p0);
            } catch (System.Exception e) {
                ObjectOrientedJNI.JNIEnvHelper.ThrowNew("Exception in Native Code");
                // Zero only satisfies the int return type after ThrowNew has been called.
                return 0;
            }
        }

        /// <summary>
        /// The suffix Ljava_lang_Object_2I decodes to (Object, int). Here _2 stands for the
        /// semicolon that ends a class name.
        /// </summary>
        public static int Java_JNIHelloWord_PrintMessage__Ljava_lang_Object_2I(int env, int obj, int p0, int p1) {
            try {
                // The returned JObject becomes the int handle the export returns through
                // NewNativeRef.
                return new JNIHelloWordJNINImpl(new ObjectOrientedJNI.JObject(obj)).PrintMessage(new ObjectOrientedJNI.JObject(p0), p1).NewNativeRef();
            } catch (System.Exception e) {
                ObjectOrientedJNI.JNIEnvHelper.ThrowNew("Exception in Native Code");
                return 0;
            }
        }

        /// <summary>
        /// The J suffix selects the (Object, long) overload, so p1 arrives as a C# long.
        /// </summary>
        public static int Java_JNIHelloWord_PrintMessage__Ljava_lang_Object_2J(int env, int obj, int p0, long p1) {
            try {
                return new JNIHelloWordJNINImpl(new ObjectOrientedJNI.JObject(obj)).PrintMessage(new ObjectOrientedJNI.JObject(p0), p1).NewNativeRef();
            } catch (System.Exception e) {
                ObjectOrientedJNI.JNIEnvHelper.ThrowNew("Exception in Native Code");
                return 0;
            }
        }

        /// <summary>
        /// Static exports get the class handle instead of an object handle and create no wrapper
        /// instance.
        /// </summary>
        public static int Java_JNIHelloWord_PrintMessageStatic__(int env, int clazz) {
            try {
                return JNIHelloWordJNINImpl.PrintMessageStatic().NewNativeRef();
            } catch (System.Exception e) {
                ObjectOrientedJNI.JNIEnvHelper.ThrowNew("Exception in Native Code");
                return 0;
            }
        }

        public static void Java_JNIHelloWord_PrintMessageStatic__I(int env, int clazz, int p0) {
            try {
                JNIHelloWordJNINImpl.PrintMessageStatic(p0);
            } catch (System.Exception e) {
                ObjectOrientedJNI.JNIEnvHelper.ThrowNew("Exception in Native Code");
            }
        }

        public static int Java_JNIHelloWord_PrintMessageStatic__Ljava_lang_String_2(int env, int clazz, int p0) {
            try {
                // The raw handle is wrapped first as JObject, then as JString, so the JString
                // overload is chosen. Its int result passes straight back to Java.
                return JNIHelloWordJNINImpl.PrintMessageStatic(new ObjectOrientedJNI.JString(new ObjectOrientedJNI.JObject(p0)));
            } catch (System.Exception e) {
                ObjectOrientedJNI.JNIEnvHelper.ThrowNew("Exception in Native Code");
                return 0;
            }
        }
        #endregion
    }
}
