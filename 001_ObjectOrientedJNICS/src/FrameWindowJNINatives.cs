using System;
using System.Windows.Forms;

namespace ObjectOrientedJNI_CS
{
  // begin oojni imports global
  using ObjectOrientedJNI;
  using ObjectOrientedJNI_CS;
  // end oojni imports global

  // begin oojni imports CSharpInJava.FrameWindowJNINatives
  // end oojni imports CSharpInJava.FrameWindowJNINatives


  /// <summary>
  /// Das ist der Konstruktor vom FrameWindow und darstellen des MyEmeddedFrame in einem eigenen Dialog - Bridge
  /// </summary>
  public class FrameWindowJNINatives
  {


    // begin oojni DLL-methods CSharpInJava.FrameWindowJNINatives
	public static int Java_FrameWindow_create(int env, int obj) 
  {
      // Exceptions must not cross back into Java. Any failure is raised in Java as an exception
      // with a fixed message, so the original type and details are lost.
      try
      {
        return new FrameWindowJNINImpl(new JObject(obj)).create();
      }
      catch(Exception)
      {
        JNIEnvHelper.ThrowNew("Exception in Native Code");
        // Creation failed, so 0 is returned while the Java exception is pending.
        return 0;
      }
    }

	/// <summary>
	/// p0 is the handle that create returned for this panel.
	/// </summary>
	public static void Java_FrameWindow_dispose(int env, int obj, int p0) 
  {
      try
      {
        new FrameWindowJNINImpl(new JObject(obj)).dispose(p0);
      }
      catch(Exception)
      {
        JNIEnvHelper.ThrowNew("Exception in Native Code");
      }
    }

    // end oojni DLL-methods CSharpInJava.FrameWindowJNINatives

  }
}
