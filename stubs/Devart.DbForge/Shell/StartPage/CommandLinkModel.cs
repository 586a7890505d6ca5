// Stand-in for the shared layer's start page model: the studio's page model and its command
// links (a link runs a command given by group and name; editions name where it is offered).
using System;
using System.Drawing;
using Devart.Shell;

namespace Devart.DbForge.Shell.StartPage.Model
{
    public class StudioStartPageModel : IDisposable
    {
        public void Dispose()
        {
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

        public static Image CreateImage(int imageId) => ServiceManager.Images.GetImage(imageId);
    }
}
