/*
 * Links a search host control with shared search state. The host is bound to this object on
 * construction, and most properties read and write straight through to the state object, raising
 * PropertyChanged so bound UI refreshes. ExecuteSearch works as a toggle: while a search is
 * processing it raises the cancel request; otherwise it stores the search text, updates the
 * results filter, raises the start request and reports the search mode to analytics. The start and
 * cancel events are private, so subscribers register through the Add and Remove methods.
 */
using System;
using System.ComponentModel;

namespace SqlSearch.Bindings
{
  /// <summary>
  /// Represents a class that provides data for a <c>SearchHost</c> object.
  /// </summary>
  internal class SearchBinding : INotifyPropertyChanged
  {
    #region Fields

    /// <summary>
    /// Backs SearchAllowed and is separate from state.GetSearchAllowed, which ReadSearchAllowedFlag
    /// reads, so the two values can differ.
    /// </summary>
    private bool searchAllowed;
    private SearchState state;
    private SearchHost host;
    private ResultsFilter filter;
    #endregion

    #region Constructors

    public SearchBinding(SearchState state, SearchHost host)
    {
      this.host = host;
      // Bind runs before state and filter are assigned, so anything the host reads from this
      // binding during Bind finds them null.
      host.Bind(this);
      this.state = state;
      filter = new ResultsFilter();
    }

    #endregion

    #region Members

    public bool ReadSearchAllowedFlag()
    {
      return state.GetSearchAllowed();
    }

    public void WriteSearchAllowedFlag(bool value)
    {
      state.SetSearchAllowed(value);
    }

    public bool ReadSearchActiveFlag()
    {
      return state.GetSearchActive();
    }

    public void WriteSearchActiveFlag(bool value)
    {
      state.SetSearchActive(value);
    }

    public bool ReadHighlightFlag()
    {
      return state.GetHighlight();
    }

    public void WriteHighlightFlag(bool value)
    {
      state.SetHighlight(value);
    }

    #endregion

    #region Properties

    public bool SearchAllowed
    {
      get
      {
        return searchAllowed;
      }
      set
      {
        // Notifies only on an actual change; setting the same value again raises nothing.
        if (searchAllowed != value)
        {
          searchAllowed = value;
          if (PropertyChanged != null)
          {
            // When set from a thread other than the host's, the event is raised through
            // host.Invoke so handlers run on the host's thread; the other setters raise on the
            // caller's thread.
            if (host.InvokeRequired)
              host.Invoke(new Action(RaiseSearchAllowedChanged));
            else
              PropertyChanged(this, new PropertyChangedEventArgs("SearchAllowed"));
          }
        }
      }
    }

    [Bindable(true)]
    public string SearchString
    {
      get
      {
        return state.SearchString;
      }
      set
      {
        // Unlike SearchAllowed and ObjectSearchMode, this raises PropertyChanged on every set,
        // even when the text is unchanged.
        state.SearchString = value;
        if (PropertyChanged != null)
          PropertyChanged(this, new PropertyChangedEventArgs("SearchString"));
      }
    }

    public bool SearchProcessing
    {
      get
      {
        return state.SearchProcessing;
      }
      set
      {
        state.SearchProcessing = value;
        if (PropertyChanged != null)
          PropertyChanged(this, new PropertyChangedEventArgs("SearchProcessing"));
      }
    }

    public Devart.DbForge.ObjectSearchMode ObjectSearchMode
    {
      get
      {
        return state.ObjectSearchMode;
      }
      set
      {
        if (state.ObjectSearchMode != value)
        {
          state.ObjectSearchMode = value;
          if (PropertyChanged != null)
          {
            PropertyChanged(this, new PropertyChangedEventArgs("ObjectSearchMode"));
          }
        }
      }
    }

    #endregion

    #region Methods

    public object GetSelectedItem()
    {
      return filter.GetSelected();
    }

    /// <summary>
    /// Performs an action when the search starts or ends.
    /// </summary>
    /// <param name="parameter">Search text.</param>
    public void ExecuteSearch(object parameter)
    {
      // A call made while a search is running cancels that search instead of starting another, and
      // it returns before any text, filter or analytics work.
      if (this.SearchProcessing)
      {
        if (this.CancelSearchRequest != null)
        {
          this.CancelSearchRequest(this, EventArgs.Empty);
        }
        return;
      }

      // For a parameter whose ToString() gives "orders", SearchString becomes "orders", and the
      // same object becomes the highlight text before the filter is reapplied. A null parameter
      // clears SearchString but leaves the highlight and filter as they were.
      if (parameter != null)
      {
        this.SearchString = parameter.ToString();
        filter.SetHighlightText(parameter);

        filter.ApplyFilter();
      }
      else
      {
        this.SearchString = string.Empty;
      }

      if (this.StartSearchRequest != null)
      {
        this.StartSearchRequest(this, EventArgs.Empty);
      }
      // The feature name is "SqlSearch." followed by the current mode's name, and it is tracked
      // even when no start handler is subscribed.
      Devart.Shell.ServiceManager.Analytics.TrackFeature("SqlSearch." + ObjectSearchMode);
    }

    public void ApplyFilterText(string filterText)
    {
      // Null or empty filter text leaves the filter unchanged.
      if (string.IsNullOrEmpty(filterText)) return;

      filter.SetFilterText(filterText);
    }
    #endregion

    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region Events

    private event EventHandler StartSearchRequest;
    private event EventHandler CancelSearchRequest;

    /// <summary>
    /// Subscribes to the start request raised by ExecuteSearch.
    /// </summary>
    public void AddStartSearchRequest(EventHandler handler)
    {
      StartSearchRequest += handler;
    }

    public void RemoveStartSearchRequest(EventHandler handler)
    {
      StartSearchRequest -= handler;
    }

    public void AddCancelSearchRequest(EventHandler handler)
    {
      CancelSearchRequest += handler;
    }

    public void RemoveCancelSearchRequest(EventHandler handler)
    {
      CancelSearchRequest -= handler;
    }

    private void RaiseSearchAllowedChanged()
    {
      // Called only through host.Invoke from the SearchAllowed setter, after that setter has
      // checked that PropertyChanged is not null.
      PropertyChanged(this, new PropertyChangedEventArgs("SearchAllowed"));
    }

    #endregion
  }
}
