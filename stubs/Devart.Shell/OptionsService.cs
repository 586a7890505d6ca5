// Stand-in for the shell framework's options service: a group is created from the first loaded
// class marked [OptionGroup(Name = name)] (else by an attached module that creates groups), set
// to its defaults and kept.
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
                        .SelectMany(ModulesService.LoadableTypes)
                        .FirstOrDefault(t => typeof(OptionGroup).IsAssignableFrom(t) && !t.IsAbstract
                            && ((OptionGroupAttribute)Attribute.GetCustomAttribute(t, typeof(OptionGroupAttribute)))?.Name == name);
                    group = type == null ? CreateByModules(name) : (OptionGroup)Activator.CreateInstance(type, true);
                    if (group == null)
                        return null;
                    group.SetDefaults();
                    Load(name, group);
                    groups[name] = group;
                }
                return group;
            }
        }

        /// <summary>A group no class names is made by the first attached module that knows its id.</summary>
        static OptionGroup CreateByModules(string name)
        {
            return (ServiceManager.Modules as ModulesService)?.Attached.OfType<IOptionGroupFactory>()
                .Select(m => m.CreateOptionGroup(name) as OptionGroup).FirstOrDefault(g => g != null);
        }
    }
}
