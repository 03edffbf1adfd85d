using ObjectOrientedJNI;

namespace ObjectOrientedJNI_CS
{
  /// <summary>
  /// Das ist der Konstruktor vom FrameWindow und darstellen des MyEmeddedFrame in einem eigenen Dialog - Definition
  /// </summary>
  public class FrameWindow : JObject
  {
    public static JClass clazz = null;
    
    /// <summary>
    /// The static constructor runs once per process, so clazz is set before the first FrameWindow
    /// is built.
    /// </summary>
    static FrameWindow() 
    {
      clazz = JNIEnvHelper.FindClass("FrameWindow");
    }
    
    public FrameWindow() : base() {}
    public FrameWindow(JObject o) : base(o) {}  
  }
}
