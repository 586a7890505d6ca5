// Stand-in for the shell framework's option group (Devart.Shell.Common.OptionGroup): named options with defaults.
using System.Collections.Generic;

namespace Devart.Shell.Common.OptionGroup
{
    public partial class OptionGroup
    {
        readonly List<OptionInfo> options = new List<OptionInfo>();
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public IList<OptionInfo> Options => options;

        protected void AddOption(string name, object defaultValue)
        {
            options.Add(new OptionInfo(name, defaultValue));
            values[name] = defaultValue;
        }

        public object GetValue(string name) => values.TryGetValue(name, out object value) ? value : null;

        public void SetValue(string name, object value) => values[name] = value;

        public virtual void SetDefaults()
        {
            foreach (var option in options)
                values[option.Name] = option.DefaultValue;
        }
    }
}
