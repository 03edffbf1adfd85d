/*
 * Tests the calendar interop sample, both as a whole program closed through its window and through
 * its natives called in-process. The in-process test creates the calendar control inside a Java
 * canvas, then reads and sets its date. It checks that a bad date surfaces in Java as an
 * exception, and that dispose ends the control's thread.
 */
using System;
using System.Threading;
using ObjectOrientedJNI;
using ObjectOrientedJNIInterop.com.oojni;
using Xunit;

public class InteropTests
{
  public InteropTests()
  {
    Assert.NotNull(Java.Probe);
  }

  /// <summary>
  /// This signature is shared by the date and dispose natives, which take the canvas and the
  /// control's handle as a string.
  /// </summary>
  const string CalendarSignature = "(Lcom/oojni/CalendarContainer;Ljava/lang/String;)V";

  [Fact]
  public void InteropProgramShowsTheCalendarAndEndsWhenTheWindowCloses()
  {
    Assert.Equal(0, Java.RunUntilClosed("ObjectOrientedJNIInterop.exe", "com.oojni.InteropWindow", "ObjectOrientedJNIInterop"));
  }

  [Fact]
  public void CalendarNativesDriveTheControlInTheCanvas()
  {
    ObjectOrientedJNIInterop.Program.RegisterNatives();
    Java.Call("calendar", "()V");
    JObject canvas = Java.Taken;
    try
    {
      Java.Call("calendarCreate", "(Lcom/oojni/CalendarContainer;)V", canvas);
      JString handle = new JString(Java.TakenInt.ToString());
      CalendarControl control = (CalendarControl)new GlobalReference(Java.TakenInt).Object;
      Assert.True(X11.IsInside(control.Handle, new IntPtr(JNIEnvHelper.GetWindowHandleFromComponent(canvas))));

      Java.Call("calendarDate", CalendarSignature, canvas, handle);
      // The date is handed over as a single int, year*10000+month*100+day: 7 March 2025 gives
      // 20250307.
      Assert.Equal(control.DateTime.Year * 10000 + control.DateTime.Month * 100 + control.DateTime.Day, Java.TakenInt);

      // The string holds year, month, day, hour, minute and second, as the DateTime asserted below
      // shows.
      Java.Call("calendarSet", "(Lcom/oojni/CalendarContainer;Ljava/lang/String;Ljava/lang/String;)V", canvas, handle, new JString("2025 3 7 8 15 0"));
      Assert.Equal(new DateTime(2025, 3, 7), control.TodayDate.Date);
      Assert.Equal(new DateTime(2025, 3, 7, 8, 15, 0), CalendarCreator.currentDateTime);
      // Month 13 makes the .NET side throw, and Java reports it as an exception from native code.
      Assert.Contains("Exception in Native Code", Assert.Throws<JVMException>(() =>
        Java.Call("calendarSet", "(Lcom/oojni/CalendarContainer;Ljava/lang/String;Ljava/lang/String;)V", canvas, handle, new JString("2025 13 7 8 15 0"))).Message);

      // The control runs on its own thread, taken through Invoke so that it can be joined after
      // dispose.
      Thread controlThread = (Thread)control.Invoke(new Func<Thread>(() => Thread.CurrentThread));
      Java.Call("calendarDispose", CalendarSignature, canvas, handle);
      Assert.True(control.IsDisposed);
      // Disposing the control must let its thread end within 10 seconds.
      Assert.True(controlThread.Join(10000));
    }
    finally
    {
      // The canvas's window is closed even when an assertion fails.
      Java.Call("close", "(Ljava/awt/Component;)V", canvas);
    }
  }
}
