namespace Licensing
{
	// Where the licence runtime keeps the state the watchers report: the status, where the licence
	// is stored, the days used, and the shutdown that ends every licence session.
	internal sealed class LicenseRuntime
	{
		internal static readonly LicenseRuntime Current = new LicenseRuntime();

		readonly LicenseState state = new LicenseState();

		internal bool IsShutDown { get; private set; }

		internal LicenseState GetInstance()
		{
			return state;
		}

		internal void RemoveSession(string serviceAddress)
		{
			MachineLicenseProvider.LicenseSession.CloseSession(serviceAddress);
		}

		internal void RecheckLicense()
		{
			MachineLicenseProvider.RefreshLicense(true);
		}

		internal void Shutdown()
		{
			IsShutDown = true;
			if (MachineLicenseProvider.HeartbeatSession.Instance != null)
			{
				MachineLicenseProvider.HeartbeatSession.Instance.StopHeartbeat();
			}
			MachineLicenseProvider.LicenseSession.CloseAll();
		}
	}

	internal sealed class LicenseState
	{
		internal enum LicenseStatus
		{
			None,
			ServerUnreachable,
			HDDLicLostTimer,
			HDDLicLostTimerCommonIst,
			HDDLicLostClient2Ist
		}

		internal bool IsClientMode;
		internal LicenseStatus Status;
		internal LicenseStatus HddStatus;
		internal LicenseStatus ExternalStatus;
		internal int UsedDays;
		internal LicenseStorageType.LicenseStorageKind StorageKind = LicenseStorageType.LicenseStorageKind.HDD;

		internal LicenseStatus GetStatus() => Status;
		internal void SetStatus(LicenseStatus status) => Status = status;
		internal LicenseStorageType.LicenseStorageKind GetStorageKind() => StorageKind;
		internal void SaveHddStatus(LicenseStatus status) => HddStatus = status;
		internal void SaveExternalStatus(LicenseStatus status) => ExternalStatus = status;
		internal void SetUsedDays(int days) => UsedDays = days;
	}

	internal static class LicenseStorageType
	{
		internal enum LicenseStorageKind
		{
			HDD,
			ExternalAssembly
		}
	}
}
