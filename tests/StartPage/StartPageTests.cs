using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Devart.Shell;
using dNN6PGeOPFQafSnDUW;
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
        /// The start page opens as a tool window tab of the studio's main window, captioned from
        /// its [ToolWindow] resource, and closes with the studio without fault.
        /// </summary>
        [Fact]
        public void StartPageOpensAsToolWindowOfTheStudio()
        {
            string caption = null;
            using (StudioApplication studio = Tests.Studio.StartTests.CreateStudio())
            {
                studio.Started += (s, e) =>
                {
                    var window = (Control)ServiceManager.Windows.ShowToolWindow(typeof(App.StartPage.StartPageWindow));
                    caption = window.Parent.Text;
                    studio.MainForm.Close();
                };
                studio.Start();
            }

            Assert.Equal("Start Page", caption);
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
                SetFeed(feed);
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
                SetFeed(null);
                File.Delete(feed);
            }
        }

        static void SetFeed(string value)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(typeof(StudioApplication).Assembly.Location);
            config.AppSettings.Settings.Remove("rssFeed");
            if (value != null)
                config.AppSettings.Settings.Add("rssFeed", value);
            config.Save();
        }
    }
}
