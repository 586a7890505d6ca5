// Stand-in for the shell framework's option group attribute: the options service finds groups by its Name.
using System;

namespace Devart.Shell
{
    [AttributeUsage(AttributeTargets.Class)]
    public partial class OptionGroupAttribute : Attribute
    {
        public string Name { get; set; }
    }
}
