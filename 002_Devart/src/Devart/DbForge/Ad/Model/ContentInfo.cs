namespace Devart.DbForge.Ad.Model
{
	// A page a campaign shows, as given in the feed's "Urls" list.
	class ContentInfo
	{
		public string Url { get; set; }
	}
}
