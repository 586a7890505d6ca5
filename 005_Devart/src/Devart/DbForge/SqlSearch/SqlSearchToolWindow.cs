using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Devart.DbForge.Interfaces;
using Devart.Shell;
using Devart.Shell.Controls;
using SearchBinding = global::SqlSearch.Bindings.SearchBinding;
using SearchHost = global::SqlSearch.Bindings.SearchHost;
using SearchState = global::SqlSearch.Bindings.SearchState;
using ResultsFilter = global::SqlSearch.Bindings.ResultsFilter;

namespace Devart.DbForge.SqlSearch
{
  /// <summary>
  /// Search tool window of one provider: the search box binding starts and cancels the provider's
  /// search on a worker thread, and the results list shows the found objects.
  /// </summary>
  public class SqlSearchToolWindow : ToolWindowControl
  {
    private static readonly string[] columns = { SearchColumnNames.Databases, SearchColumnNames.Schema, SearchColumnNames.OwnerName, SearchColumnNames.Name, SearchColumnNames.ObjectType, SearchColumnNames.FoundIn, SearchColumnNames.MatchesCount };
    private readonly SearchState state = new SearchState();
    private readonly SearchHost host = new SearchHost();
    private readonly SearchBinding binding;
    private readonly ResultsFilter filter;
    private readonly ListView list = new ListView();
    private readonly List<string> shownColumns = new List<string>();
    private DbObjectFindOperation current;

    protected SqlSearchToolWindow(Guid providerId)
    {
      IIocContainer container = ServiceManager.GetContainer(providerId);
      Provider = container.Resolve<IDbObjectFindProvider>();
      ItemProvider = container.Resolve<ISearchResultItemProvider>();
      binding = new SearchBinding(state, host);
      filter = ResultsFilter.LastCreated;
      binding.AddSearchCompleted(OnStartSearch);
      binding.AddSearchInProgress(OnCancelSearch);

      list.View = View.Details;
      list.Dock = DockStyle.Fill;
      foreach (string column in columns)
      {
        if (!ItemProvider.IsBindableProperty(column))
          continue;
        shownColumns.Add(column);
        string caption = ItemProvider.GetPropertyDisplayName(column);
        list.Columns.Add(caption != column ? caption : new ResourceDisplayNameAttribute(typeof(CommonServicesSR), column).DisplayName);
      }
      host.Dock = DockStyle.Top;
      Controls.Add(list);
      Controls.Add(host);
    }

    public IDbObjectFindProvider Provider { get; }
    public ISearchResultItemProvider ItemProvider { get; }
    public List<string> Databases { get; } = new List<string>();
    public List<string> ObjectTypes { get; } = new List<string>();
    public bool MatchCase { get; set; }
    public IList<string> ShownColumns { get { return shownColumns; } }
    public ListView ResultsList { get { return list; } }
    public event EventHandler SearchFinished;

    public IConnectionSupport Connection
    {
      get { return Provider.ConnectionSupport; }
      set { Provider.ConnectionSupport = value; }
    }

    public ObjectSearchMode Mode
    {
      get { return binding.ObjectSearchMode; }
      set
      {
        binding.ObjectSearchMode = value;
        ObjectTypes.Clear();
        ObjectTypes.AddRange(Provider.GetSearchObjectTypes(value));
      }
    }

    /// <summary>Starts a search for the text, or cancels the running one (the box's button).</summary>
    public void ExecuteSearch(string text)
    {
      binding.ExecuteSearch(text);
    }

    public void ApplyFilterText(string text)
    {
      binding.ApplyFilterText(text);
      ShowResults();
    }

    private void OnStartSearch(object sender, EventArgs e)
    {
      if (Connection == null)
        Connection = DataConnectionUtils.GetCurrentConnection()?.ConnectionSupport as IConnectionSupport;
      if (Databases.Count == 0)
        Databases.AddRange(Provider.GetAvailableDatabases());
      if (ObjectTypes.Count == 0)
        ObjectTypes.AddRange(Provider.GetSearchObjectTypes(binding.ObjectSearchMode));
      var operation = new DbObjectFindOperation(binding.SearchString, binding.ObjectSearchMode, Databases.ToList(), ObjectTypes.ToList(), MatchCase);
      current = operation;
      binding.SearchProcessing = true;
      ThreadPool.QueueUserWorkItem(delegate
      {
        try
        {
          Provider.Find(operation);
        }
        catch (Exception ex)
        {
          ServiceManager.TraceException(this, ex);
        }
        if (host.InvokeRequired)
          host.Invoke(new Action(() => Finish(operation)));
        else
          Finish(operation);
      });
    }

    private void OnCancelSearch(object sender, EventArgs e)
    {
      if (current != null)
        current.Cancel();
    }

    private void Finish(DbObjectFindOperation operation)
    {
      filter.Items.Clear();
      filter.Items.AddRange(operation.Results);
      filter.tR7Yn3koL();
      ShowResults();
      binding.SearchProcessing = false;
      if (SearchFinished != null)
        SearchFinished(this, EventArgs.Empty);
    }

    private void ShowResults()
    {
      list.Items.Clear();
      foreach (SearchResult result in filter.Filtered.Cast<SearchResult>())
      {
        var values = new Dictionary<string, string>
        {
          { SearchColumnNames.Databases, result.Database }, { SearchColumnNames.Schema, result.Database },
          { SearchColumnNames.OwnerName, result.ParentName }, { SearchColumnNames.Name, result.Name },
          { SearchColumnNames.ObjectType, result.ObjectType }, { SearchColumnNames.FoundIn, result.FoundIn },
          { SearchColumnNames.MatchesCount, result.MatchesCount.ToString() },
        };
        list.Items.Add(new ListViewItem(shownColumns.Select(c => values[c] ?? string.Empty).ToArray()) { Tag = result });
      }
    }
  }
}
