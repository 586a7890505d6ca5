/*
 * Checks that the studio launcher refuses to start without a licence, and that a studio built with
 * the same setup opens a main window with the expected File menu, toolbar, project type and
 * default layout. The second test reads these values inside the Started handler, then closes the
 * main form so that Start returns. Test parallelization is turned off, so these tests run one at a
 * time.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Studio;
using StudioShell;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests.Studio
{
    public class StartTests
    {
        [Fact]
        public void StartRefusesWithoutLicence()
        {
            // Main is non-public and static, so it is found through reflection with these binding
            // flags and invoked with a null target and an empty argument array.
            MethodInfo main = typeof(Startup.StudioLauncher).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);

            // Reflection wraps any exception thrown inside Main in a TargetInvocationException, so
            // the licence failure is checked on its InnerException.
            var error = Assert.Throws<TargetInvocationException>(() => main.Invoke(null, new object[] { new string[0] }));

            Assert.IsType<LicenseException>(error.InnerException);
        }

        /// <summary>
        /// Behind the licence check: the studio built as Main builds it opens its main window with
        /// the menus and toolbar of the registered commands and bars, then closes cleanly.
        /// </summary>
        [Fact]
        public void StudioOpensMainWindowWithRegisteredCommands()
        {
            // These are filled inside the Started handler and only asserted after the studio has
            // been disposed.
            string[] fileNew = null, toolbar = null;
            bool projectRegistered = false;
            object layout = null;
            using (StudioApplication studio = CreateStudio())
            {
                studio.Started += (s, e) =>
                {
                    var menu = studio.MainForm.MainMenuStrip;
                    var file = (ToolStripMenuItem)menu.Items["CRFileMenu"];
                    fileNew = ((ToolStripMenuItem)file.DropDownItems["CRFileNew"]).DropDownItems.Cast<ToolStripItem>().Select(i => i.Name).ToArray();
                    // Single throws unless exactly one toolbar on the main form has this name.
                    toolbar = studio.MainForm.Controls.OfType<ToolStrip>().Single(t => t.Name == "ToolbarStandard").Items.Cast<ToolStripItem>().Select(i => i.Name).ToArray();
                    projectRegistered = ((ProjectsService)ServiceManager.Projects).ProjectInfos.Any(p => p.Extension == ".mydev");
                    layout = studio.DefaultLayout;
                    studio.MainForm.Close();
                };
                studio.Start();
            }

            Assert.Equal(new[] { "Standard.NewSql", "Standard.NewQuery", "PopupNewObject" }, fileNew);
            Assert.Equal(new[] { "", "Standard.NewSql", "Standard.NewQuery" }, toolbar);
            Assert.True(projectRegistered);
            Assert.NotNull(layout);
        }

        /// <summary>
        /// Uses the product name for both the application name and the main form caption, and loads
        /// the default layout from a resource in the launcher's assembly.
        /// </summary>
        internal static StudioApplication CreateStudio()
        {
            var productInfo = new TrialProduct.StudioProductInfo();
            string studioCaption = productInfo.GetString("ProductName");
            var parameters = new StudioInitParameters(productInfo);
            parameters.ApplicationName = studioCaption;
            parameters.MainFormCaption = studioCaption;
            parameters.DefaultLayoutResourceAssembly = typeof(Startup.StudioLauncher).Assembly;
            parameters.DefaultLayoutResourceName = "DefaultLayout.xml";
            parameters.UI.ToolbarsCustomization = true;
            return new StudioApplication(parameters);
        }
    }
}
