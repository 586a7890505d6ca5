// Plain stand-in for the embedded browser's runtime: no browser sub-process is ever started,
// so a process is never one that only runs the browser's loop.
namespace Devart.Cef
{
    public static class Runtime
    {
        public static bool RunLoop(string browserDirectory) => false;
    }
}
