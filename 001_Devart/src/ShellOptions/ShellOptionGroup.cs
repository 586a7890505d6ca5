using Devart.DbForge.Shell;
using Devart.Shell;

namespace ShellOptions
{
    [OptionGroup(Name = "Shell")]
    internal class ShellOptionGroup : DbForgeShellOptionGroup
    {
    }
}
