// Stand-in for Devart.Cef.LoadErrorEventArgs: a page that failed to load.
using System;

namespace Devart.Cef
{
    public partial class LoadErrorEventArgs : EventArgs
    {
        public LoadErrorEventArgs(string url, string errorText)
        {
            Url = url;
            ErrorText = errorText;
        }

        public string Url { get; }
        public string ErrorText { get; }
    }
}
