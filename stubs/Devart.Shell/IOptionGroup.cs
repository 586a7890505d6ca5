// Stand-in for the shell framework's option group contract: values by option name.
namespace Devart.Shell
{
    public partial interface IOptionGroup
    {
        object GetValue(string name);
        void SetValue(string name, object value);
    }
}
