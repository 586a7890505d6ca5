using Devart.Shell.Common;

namespace gVqrEcpubAxlFjMf52j
{
	// The licence client's log: its lines go to the tracer.
	internal static class LicenseLog
	{
		internal static void VYwmol8EIG(string message)
		{
			Tracer.WriteLine(message);
		}

		internal static void faimf2bBDH(string message)
		{
			Tracer.WriteErrorLine(message);
		}
	}
}
