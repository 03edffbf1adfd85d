/*
 * Tests managed implementations of Java natives through two sample programs run under Java,
 * natives called in-process, JNINativeMethod's checks, delegate lifetime and unregistration. The
 * C# and J# variants share each test through a prefix that appears in their output.
 */
using System;
using System.Linq;
using System.Threading;
using ObjectOrientedJNI;
using Xunit;

public class NativesTests
{
  public NativesTests()
  {
    Assert.NotNull(Java.Probe);
  }

  [Theory]
  [InlineData("ObjectOrientedJNI_CS.exe", "CSharp")]
  [InlineData("ObjectOrientedJNI_JSL.exe", "JSharp")]
  public void HelloWordProgramRunsJavaAgainstItsNatives(string program, string prefix)
  {
    var run = Java.StartProgram(program, "JNIHelloWord");
    string output = run.StandardOutput.ReadToEnd();
    // Stdout is read to the end before waiting, so a full pipe cannot stall the child.
    Assert.True(run.WaitForExit(60000));
    Assert.Equal(0, run.ExitCode);
    // Lines are trimmed to drop carriage returns, and empty lines and X locale warnings are
    // skipped before the exact sequence is compared.
    Assert.Equal(new[] { prefix + "-PrintMessage", "42", "Hello from Java", "Hello again from Java",
      prefix + "-PrintMessageStatic", prefix + "-PrintMessageStatic(int)", "String from Java", "110" },
      output.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("Could not set X locale")).ToArray());
  }

  [Theory]
  [InlineData("CSharp")]
  [InlineData("JSharp")]
  public void JavaCallsEachKindOfNativeAndGetsTheNetResult(string prefix)
  {
    if (prefix == "CSharp")
      ObjectOrientedJNI_CS.Program.RegisterNatives();
    else
      ObjectOrientedJNI_JSL.Program.RegisterNatives();
    // No assertion follows, so the test fails only if the Java call throws.
    Java.Call("helloNatives", "(Ljava/lang/String;)V", new JString(prefix));
  }

  [Fact]
  public void JNINativeMethodRefusesAnInstanceMethodAndANullDelegate()
  {
    Assert.Equal("Only static method can implement Java natives",
      Assert.Throws<JVMException>(() => new JNINativeMethod("x", "()V", typeof(string).GetMethod("Trim", Type.EmptyTypes))).Message);
    Assert.Equal("Null Delegator", Assert.Throws<JVMException>(() => new JNINativeMethod("x", "()V", (Delegate)null)).Message);
  }

  [Fact]
  public void JNINativeMethodKeepsTheDelegateOfItsFunctionPointerAlive()
  {
    WeakReference del = null;
    // Creating the method on another thread leaves only the weak reference here, so after full
    // collections the delegate must be kept alive by something else.
    Thread entry = new Thread(() => del = new WeakReference(new JNINativeMethod("take", "(Ljava/lang/Object;)V", typeof(Java).GetMethod("Take")).del));
    entry.Start();
    entry.Join();
    GC.Collect();
    GC.WaitForPendingFinalizers();
    GC.Collect();
    Assert.True(del.IsAlive);
  }

  [Fact]
  public void UnregisteredNativeEndsInUnsatisfiedLinkError()
  {
    ObjectOrientedJNI_CS.Program.RegisterNatives();
    Java.Call("printMessage", "()V");
    JNIEnvHelper.UnregisterNatives(ObjectOrientedJNI_CS.JNIHelloWord.clazz);
    // The same call that succeeded while registered must fail once the natives are removed.
    Assert.Contains("UnsatisfiedLinkError", Assert.Throws<JVMException>(() => Java.Call("printMessage", "()V")).Message);
  }
}
