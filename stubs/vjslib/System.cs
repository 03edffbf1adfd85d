// Stand-in for the J# runtime library (vjslib), which cannot be had: only the members that the
// JSL sample calls. println writes the line to standard output.
namespace java.lang
{
  public class System
  {
    public static java.io.PrintStream @out = new java.io.PrintStream();
  }
}

namespace java.io
{
  public class PrintStream
  {
    public void println(string s)
    {
      global::System.Console.WriteLine(s);
    }
  }
}
