// Stand-in for the shell framework's shortcut scheme add-on attribute: adds shortcuts to the named scheme.
using System;

namespace Devart.Shell
{
    [AttributeUsage(AttributeTargets.Class)]
    public partial class ShortcutSchemeAddonAttribute : Attribute
    {
        public ShortcutSchemeAddonAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
