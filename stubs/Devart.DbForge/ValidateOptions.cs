// Stand-in for the shared database layer's identifier quoting options.
using System;

namespace Devart.DbForge
{
    [Flags]
    public enum ValidateOptions
    {
        None = 0,
        QuoteSingle = 1,
        QuoteFree = 2,
    }
}
