using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Studio;
using Shell.Commands;
using RssTicker;
using StudioShell;
using Xunit;

namespace Tests.StartPage
{
    public class StartPageTests
    {
        /// <summary>
        /// A start page item's menu command, given as group and name as the start page gives it,
        /// runs the studio's registered command: the query builder opens a design document.
        /// </summary>
        [Fact]
        public void MenuCommandRunsTheRegisteredCommand()
        {
            using (StudioApplication studio = Tests.Studio.StartTests.CreateStudio())
            {
                studio.Load();
                var documents = (DocumentsService)ServiceManager.Documents;

                new ShellCommandInvoker("Standard", "NewQueryBuilderTool").Execute(null);

                Assert.Single(documents.Windows);
                Assert.Equal("Design", documents.Windows[0].Document.View);
            }
        }

        /// <summary>
        /// At first idle the studio opens the start page as a tool window tab, captioned from its
        /// [ToolWindow] resource, when the StartupAction option says so; otherwise only the View
        /// menu's Start Page command opens it.
        /// </summary>
        [Fact]
        public void StartPageOpensAtFirstIdleByOptionOrByCommand()
        {
            string folder = Path.Combine(Path.GetTempPath(), "opts-" + Guid.NewGuid().ToString("N")), oldFolder = OptionsService.UserFolder;
            OptionsService.UserFolder = folder;
            try
            {
                Assert.Equal(new[] { "Start Page", "Start Page" }, StartPageCaptions());
                var options = new OptionsService();
                options.StartEditGroup("Shell").SetValue("StartupAction", StudioSettings.StartupAction.None);
                options.FinishEditGroup("Shell", true);
                Assert.Equal(new[] { null, "Start Page" }, StartPageCaptions());
            }
            finally
            {
                OptionsService.UserFolder = oldFolder;
                Directory.Delete(folder, true);
            }
        }

        /// <summary>The start page tab's caption after first idle and after the menu's command.</summary>
        static string[] StartPageCaptions()
        {
            var captions = new string[2];
            using (StudioApplication studio = Tests.Studio.StartTests.CreateStudio())
            {
                studio.Started += (s, e) =>
                {
                    var tabs = studio.MainForm.Controls.OfType<TabControl>().Single();
                    captions[0] = tabs.TabPages["22FAD0BA-CC6D-49EE-9C0C-0A12BA977E93"]?.Text;
                    var view = (ToolStripMenuItem)studio.MainForm.MainMenuStrip.Items["CRViewMenu"];
                    ((ToolStripMenuItem)view.DropDownItems["CRViewOtherWindowsMenu"]).DropDownItems["Standard.ShowStartPage"].PerformClick();
                    captions[1] = tabs.TabPages["22FAD0BA-CC6D-49EE-9C0C-0A12BA977E93"]?.Text;
                    studio.MainForm.Close();
                };
                studio.Start();
            }
            return captions;
        }

        /// <summary>
        /// The start page shows its window's links; Copy Databases names the edition that has it
        /// where the edition lacks it (Pro), not in Enterprise. A link runs its command, and as no
        /// module here registers these, UnsupportedFeature shows the not-supported message.
        /// </summary>
        [Fact]
        public void StartPageShowsLinksThatRunTheirCommands()
        {
            var links = new[] { "Copy Databases", "Service Manager", "Server Variables", "Table Maintenance", "Flush" };
            Assert.Equal(links, StartPageLinks(out string message));
            Assert.Equal(ErrorsRes.FeatureNotSupported, message);
            SetSetting("ProductEditionSite", "Pro");
            try
            {
                Assert.Equal(links.Take(1).Concat(new[] { "Ent" }).Concat(links.Skip(1)), StartPageLinks(out message));
            }
            finally
            {
                SetSetting("ProductEditionSite", "Ent");
            }
        }

        /// <summary>The texts on the start page after first idle, and the message its first link's click shows.</summary>
        static string[] StartPageLinks(out string message)
        {
            string[] texts = null;
            string shown = null;
            using (StudioApplication studio = Tests.Studio.StartTests.CreateStudio())
            {
                studio.Started += (s, e) =>
                {
                    var page = studio.MainForm.Controls.OfType<TabControl>().Single().TabPages["22FAD0BA-CC6D-49EE-9C0C-0A12BA977E93"];
                    var controls = page.Controls[0].Controls[0].Controls.Cast<Control>();
                    texts = controls.Select(c => c.Text).ToArray();
                    MessageDialog.Interactive = false;
                    MessageDialog.Show(null); // clears an earlier test's message
                    var link = (LinkLabel)controls.First();
                    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                    shown = MessageDialog.LastMessage;
                    studio.MainForm.Close();
                };
                studio.Start();
            }
            message = shown;
            return texts;
        }

        /// <summary>
        /// The ticker reads the feed the studio's rssFeed setting names (here a file), steps through its
        /// headlines with their links and wraps both ways.
        /// </summary>
        [Fact]
        public void TickerReadsFeedFromSettingAndWraps()
        {
            string feed = Path.Combine(Path.GetTempPath(), "startpage-feed.xml");
            File.WriteAllText(feed, "<rss version=\"2.0\"><channel><title>t</title><link>http://127.0.0.1/</link><description>d</description>"
                + "<item><title>One</title><link>http://127.0.0.1/1</link></item>"
                + "<item><title>Two</title><link>http://127.0.0.1/2</link></item></channel></rss>");
            MethodInfo getNews = typeof(RssTickerViewModel).GetMethod("GetNews", BindingFlags.NonPublic | BindingFlags.Instance);
            try
            {
                SetSetting("rssFeed", feed);
                using (StudioApplication studio = Tests.Studio.StartTests.CreateStudio())
                using (var ticker = new RssTickerViewModel())
                {
                    studio.Load();
                    getNews.Invoke(ticker, null);
                    ticker.NextCommand.Execute(null);
                    Assert.Equal("One", ticker.RssString);
                    ticker.PrevCommand.Execute(null);
                    Assert.Equal("Two", ticker.RssString);
                    Assert.Equal("http://127.0.0.1/2", ticker.RssUrl);
                    ticker.NextCommand.Execute(null);
                    Assert.Equal("One", ticker.RssString);
                }
            }
            finally
            {
                SetSetting("rssFeed", null);
                File.Delete(feed);
            }
        }

        static void SetSetting(string key, string value)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(typeof(StudioApplication).Assembly.Location);
            config.AppSettings.Settings.Remove(key);
            if (value != null)
                config.AppSettings.Settings.Add(key, value);
            config.Save();
        }
    }
}
