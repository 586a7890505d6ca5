// Stand-in for Devart.Cef.HandlerEventArgs: a page callback into .NET, by name.
using System;

namespace Devart.Cef
{
    public partial class HandlerEventArgs : EventArgs
    {
        public HandlerEventArgs(string name) => Name = name;

        public string Name { get; }
    }
}
