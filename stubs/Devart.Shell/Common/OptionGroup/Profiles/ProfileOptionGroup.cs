// Stand-in for the shell framework's profile option group (Devart.Shell.Common.OptionGroup.Profiles):
// a group of option-group profiles, one of them active.
namespace Devart.Shell.Common.OptionGroup.Profiles
{
    public partial class ProfileOptionGroup : OptionGroup
    {
        public OptionGroup ActiveProfile { get; set; }

        public override void SetDefaults()
        {
            base.SetDefaults();
            ActiveProfile?.SetDefaults();
        }
    }
}
