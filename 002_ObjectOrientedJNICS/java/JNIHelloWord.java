/**
 * Its natives are implemented in .NET; main calls each once and prints what comes back.
 */
public class JNIHelloWord {
    public native void PrintMessage();
    public native int PrintMessage(int i);
    public native Object PrintMessage(Object o, int i);
    public native Object PrintMessage(Object o, long l);
    public static native Object PrintMessageStatic();
    public static native void PrintMessageStatic(int i);
    public static native int PrintMessageStatic(String s);

    public static void main(String[] args) {
        JNIHelloWord hello = new JNIHelloWord();
        hello.PrintMessage();
        System.out.println(hello.PrintMessage(42));
        System.out.println(hello.PrintMessage("Hello from Java", 1));
        System.out.println(hello.PrintMessage("Hello again from Java", 2L));
        System.out.println(PrintMessageStatic());
        PrintMessageStatic(7);
        System.out.println(PrintMessageStatic("String from Java"));
    }
}
