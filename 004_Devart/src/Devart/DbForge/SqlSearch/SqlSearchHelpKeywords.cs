using System.Collections.Generic;
using Devart.Shell.Common;

namespace Devart.DbForge.SqlSearch
{
	/// <summary>
	/// Help keywords of the search window: the window id leads to the search help topic.
	/// </summary>
	internal static class SqlSearchHelpKeywords
	{
		public const string SearchWindow = "B40D5583-8019-491C-B9F3-C558019EA512";

		public static void Register()
		{
			CommonHelpKeywords.AddWebKeywordTable(new Dictionary<string, string> { { SearchWindow, "search-for-database-objects" } });
		}
	}
}
