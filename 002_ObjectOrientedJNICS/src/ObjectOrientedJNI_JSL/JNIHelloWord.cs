/*
 * Wraps a Java JNIHelloWord object in C#. The static constructor looks up the Java class once and
 * shares it with every instance through clazz.
 */
namespace ObjectOrientedJNI_JSL {
    public class JNIHelloWord : ObjectOrientedJNI.JObject {

        public static ObjectOrientedJNI.JClass clazz;

        static JNIHelloWord() {
            clazz = ObjectOrientedJNI.JNIEnvHelper.FindClass("JNIHelloWord");
        }

        #region Constructors
        // JNIHelloWord.dll

        public JNIHelloWord() {
        }

        /// <summary>
        /// Wraps an existing Java object reference rather than creating a new Java object.
        /// </summary>
        public JNIHelloWord(ObjectOrientedJNI.JObject o) : base(o) {
        }

        #endregion
    }
}
