using System;

namespace ResourceStrings
{
    /// <summary>
    /// The hidden string lookup of the toolbar command setup. Its string table is not shipped.
    /// </summary>
    internal static class StringLookup
    {
        public static string s6l7LPdt4P(int id)
        {
            throw new NotSupportedException("The hidden string table is not shipped (string " + id + ").");
        }
    }
}
