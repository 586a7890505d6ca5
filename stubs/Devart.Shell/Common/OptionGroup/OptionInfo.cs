// Stand-in for the shell framework's option description (Devart.Shell.Common.OptionGroup): name and default value.
namespace Devart.Shell.Common.OptionGroup
{
    public partial class OptionInfo
    {
        public OptionInfo(string name, object defaultValue)
        {
            Name = name;
            DefaultValue = defaultValue;
        }

        public string Name { get; }
        public object DefaultValue { get; set; }
    }
}
