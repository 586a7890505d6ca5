// Stand-in for the shell framework's toolbar customization: lists the registered commands that have
// a text, by category, and adds the chosen one as a button to the chosen toolbar for the running
// session.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Devart.Shell.Studio
{
    public class CustomizeDialog : Form
    {
        public CustomizeDialog(IList<ToolStrip> toolbars, Func<ICommand, ToolStripItem> createButton)
        {
            Text = "Customize";
            StartPosition = FormStartPosition.CenterParent;
            var commands = new TreeView { Name = "Commands", Dock = DockStyle.Fill, HideSelection = false };
            foreach (var category in ((CommandService)ServiceManager.Commands).Commands.Where(c => !string.IsNullOrEmpty(c.Text))
                .GroupBy(c => c.Category ?? c.Group).OrderBy(g => g.Key))
            {
                TreeNode node = commands.Nodes.Add(category.Key, category.Key);
                foreach (ICommand command in category.OrderBy(c => c.Text))
                    node.Nodes.Add(new TreeNode(command.Text.Replace("&", string.Empty)) { Name = command.Group + "." + command.Name, Tag = command });
            }
            var toolbarList = new ComboBox { Name = "Toolbars", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Text" };
            toolbarList.Items.AddRange(toolbars.ToArray());
            if (toolbars.Count > 0)
                toolbarList.SelectedIndex = 0;
            var add = new Button { Name = "Add", Text = "&Add", Dock = DockStyle.Bottom };
            add.Click += (s, e) =>
            {
                if (commands.SelectedNode?.Tag is ICommand command && toolbarList.SelectedItem is ToolStrip toolbar)
                    toolbar.Items.Add(createButton(command));
            };
            Controls.Add(commands);
            Controls.Add(toolbarList);
            Controls.Add(add);
        }
    }
}
