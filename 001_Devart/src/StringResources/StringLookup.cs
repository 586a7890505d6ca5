using System;

namespace StringResources
{
	// The code's hidden strings: no table ships, so a lookup throws.
	internal static class StringLookup
	{
		internal static string HBkdSiutLw(int id)
		{
			throw new NotSupportedException("The string table is not shipped (string " + id + ").");
		}
	}
}
