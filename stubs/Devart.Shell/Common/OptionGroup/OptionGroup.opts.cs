// Stand-in for the shell framework's option group: a derived group changes the default of an
// option its base group defines; the options service keeps and restores values while editing.
using System.Collections.Generic;

namespace Devart.Shell.Common.OptionGroup
{
    public partial class OptionGroup : IOptionGroup
    {
        protected void ChangeDefaultValue(string name, object defaultValue)
        {
            foreach (var option in options)
                if (option.Name == name)
                {
                    option.DefaultValue = defaultValue;
                    values[name] = defaultValue;
                }
        }

        internal Dictionary<string, object> Values => values;
    }
}
