// Stand-in for the shared database layer's resource class CommonServicesRes: texts of the general
// options page.
namespace Devart.DbForge
{
    public static partial class CommonServicesRes
    {
        public static string EnvGeneralOptions_lbSettingsPan_Text => "Settings";
        public static string EnvGeneralOptions_chkCheckUpdatesOnStartup_Properties_Caption => "Check for updates on startup";
    }
}
