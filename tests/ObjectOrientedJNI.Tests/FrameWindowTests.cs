/*
 * Tests the FrameWindow sample in two ways. The whole program runs as its own process until its
 * window is closed. Its natives are also called in-process through the probe, to check that the
 * .NET panel is built inside the Java window and torn down again.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ObjectOrientedJNI;
using ObjectOrientedJNI_CS;
using Xunit;

public class FrameWindowTests
{
  public FrameWindowTests()
  {
    Assert.NotNull(Java.Probe);
  }

  [Fact]
  public void FrameWindowProgramShowsThePanelAndEndsWhenTheWindowCloses()
  {
    // The run must show the .NET control, close on request and exit with 0.
    Assert.Equal(0, Java.RunUntilClosed("ObjectOrientedJNI_CS.exe", "FrameWindow", "FrameWindow"));
  }

  [Fact]
  public void CreateBuildsThePanelInsideTheJavaWindowAndDisposeDisposesIt()
  {
    // Registering the sample's natives lets the Java create and dispose calls reach the .NET code
    // in this process.
    ObjectOrientedJNI_CS.Program.RegisterNatives();
    Java.Call("frameWindow", "()V");
    JObject window = Java.Taken;
    try
    {
      Java.Call("create", "(LFrameWindow;)V", window);
      int handle = Java.TakenInt;
      // create hands back an int handle, which GlobalReference turns back into the .NET panel.
      MyEmeddedFrame panel = (MyEmeddedFrame)new GlobalReference(handle).Object;
      Assert.Single(panel.Controls.OfType<RichTextBox>());
      Assert.Equal(".NET &Button", panel.Controls.OfType<Button>().Single().Text);
      IntPtr javaWindow = new IntPtr(JNIEnvHelper.GetWindowHandleFromComponent(window));
      // The panel's X window must lie inside the Java window's tree.
      Assert.True(X11.IsInside(panel.Handle, javaWindow));
      using (EmbeddedFrame fromHandle = new EmbeddedFrame(javaWindow))
      {
        fromHandle.CreateControl();
        Assert.True(X11.IsInside(fromHandle.Handle, javaWindow));
      }

      // dispose takes the handle as a string and disposes the panel it names.
      Java.Call("dispose", "(LFrameWindow;Ljava/lang/String;)V", window, new JString(handle.ToString()));
      Assert.True(panel.IsDisposed);
      // A handle that create never gave: the .NET code throws, and Java sees it.
      Assert.Contains("Exception in Native Code",
        Assert.Throws<JVMException>(() => Java.Call("dispose", "(LFrameWindow;Ljava/lang/String;)V", window, new JString("0"))).Message);
    }
    finally
    {
      // The Java window is closed even when an assertion fails.
      Java.Call("close", "(Ljava/awt/Component;)V", window);
    }
  }
}
