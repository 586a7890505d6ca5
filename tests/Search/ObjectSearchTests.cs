using System;
using System.Linq;
using System.Threading;
using Devart.DbForge;
using Devart.DbForge.MySql;
using Devart.DbForge.SqlSearch;
using Devart.Shell;
using Devart.Shell.Common;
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
            IIocContainer container = ServiceManager.GetContainer(Constants.MySqlProviderId);
            container.RegisterInstance(typeof(ISchemaObjectNameConverter), new MySqlSchemaObjectNameConverter());
            new Devart.DbForge.SqlSearch.MySql.IocModuleRegistration().Register(new IocContainerBuilder(container));
            provider = container.Resolve<IDbObjectFindProvider>();
            provider.ConnectionSupport = new MySqlConnectionSupport(MariaDbFixture.ConnectionString);
            if (ServiceManager.Analytics == null)
                ServiceManager.AddService<IAnalyticsService>(new AnalyticsService());
        }

        DbObjectFindOperation Find(string text, ObjectSearchMode mode, bool matchCase = false, params string[] types)
        {
            var operation = new DbObjectFindOperation(text, mode, new[] { db.Database },
                types.Length > 0 ? types : provider.GetSearchObjectTypes(mode).ToArray(), matchCase);
            provider.Find(operation);
            return operation;
        }

        static string[] Found(DbObjectFindOperation operation) =>
            operation.Results.Select(r => r.ObjectType + ":" + r.Name).OrderBy(s => s).ToArray();

        [Fact]
        public void SearchWindow_FindsObjectsThroughTheBindingAndShowsCaptions()
        {
            new Module().Attach();
            Assert.Equal("search-for-database-objects", CommonHelpKeywords.GetWebTopic("B40D5583-8019-491C-B9F3-C558019EA512"));
            var attribute = (ToolWindowAttribute)Attribute.GetCustomAttribute(typeof(SqlSearchToolWindows.MySqlSearchToolWindow), typeof(ToolWindowAttribute));
            Assert.Equal("Search", attribute.Feature);

            using (var window = new SqlSearchToolWindows.MySqlSearchToolWindow())
            using (var finished = new ManualResetEventSlim())
            {
                window.Connection = provider.ConnectionSupport;
                window.Databases.Add(db.Database);
                window.Mode = ObjectSearchMode.DataAndDefinition;
                window.SearchFinished += delegate { finished.Set(); };
                window.ExecuteSearch("customer");
                Assert.True(finished.Wait(30000));

                var names = window.ResultsList.Items.Cast<System.Windows.Forms.ListViewItem>()
                    .Select(i => ((SearchResult)i.Tag).ObjectType + ":" + ((SearchResult)i.Tag).Name).ToList();
                Assert.Contains("Table:customers", names);
                Assert.Contains("View:customer_names", names);
                Assert.Contains("Procedure:find_customer", names);
                Assert.Contains("Function:customer_count", names);
                Assert.Contains("Column:customer_id", names);
                Assert.Contains("ForeignKey:fk_orders_customer", names);

                // The schema column is not bound for MySQL; the databases column has its own caption.
                Assert.DoesNotContain(SearchColumnNames.Schema, window.ShownColumns);
                Assert.Equal(new[] { "Databases", "Owner", "Name", "Object Type", "Found In", "Matches" },
                    window.ResultsList.Columns.Cast<System.Windows.Forms.ColumnHeader>().Select(c => c.Text));
                Assert.Equal(1, ((AnalyticsService)ServiceManager.Analytics).Features["SqlSearch.DataAndDefinition"] > 0 ? 1 : 0);

                window.ApplyFilterText("find_");
                Assert.Single(window.ResultsList.Items);
            }
        }

        /// <summary>
        /// The studio's search window, opened by its command, searches on the studio's current
        /// connection and tracks the search with the studio's analytics.
        /// </summary>
        [Fact]
        public void StudioSearchWindow_SearchesOnTheCurrentConnection()
        {
            ServiceManager.RemoveService<IAnalyticsService>();
            using (var studio = Tests.Studio.StartTests.CreateStudio())
            using (var support = new MySqlConnectionSupport(MariaDbFixture.ConnectionString))
            using (var finished = new ManualResetEventSlim())
            {
                studio.Load();
                ServiceManager.Connections.CurrentConnection = new DataConnection(support);
                ServiceManager.Commands.InvokeCommand("B40D5583-8019-491C-B9F3-C558019EA512", "ToolWindows", null);
                var window = (SqlSearchToolWindow)studio.MainForm.Controls.OfType<System.Windows.Forms.TabControl>().Single().SelectedTab.Controls[0];
                window.SearchFinished += delegate { finished.Set(); };
                window.ExecuteSearch("customer_count");

                Assert.True(finished.Wait(30000));
                Assert.Contains(window.ResultsList.Items.Cast<System.Windows.Forms.ListViewItem>(), i => ((SearchResult)i.Tag).Name == "customer_count");
            }
        }

        [Fact]
        public void NameMode_MatchesEveryKindOfObjectByName()
        {
            Assert.Equal(new[] { "Event:purge_orders", "Table:orders", "Trigger:orders_before_insert" },
                Found(Find("ORDERS", ObjectSearchMode.Name)));
            Assert.Equal(new[] { "Function:customer_count", "Procedure:find_customer", "Table:customers", "View:customer_names" },
                Found(Find("customer", ObjectSearchMode.Name)));
        }

        [Fact]
        public void DataAndDefinitionMode_FindsTableMembersOfTheChosenTypes()
        {
            Assert.Equal(new[] { "Column:total", "Index:idx_total" },
                Found(Find("total", ObjectSearchMode.DataAndDefinition, false, "Column", "Index")));
            Assert.Equal(new[] { "ForeignKey:fk_orders_customer", "Primary:PRIMARY", "Primary:PRIMARY" },
                Found(Find("r", ObjectSearchMode.DataAndDefinition, false, "Constraint")).Where(s => s != "Column:customer_id").ToArray());
        }

        [Fact]
        public void DefinitionMode_FindsRowsInTablesAndViews_HonouringMatchCase()
        {
            var operation = Find("alice", ObjectSearchMode.Definition);
            Assert.Equal(new[] { "Table:customers", "View:customer_names" }, Found(operation));
            Assert.All(operation.Results, r => Assert.Equal(1, r.MatchesCount));

            Assert.Empty(Find("alice", ObjectSearchMode.Definition, true).Results);
            Assert.Equal(new[] { "Table:customers" }, Found(Find("secret", ObjectSearchMode.Definition, false, "Table")));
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
            operation.ResultFound += delegate { operation.Cancel(); };
            provider.Find(operation);
            Assert.Single(operation.Results);
        }
    }
}
