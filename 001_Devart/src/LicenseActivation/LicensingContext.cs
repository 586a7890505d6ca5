using System.Configuration;

namespace AdfrdXpsB3Uch5ooNEb
{
	// Where the licensing service is: the "LicensingServiceUrl" setting (app.config), on this machine.
	internal class LicensingContext
	{
		internal string DlP1jNc66V()
		{
			return ConfigurationManager.AppSettings["LicensingServiceUrl"] ?? "https://127.0.0.1:44380/Licensing.svc";
		}

		// Whether activation asks for the MAC-based hardware id ("LicensingUseMacHID" setting).
		internal bool vRa1foBKbP()
		{
			bool value;
			return bool.TryParse(ConfigurationManager.AppSettings["LicensingUseMacHID"], out value) && value;
		}
	}
}
