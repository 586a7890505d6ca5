// Stand-in for the shell framework's command behaviour flags.
using System;

namespace Devart.Shell
{
    [Flags]
    public enum CommandBehaviour
    {
        None = 0,
        Default = None,
        SkipSinks = 1,
        NotifyOnInvoke = 2,
    }
}
