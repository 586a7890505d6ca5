// Stand-in for the shell framework's studio settings: what the studio does on start.
namespace Devart.Shell.Studio
{
    public static partial class StudioSettings
    {
        public enum StartupAction
        {
            ShowStartPage,
            None,
        }
    }
}
