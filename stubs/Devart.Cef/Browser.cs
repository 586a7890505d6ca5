// Plain stand-in for the embedded browser (Devart.Cef): it fetches a page (file://, http://, about:)
// as text, raises the load events, and lets the page's named callbacks (JS -> .NET) be raised.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Devart.Cef
{
    public partial class Browser
    {
        readonly Dictionary<string, EventHandler<HandlerEventArgs>> handlers = new Dictionary<string, EventHandler<HandlerEventArgs>>();

        public event EventHandler Created;
        public event EventHandler<LoadErrorEventArgs> LoadError;
        public event EventHandler<LoadEndEventArgs> LoadEnd;
        public event EventHandler DocumentChanged;

        public string DocumentText { get; private set; } = string.Empty;

        internal void RaiseCreated() => Created?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// The stub reads the page as plain text through WebRequest, whereas an embedded browser
        /// renders it and runs its script. An about: URL gives an empty document without any
        /// request.
        /// </summary>
        public void LoadUrl(string url)
        {
            string text = string.Empty;
            if (!url.StartsWith("about:", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    using (WebResponse response = WebRequest.Create(url).GetResponse())
                    using (var reader = new StreamReader(response.GetResponseStream()))
                    {
                        text = reader.ReadToEnd();
                    }
                }
                catch (Exception ex) when (ex is WebException || ex is IOException || ex is UriFormatException || ex is NotSupportedException)
                {
                    LoadError?.Invoke(this, new LoadErrorEventArgs(url, ex.Message));
                    return;
                }
            }
            DocumentText = text;
            DocumentChanged?.Invoke(this, EventArgs.Empty);
            LoadEnd?.Invoke(this, new LoadEndEventArgs(url));
        }

        public void AddEventHandler(string name, EventHandler<HandlerEventArgs> handler) => handlers[name] = handler;

        // The page calls a registered .NET handler by name.
        public void RaiseEvent(string name)
        {
            if (handlers.TryGetValue(name, out EventHandler<HandlerEventArgs> handler))
            {
                handler(this, new HandlerEventArgs(name));
            }
        }
    }
}
