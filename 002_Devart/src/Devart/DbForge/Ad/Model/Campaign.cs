/*
 * Campaign data read from JSON, with the Regularity enum.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Newtonsoft.Json;

namespace Devart.DbForge.Ad.Model
{
	[System.Diagnostics.DebuggerDisplay("{Name}")]
	class Campaign
	{
		public string Name { get; set; }
		public DateTime Start { get; set; }
		public DateTime End { get; set; }
		public IList<ContentInfo> Urls { get; set; }
		public Regularity Regularity { get; set; }
		public Size WindowSize { get; set; }

		/// <summary>
		/// Computed and not serialized. It matches "Default" in any case, and Name must be non-null
		/// here.
		/// </summary>
		[JsonIgnore]
		public bool IsDefault
		{
			get { return Name.Equals("Default", StringComparison.InvariantCultureIgnoreCase); }
		}
	}
}

namespace Devart.DbForge.Ad
{
	public enum Regularity
	{
		OnStart,
		EveryTwoDays,
		Weekly
	}
}
