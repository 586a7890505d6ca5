/*
 * Builds one provider's search window and runs its searches. The constructor resolves both
 * providers from that provider's container, wires the binding's start and cancel requests, and
 * builds the columns, options and layout. Each idle tick checks the current connection. A search
 * copies the options into a DbObjectFindOperation, runs Provider.Find on a thread-pool thread, and
 * hands the operation back to the UI thread. There, Finish loads its results into the shared
 * ResultsFilter, and ShowResults redraws the list from the filter's Filtered rows.
 */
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
  /// search on a worker thread on the current connection, the options choose the mode, match case and
  /// object types, and the results list shows the found objects, filtered by the filter box.
  /// </summary>
  public class SqlSearchToolWindow : ToolWindowControl
  {
    /// <summary>
    /// Candidate columns in display order; the constructor keeps only the ones the item provider
    /// can bind, so headers and cells both follow this order.
    /// </summary>
    private static readonly string[] columns = { SearchColumnNames.Databases, SearchColumnNames.Schema, SearchColumnNames.OwnerName, SearchColumnNames.Name, SearchColumnNames.ObjectType, SearchColumnNames.FoundIn, SearchColumnNames.MatchesCount };
    private readonly SearchState state = new SearchState();
    private readonly SearchHost host = new SearchHost();
    private readonly SearchBinding binding;
    private readonly ResultsFilter filter;
    private readonly ListView list = new ListView();
    private readonly FlowLayoutPanel options = new FlowLayoutPanel();
    private readonly ComboBox modeBox = new ComboBox();
    private readonly CheckBox matchCaseBox = new CheckBox();
    private readonly CheckedListBox typesBox = new CheckedListBox();
    private readonly TextBox filterBox = new TextBox();
    private readonly List<string> shownColumns = new List<string>();
    private DbObjectFindOperation current;
    private IDataConnection connection;

    protected SqlSearchToolWindow(Guid providerId)
    {
      IIocContainer container = ServiceManager.GetContainer(providerId);
      Provider = container.Resolve<IDbObjectFindProvider>();
      ItemProvider = container.Resolve<ISearchResultItemProvider>();
      binding = new SearchBinding(state, host);
      // ResultsFilter's constructor records itself in a thread-static field, so this must be read
      // right after the binding above is built and before anything else on this thread creates a
      // filter.
      filter = ResultsFilter.LastCreated;
      binding.AddStartSearchRequest(OnStartSearch);
      binding.AddCancelSearchRequest(OnCancelSearch);

      list.View = View.Details;
      list.Dock = DockStyle.Fill;
      foreach (string column in columns)
      {
        if (!ItemProvider.IsBindableProperty(column))
          continue;
        shownColumns.Add(column);
        string caption = ItemProvider.GetPropertyDisplayName(column);
        // A display name equal to the raw key counts as none: if the column "Name" comes back as
        // "Name", the header is looked up through CommonServicesSR instead.
        list.Columns.Add(caption != column ? caption : new ResourceDisplayNameAttribute(typeof(CommonServicesSR), column).DisplayName);
      }
      // Tag holds the SearchResult that ShowResults stored, so the filter's selection is the
      // result object itself, or null when nothing is selected.
      list.SelectedIndexChanged += delegate { filter.Selected = list.SelectedItems.Count > 0 ? list.SelectedItems[0].Tag : null; };
      modeBox.DropDownStyle = ComboBoxStyle.DropDownList;
      foreach (ObjectSearchMode mode in Enum.GetValues(typeof(ObjectSearchMode)))
        modeBox.Items.Add(mode);
      // The handler is attached before the selection is set, so setting it on the next line fills
      // the types box during construction.
      modeBox.SelectedIndexChanged += OnModeChanged;
      modeBox.SelectedItem = binding.ObjectSearchMode;
      matchCaseBox.Text = "Match case";
      matchCaseBox.AutoSize = true;
      typesBox.CheckOnClick = true;
      typesBox.MultiColumn = true;
      typesBox.Width = 400;
      typesBox.Height = 50;
      filterBox.TextChanged += delegate { ApplyFilterText(filterBox.Text); };
      options.Dock = DockStyle.Top;
      options.AutoSize = true;
      options.Controls.AddRange(new Control[] { modeBox, matchCaseBox, typesBox, new Label { Text = "Filter", AutoSize = true }, filterBox });
      host.Dock = DockStyle.Top;
      // Application.Idle is a static event, so the window unsubscribes on dispose; otherwise it
      // would stay referenced and keep polling.
      Application.Idle += OnIdle;
      Disposed += delegate { Application.Idle -= OnIdle; };
      // Docking lays out from the last added control: the search box takes the top edge, the
      // options sit under it, and the list, added first, fills what remains.
      Controls.Add(list);
      Controls.Add(options);
      Controls.Add(host);
    }

    public IDbObjectFindProvider Provider { get; }
    public ISearchResultItemProvider ItemProvider { get; }
    public IList<string> ShownColumns { get { return shownColumns; } }
    public ListView ResultsList { get { return list; } }
    public ComboBox ModeBox { get { return modeBox; } }
    public CheckBox MatchCaseBox { get { return matchCaseBox; } }
    public CheckedListBox TypesBox { get { return typesBox; } }
    public TextBox FilterBox { get { return filterBox; } }
    public event EventHandler SearchFinished;

    /// <summary>Starts a search for the text, or cancels the running one (the box's button).</summary>
    public void ExecuteSearch(string text)
    {
      binding.ExecuteSearch(text);
    }

    /// <summary>Filters the results by the text; an empty box shows them all.</summary>
    private void ApplyFilterText(string text)
    {
      // Only empty text is set on the filter here; for other text any change rests on
      // binding.ApplyFilterText, and ShowResults redraws from Filtered either way.
      if (text.Length == 0)
        filter.SetFilterText(text);
      binding.ApplyFilterText(text);
      ShowResults();
    }

    /// <summary>
    /// The search box is allowed while there is a current connection; when it changes, the provider
    /// gets it and the object types follow it.
    /// </summary>
    private void OnIdle(object sender, EventArgs e)
    {
      IDataConnection currentConnection = DataConnectionUtils.GetCurrentConnection();
      binding.SearchAllowed = currentConnection != null;
      if (connection == currentConnection)
        return;
      connection = currentConnection;
      Provider.ConnectionSupport = connection?.ConnectionSupport as IConnectionSupport;
      // Reloading the types ticks all of them again, so types the user unticked are lost when the
      // connection changes.
      OnModeChanged(this, EventArgs.Empty);
    }

    /// <summary>Sets the binding's mode and offers the mode's object types, all ticked.</summary>
    private void OnModeChanged(object sender, EventArgs e)
    {
      binding.ObjectSearchMode = (ObjectSearchMode)modeBox.SelectedItem;
      typesBox.Items.Clear();
      foreach (string type in Provider.GetSearchObjectTypes(binding.ObjectSearchMode))
        typesBox.Items.Add(type, true);
    }

    private void OnStartSearch(object sender, EventArgs e)
    {
      Provider.ConnectionSupport = DataConnectionUtils.GetCurrentConnection()?.ConnectionSupport as IConnectionSupport;
      // The options are copied now, and the ticked types go into a new list, so editing them while
      // the search runs does not change it.
      var operation = new DbObjectFindOperation(binding.SearchString, binding.ObjectSearchMode, Provider.GetAvailableDatabases(), typesBox.CheckedItems.Cast<string>().ToList(), matchCaseBox.Checked);
      current = operation;
      binding.SearchProcessing = true;
      ThreadPool.QueueUserWorkItem(delegate
      {
        try
        {
          // Exceptions are traced and swallowed, because one escaping a thread-pool callback would
          // end the process and Finish must still run to clear SearchProcessing.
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
      // This only signals the operation; the worker still returns through Finish.
      if (current != null)
        current.Cancel();
    }

    /// <summary>Shows the new results unfiltered: the filter box and the filter's text are cleared.</summary>
    private void Finish(DbObjectFindOperation operation)
    {
      // Clearing a non-empty box raises TextChanged, which first filters the old items; the reset
      // below also covers an already empty box, where no event fires.
      filterBox.Text = string.Empty;
      filter.Items.Clear();
      filter.Items.AddRange(operation.Results);
      // ApplyFilter rebuilds Filtered from all the new items and drops a selection that the new
      // list no longer contains.
      filter.SetFilterText(string.Empty);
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
        // Cells follow shownColumns, so they match the headers, and a null value becomes an empty
        // cell; with only Name and ObjectType bindable, each row has two cells.
        list.Items.Add(new ListViewItem(shownColumns.Select(c => values[c] ?? string.Empty).ToArray()) { Tag = result });
      }
    }
  }
}
