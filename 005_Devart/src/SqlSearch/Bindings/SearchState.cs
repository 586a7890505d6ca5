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

    public bool EDZt5XRL1I() { return searchAllowed; }
    public void FAUtsr6pvQ(bool value) { searchAllowed = value; }
    public bool BCTtXBIp5J() { return searchActive; }
    public void RhbthcmuFy(bool value) { searchActive = value; }
    public bool z9PtFW7ZjG() { return highlight; }
    public void YA8tqocMDm(bool value) { highlight = value; }

    public string SearchString { get; set; }
    public bool SearchProcessing { get; set; }
    public Devart.DbForge.ObjectSearchMode ObjectSearchMode { get; set; }
  }
}
