using System.Windows.Forms;

namespace ObjectOrientedJNI_CS
{
  // begin oojni imports global
  using ObjectOrientedJNI;
  using ObjectOrientedJNI_CS;
  // end oojni imports global

  // begin oojni imports CSharpInJava.FrameWindowJNIProxy

  // end oojni imports CSharpInJava.FrameWindowJNIProxy




  /// <summary>
  /// Das ist der Konstruktor vom FrameWindow und darstellen des MyEmeddedFrame in einem eigenen Dialog - Bridge
  /// </summary>
  public abstract class FrameWindowJNIProxy : FrameWindow
  {


    // begin oojni methods CSharpInJava.FrameWindowJNIProxy
    public abstract int create();
    /// <summary>
    /// p0 must be a handle returned by create for a panel that has not been disposed yet.
    /// </summary>
    public abstract void dispose(int p0);
    // end oojni methods CSharpInJava.FrameWindowJNIProxy


    public FrameWindowJNIProxy(JObject o) : base(o) {}
  }
}
