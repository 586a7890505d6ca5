using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Devart.DbForge.Ad.Model;
using Newtonsoft.Json;

// When each campaign of the feed was last shown, kept per user in ad.cache as JSON.
class ShowHistory : IDisposable
{
	private List<ShowInfo> showInfos = new List<ShowInfo>();

	public IEnumerable<ShowInfo> GetShowInfos()
	{
		return showInfos;
	}

	public void Load(StreamReader reader)
	{
		try
		{
			using (var jsonReader = new JsonTextReader(reader))
			{
				showInfos = JsonSerializer.Create().Deserialize<List<ShowInfo>>(jsonReader) ?? new List<ShowInfo>();
			}
		}
		catch (JsonException ex)
		{
			// A damaged cache counts as an empty history.
			showInfos = new List<ShowInfo>();
			Devart.Shell.ServiceManager.TraceException(this, ex);
		}
	}

	public void Save(StreamWriter writer)
	{
		JsonSerializer.Create().Serialize(writer, showInfos);
	}

	// Keeps one entry per feed campaign: known ones with their dates, new ones never shown.
	public void Update(IEnumerable<Campaign> campaigns)
	{
		showInfos = campaigns.Select(c => showInfos.FirstOrDefault(si => si != null && si.Name == c.Name) ?? new ShowInfo { Name = c.Name }).ToList();
	}

	public void Dispose()
	{
		showInfos.Clear();
	}
}
