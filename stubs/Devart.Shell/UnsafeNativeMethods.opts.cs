// Stand-in for Devart.Common.UnsafeNativeMethods (gdi32 calls): frees a GDI object handle.
using System;
using System.Runtime.InteropServices;

namespace Devart.Common
{
    public static partial class UnsafeNativeMethods
    {
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);
    }
}
