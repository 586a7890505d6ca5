// Stand-in for the shell framework's options service: editing a group and reading one value.
namespace Devart.Shell
{
    public partial interface IOptionsService
    {
        IOptionGroup StartEditGroup(string name);
        void FinishEditGroup(string name, bool apply);
        object GetValue(string groupName, string name);
    }
}
