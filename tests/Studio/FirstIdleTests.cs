/*
 * Tests what the studio shows at first idle: the survey invitation bar in the Express edition, and
 * no bar otherwise. The Express test saves the user's Surveys registry value and the
 * ProductEdition app setting before starting, and restores both in finally because they outlive
 * the test. Work on the running studio happens in a Started handler, which closes the main form so
 * that Start returns and the assertions run afterwards.
 */
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.DbForge;
using Devart.Shell.Common;
using Microsoft.Win32;
using StudioShell;
using Xunit;

namespace Tests.Studio
{
    public class FirstIdleTests
    {
        /// <summary>
        /// Key under the current user whose Surveys multi-string lists the surveys the user has
        /// passed.
        /// </summary>
        const string SettingsKey = @"SOFTWARE\Devart\dbForge Common Settings\";

        /// <summary>
        /// On first idle the Express studio registers its start page help keyword and shows the
        /// survey invitation (the Debug build shows it whatever the survey's dates); "Don't ask
        /// again" closes the bar and keeps the survey as passed for the user.
        /// </summary>
        [Fact]
        public void ExpressStudioInvitesToSurveyOnFirstIdle()
        {
            // CreateSubKey opens or creates the key; a null value means Surveys was absent, and
            // finally restores that state by deleting it.
            object saved = Registry.CurrentUser.CreateSubKey(SettingsKey).GetValue("Surveys");
            string[] texts = null;
            bool closed = false;
            // SetEdition returns the previous edition so finally can write it back.
            string edition = SetEdition("Express");
            try
            {
                using (StudioApplication studio = StartTests.CreateStudio())
                {
                    studio.Started += (s, e) =>
                    {
                        // The invitation is the form's only FlowLayoutPanel, and its third control
                        // is the "Don't ask again" link.
                        var bar = studio.MainForm.Controls.OfType<FlowLayoutPanel>().Single();
                        texts = bar.Controls.Cast<Control>().Select(c => c.Text).ToArray();
                        var neverAsk = (LinkLabel)bar.Controls[2];
                        // OnLinkClicked is protected, so reflection calls it with the first link
                        // to act as a user click.
                        typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(neverAsk, new object[] { new LinkLabelLinkClickedEventArgs(neverAsk.Links[0]) });
                        // Once the link has closed the bar, no FlowLayoutPanel remains among the
                        // form's controls.
                        closed = !studio.MainForm.Controls.OfType<FlowLayoutPanel>().Any();
                        studio.MainForm.Close();
                    };
                    studio.Start();
                }

                // 14 is the help index that the start page keyword has once first idle has
                // registered it.
                Assert.Equal(14, CommonHelpKeywords.GetHelpIndex(HelpKeywords.StartPage));
                Assert.Equal(new[] { new Surveys.SurveyDetails().GetInvitationText(), "Take Survey", "Don't ask again" }, texts);
                Assert.True(closed);
                // Passing the survey adds its id to the Surveys multi-string value.
                Assert.Contains(new Surveys.SurveyDetails().GetSurveyId(), (string[])Registry.CurrentUser.OpenSubKey(SettingsKey).GetValue("Surveys"));
            }
            finally
            {
                SetEdition(edition);
                using (var key = Registry.CurrentUser.CreateSubKey(SettingsKey))
                {
                    if (saved == null)
                        key.DeleteValue("Surveys", false);
                    else
                        key.SetValue("Surveys", saved, RegistryValueKind.MultiString);
                }
            }
        }

        /// <summary>An unlicensed studio of another edition shows no invitation.</summary>
        [Fact]
        public void UnlicensedEnterpriseStudioShowsNoSurvey()
        {
            // Starts as true so the assertion fails if Started never runs.
            bool shown = true;
            using (StudioApplication studio = StartTests.CreateStudio())
            {
                studio.Started += (s, e) =>
                {
                    shown = studio.MainForm.Controls.OfType<FlowLayoutPanel>().Any();
                    studio.MainForm.Close();
                };
                studio.Start();
            }

            Assert.False(shown);
        }

        static string SetEdition(string edition)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(typeof(StudioApplication).Assembly.Location);
            // The ProductEdition setting must already exist in the configuration; its old value is
            // read before being replaced and saved.
            string old = config.AppSettings.Settings["ProductEdition"].Value;
            config.AppSettings.Settings["ProductEdition"].Value = edition;
            config.Save();
            return old;
        }
    }
}
