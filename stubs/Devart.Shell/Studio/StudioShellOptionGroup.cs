// Stand-in for the shell framework's studio option group: the options of the studio shell itself.
namespace Devart.Shell.Studio
{
    public partial class StudioShellOptionGroup : Common.OptionGroup.OptionGroup
    {
        public StudioShellOptionGroup()
        {
            AddOption("CheckUpdatesOnStartup", false);
            AddOption("DefaultHelpType", 0);
            AddOption("UseEncodingFileDialog", false);
        }
    }
}
