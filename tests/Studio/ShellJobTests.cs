/*
 * UI tests that drive a started studio through its menus and dialogs. A menu click that opens a
 * dialog does not return while the dialog is open, so each test starts a 50 ms WinForms timer
 * first. The timer's Tick runs on the UI thread while the dialog is shown, then fills the dialog
 * in or reads it and closes it. After the click returns, the Started handler or a later tick reads
 * the result and closes the main form, which ends Start. ConnectionTests joins the MariaDb
 * collection and takes its server credentials from MariaDbFixture.
 */
using System.Linq;
using System.Windows.Forms;
using Devart.DbForge;
using Devart.DbForge.Shell;
using Devart.Shell;
using Devart.Shell.Studio;
using StudioShell;
using Tests.Search;
using Xunit;

namespace Tests.Studio
{
    [Collection("MariaDb")]
    public class ConnectionTests
    {
        /// <summary>
        /// The fixture is injected only to have the database ready; the constructor keeps nothing.
        /// </summary>
        public ConnectionTests(MariaDbFixture db)
        {
        }

        /// <summary>
        /// Database > New Connection: a wrong password shows the server's message and leaves no
        /// current connection; the right one makes the opened connection current.
        /// </summary>
        [Fact]
        public void NewConnectionConnectsOrShowsTheServersMessage()
        {
            string error = null;
            bool keptNone = false;
            IDataConnection connection = null;
            using (StudioApplication studio = StartTests.CreateStudio())
            using (var timer = new Timer { Interval = 50 })
            {
                // Until the dialog appears, each tick does nothing; once it is open, every tick
                // fills in host, user and password and clicks Connect.
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.OfType<ConnectionDialog>().FirstOrDefault();
                    if (dialog == null)
                        return;
                    dialog.Controls.Find("Host", true)[0].Text = "127.0.0.1";
                    dialog.Controls.Find("User", true)[0].Text = MariaDbFixture.User;
                    // The first pass uses a wrong password; once error holds the server's message,
                    // the next tick uses the real one.
                    dialog.Controls.Find("Password", true)[0].Text = error == null ? "wrong" : MariaDbFixture.Password;
                    ((Button)dialog.Controls["Connect"]).PerformClick();
                    if (error == null)
                    {
                        // Read after the failed click: the dialog stays open with the server's
                        // error, and no connection has become current.
                        error = dialog.Controls["Error"].Text;
                        keptNone = ServiceManager.Connections.CurrentConnection == null;
                    }
                };
                studio.Started += (s, e) =>
                {
                    timer.Start();
                    ((ToolStripMenuItem)studio.MainForm.MainMenuStrip.Items["CRDatabaseMenu"]).DropDownItems["DbForge.NewConnectionNew"].PerformClick();
                    // The click returns only after the dialog closes on a successful connect, so
                    // the current connection is the opened one.
                    connection = ServiceManager.Connections.CurrentConnection;
                    studio.MainForm.Close();
                };
                studio.Start();
            }

            Assert.Contains("Access denied", error);
            Assert.True(keptNone);
            Assert.True(connection.ConnectionSupport.IsOpen);
            ((System.IDisposable)connection.ConnectionSupport).Dispose();
        }
    }

    public class EditorTests
    {
        /// <summary>File > New > SQL opens numbered editors; the text typed into one is what AnalyzeCode analyzes.</summary>
        [Fact]
        public void TypedSqlReachesAnalyzeCode()
        {
            string[] names = null, shown = null;
            using (StudioApplication studio = StartTests.CreateStudio())
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The results window is found by its title, and its first control is the list
                    // of findings.
                    var results = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Text == CodeAnalysisSR.AnalysisResultsTitle);
                    if (results != null)
                    {
                        shown = ((ListBox)results.Controls[0]).Items.Cast<object>().Select(i => i.ToString()).ToArray();
                        // A later tick, with no results window and shown already set, closes the
                        // main form and ends Start.
                        results.Close();
                    }
                    else if (shown != null)
                        studio.MainForm.Close();
                };
                studio.Started += (s, e) =>
                {
                    var file = (ToolStripMenuItem)studio.MainForm.MainMenuStrip.Items["CRFileMenu"];
                    var newSql = ((ToolStripMenuItem)file.DropDownItems["CRFileNew"]).DropDownItems["Standard.NewSql"];
                    newSql.PerformClick();
                    // Two clicks make two editors, and the Distinct count below checks that their
                    // .sql tab names differ.
                    newSql.PerformClick();
                    var tabs = studio.MainForm.Controls.OfType<TabControl>().Single();
                    names = tabs.TabPages.Cast<TabPage>().Select(p => p.Text).Where(n => n.EndsWith(".sql")).ToArray();
                    // Text goes into the selected tab's Editor control, which AnalyzeCode then
                    // analyzes.
                    tabs.SelectedTab.Controls["Editor"].Text = "DELETE FROM t";
                    timer.Start();
                    ServiceManager.Commands.InvokeCommand("AnalyzeCode", "CodeAnalysis", null);
                };
                studio.Start();
            }

            Assert.Equal(2, names.Distinct().Count());
            // One finding at row 1, column 1: a DELETE with no WHERE clause.
            Assert.Equal(new[] { "(1,1) MY0002: DELETE or UPDATE without WHERE" }, shown);
        }

        /// <summary>
        /// With toolbar customization on, the toolbar's Customize lists the commands by category and
        /// puts the chosen one on the chosen toolbar; with it off there is no Customize.
        /// </summary>
        [Fact]
        public void CustomizePutsACommandOnAToolbar()
        {
            string category = null;
            string[] buttons = null;
            using (StudioApplication studio = StartTests.CreateStudio())
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.OfType<CustomizeDialog>().FirstOrDefault();
                    if (dialog == null)
                        return;
                    var commands = (TreeView)dialog.Controls["Commands"];
                    // Commands are tree nodes keyed group.name under a category node, and Find
                    // searches every level.
                    commands.SelectedNode = commands.Nodes.Find("CodeAnalysis.AnalyzeCode", true).Single();
                    category = commands.SelectedNode.Parent.Text;
                    var toolbars = (ComboBox)dialog.Controls["Toolbars"];
                    // The target is the standard toolbar, picked by name from the dialog's toolbar
                    // items.
                    toolbars.SelectedItem = toolbars.Items.Cast<ToolStrip>().Single(t => t.Name == "ToolbarStandard");
                    ((Button)dialog.Controls["Add"]).PerformClick();
                    dialog.Close();
                };
                studio.Started += (s, e) =>
                {
                    var standard = studio.MainForm.Controls.OfType<ToolStrip>().Single(t => t.Name == "ToolbarStandard");
                    timer.Start();
                    standard.ContextMenuStrip.Items["Customize"].PerformClick();
                    // Read after the dialog has closed, so the added button is among the toolbar's
                    // items.
                    buttons = standard.Items.Cast<ToolStripItem>().Select(i => i.Name).ToArray();
                    studio.MainForm.Close();
                };
                studio.Start();
            }
            Assert.Equal("Edit", category);
            Assert.Contains("CodeAnalysis.AnalyzeCode", buttons);

            using (StudioApplication studio = StartTests.CreateStudio())
            {
                // Customization is turned off before Load, so no toolbar gets a context menu, and
                // so no Customize command.
                studio.Parameters.UI.ToolbarsCustomization = false;
                studio.Load();
                Assert.All(studio.MainForm.Controls.OfType<ToolStrip>(), t => Assert.Null(t.ContextMenuStrip));
            }
        }
    }
}
