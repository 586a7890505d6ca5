/*
 * Tests how the product edition decides the shell's features, and how the loaded studio's standard
 * commands, tool window commands and menus behave. EditionInfo answers the ProductEditionSite
 * query with its Site field and passes the enum-keyed strings to the trial product info.
 * OpenConnection reports an open connection. Invoke sends a command by name and group through the
 * shared command service, and Controls lists one command bar's controls. Both read static
 * ServiceManager services that each loaded studio fills, so they see whichever studio or services
 * were set up last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.MenuRegistration;
using Devart.DbForge;
using Devart.DbForge.SqlSearch;
using Devart.Shell;
using Features;
using StudioShell;
using Xunit;

namespace Tests.Studio
{
    class EditionInfo : IProductInfo
    {
        public string Site;
        public string GetString(ProductInfoString id) => new TrialProduct.StudioProductInfo().GetString(id);
        /// <summary>
        /// Only ProductEditionSite gets an answer, the Site field; every other named string is
        /// null.
        /// </summary>
        public string GetString(string name) => name == "ProductEditionSite" ? Site : null;
        /// <summary>
        /// A null Version means code under test gets no version number from this info.
        /// </summary>
        public Version Version => null;
    }

    /// <summary>
    /// Always reports open and Open does nothing, so a document holding it looks connected with no
    /// server behind it.
    /// </summary>
    class OpenConnection : IDataConnectionSupport
    {
        public bool IsOpen => true;
        public void Open() { }
    }

    public class CommandTests
    {
        static CommandStatus Invoke(string name, string group, object args = null)
        {
            // The Command carries only name and group; the shared command service, cast to
            // ICommandTarget, resolves the handler and returns its status.
            return ((ICommandTarget)ServiceManager.Commands).InvokeCommand(new Command { Name = name, Group = group }, args);
        }

        static IEnumerable<BarControl> Controls(string bar) => ((CommandBarService)ServiceManager.CommandBars).ControlsOf(bar);

        [Fact]
        public void EditionsDecideFeatures()
        {
            // Expected features per edition site. Only these five names are probed, so any other
            // feature an edition has goes unchecked.
            var expected = new Dictionary<string, string[]>
            {
                { "Ent", new[] { "Analytics", "Documenter", "CopyDatabase", "Search" } },
                { "Ru", new[] { "Documenter", "CopyDatabase", "Search" } },
                { "Pro", new[] { "Analytics", "Search" } },
                { "Std", new[] { "Analytics", "Search" } },
                { "Exp", new[] { "Advertisement", "Analytics" } },
            };
            foreach (var edition in expected)
            {
                // A fresh FeaturesService for each edition keeps one edition's features out of the
                // next one's check.
                var features = new FeaturesService();
                FeatureRegistry.InitializeEditionFeatures(new EditionInfo { Site = edition.Key }, features);
                // IsAvailable filters the probed names; both sides are sorted below, so
                // registration order does not matter.
                var probed = new[] { "Analytics", "Documenter", "CopyDatabase", "Search", "Advertisement" }.Where(features.IsAvailable);
                Assert.Equal(edition.Value.OrderBy(f => f), probed.OrderBy(f => f));
            }
            // A site outside the known editions, such as Trial, is expected to throw instead of
            // falling back to some default.
            Assert.Throws<InvalidOperationException>(() => FeatureRegistry.InitializeEditionFeatures(new EditionInfo { Site = "Trial" }, new FeaturesService()));
        }

        [Fact]
        public void StandardCommandsOpenDocumentsAndReportUnsupported()
        {
            using (StudioApplication studio = StartTests.CreateStudio())
            {
                studio.Load();
                var documents = (DocumentsService)ServiceManager.Documents;

                Invoke("NewSql", "Standard");
                var first = (ISqlDocument)documents.ActiveDocument;
                first.ConnectionSupport = new OpenConnection();
                // The new SQL document takes the connection support of the active one, so after
                // OpenConnection is set on the first, the second holds the same instance.
                Invoke("NewSql", "Standard");
                var second = (ISqlDocument)documents.ActiveDocument;
                Assert.Equal("Code", second.View);
                Assert.Same(first.ConnectionSupport, second.ConnectionSupport);

                // With no active window there is no connection to pass on, so the document that
                // NewSqlTool opens has a null ConnectionSupport.
                documents.ActiveWindow = null;
                Invoke("NewSqlTool", "Standard");
                var forwarded = (ISqlDocument)documents.ActiveDocument;
                Assert.Equal("Code", forwarded.View);
                Assert.Null(forwarded.ConnectionSupport);

                Invoke("NewQuery", "Standard");
                Assert.Equal("Design", documents.ActiveDocument.View);
                // Four windows: two from NewSql, one from NewSqlTool and one design document from
                // NewQuery.
                Assert.Equal(4, documents.Windows.Count);

                // Non-interactive mode shows no modal box and keeps the text in LastMessage for
                // the assertion.
                MessageDialog.Interactive = false;
                Invoke("UnsupportedFeature", "Standard");
                Assert.Equal(ErrorsRes.FeatureNotSupported, MessageDialog.LastMessage);
            }
        }

        /// <summary>
        /// The shell gives each [ToolWindow] of the loaded modules whose feature the edition has a
        /// command, listed under View > Other Windows: the search window opens on the MySQL find
        /// provider; Express has no Search.
        /// </summary>
        [Fact]
        public void SearchWindowOpensByCommandWhenTheEditionHasSearch()
        {
            // The tool window's identifier, which is also its command name in the ToolWindows
            // group.
            const string search = "B40D5583-8019-491C-B9F3-C558019EA512";
            using (StudioApplication studio = StartTests.CreateStudio())
            {
                studio.Load();
                var view = (System.Windows.Forms.ToolStripMenuItem)studio.MainForm.MainMenuStrip.Items["CRViewMenu"];
                ((System.Windows.Forms.ToolStripMenuItem)view.DropDownItems["CRViewOtherWindowsMenu"]).DropDownItems["ToolWindows." + search].PerformClick();
                // Running the command selects the new tab, and the search window is that tab's
                // first control.
                var window = (SqlSearchToolWindow)studio.MainForm.Controls.OfType<System.Windows.Forms.TabControl>().Single().SelectedTab.Controls[0];
                Assert.Equal("Search", window.Parent.Text);
                Assert.IsType<ObjectFinder.MySqlObjectFindProvider>(window.Provider);
            }
            // Built directly with the Exp site, which lacks Search in the table above, so the
            // studio registers neither the command nor any ToolWindows bar control.
            using (var studio = new StudioApplication(new Devart.Shell.Studio.StudioInitParameters(new EditionInfo { Site = "Exp" })))
            {
                studio.Load();
                Assert.Null(ServiceManager.Commands.FindCommand(search, "ToolWindows"));
                Assert.DoesNotContain(((CommandBarService)ServiceManager.CommandBars).Controls, c => c.Group == "ToolWindows");
            }
        }

        [Fact]
        public void MenusFollowFeaturesAndDocumenterForwards()
        {
            using (StudioApplication studio = StartTests.CreateStudio())
            {
                studio.Load();
                // A control with no command at order 126 is the Tasks menu separator that the
                // loaded studio registers.
                Assert.Contains(Controls("TasksMenu"), c => c.CommandName == null && c.Order == 126);
                var consts = new DbDiagramUIConsts();
                var contexts = ((UIContextsService)ServiceManager.GetService<IUIContextsService>()).BarContexts;
                // Both the diagram toolbar and the layout menu map to the diagram UI context.
                Assert.Equal(consts.UIContextDbDiagram, contexts[consts.ToolbarDbDiagram]);
                Assert.Equal(consts.UIContextDbDiagram, contexts["CRLayoutMenu"]);
                Assert.Contains(Controls(consts.ToolbarDbDiagram), c => c.CommandName == "TableTool");

                // With no DocumenterTool command in the Documenter group yet, the Standard command
                // throws, and its message names Documenter.
                var missing = Assert.Throws<InvalidOperationException>(() => Invoke("DocumenterTool", "Standard"));
                Assert.Contains("Documenter", missing.Message);

                object received = null;
                // After a handler is registered under the Documenter group, the Standard command
                // forwards to it and the arguments arrive unchanged.
                ServiceManager.Commands.AddCommand("DocumenterTool", "Documenter", null, "Documenter", null, 1);
                ((ICommandTarget)ServiceManager.Commands).RegisterCommandHandlers("DocumenterTool", "Documenter", (ICommand c, ref CommandStatus s, object a) => received = a, null);
                Invoke("DocumenterTool", "Standard", "args");
                Assert.Equal("args", received);
            }

            // With fresh feature and command bar services, registering the integration commands
            // leaves TasksMenu without the command-less control the loaded studio had.
            ServiceManager.AddService<IFeaturesService>(new FeaturesService());
            ServiceManager.AddService<ICommandBarService>(new CommandBarService());
            MenuRegistrar.RegisterIntegrationCommands(null);
            Assert.DoesNotContain(Controls("TasksMenu"), c => c.CommandName == null);
        }

        /// <summary>
        /// The running studio holds none of the Tasks menu's commands (their modules are not in the
        /// program), so its separator stands alone and the main menu shows no Tasks menu.
        /// </summary>
        [Fact]
        public void TasksMenuWithOnlyItsSeparatorIsLeftOut()
        {
            using (StudioApplication studio = StartTests.CreateStudio())
            {
                studio.Load();
                Assert.Contains(Controls("TasksMenu"), c => c.CommandName == null);
                // The separator is registered, yet the main menu has no TasksMenu item because
                // nothing else is in it.
                Assert.Null(studio.MainForm.MainMenuStrip.Items["TasksMenu"]);
            }
        }
    }
}
