// Stand-in for Devart.Shell.Utils.WinUtils: resets the floating-point unit that native code may
// have changed (msvcrt; nothing to reset where it is absent).
using System;
using System.Runtime.InteropServices;

namespace Devart.Shell.Utils
{
    public static class WinUtils
    {
        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void _fpreset();

        public static void FixFPU()
        {
            try
            {
                _fpreset();
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
            }
        }
    }
}
