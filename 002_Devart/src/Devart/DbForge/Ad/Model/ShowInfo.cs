using System;

namespace Devart.DbForge.Ad.Model
{
	// One campaign's entry in the show history (ad.cache).
	[System.Diagnostics.DebuggerDisplay("{Name}")]
	class ShowInfo
	{
		public string Name { get; set; }
		public DateTime LastShowed { get; set; }
	}
}
