using System;
using System.Windows.Forms;

namespace ObjectOrientedJNI_CS
{
  // begin oojni imports global
  using ObjectOrientedJNI;
  using ObjectOrientedJNI_CS;
  // end oojni imports global

  // begin oojni imports CSharpInJava.FrameWindowJNINImpl

  // end oojni imports CSharpInJava.FrameWindowJNINImpl




  /// <summary>
  /// Das ist der Konstruktor vom FrameWindow und darstellen des MyEmeddedFrame in einem eigenen Dialog - Implementation
  /// </summary>
  public class FrameWindowJNINImpl : FrameWindowJNIProxy
  {
    public FrameWindowJNINImpl(JObject o) : base(o) {}





    // begin oojni implemented methods CSharpInJava.FrameWindowJNINImpl
    public override int create()
    {
      MyEmeddedFrame result = new MyEmeddedFrame(this);
      // Java keeps only this integer, so the global reference is what lets a later dispose call
      // find the panel again.
      GlobalReference reference = new GlobalReference(result, true);
      // On a 64-bit process, ToInt32 throws if the value does not fit. The caller then raises that
      // as a Java exception.
      return reference.Reference.ToInt32();
    }

    public override void dispose(int peer)
    {
      // Any handle not issued by create fails here or in the cast.
      MyEmeddedFrame target = (MyEmeddedFrame) new GlobalReference((long)peer, false).Object;
      target.Dispose();
    }

    // end oojni implemented methods CSharpInJava.FrameWindowJNINImpl

  }
}
