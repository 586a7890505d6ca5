// Stand-in for the shell framework's help keywords: the keyword of the environment options page.
namespace Devart.Shell.Common
{
    public static partial class CommonHelpKeywords
    {
        public const string OptionsEnvironment = "OptionsEnvironment";
    }
}
