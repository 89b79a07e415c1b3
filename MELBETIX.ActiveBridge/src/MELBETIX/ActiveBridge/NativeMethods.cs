using System;
using System.Runtime.InteropServices;

namespace MELBETIX.ActiveBridge
{
    /// <summary>
    /// Native Win32 methods.
    /// </summary>
    public static class NativeMethods
    {
        /// <summary>
        /// Makes the window visible or invisible.
        /// </summary>
        /// <param name="hWnd">window handle</param>
        /// <param name="msg">visibility message value</param>
        /// <returns>nonzero if it was already visible, 0 if it was hidden before the call was made</returns>
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        internal static extern int ShowWindow(IntPtr hWnd, uint msg);
    }
}
