using System;
using System.IO;
using Devart.Shell;
using Devart.Shell.Studio;
using Xunit;

namespace Tests.Options
{
    public class OptionsTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "opts-" + Guid.NewGuid().ToString("N"));
        readonly string oldFolder = OptionsService.UserFolder;

        public OptionsTests()
        {
            OptionsService.UserFolder = folder;
        }

        public void Dispose()
        {
            OptionsService.UserFolder = oldFolder;
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        /// <summary>
        /// The shell's group is the studio's ShellOptionGroup: its own options, the changed
        /// defaults of the base group, the value set after the base defaults, and the product tour
        /// only while the shell is not registered for the user.
        /// </summary>
        [Fact]
        public void ShellGroupHasTheStudioDefaults()
        {
            var group = new OptionsService().GetOptionGroup("Shell");

            Assert.IsType<ShellOptions.ShellOptionGroup>(group);
            Assert.Equal(StudioSettings.StartupAction.ShowStartPage, group.GetValue("StartupAction"));
            Assert.Equal(true, group.GetValue("DbSelectorEnabled"));
            Assert.Equal(true, group.GetValue("CheckUpdatesOnStartup"));
            Assert.Equal(1, group.GetValue("DefaultHelpType"));
            Assert.Equal(true, group.GetValue("UseEncodingFileDialog"));
            Assert.Equal(true, group.GetValue("ShowProductTourOnStart"));

            group.SetValue("DefaultHelpType", 0);
            group.SetDefaults();
            Assert.Equal(1, group.GetValue("DefaultHelpType"));

            Directory.CreateDirectory(folder);
            Assert.Equal(false, new OptionsService().GetValue("Shell", "ShowProductTourOnStart"));
        }

        /// <summary>
        /// Discarded edits are undone; applied ones are kept for the user and come back, typed, in
        /// the next session.
        /// </summary>
        [Fact]
        public void EditsAreDiscardedOrKeptPerUser()
        {
            var options = new OptionsService();
            IOptionGroup group = options.StartEditGroup("Shell");
            group.SetValue("CheckUpdatesOnStartup", false);
            options.FinishEditGroup("Shell", false);
            Assert.Equal(true, options.GetValue("Shell", "CheckUpdatesOnStartup"));
            Assert.False(Directory.Exists(folder));

            group = options.StartEditGroup("Shell");
            group.SetValue("CheckUpdatesOnStartup", false);
            group.SetValue("DefaultHelpType", 2);
            options.FinishEditGroup("Shell", true);

            var next = new OptionsService();
            Assert.Equal(false, next.GetValue("Shell", "CheckUpdatesOnStartup"));
            Assert.Equal(2, next.GetValue("Shell", "DefaultHelpType"));
            Assert.Equal(StudioSettings.StartupAction.ShowStartPage, next.GetValue("Shell", "StartupAction"));
        }
    }
}
