/*
 * Reads a JSON array of campaigns from a stream and keeps only valid entries. An entry is dropped
 * if it is null, has no name, starts after it ends, or has no URLs. A null document or a JSON
 * error leaves an empty list; the error is also traced.
 */
using Devart.DbForge.Ad;
using Devart.DbForge.Ad.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

class CampaignLoader : IDisposable
{
	private List<Campaign> campaigns = new List<Campaign>();

	public IEnumerable<Campaign> Campaigns()
	{
		return campaigns;
	}

	public void Dispose()
	{
		// After Dispose the list is null, so Campaigns returns null, and a second Dispose does
		// nothing.
		if (campaigns != null)
		{
			campaigns.Clear();
			campaigns = null;
		}
	}

	public void Load(StreamReader reader)
	{
		try
		{
			// By default, disposing the JSON reader also closes the given StreamReader.
			using (var jsonReader = new JsonTextReader(reader))
			{
				var serializer = JsonSerializer.Create();
				campaigns = serializer.Deserialize<List<Campaign>>(jsonReader) ?? new List<Campaign>();
				RemoveBroken(campaigns);
			}
		}
		catch (JsonException ex)
		{
			campaigns = new List<Campaign>();
			Devart.Shell.ServiceManager.TraceException(this, ex);
		}
	}

	private void RemoveBroken(List<Campaign> campaigns)
	{
		campaigns.RemoveAll(it => !IsValid(it));
	}

	private bool IsValid(Campaign campaign)
	{
		if (campaign == null || string.IsNullOrEmpty(campaign.Name))
		{
			return false;
		}
		if (campaign.Start > campaign.End)
		{
			return false;
		}
		if (campaign.Urls == null || campaign.Urls.Count == 0)
		{
			return false;
		}
		return true;
	}
}
