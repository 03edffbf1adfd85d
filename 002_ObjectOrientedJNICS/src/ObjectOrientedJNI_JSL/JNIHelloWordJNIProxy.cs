/*
 * Declares as abstract the four instance overloads that the JNI exports call on a wrapped Java
 * object. JNIHelloWordJNINImpl supplies their bodies.
 */
namespace ObjectOrientedJNI_JSL {
    public abstract class JNIHelloWordJNIProxy : JNIHelloWord {
        public JNIHelloWordJNIProxy(ObjectOrientedJNI.JObject o) : base(o) {
        }

        #region Proxy Methods
        public abstract void PrintMessage();
        public abstract int PrintMessage(int p0);
        public abstract ObjectOrientedJNI.JObject PrintMessage(ObjectOrientedJNI.JObject p0, int p1);
        public abstract ObjectOrientedJNI.JObject PrintMessage(ObjectOrientedJNI.JObject p0, long p1);
        #endregion
    }
}
