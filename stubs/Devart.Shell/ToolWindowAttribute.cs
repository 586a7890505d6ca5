// Stand-in for the shell framework's tool window attribute: the shell creates the marked ToolWindowControl
// when its feature is available; Name is looked up as a static string property on Resource.
using System;

namespace Devart.Shell
{
    [AttributeUsage(AttributeTargets.Class)]
    public partial class ToolWindowAttribute : Attribute
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public Type Resource { get; set; }
        public int ImageId { get; set; }
        public string Feature { get; set; }
    }
}
