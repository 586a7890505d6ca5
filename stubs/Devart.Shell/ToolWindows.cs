// Stand-in for the shell framework's tool window handling: a [ToolWindow] control is shown once,
// as a tab of the main window's document tabs, captioned from its attribute.
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Devart.Shell
{
    public class ToolWindow : IToolWindow
    {
        public ToolWindowAttribute Info { get; set; }
        public TabPage Page { get; set; }
    }

    public static class ToolWindows
    {
        public static IToolWindowControl ShowToolWindow(this IWindowsService windows, Type controlType)
        {
            var tabs = ((Studio.StudioShell)ServiceManager.Shell).MainForm.Controls.OfType<TabControl>().First();
            var page = tabs.TabPages.Cast<TabPage>().FirstOrDefault(p => p.Controls.Count > 0 && p.Controls[0].GetType() == controlType);
            if (page == null)
            {
                var info = controlType.GetCustomAttribute<ToolWindowAttribute>();
                var control = (Control)Activator.CreateInstance(controlType, true);
                control.Dock = DockStyle.Fill;
                page = new TabPage(info?.Caption ?? controlType.Name) { Name = info?.Id };
                page.Controls.Add(control);
                tabs.TabPages.Add(page);
                ((IToolWindowControl)control).Window = new ToolWindow { Info = info, Page = page };
            }
            tabs.SelectedTab = page;
            var window = (IToolWindowControl)page.Controls[0];
            window.OnToolWindowActivated();
            return window;
        }
    }
}
