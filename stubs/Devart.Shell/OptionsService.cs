// Stand-in for the shell framework's options service: a group is created from the first loaded
// class marked [OptionGroup(Name = name)], set to its defaults and kept.
using System;
using System.Collections.Generic;
using System.Linq;
using Devart.Shell.Common.OptionGroup;

namespace Devart.Shell
{
    public partial class OptionsService : IOptionsService
    {
        readonly Dictionary<string, OptionGroup> groups = new Dictionary<string, OptionGroup>();

        public OptionGroup GetOptionGroup(string name)
        {
            lock (groups)
            {
                if (!groups.TryGetValue(name, out OptionGroup group))
                {
                    var type = AppDomain.CurrentDomain.GetAssemblies()
                        .SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException ex) { return ex.Types.Where(t => t != null).ToArray(); } })
                        .FirstOrDefault(t => typeof(OptionGroup).IsAssignableFrom(t) && !t.IsAbstract
                            && ((OptionGroupAttribute)Attribute.GetCustomAttribute(t, typeof(OptionGroupAttribute)))?.Name == name);
                    if (type == null)
                        return null;
                    group = (OptionGroup)Activator.CreateInstance(type, true);
                    group.SetDefaults();
                    Load(name, group);
                    groups[name] = group;
                }
                return group;
            }
        }
    }
}
