// Stand-in for the shell framework's command bar service: menus, toolbars and the controls that
// place commands on them. The studio's main window is built from what is registered here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Devart.Shell
{
    public enum CommandBarType
    {
        MenuBar,
        Menu = MenuBar,
        ToolBar,
        Toolbar = ToolBar,
        ToolWindow,
    }

    public enum CommandBarControlType
    {
        Button,
        Command = Button,
        DDButton,
        PopupMenu = DDButton,
        SplitButton,
        BarCommandWithText,
        TrackBar,
    }

    [Flags]
    public enum CommandBarItemFlags
    {
        None = 0,
        BeginGroup = 1,
        ToolBarGroupBegin = BeginGroup,
    }

    public partial interface ICommandBarService
    {
        void AddCommandBar(CommandBarType type, string name, string displayName, string parent, int order);
        void AddCommandBar(CommandBarType type, string name, string displayName, string parent, int order, bool visible, object image, object tag, Guid id);
        void AddBarControl(CommandBarControlType type, string commandName, string group, string barName, int order, object extra = null);
    }

    public class CommandBar
    {
        public CommandBarType Type { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Parent { get; set; }
        public int Order { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class BarControl
    {
        public CommandBarControlType Type { get; set; }
        public string CommandName { get; set; }
        public string Group { get; set; }
        public string BarName { get; set; }
        public int Order { get; set; }
        public bool BeginGroup { get; set; }
        public string PopupName { get; set; }
    }

    public partial class CommandBarService : ICommandBarService
    {
        public List<CommandBar> Bars { get; } = new List<CommandBar>();

        public List<BarControl> Controls { get; } = new List<BarControl>();

        public void AddCommandBar(CommandBarType type, string name, string displayName, string parent, int order)
        {
            AddCommandBar(type, name, displayName, parent, order, true, null, null, Guid.Empty);
        }

        public void AddCommandBar(CommandBarType type, string name, string displayName, string parent, int order, bool visible, object image, object tag, Guid id)
        {
            Bars.RemoveAll(b => b.Name == name);
            Bars.Add(new CommandBar { Type = type, Name = name, DisplayName = displayName, Parent = parent, Order = order, Visible = visible });
        }

        public void AddBarControl(CommandBarControlType type, string commandName, string group, string barName, int order, object extra = null)
        {
            Controls.Add(new BarControl
            {
                Type = type, CommandName = commandName, Group = group, BarName = barName, Order = order,
                BeginGroup = extra is CommandBarItemFlags flags && flags.HasFlag(CommandBarItemFlags.BeginGroup),
                PopupName = extra as string,
            });
        }

        public IEnumerable<CommandBar> ChildBars(string parent) => Bars.Where(b => b.Parent == parent).OrderBy(b => b.Order);

        public IEnumerable<BarControl> ControlsOf(string barName) => Controls.Where(c => c.BarName == barName).OrderBy(c => c.Order);
    }
}
