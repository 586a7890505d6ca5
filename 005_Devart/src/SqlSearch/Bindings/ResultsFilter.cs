using System;
using System.Collections.Generic;

namespace SqlSearch.Bindings
{
  /// <summary>
  /// Results of the last search, the rows left by the filter text, the selected row and the text to highlight.
  /// </summary>
  internal class ResultsFilter
  {
    [ThreadStatic]
    private static ResultsFilter lastCreated;
    private string filterText = string.Empty;

    public ResultsFilter()
    {
      lastCreated = this;
    }

    /// <summary>The filter created last on this thread (a SearchBinding creates its own).</summary>
    public static ResultsFilter LastCreated { get { return lastCreated; } }

    public List<object> Items { get; } = new List<object>();
    public List<object> Filtered { get; } = new List<object>();
    public object Selected { get; set; }
    public string HighlightText { get; private set; }
    public event EventHandler Changed;

    public object GetSelected()
    {
      return Selected;
    }

    public void SetHighlightText(object searchParameter)
    {
      HighlightText = searchParameter == null ? null : searchParameter.ToString();
    }

    public void ApplyFilter()
    {
      Filtered.Clear();
      foreach (object item in Items)
        if (filterText.Length == 0 || item.ToString().IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
          Filtered.Add(item);
      if (Selected != null && !Filtered.Contains(Selected))
        Selected = null;
      if (Changed != null)
        Changed(this, EventArgs.Empty);
    }

    public void SetFilterText(string text)
    {
      filterText = text;
      ApplyFilter();
    }
  }
}
