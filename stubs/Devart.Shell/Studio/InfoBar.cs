// Stand-in for the shell framework's info bar: a strip at the top of the main window with
// labels and links; a link calls the bar's action handler.
using System.Linq;
using System.Windows.Forms;

namespace Devart.Shell.Studio.XtraBars.Info
{
    public enum InfoBarImage
    {
        OK,
        Information,
        Warning,
    }

    public abstract class InfoBarItem
    {
        protected InfoBarItem(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }

    public class InfoBarLabelItem : InfoBarItem
    {
        public InfoBarLabelItem(string text, bool bold) : base(text)
        {
        }
    }

    public abstract class InfoBarActionItem : InfoBarItem
    {
        protected InfoBarActionItem(string text) : base(text)
        {
        }
    }

    public class InfoBarHyperlinkItem : InfoBarActionItem
    {
        public InfoBarHyperlinkItem(string text, object tag) : base(text)
        {
        }
    }

    public delegate void InfoBarActionHandlerCallback(InfoBar infoBar, InfoBarActionItem item);

    public class InfoBarActionHandler
    {
        readonly InfoBarActionHandlerCallback callback;

        public InfoBarActionHandler(InfoBarActionHandlerCallback callback, object state)
        {
            this.callback = callback;
        }

        public void Invoke(InfoBar infoBar, InfoBarActionItem item) => callback(infoBar, item);
    }

    public class InfoBar
    {
        readonly Control host;

        public InfoBar(Control host)
        {
            this.host = host;
        }

        public FlowLayoutPanel Panel { get; private set; }

        public void Show(InfoBarItem[] items, InfoBarActionHandler handler, InfoBarImage image, bool closable)
        {
            Panel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            Panel.Controls.AddRange(items.Select(item =>
            {
                if (!(item is InfoBarActionItem action))
                    return new Label { Text = item.Text, AutoSize = true };
                var link = new LinkLabel { Text = item.Text, AutoSize = true, Tag = item };
                link.LinkClicked += (s, e) => handler.Invoke(this, action);
                return (Control)link;
            }).ToArray());
            host?.Controls.Add(Panel);
        }

        public void Close()
        {
            Panel?.Parent?.Controls.Remove(Panel);
            Panel?.Dispose();
        }
    }

    public class InfoBarService
    {
        readonly Control host;

        public InfoBarService(Control host)
        {
            this.host = host;
        }

        public InfoBar CreateInfoBar() => new InfoBar(host);
    }
}

namespace Devart.Shell
{
    public static partial class ShellSR
    {
        public static string NpsSuggestionReject => "Don't ask again";
    }
}

namespace Devart.ComponentModel
{
    public enum Edition
    {
        Express,
        Standard,
        Professional,
        Enterprise,
    }
}
