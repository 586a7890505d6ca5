// Stand-in for the shared database layer's "CodeAnalysisProfiles" option group: the analysis
// profiles, with the default profile active.
using Devart.Shell;
using Devart.Shell.Common.OptionGroup.Profiles;

namespace Devart.DbForge.CodeAnalysis
{
    [OptionGroup(Name = "CodeAnalysisProfiles")]
    public partial class CodeAnalysisProfilesOptionGroup : ProfileOptionGroup
    {
        public CodeAnalysisProfilesOptionGroup()
        {
            ActiveProfile = new CodeAnalysisProfile();
        }
    }
}
