/*
 * Drives a loaded studio to check the provider's new object commands, and the App shell to check
 * the product tour on start. The command tests join the MariaDb collection so the shared server
 * and test user exist before any connection is opened. They toggle the current connection and read
 * command state through the services, or through the real New Object menu inside the Started
 * handler. StartShowsTour runs the App shell's message loop with a timer that notes and closes any
 * ProductTour window, and closes the main form once the shell has started.
 */
using System.Linq;
using System.Windows.Forms;
using Devart.DbForge;
using Devart.DbForge.MySql;
using Devart.DbForge.MySql.App;
using Devart.DbForge.MySql.Studio;
using Devart.Shell;
using StudioShell;
using Tests.Search;
using Tests.Studio;
using Xunit;

namespace Tests.Provider
{
    [Collection("MariaDb")]
    public class NewObjectCommandTests
    {
        /// <summary>
        /// The fixture is requested only so xUnit builds it first; this class keeps nothing from
        /// it.
        /// </summary>
        public NewObjectCommandTests(MariaDbFixture db)
        {
        }

        /// <summary>
        /// The studio loads the provider module; its new object commands sit in the New Object
        /// popup, follow the current connection, open it and open the new object's document.
        /// </summary>
        [Fact]
        public void NewObjectCommandsWorkOnTheCurrentConnection()
        {
            using (StudioApplication studio = StartTests.CreateStudio())
            using (var support = new MySqlConnectionSupport(MariaDbFixture.ConnectionString))
            {
                studio.Load();
                var commands = (CommandService)ServiceManager.Commands;
                var documents = (DocumentsService)ServiceManager.Documents;
                Assert.Contains(((ModulesService)ServiceManager.Modules).Attached, m => m is MySqlStudioProviderModule);
                Assert.Contains(((CommandBarService)ServiceManager.CommandBars).ControlsOf("PopupNewObject"), c => c.CommandName == "CreateNewTable");
                ICommand table = commands.FindCommand("CreateNewTable", "Database"), udf = commands.FindCommand("CreateNewUdf", "Database");

                // With no current connection the table command is disabled.
                commands.UpdateCommand(table, null);
                Assert.False(table.Enabled);

                // Setting the current connection enables the table command, while the UDF command
                // stays hidden after the update.
                ServiceManager.Connections.CurrentConnection = new DataConnection(support);
                commands.UpdateCommand(table, null);
                commands.UpdateCommand(udf, null);
                Assert.True(table.Enabled);
                Assert.False(udf.Visible);

                // Invoking the command opens the connection and makes the new object's document
                // active, bound to that same connection support.
                commands.InvokeCommand(table, null);
                Assert.True(support.IsOpen);
                Assert.Equal("New Table", documents.ActiveDocument.Moniker);
                Assert.Same(support, ((ISqlDocument)documents.ActiveDocument).ConnectionSupport);

                commands.InvokeCommand("CreateNewDatabase", "Database", null);
                Assert.Equal("New Database", documents.ActiveDocument.Moniker);
            }
        }

        /// <summary>
        /// The running studio's New Object menu shows the commands' state when it opens: without a
        /// current connection the object commands are disabled; UDF is never shown.
        /// </summary>
        [Fact]
        public void NewObjectMenuShowsTheCommandState()
        {
            // Slot 0 holds the table item's state before a connection, slot 1 its state after. udf
            // starts true, so the test passes only if the menu really reports the item
            // unavailable.
            var table = new bool[2];
            bool udf = true;
            using (StudioApplication studio = StartTests.CreateStudio())
            {
                // The main menu exists only while the studio runs, so all reads happen in Started;
                // closing the main form ends Start.
                studio.Started += (s, e) =>
                {
                    var file = (ToolStripMenuItem)studio.MainForm.MainMenuStrip.Items["CRFileMenu"];
                    var popup = (ToolStripMenuItem)((ToolStripMenuItem)file.DropDownItems["CRFileNew"]).DropDownItems["PopupNewObject"];
                    // Opening the drop-down refreshes item state, so each read follows a
                    // ShowDropDown.
                    popup.ShowDropDown();
                    table[0] = popup.DropDownItems["Database.CreateNewTable"].Enabled;
                    udf = popup.DropDownItems["Database.CreateNewUdf"].Available;
                    popup.HideDropDown();
                    // The second opening must show the table command enabled once a current
                    // connection is set.
                    ServiceManager.Connections.CurrentConnection = new DataConnection(new OpenConnection());
                    popup.ShowDropDown();
                    table[1] = popup.DropDownItems["Database.CreateNewTable"].Enabled;
                    studio.MainForm.Close();
                };
                studio.Start();
            }

            Assert.Equal(new[] { false, true }, table);
            Assert.False(udf);
        }
    }

    public class ProductTourTests
    {
        /// <summary>Starts the App version and tells whether the product tour opened on its first idle.</summary>
        static bool StartShowsTour(bool? showTour)
        {
            // Stays true once any timer tick has seen a tour.
            bool shown = false;
            using (var shell = new MySqlAppShell(new MySqlProductInfo()))
            using (var timer = new Timer { Interval = 50 })
            {
                shell.Load();
                // Null leaves the option at its default; a value is written to the option group
                // after Load and before the loop starts.
                if (showTour.HasValue)
                    ServiceManager.Options.GetOptionGroup(MySqlConfigRes.MySqlOptions).SetValue(MySqlConfigRes.ShowProductTourOnStart, showTour.Value);
                timer.Tick += (s, e) =>
                {
                    ProductTour tour = Application.OpenForms.OfType<ProductTour>().FirstOrDefault();
                    // Ticks run on the UI thread every 50 ms; a tour seen on any tick counts, and
                    // it is closed so the loop can end.
                    shown |= tour != null;
                    tour?.Close();
                };
                // Closing the main form once started makes Application.Run return, ending the
                // check.
                shell.Started += (s, e) => shell.MainForm.Close();
                timer.Start();
                Application.Run(shell.MainForm);
            }
            return shown;
        }

        [Fact]
        public void TourShowsOnStartUnlessTheOptionIsCleared()
        {
            // The default shows the tour; clearing the option suppresses it.
            Assert.True(StartShowsTour(null));
            Assert.False(StartShowsTour(false));
        }
    }
}
