using System;

namespace ObjectOrientedJNI
{
    #region Enumerators
	/// <summary>
	/// Enum that stores the list of different types of JVM that OOJNI supports.
	/// </summary>
    public enum JREProvider : int
    {
        /// <summary>
        /// We have an IBM JVM.
        /// </summary>
		IBM = 2,
        /// <summary>
        /// We have a SUN JVM.
        /// </summary>
		SUN = 1,
		/// <summary>
		/// Uninicialized JVM provider.
		/// </summary>
		NONE = 0,
    }
	#endregion

	#region Delegates
	/// <summary>
	/// Delegate used to set the bounds of a window.
	/// </summary>
	/// <param name="x">Left position.</param>
	/// <param name="y">Top position.</param>
	/// <param name="w">Width.</param>
	/// <param name="h">Height.</param>
    internal delegate void _SetBounds(int x, int y, int w, int h);

    /// <summary>
    /// Delegate used for window procedure callbacks.
    /// </summary>
    /// <param name="m">The window message.</param>
    internal delegate void _WndProc(ref System.Windows.Forms.Message m);
	#endregion
}
