/*
 * Holds the C# bodies that the JNI exports run. The instance overloads print a fixed line, echo
 * their int, or wrap their object argument in a JString. The static overloads return a fixed
 * string, print a fixed line, or print the given string.
 */
namespace ObjectOrientedJNI_JSL {
    public class JNIHelloWordJNINImpl : JNIHelloWordJNIProxy {

        public JNIHelloWordJNINImpl(ObjectOrientedJNI.JObject o) : base(o) {
        }

        public override void PrintMessage() {
            java.lang.System.@out.println("JSharp-PrintMessage");
        }

        public override int PrintMessage(int p0) {
            return p0;
        }

        public override ObjectOrientedJNI.JObject PrintMessage(ObjectOrientedJNI.JObject p0, int p1) {
            // The int argument is ignored, and the object argument is wrapped in a JString
            // whatever its Java type.
            return new ObjectOrientedJNI.JString(p0);
        }

        public override ObjectOrientedJNI.JObject PrintMessage(ObjectOrientedJNI.JObject p0, long p1) {
            // Behaves like the int overload; only the type of the ignored second argument differs.
            return new ObjectOrientedJNI.JString(p0);
        }

        #region Static Implementations
        public static ObjectOrientedJNI.JObject PrintMessageStatic() {
            return new ObjectOrientedJNI.JString("JSharp-PrintMessageStatic");
        }

        public static void PrintMessageStatic(int p0) {
            java.lang.System.@out.println("JSharp-PrintMessageStatic(int)");
        }

        public static int PrintMessageStatic(ObjectOrientedJNI.JString p0) {
            java.lang.System.@out.println((string)p0);
            // Prints the passed Java string, then returns the constant 110 whatever the string
            // was.
            return 110;
        }
        #endregion
    }
}
