/*
 * Decides at most once whether to show a campaign. Subclasses supply AreConditionsMet. TryShow
 * checks the shown flag first, then the show tracker, then the conditions. If all three pass, it
 * marks the rule shown and raises the shown event.
 */
using System;
using Devart.DbForge.Ad.Model;

abstract class AdRule
{
	private ShowTracker showTracker;
	private EventHandler shown;
	private bool hasShown;
	private Campaign campaign;
	private ShowInfo showInfo;


	public abstract bool AreConditionsMet();

	public AdRule(Campaign c, ShowInfo s)
	{
		showTracker = new ShowTracker();
		SetCampaign(c);
		SetShowInfo(s);
	}

	public void AddShown(EventHandler value)
	{
		shown += value;
	}

	public void RemoveShown(EventHandler value)
	{
		shown -= value;
	}

	public bool HasShown()
	{
		return hasShown;
	}

	private void SetHasShown(bool value)
	{
		hasShown = value;
	}

	public string GetCampaignName()
	{
		return GetCampaign().Name;
	}

	public Campaign GetCampaign()
	{
		return campaign;
	}

	private void SetCampaign(Campaign value)
	{
		campaign = value;
	}

	public ShowInfo GetShowInfo()
	{
		return showInfo;
	}

	private void SetShowInfo(ShowInfo value)
	{
		showInfo = value;
	}

	public void TryShow()
	{
		if (HasShown()) return;

		// On a tracker conflict the rule records success on the tracker and returns, without
		// showing or setting the flag.
		if (showTracker.Conflicts())
		{
			showTracker.Success();
			return;
		}

		if (AreConditionsMet())
		{
			Require();
		}
	}

	private void Require()
	{
		// The flag is set before handlers run, so a handler that calls TryShow again returns at
		// once.
		SetHasShown(true);
		if (shown != null)
		{
			shown(this, EventArgs.Empty);
		}
	}
}
