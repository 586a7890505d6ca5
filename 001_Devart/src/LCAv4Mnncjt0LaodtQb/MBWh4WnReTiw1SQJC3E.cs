using System;

namespace LCAv4Mnncjt0LaodtQb
{
	// Holds hidden strings of the code; the string table is not shipped, so a call throws.
	internal static class MBWh4WnReTiw1SQJC3E
	{
		internal static string OlNgx34j75(int id)
		{
			throw new NotSupportedException("The string table is not shipped (string " + id + ").");
		}
	}
}
