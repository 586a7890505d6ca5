// Stand-in for Devart.Cef.WinForms.BrowserHost: a control hosting the plain browser stand-in. It shows
// the loaded page as text; Escape raises the page's "Close" callback, as a page's close link would.
using System.Windows.Forms;

namespace Devart.Cef.WinForms
{
    public partial class BrowserHost : Control
    {
        readonly TextBox view = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };

        public BrowserHost()
        {
            Controls.Add(view);
            view.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) WebBrowser.RaiseEvent("Close"); };
            WebBrowser.DocumentChanged += (s, e) => view.Text = WebBrowser.DocumentText;
        }

        public string StartUrl { get; set; } = "about:blank";

        public Browser WebBrowser { get; } = new Browser();

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            WebBrowser.LoadUrl(StartUrl);
            WebBrowser.RaiseCreated();
        }
    }
}
