// Stand-in for the shared database layer's constants: the MySQL provider id (keys the provider's IoC container).
using System;

namespace Devart.DbForge
{
    public static partial class Constants
    {
        public static readonly Guid MySqlProviderId = new Guid("4F5B9D0C-1E52-4D8A-9A3B-0C6E2B7D8F11");
    }
}
