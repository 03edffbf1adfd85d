using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ObjectOrientedJNI;
using ObjectOrientedJNI.PrimitiveArrays;

/// <summary>
/// The start that the sample programs share: it loads the JVM with the program's Java classes,
/// registers the natives that the program implements, runs the main of the Java class named on
/// the command line and ends when the Java program is done.
/// </summary>
internal static class JavaStart
{
  /// <summary>
  /// Loads the JVM with the Java classes that the build puts beside the program.
  /// </summary>
  public static void Load()
  {
    JVM.initClassPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "java"));
    JVM.load();
  }

  /// <summary>
  /// Binds natives, given as name and JNI signature ("PrintMessage(I)I"), to the methods of the
  /// natives class that JNI names for them: Java_Class_Method, or Java_Class_Method__Arguments.
  /// </summary>
  public static void Register(JClass clazz, Type natives, params string[] methods)
  {
    string prefix = "Java_" + Mangle(clazz.toString().Substring("class ".Length)) + "_";
    JNIEnvHelper.RegisterNatives(clazz, methods.Select(m =>
    {
      string name = m.Substring(0, m.IndexOf('(')), signature = m.Substring(name.Length);
      string args = signature.Substring(1, signature.IndexOf(')') - 1);
      return new JNINativeMethod(name, signature,
        natives.GetMethod(prefix + Mangle(name) + "__" + Mangle(args)) ?? natives.GetMethod(prefix + Mangle(name)));
    }).ToArray());
  }

  private static string Mangle(string s)
  {
    return s.Replace("_", "_1").Replace(";", "_2").Replace("[", "_3").Replace('/', '_').Replace('.', '_');
  }

  /// <summary>
  /// Runs the main of a Java class with the arguments.
  /// </summary>
  public static void RunMain(string className, string[] args)
  {
    JClass main = JNIEnvHelper.FindClass(className.Replace('.', '/'));
    JNIEnvHelper.CallStaticVoidMethod(main, JNIEnvHelper.GetStaticMethodID(main, "main", "([Ljava/lang/String;)V"), (JArray)args);
  }

  /// <summary>
  /// The whole program: load, register, run the Java main named by args[0], then wait until the
  /// Java program is done. Meanwhile this thread serves the windows that it built.
  /// </summary>
  public static void Run(string[] args, Action registerNatives)
  {
    Load();
    registerNatives();
    RunMain(args[0], args.Skip(1).ToArray());
    JVM.detachCurrentThread();
    Thread unload = new Thread(JVM.unload);
    unload.Start();
    // Without a display no window was built, and there is nothing to serve.
    bool display = Environment.OSVersion.Platform != PlatformID.Unix || Environment.GetEnvironmentVariable("DISPLAY") != null;
    while (!unload.Join(20))
      if (display)
        Application.DoEvents();
  }
}
