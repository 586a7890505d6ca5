using AarIC5Mp2UWBoutAlt;
using IsnjdKZYsi9LBsaUvF;
using Licensing;

namespace IgW61e8dV2fHbuBkoA
{
	// The current licence as the check left it: the validated record, or none.
	internal static class LicenseRegistry
	{
		internal static LicenseInfo IFOEp2ewkb()
		{
			return new LicenseInfo(MachineLicenseProvider.IsValidated ? MachineLicenseProvider.LicenseRecordValue : null);
		}
	}
}

namespace AarIC5Mp2UWBoutAlt
{
	// A licence as read from the registry: licensed or not, and its text.
	internal class LicenseInfo
	{
		readonly MachineLicenseProvider.LicenseRecord record;

		internal LicenseInfo(MachineLicenseProvider.LicenseRecord record)
		{
			this.record = record;
		}

		internal bool Licensed => record != null;

		internal IsnjdKZYsi9LBsaUvF.LicenseHandle llF0sMk7Qa()
		{
			return new IsnjdKZYsi9LBsaUvF.LicenseHandle(record?.LicenseText);
		}
	}
}

namespace IsnjdKZYsi9LBsaUvF
{
	// The text of a licence, null when there is none.
	internal class LicenseHandle
	{
		internal LicenseHandle(string licenseText)
		{
			LicenseText = licenseText;
		}

		internal string LicenseText { get; }
	}
}
