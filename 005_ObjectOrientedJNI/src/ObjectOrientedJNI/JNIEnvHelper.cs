namespace ObjectOrientedJNI {
    using System.Runtime.CompilerServices;
    using System.Security;
    using ObjectOrientedJNI.PrimitiveArrays;

    /// <summary>
    /// Delegate signatures for window procedure and bounds callbacks.
    /// </summary>
    internal delegate void _WndProc (ref System.Windows.Forms.Message unnamed000);
    internal delegate void _SetBounds (int unnamed000, int unnamed001, int unnamed002, int unnamed003);
}
