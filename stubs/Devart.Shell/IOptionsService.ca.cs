// Stand-in for the shell framework's options service: option groups by name.
namespace Devart.Shell
{
    public partial interface IOptionsService
    {
        Common.OptionGroup.OptionGroup GetOptionGroup(string name);
    }
}
