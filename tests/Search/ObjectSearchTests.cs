/*
 * Tests database object search against the fixture database, both directly through the provider
 * and through the search tool window of a loaded studio. The constructor registers the MySQL
 * search components in the provider's container and points the resolved provider at the fixture.
 * Find runs one operation over the fixture database only, and Found turns its results into sorted
 * "Type:Name" strings. Window tests open the window by command with a current connection set.
 * Search starts a search, blocks until SearchFinished fires, and then reads the list items' tags
 * as sorted "database.name (type)" strings.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Devart.DbForge;
using Devart.DbForge.MySql;
using Devart.DbForge.SqlSearch;
using Devart.Shell;
using Devart.Shell.Common;
using SqlSearch.Bindings;
using Xunit;

namespace Tests.Search
{
    [Collection("MariaDb")]
    public class ObjectSearchTests
    {
        readonly MariaDbFixture db;
        readonly IDbObjectFindProvider provider;

        public ObjectSearchTests(MariaDbFixture db)
        {
            this.db = db;
            // The name converter and the search registration go into the same container, so the
            // provider resolved next is built from them.
            IIocContainer container = ServiceManager.GetContainer(Constants.MySqlProviderId);
            container.RegisterInstance(typeof(ISchemaObjectNameConverter), new MySqlSchemaObjectNameConverter());
            new Devart.DbForge.SqlSearch.MySql.IocModuleRegistration().Register(new IocContainerBuilder(container));
            provider = container.Resolve<IDbObjectFindProvider>();
            provider.ConnectionSupport = new MySqlConnectionSupport(MariaDbFixture.ConnectionString);
            // ServiceManager is shared across tests, so analytics is added only when no earlier
            // test has registered it.
            if (ServiceManager.Analytics == null)
                ServiceManager.AddService<IAnalyticsService>(new AnalyticsService());
        }

        /// <summary>
        /// With no types given, every type the provider offers for the mode is searched.
        /// </summary>
        DbObjectFindOperation Find(string text, ObjectSearchMode mode, bool matchCase = false, params string[] types)
        {
            var operation = new DbObjectFindOperation(text, mode, new[] { db.Database },
                types.Length > 0 ? types : provider.GetSearchObjectTypes(mode).ToArray(), matchCase);
            provider.Find(operation);
            return operation;
        }

        /// <summary>
        /// Sorting makes the comparison independent of the order in which results arrive.
        /// </summary>
        static string[] Found(DbObjectFindOperation operation) =>
            operation.Results.Select(r => r.ObjectType + ":" + r.Name).OrderBy(s => s).ToArray();

        static SqlSearchToolWindow OpenWindow(global::StudioShell.StudioApplication studio)
        {
            ServiceManager.Commands.InvokeCommand("B40D5583-8019-491C-B9F3-C558019EA512", "ToolWindows", null);
            // The command opens the search tool window as the first control of the selected tab in
            // the main form's single TabControl.
            return (SqlSearchToolWindow)studio.MainForm.Controls.OfType<TabControl>().Single().SelectedTab.Controls[0];
        }

        static string[] Shown(SqlSearchToolWindow window) =>
            window.ResultsList.Items.Cast<ListViewItem>().Select(i => (SearchResult)i.Tag).Select(r => r.Database + "." + r.Name + " (" + r.ObjectType + ")").OrderBy(s => s).ToArray();

        static string[] Search(SqlSearchToolWindow window, string text)
        {
            // Gives up after 30 seconds and fails instead of reading a partial list.
            using (var finished = new ManualResetEventSlim())
            {
                EventHandler done = delegate { finished.Set(); };
                window.SearchFinished += done;
                window.ExecuteSearch(text);
                Assert.True(finished.Wait(30000));
                // The handler is removed before the event is disposed, so a later SearchFinished
                // cannot call Set on a disposed event.
                window.SearchFinished -= done;
            }
            return Shown(window);
        }

        /// <summary>Runs the test on the search window of a studio loaded with a current connection.</summary>
        static void WithWindow(Action<SqlSearchToolWindow, MySqlConnectionSupport> test)
        {
            using (var studio = Tests.Studio.StartTests.CreateStudio())
            using (var support = new MySqlConnectionSupport(MariaDbFixture.ConnectionString))
            {
                studio.Load();
                ServiceManager.Connections.CurrentConnection = new DataConnection(support);
                test(OpenWindow(studio), support);
            }
        }

        [Fact]
        public void SearchBox_IsAllowedOnlyWithACurrentConnection_AndTheTypesFollowIt()
        {
            // Each flag starts opposite to its expected value, so a handler that never ran fails
            // the assertions.
            bool before = true, after = false, udfBefore = true, udfAfter = false;
            EventHandler check = null;
            using (var studio = Tests.Studio.StartTests.CreateStudio())
            using (var support = new MySqlConnectionSupport(MariaDbFixture.ConnectionString))
            {
                studio.Started += (s, e) =>
                {
                    var window = OpenWindow(studio);
                    var host = window.Controls.OfType<SearchHost>().Single();
                    // Clearing the provider's connection and choosing DataAndDefinition fixes the
                    // state the "before" readings depend on.
                    window.Provider.ConnectionSupport = null;
                    window.ModeBox.SelectedItem = ObjectSearchMode.DataAndDefinition;
                    before = host.Enabled;
                    udfBefore = window.TypesBox.Items.Contains("Udf");
                    ServiceManager.Connections.CurrentConnection = new DataConnection(support);
                    // The host and the type list update only after the connection change is
                    // processed, so the second reading is taken on the next idle, which then
                    // closes the form.
                    check = delegate { after = host.Enabled; udfAfter = window.TypesBox.Items.Contains("Udf"); studio.MainForm.Close(); };
                    Application.Idle += check;
                };
                studio.Start();
                // Removes the idle handler once Start returns, so it does not outlive the studio.
                Application.Idle -= check;
            }
            Assert.False(before);
            Assert.True(after);
            Assert.False(udfBefore);
            Assert.True(udfAfter);
        }

        [Fact]
        public void SearchWindow_SearchesTheCurrentConnectionAndTheDatabasesItHasNow() => WithWindow((window, support) =>
        {
            // After this search the first connection support is disposed, and a new one becomes
            // current. A database created only now must then appear in results, which shows the
            // window searches the current connection as it is at search time.
            Assert.Contains("search_fixture.customer_count (Function)", Search(window, "customer_count"));
            support.Dispose();
            using (var other = new MySqlConnectionSupport(MariaDbFixture.ConnectionString))
            {
                ServiceManager.Connections.CurrentConnection = new DataConnection(other);
                IDbCommand command = other.CreateCommand();
                command.CommandText = "DROP DATABASE IF EXISTS search_later; CREATE DATABASE search_later; CREATE TABLE search_later.later_orders (id INT)";
                command.ExecuteNonQuery();
                string[] found = Search(window, "later_orders");
                // The database is dropped before the assertion, so cleanup does not depend on the
                // assertion passing.
                command.CommandText = "DROP DATABASE search_later";
                command.ExecuteNonQuery();
                Assert.Contains("search_later.later_orders (Table)", found);
            }
        });

        [Fact]
        public void SearchWindow_SearchesInTheChosenMode_WithMatchCase_AndTheTickedTypes() => WithWindow((window, support) =>
        {
            window.ModeBox.SelectedItem = ObjectSearchMode.Definition;
            // In Definition mode the type list holds only Table and View, at indexes 0 and 1.
            Assert.Equal(new[] { "Table", "View" }, window.TypesBox.Items.Cast<string>());
            Assert.Equal(new[] { "search_fixture.customer_names (View)", "search_fixture.customers (Table)" }, Search(window, "alice"));
            // The stored name is capitalized, so the lowercase term finds nothing once match case
            // is on.
            window.MatchCaseBox.Checked = true;
            Assert.Empty(Search(window, "alice"));
            window.MatchCaseBox.Checked = false;
            // Unticking index 1 removes View, leaving only the table match.
            window.TypesBox.SetItemChecked(1, false);
            Assert.Equal(new[] { "search_fixture.customers (Table)" }, Search(window, "alice"));
        });

        [Fact]
        public void SearchWindow_FiltersTheResults_AndShowsANewSearchUnfiltered() => WithWindow((window, support) =>
        {
            Assert.Equal("search-for-database-objects", CommonHelpKeywords.GetWebTopic("B40D5583-8019-491C-B9F3-C558019EA512"));
            Assert.Equal(new[] { "Databases", "Owner", "Name", "Object Type", "Found In", "Matches" },
                window.ResultsList.Columns.Cast<ColumnHeader>().Select(c => c.Text));
            // Four results match "customer"; of these, only find_customer's name contains "find_".
            // Clearing the filter restores all four without a new search.
            Assert.Equal(4, Search(window, "customer").Length);
            window.FilterBox.Text = "find_";
            Assert.Equal(new[] { "search_fixture.find_customer (Procedure)" }, Shown(window));
            window.FilterBox.Text = string.Empty;
            Assert.Equal(4, Shown(window).Length);
            // A new search clears the filter text and shows its results unfiltered.
            Assert.Equal(new[] { "search_fixture.orders (Table)", "search_fixture.orders_before_insert (Trigger)", "search_fixture.purge_orders (Event)" }, Search(window, "orders"));
            Assert.Empty(window.FilterBox.Text);
        });

        [Fact]
        public void NameMode_MatchesEveryKindOfObjectByName_HonouringMatchCase()
        {
            Assert.Equal(new[] { "Event:purge_orders", "Table:orders", "Trigger:orders_before_insert" },
                Found(Find("ORDERS", ObjectSearchMode.Name)));
            // All fixture names are lowercase, so the uppercase term matches none with match case
            // on.
            Assert.Empty(Find("ORDERS", ObjectSearchMode.Name, true).Results);
            Assert.Equal(new[] { "Function:customer_count", "Procedure:find_customer", "Table:customers", "View:customer_names" },
                Found(Find("customer", ObjectSearchMode.Name)));
        }

        [Fact]
        public void DataAndDefinitionMode_FindsTableMembersOfTheChosenTypes()
        {
            Assert.Equal(new[] { "Column:total", "Index:idx_total" },
                Found(Find("total", ObjectSearchMode.DataAndDefinition, false, "Column", "Index")));
            // With case ignored, "r" matches the foreign key and both tables' PRIMARY keys. The
            // column customer_id also matches and is filtered out here.
            Assert.Equal(new[] { "ForeignKey:fk_orders_customer", "Primary:PRIMARY", "Primary:PRIMARY" },
                Found(Find("r", ObjectSearchMode.DataAndDefinition, false, "Constraint")).Where(s => s != "Column:customer_id").ToArray());
        }

        [Fact]
        public void DefinitionMode_FindsRowsInTablesAndViews_HonouringMatchCase()
        {
            var operation = Find("alice", ObjectSearchMode.Definition);
            Assert.Equal(new[] { "Table:customers", "View:customer_names" }, Found(operation));
            // Each object holds the term in exactly one row, so every result counts one match.
            Assert.All(operation.Results, r => Assert.Equal(1, r.MatchesCount));

            Assert.Empty(Find("alice", ObjectSearchMode.Definition, true).Results);
            Assert.Equal(new[] { "Table:customers" }, Found(Find("secret", ObjectSearchMode.Definition, false, "Table")));

            // The first list includes the view; the second holds only base tables.
            Assert.True(provider.GetObjectsForDataSearch(db.Database, operation, out var tables, out var tablesWithoutViews));
            Assert.Equal(new[] { "customer_names", "customers", "orders" }, tables.OrderBy(t => t));
            Assert.Equal(new[] { "customers", "orders" }, tablesWithoutViews.OrderBy(t => t));
        }

        [Fact]
        public void MissingObject_FindsNothingInAnyMode()
        {
            foreach (ObjectSearchMode mode in Enum.GetValues(typeof(ObjectSearchMode)))
                Assert.Empty(Find("no_such_object", mode).Results);
        }

        [Fact]
        public void Cancel_StopsTheSearchAfterTheFirstResult()
        {
            var operation = new DbObjectFindOperation("customer", ObjectSearchMode.DataAndDefinition, new[] { db.Database },
                provider.GetSearchObjectTypes(ObjectSearchMode.DataAndDefinition), false);
            // Cancelling from ResultFound stops the search right after the first result is added.
            operation.ResultFound += delegate { operation.Cancel(); };
            provider.Find(operation);
            Assert.Single(operation.Results);
        }
    }
}
