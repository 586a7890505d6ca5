using System;

namespace LCAv4Mnncjt0LaodtQb
{
    /// <summary>
    /// The hidden string lookup of the command registration. Its string table is not shipped.
    /// </summary>
    internal static class MBWh4WnReTiw1SQJC3E
    {
        public static string OlNgx34j75(int id)
        {
            throw new NotSupportedException("The hidden string table is not shipped (string " + id + ").");
        }
    }
}
