using Licensing;

namespace kfx8vjp9HaSrXI3FmKi
{
	// This machine's hardware id: the licence check's machine key.
	internal static class HardwareIdProvider
	{
		internal static string bjuG33dcUp()
		{
			return MachineLicenseProvider.BuildMachineKey(true, true, true, true, true, true, true);
		}
	}
}
