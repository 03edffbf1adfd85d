/*
 * Declares two internal delegate types: one receives a window message by reference, the other four
 * bounds values.
 */
namespace ObjectOrientedJNI {
    using System.Runtime.CompilerServices;
    using System.Security;
    using ObjectOrientedJNI.PrimitiveArrays;

    internal delegate void _WndProc (ref System.Windows.Forms.Message m);
    internal delegate void _SetBounds (int x, int y, int w, int h);
}
