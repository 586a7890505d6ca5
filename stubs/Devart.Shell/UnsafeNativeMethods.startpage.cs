// Stand-in for Devart.Common.UnsafeNativeMethods/NativeMethods painting calls (user32) and GDI object release (gdi32). Where
// user32 is absent (Mono) GetUpdateRect reports no update region, so WM_PAINT goes the normal way.
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Devart.Common
{
    public static partial class UnsafeNativeMethods
    {
        [DllImport("user32.dll", EntryPoint = "GetUpdateRect")]
        static extern int GetUpdateRectCore(IntPtr hWnd, ref NativeMethods.RECT rect, int erase);

        /// <summary>
        /// Unlike calling user32 directly, a missing library or entry point gives 0 here rather
        /// than an exception, and on any 0 result rect keeps the caller's value.
        /// </summary>
        public static int GetUpdateRect(IntPtr hWnd, ref Rectangle rect, int erase)
        {
            var rc = new NativeMethods.RECT();
            try
            {
                if (GetUpdateRectCore(hWnd, ref rc, erase) == 0)
                    return 0;
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return 0;
            }
            rect = Rectangle.FromLTRB(rc.Left, rc.Top, rc.Right, rc.Bottom);
            return 1;
        }

        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        [DllImport("user32.dll")]
        public static extern IntPtr BeginPaint(IntPtr hWnd, ref NativeMethods.PAINTSTRUCT ps);

        [DllImport("user32.dll")]
        public static extern bool EndPaint(IntPtr hWnd, ref NativeMethods.PAINTSTRUCT ps);
    }

    public static partial class NativeMethods
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left, Top, Right, Bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct PAINTSTRUCT
        {
            public IntPtr hdc;
            public bool fErase;
            public RECT rcPaint;
            public bool fRestore;
            public bool fIncUpdate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] rgbReserved;
        }
    }
}
