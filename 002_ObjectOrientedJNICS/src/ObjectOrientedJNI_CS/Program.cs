using ObjectOrientedJNI;

namespace ObjectOrientedJNI_CS
{
  /// <summary>
  /// The start: runs the Java class named on the command line with the natives of this program.
  /// </summary>
  public static class Program
  {
    /// <summary>
    /// Registers the natives of the Java classes that this program implements.
    /// </summary>
    public static void RegisterNatives()
    {
      JavaStart.Register(JNIHelloWord.clazz, typeof(JNIHelloWordJNINatives),
        "PrintMessage()V", "PrintMessage(I)I", "PrintMessage(Ljava/lang/Object;I)Ljava/lang/Object;",
        "PrintMessage(Ljava/lang/Object;J)Ljava/lang/Object;", "PrintMessageStatic()Ljava/lang/Object;",
        "PrintMessageStatic(I)V", "PrintMessageStatic(Ljava/lang/String;)I");
      JavaStart.Register(FrameWindow.clazz, typeof(FrameWindowJNINatives), "create()I", "dispose(I)V");
    }

    public static void Main(string[] args)
    {
      JavaStart.Run(args, RegisterNatives);
    }
  }
}
