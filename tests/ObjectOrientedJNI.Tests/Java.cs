using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using ObjectOrientedJNI;
using Xunit;

// A process holds one JVM, which the tests share one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The JVM of the tests, with the programs' Java classes and the probe on its class path, and
/// the probe's take native, which keeps what Java hands over.
/// </summary>
static class Java
{
  public static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
  public static readonly JClass Probe;
  public static JObject Taken;

  static Java()
  {
    JVM.initClassPath(Path.Combine(Folder, "java"));
    JVM.load();
    Probe = JNIEnvHelper.FindClass("Probe");
    JNIEnvHelper.RegisterNatives(Probe, new[] { new JNINativeMethod("take", "(Ljava/lang/Object;)V", typeof(Java).GetMethod("Take")) });
  }

  public static void Take(int env, int clazz, int o)
  {
    Taken = new JObject(o);
  }

  /// <summary>
  /// Calls a static method of the probe.
  /// </summary>
  public static void Call(string method, string signature, params JObject[] args)
  {
    JNIEnvHelper.CallStaticVoidMethod(Probe, JNIEnvHelper.GetStaticMethodID(Probe, method, signature), args);
  }

  /// <summary>
  /// The int that Java handed over.
  /// </summary>
  public static int TakenInt
  {
    get { return JNIEnvHelper.CallIntMethod(Taken, JNIEnvHelper.GetMethodID(JNIEnvHelper.FindClass("java/lang/Integer"), "intValue", "()I")); }
  }

  /// <summary>
  /// Starts a program of the project as its README does.
  /// </summary>
  public static Process StartProgram(string exe, string args)
  {
    ProcessStartInfo start = new ProcessStartInfo("mono", Path.Combine(Folder, exe) + " " + args);
    start.UseShellExecute = false;
    start.RedirectStandardOutput = true;
    start.WorkingDirectory = Folder;
    return Process.Start(start);
  }

  /// <summary>
  /// Runs a program until its window shows the .NET control, closes the window as a person would
  /// once the program is done starting, and gives the exit code.
  /// </summary>
  public static int RunUntilClosed(string exe, string args, string window)
  {
    using (Process run = StartProgram(exe, args))
    {
      try
      {
        for (int i = 0; i < 300 && !X11.ShowsNetControl(window); i++)
          Thread.Sleep(100);
        Assert.True(X11.ShowsNetControl(window), window + " shows no .NET control");
        Thread.Sleep(2000);
        X11.Close(window);
        Assert.True(run.WaitForExit(30000), exe + " did not end");
        return run.ExitCode;
      }
      finally
      {
        if (!run.HasExited)
          run.Kill();
      }
    }
  }
}

/// <summary>
/// What a person sees of the windows on the X display, and a window manager's close request.
/// </summary>
static class X11
{
  [DllImport("libX11.so.6")]
  static extern IntPtr XOpenDisplay(IntPtr name);
  [DllImport("libX11.so.6")]
  static extern IntPtr XDefaultRootWindow(IntPtr display);
  [DllImport("libX11.so.6")]
  static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
  [DllImport("libX11.so.6")]
  static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
  [DllImport("libX11.so.6")]
  static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
  [DllImport("libX11.so.6")]
  static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, long[] xevent);
  [DllImport("libX11.so.6")]
  static extern int XFlush(IntPtr display);

  static readonly IntPtr display = XOpenDisplay(IntPtr.Zero);

  static IntPtr[] Children(IntPtr window, out IntPtr parent)
  {
    IntPtr root, list;
    int count;
    XQueryTree(display, window, out root, out parent, out list, out count);
    IntPtr[] children = new IntPtr[count];
    if (count > 0)
      Marshal.Copy(list, children, 0, count);
    return children;
  }

  static string Name(IntPtr window)
  {
    IntPtr name;
    return XFetchName(display, window, out name) != 0 ? Marshal.PtrToStringAnsi(name) : null;
  }

  public static bool IsInside(IntPtr window, IntPtr ancestor)
  {
    IntPtr parent;
    for (; window != IntPtr.Zero; window = parent)
    {
      Children(window, out parent);
      if (parent == ancestor)
        return true;
    }
    return false;
  }

  /// <summary>
  /// True when a top-level window of that name holds a window of the .NET side: Java names all
  /// of its windows, Windows Forms none.
  /// </summary>
  public static bool ShowsNetControl(string name)
  {
    foreach (IntPtr window in Children(XDefaultRootWindow(display), out IntPtr parent))
      if (Name(window) == name && HoldsUnnamed(window))
        return true;
    return false;
  }

  static bool HoldsUnnamed(IntPtr window)
  {
    foreach (IntPtr child in Children(window, out IntPtr parent))
      if (Name(child) == null || HoldsUnnamed(child))
        return true;
    return false;
  }

  /// <summary>
  /// Asks the top-level windows of that name to close, as a window manager does.
  /// </summary>
  public static void Close(string name)
  {
    foreach (IntPtr window in Children(XDefaultRootWindow(display), out IntPtr parent))
    {
      if (Name(window) != name)
        continue;
      // XClientMessageEvent: type, serial, send_event, display, window, message_type, format, data.
      long[] xevent = new long[24];
      xevent[0] = 33;
      xevent[4] = (long)window;
      xevent[5] = (long)XInternAtom(display, "WM_PROTOCOLS", false);
      xevent[6] = 32;
      xevent[7] = (long)XInternAtom(display, "WM_DELETE_WINDOW", false);
      XSendEvent(display, window, false, IntPtr.Zero, xevent);
    }
    XFlush(display);
  }
}
