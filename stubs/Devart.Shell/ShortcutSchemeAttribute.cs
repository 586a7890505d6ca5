// Stand-in for the shell framework's shortcut scheme attribute: names the scheme a component supplies.
using System;

namespace Devart.Shell
{
    [AttributeUsage(AttributeTargets.Class)]
    public partial class ShortcutSchemeAttribute : Attribute
    {
        public ShortcutSchemeAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
