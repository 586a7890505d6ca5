// Stand-in for Devart.Cef.LoadEndEventArgs: a page that finished loading.
using System;

namespace Devart.Cef
{
    public partial class LoadEndEventArgs : EventArgs
    {
        public LoadEndEventArgs(string url) => Url = url;

        public string Url { get; }
    }
}
