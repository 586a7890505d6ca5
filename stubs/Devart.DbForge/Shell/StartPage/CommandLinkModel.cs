// Stand-in for the shared layer's start page model: the studio's page model, which shows its
// command links on plain WinForms controls, and the links (a link names a command by group and
// name; editions name where it is offered).
using System;
using System.Drawing;
using System.Windows.Forms;
using Devart.Shell;

namespace Devart.DbForge.Shell.StartPage.Model
{
    public class StudioStartPageModel : IDisposable
    {
        readonly CommandLinkModel[] links;
        readonly ToolTip toolTip = new ToolTip();

        public StudioStartPageModel(params CommandLinkModel[] links)
        {
            this.links = links;
        }

        /// <summary>
        /// The links one a line, each with its tooltip and, after it, the edition it names; a click
        /// hands the link to run.
        /// </summary>
        public Control CreateView(Action<CommandLinkModel> run)
        {
            var view = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            foreach (CommandLinkModel link in links)
            {
                var label = new LinkLabel { Name = link.Id, Text = link.Text, AutoSize = true };
                label.LinkClicked += (s, e) => run(link);
                toolTip.SetToolTip(label, link.ToolTip);
                view.Controls.Add(label);
                if (link.Edition != null)
                    view.Controls.Add(new Label { Text = link.Edition, AutoSize = true });
                view.SetFlowBreak(view.Controls[view.Controls.Count - 1], true);
            }
            return view;
        }

        public void Dispose()
        {
            toolTip.Dispose();
        }
    }

    public class CommandLinkModel
    {
        public CommandLinkModel(string id, string text, string toolTip, Image image, string commandGroup, string commandName, string edition = null, string upgradeEdition = null)
        {
            Id = id;
            Text = text;
            ToolTip = toolTip;
            Image = image;
            CommandGroup = commandGroup;
            CommandName = commandName;
            Edition = edition;
            UpgradeEdition = upgradeEdition;
        }

        public string Id { get; }
        public string Text { get; }
        public string ToolTip { get; }
        public Image Image { get; }
        public string CommandGroup { get; }
        public string CommandName { get; }
        public string Edition { get; }
        public string UpgradeEdition { get; }

        /// <summary>The image by id from the shell's image service, none where the shell has no such service.</summary>
        public static Image CreateImage(int imageId) => ServiceManager.Images?.GetImage(imageId);
    }
}
