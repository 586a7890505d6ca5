// Stand-in for the shell framework's object helpers (Devart.Shell.ObjectExtensions).
using System;

namespace Devart.Shell
{
    public static partial class ObjectExtensions
    {
        public static void TryDispose(this object value)
        {
            (value as IDisposable)?.Dispose();
        }
    }
}
