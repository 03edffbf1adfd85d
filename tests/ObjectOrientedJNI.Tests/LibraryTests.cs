/*
 * Runs xUnit tests of the JNI wrapper against a live JVM, covering the version, class and method
 * lookup with Java errors raised as JVMException, strings, arrays, calls from a fresh thread, and
 * disposal. Each test instance first asserts that Java.Probe is non-null.
 */
using System.Threading;
using ObjectOrientedJNI;
using ObjectOrientedJNI.PrimitiveArrays;
using Xunit;

public class LibraryTests
{
  public LibraryTests()
  {
    Assert.NotNull(Java.Probe);
  }

  [Fact]
  public void LoadedJvmGivesItsJniVersion()
  {
    // 0x00010008 is the JNI 1.8 version constant, so any newer JVM also passes.
    Assert.True(JVM.versionLoaded() >= 0x00010008);
  }

  [Fact]
  public void FindClassFindsAClassAndMissingOnesEndInJavasError()
  {
    JClass stringClass = JNIEnvHelper.FindClass("java/lang/String");
    Assert.Equal("class java.lang.String", stringClass.toString());
    JVMException missing = Assert.Throws<JVMException>(() => JNIEnvHelper.FindClass("no/such/Class"));
    Assert.Contains("NoClassDefFoundError: no/such/Class", missing.Message);
    Assert.Equal("java.lang.NoClassDefFoundError", ((JObject)missing).ClassName);
    Assert.Contains("NoSuchMethodError", Assert.Throws<JVMException>(() => JNIEnvHelper.GetMethodID(stringClass, "noSuchMethod", "()V")).Message);
  }

  [Fact]
  public void JStringReadsBackAndJavaMeasuresIt()
  {
    JString text = new JString("Grüße, Java");
    Assert.Equal("Grüße, Java", (string)text);
    // String.length counts UTF-16 units, so the text gives 11, with ü and ß one unit each.
    Assert.Equal(11, JNIEnvHelper.CallIntMethod(text, JNIEnvHelper.GetMethodID(JNIEnvHelper.FindClass("java/lang/String"), "length", "()I")));
  }

  [Fact]
  public void ObjectGivesJavasClassNameAndToString()
  {
    JObject array = (JArray)new int[] { 1 };
    Assert.Equal("[I", array.ClassName);
    Assert.StartsWith("[I@", array.toString());
    Assert.Equal("java.lang.Class", JNIEnvHelper.GetObjectClass(array).ClassName);
  }

  [Fact]
  public void CallsWorkFromAThreadThatNeverMetTheJvm()
  {
    string found = null;
    // Runs on a new managed thread, so the lookup must work without that thread having used the
    // JVM before.
    Thread thread = new Thread(() => found = JNIEnvHelper.FindClass("java/lang/Thread").toString());
    thread.Start();
    thread.Join();
    Assert.Equal("class java.lang.Thread", found);
  }

  [Fact]
  public void DisposedObjectGivesUpItsReference()
  {
    JString text = new JString("short-lived");
    // The int cast yields the reference handle, which is nonzero while held and zero after
    // Dispose.
    Assert.NotEqual(0, (int)text);
    text.Dispose();
    Assert.Equal(0, (int)text);
  }
}
