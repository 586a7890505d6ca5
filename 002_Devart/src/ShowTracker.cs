// Holds a rule back for its first attempt, which falls in the studio's start-up; once told to
// proceed (Success) it lets later attempts through.
class ShowTracker
{
	private bool proceed;

	public bool Conflicts()
	{
		return !proceed;
	}

	public void Success()
	{
		proceed = true;
	}
}
