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

    private bool searchAllowed;
    private SearchState controller;
    private SearchHost searchView;
    private ResultsFilter _viewModelUpdater;
    #endregion

    #region Constructors

    public SearchBinding(SearchState master, SearchHost host)
    {
      searchView = host;
      searchView.rFhMEWv6Hw(this);
      controller = master;
      _viewModelUpdater = new ResultsFilter();
    }

    #endregion

    #region Members

    public bool ReadSearchAllowedFlag()
    {
      return controller.EDZt5XRL1I();
    }

    public void WriteSearchAllowedFlag(bool value)
    {
      controller.FAUtsr6pvQ(value);
    }

    public bool ReadSearchActiveFlag()
    {
      return controller.BCTtXBIp5J();
    }

    public void WriteSearchActiveFlag(bool value)
    {
      controller.RhbthcmuFy(value);
    }

    public bool ReadHighlightFlag()
    {
      return controller.z9PtFW7ZjG();
    }

    public void WriteHighlightFlag(bool value)
    {
      controller.YA8tqocMDm(value);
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
        // Raises PropertyChanged only on a real change, so setting the same value repeatedly
        // notifies no one.
        if (searchAllowed != value)
        {
          searchAllowed = value;
          if (PropertyChanged != null)
          {
            // A change may come from a worker thread, so handlers are raised on the window's
            // thread when it needs marshalling.
            if (searchView.InvokeRequired)
              searchView.Invoke(new Action(RaiseSearchAllowedChanged));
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
        return controller.SearchString;
      }
      set
      {
        controller.SearchString = value;
        if (PropertyChanged != null)
          PropertyChanged(this, new PropertyChangedEventArgs("SearchString"));
      }
    }

    public bool SearchProcessing
    {
      get
      {
        return controller.SearchProcessing;
      }
      set
      {
        controller.SearchProcessing = value;
        if (PropertyChanged != null)
          PropertyChanged(this, new PropertyChangedEventArgs("SearchProcessing"));
      }
    }

    public Devart.DbForge.ObjectSearchMode ObjectSearchMode
    {
      get
      {
        return controller.ObjectSearchMode;
      }
      set
      {
        if (controller.ObjectSearchMode != value)
        {
          controller.ObjectSearchMode = value;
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
      return _viewModelUpdater.Iq8ECZBV9();
    }

    /// <summary>
    /// Performs an action when the search starts or ends.
    /// </summary>
    /// <param name="parameter">Search text.</param>
    public void ExecuteSearch(object parameter)
    {
      // The same command toggles: while a search runs it only requests cancellation and starts
      // nothing new.
      if (this.SearchProcessing)
      {
        if (this.CancelSearchRequest != null)
        {
          this.CancelSearchRequest(this, EventArgs.Empty);
        }
        return;
      }

      if (parameter != null)
      {
        // The search text is stored before the start event so handlers see the new text.
        this.SearchString = parameter.ToString();
        _viewModelUpdater.NG2IYAaE6(parameter);

        _viewModelUpdater.tR7Yn3koL();
      }
      else
      {
        // A null parameter starts a search with an empty search text rather than keeping the
        // previous text.
        this.SearchString = string.Empty;
      }

      if (this.StartSearchRequest != null)
      {
        this.StartSearchRequest(this, EventArgs.Empty);
      }
      // The feature name carries the current mode, e.g. "SqlSearch." followed by the enum member
      // name.
      Devart.Shell.ServiceManager.Analytics.TrackFeature("SqlSearch." + ObjectSearchMode);
    }

    public void ApplyFilterText(string finderOptionSets)
    {
      // Null or empty option text leaves the filter unchanged.
      if (string.IsNullOrEmpty(finderOptionSets)) return;

      _viewModelUpdater.Xe5D15CJ8(finderOptionSets);
    }
    #endregion

    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region Events

    private event EventHandler StartSearchRequest;
    private event EventHandler CancelSearchRequest;

    /// <summary>
    /// Despite the name, this subscribes to the start request raised by ExecuteSearch.
    /// </summary>
    public void AddSearchCompleted(EventHandler handler)
    {
      StartSearchRequest += handler;
    }

    public void RemoveSearchCompleted(EventHandler handler)
    {
      StartSearchRequest -= handler;
    }

    /// <summary>
    /// Subscribes to the cancel request raised when ExecuteSearch runs during a search.
    /// </summary>
    public void AddSearchInProgress(EventHandler handler)
    {
      CancelSearchRequest += handler;
    }

    public void RemoveSearchInProgress(EventHandler handler)
    {
      CancelSearchRequest -= handler;
    }

    /// <summary>
    /// Target of the marshalled call from the SearchAllowed setter.
    /// </summary>
    private void RaiseSearchAllowedChanged()
    {
      PropertyChanged(this, new PropertyChangedEventArgs("SearchAllowed"));
    }

    #endregion
  }
}
