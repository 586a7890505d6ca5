namespace SqlSearch.Bindings
{
  /// <summary>
  /// State of the search box: allowed, active and highlight flags, text, running flag and mode.
  /// </summary>
  internal class SearchState
  {
    private bool searchAllowed = true;
    private bool searchActive;
    private bool highlight = true;

    public bool GetSearchAllowed() { return searchAllowed; }
    public void SetSearchAllowed(bool value) { searchAllowed = value; }
    public bool GetSearchActive() { return searchActive; }
    public void SetSearchActive(bool value) { searchActive = value; }
    public bool GetHighlight() { return highlight; }
    public void SetHighlight(bool value) { highlight = value; }

    public string SearchString { get; set; }
    public bool SearchProcessing { get; set; }
    public Devart.DbForge.ObjectSearchMode ObjectSearchMode { get; set; }
  }
}
