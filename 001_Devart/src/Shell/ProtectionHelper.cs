using System;

namespace Shell
{
	// The licence check's state seen from outside: started, failed, and the Refreshing event raised
	// once a check has finished.
	internal static class ProtectionHelper
	{
		internal static bool K2beadwwty;

		internal static bool LicenseFailed;

		internal static event Action Refreshing;

		internal static void giExIfIEla()
		{
			Refreshing?.Invoke();
		}

		internal static void NotifyLicenseFailure()
		{
			LicenseFailed = true;
		}
	}
}
