/*
 * Declares an option group named Shell that adds nothing to its base class.
 */
using Devart.DbForge.Studio;
using Devart.Shell;

namespace ShellOptions
{
    [OptionGroup(Name = "Shell")]
    internal class ShellOptionGroup : DbForgeShellOptionGroup
    {
    }
}
