/*
 * Tests of the array, buffer, reference and class-loader services against a live JVM. Each round
 * trip converts a .NET value to its Java form and back, and checks both the Java class name and
 * the result. Java-side values come from static methods of the probe class, which hand them back
 * through its take native into Java.Taken, so every probe call must be read before the next one.
 */
using System;
using System.IO;
using System.Reflection;
using ObjectOrientedJNI;
using ObjectOrientedJNI.PrimitiveArrays;
using Xunit;

public class ArraysTests
{
  public ArraysTests()
  {
    // Touching Java.Probe runs the Java static constructor, which loads the JVM once for the whole
    // process.
    Assert.NotNull(Java.Probe);
  }

  [Fact]
  public void TwoDimensionalIntArrayGoesToJavaAndBack()
  {
    int[,] values = { { 1, 2, 3 }, { 4, 5, 6 } };
    // The conversion builds a Java int[2][3] and copies the rows in.
    JArray array = values;
    Assert.Equal("[[I", array.ClassName);
    Assert.Equal(new[] { 2, 3 }, array.Dimensions);
    // Converting back rebuilds the same rectangular .NET array from the Java arrays.
    Assert.Equal(values, (int[,])(Array)array);
  }

  [Fact]
  public void StringArrayGoesToAJavaStringArrayAndBack()
  {
    string[] values = { "eins", "zwei", "drei" };
    JArray array = values;
    Assert.Equal("[Ljava.lang.String;", array.ClassName);
    Assert.Equal(values, (string[])(Array)array);
  }

  [Fact]
  public void DoubleMatrixMadeInJavaConvertsToANetArray()
  {
    Java.Call("matrix", "()V");
    // matrix builds a double[2][3] in Java. FromJObject wraps it as a typed array, and the cast
    // copies it into a .NET double[,].
    Assert.Equal(new double[,] { { 1.5, 2.5, 3.5 }, { 4.5, 5.5, 6.5 } }, (double[,])(Array)JArray.FromJObject(Java.Taken));
  }

  [Fact]
  public void ArrayQueriesTellJavaArraysFromOtherObjects()
  {
    JObject ints = new JObject((JArray)new int[] { 1 });
    JString text = new JString("no array");
    Assert.IsType<JIntArray>(JArray.FromJObject(ints));
    // A JString is no array, so FromJObject gives null and the type is reported as unknown.
    Assert.Null(JArray.FromJObject(text));
    Assert.True(JArray.IsArray(ints));
    Assert.False(JArray.IsArray(text));
    Assert.Equal(JArrayType._JInt, JArray.GetArrayType(ints));
    Assert.Equal(JArrayType._JUnknown, JArray.GetArrayType(text));
    // A StringBuilder array is an object array, not a string array.
    Java.Call("builders", "()V");
    Assert.Equal(JArrayType._JObject, JArray.GetArrayType(Java.Taken));
    Assert.Equal(JArrayType._JObject, JArray.FromJObject(Java.Taken).ArrayType);
    // The elements of an object array come back as JObjects, here a StringBuilder whose toString
    // is "built".
    Assert.Equal("built", ((JObject[])(Array)JArray.FromJObject(Java.Taken))[0].toString());
    // An object array's element type: the class for objects, the code for primitives.
    FieldInfo type = typeof(JObjectArray).GetField("type", BindingFlags.NonPublic | BindingFlags.Instance);
    Assert.Equal("java/lang/String", type.GetValue(new JObjectArray((JArray)new[] { "a" })));
    // A .NET int[1,1] becomes a Java array of int arrays, and its element type is kept as the
    // primitive code "I".
    Assert.Equal("I", type.GetValue(new JObjectArray((JArray)new int[1, 1])));
  }

  [Fact]
  public void DirectBufferSharesTheNetArrayWithJava()
  {
    byte[] bytes = { 1, 2, 3, 4 };
    JavaDirectBuffer buffer = JavaDirectBuffer.CreateJavaDirectBuffer(bytes);
    Assert.Equal(4ul, buffer.Capacity);
    // bump adds one to each byte through the Java buffer. Because the memory is shared, the .NET
    // array changes with no copy back.
    Java.Call("bump", "(Ljava/nio/ByteBuffer;)V", buffer);
    Assert.Equal(new byte[] { 2, 3, 4, 5 }, bytes);
    // The buffer's stream reads the same memory, so its first byte is already the bumped 2.
    Assert.Equal(2, buffer.Stream.ReadByte());
  }

  [Fact]
  public void WeakReferenceConvertsBackToTheObject()
  {
    JString text = new JString("weakly held");
    JWeakReference weak = JWeakReference.FromJObject(text);
    // The int form of the weak reference is a handle, which a new JObject turns back into the
    // string.
    Assert.Equal("weakly held", new JObject((int)weak).toString());
  }

  [Fact]
  public void CustomClassLoaderFindsClassesOutsideTheClassPathUntilDeinit()
  {
    // Hidden lies outside the class path, so it cannot be found before the loader is set.
    Assert.Throws<JVMException>(() => JNIEnvHelper.FindClass("Hidden"));
    // A String is no class loader: nothing is set, and nothing is left pending.
    Assert.False(CustomClassLoader.Init(JNIEnvHelper.FindClass("java/lang/String"), new JString("x")));
    Assert.Equal("class java.lang.Thread", JNIEnvHelper.FindClass("java/lang/Thread").toString());
    Java.Call("urlLoader", "(Ljava/lang/String;)V", new JString(Path.Combine(Java.Folder, "hidden")));
    // urlLoader hands back a URLClassLoader over the hidden folder, and Init installs it for later
    // class lookups.
    Assert.True(CustomClassLoader.Init(JNIEnvHelper.FindClass("java/net/URLClassLoader"), Java.Taken));
    try
    {
      Assert.Equal("class Hidden", JNIEnvHelper.FindClass("Hidden").toString());
      Assert.Equal("class [LHidden;", JNIEnvHelper.FindClass("[LHidden;").toString());
      int[,] values = { { 1, 2 }, { 3, 4 } };
      JArray array = values;
      // Array creation also looks up classes ("[I"), so it must keep working while the custom
      // loader is set.
      Assert.Equal("[[I", array.ClassName);
      Assert.Equal(values, (int[,])(Array)array);
    }
    finally
    {
      // Deinit runs in finally so that a failed assertion cannot leave the loader in place for the
      // tests that follow.
      CustomClassLoader.Deinit();
    }
    Assert.Throws<JVMException>(() => JNIEnvHelper.FindClass("Hidden"));
  }

  [Fact]
  public void TraceRefCountWritesALineAsReferencesComeAndGo()
  {
    StringWriter lines = new StringWriter();
    TextWriter console = Console.Out;
    // Console output is captured because the trace lines are written to it. The finally block
    // turns tracing off and restores the console even if something throws.
    Console.SetOut(lines);
    try
    {
      JNIEnvHelper.TraceRefCount(true);
      new JString("traced").Dispose();
    }
    finally
    {
      JNIEnvHelper.TraceRefCount(false);
      Console.SetOut(console);
    }
    Assert.Contains("NewGlobalRef", lines.ToString());
    Assert.Contains("DeleteGlobalRef", lines.ToString());
  }
}
