/*
 * Declares three user32.dll functions for showing a window and bringing it to the front from
 * managed code. Each takes a native window handle and returns the Win32 BOOL marshalled as a bool.
 * SetLastError is on, so after a false result the error code can be read with
 * Marshal.GetLastWin32Error.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SelnoTix.Legacy
{
    /// <summary>
    /// Win32 API Function Reference declarations.
    /// </summary>
    public sealed class Win32API
    {

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetForegroundWindow(IntPtr handle);

        [DllImport("user32.dll", EntryPoint = "ShowWindow", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ShowWindow(IntPtr handle, ShowWindowConstants nCmd);

        [DllImport("user32.dll", EntryPoint = "SwitchToThisWindow", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SwitchToThisWindow(IntPtr handle, bool fAltTab);
    }
}
