namespace LicenseAction
{
	// The outcome of an activation against a licence server.
	internal enum LicenseStatus
	{
		Valid,
		Invalid,
		Expired
	}
}
