using System;
using Devart.DbForge.Ad.Model;

abstract class AdRule
{
	private ShowTracker campaignRule;
	private EventHandler showRequire;
	private bool shouldShow;
	private Campaign campaign;
	private ShowInfo showInfo;


	public abstract bool AreConditionsMet();

	public AdRule(Campaign c, ShowInfo s)
	{
		campaignRule = new ShowTracker();
		SetCampaign(c);
		SetShowInfo(s);
	}

	public void AddShown(EventHandler value)
	{
		showRequire += value;
	}

	public void RemoveShown(EventHandler value)
	{
		showRequire -= value;
	}

	public bool HasShown()
	{
		return shouldShow;
	}

	private void SetHasShown(bool value)
	{
		shouldShow = value;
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
		// Once a rule has fired it stays fired for this instance, so each rule raises its event at
		// most once.
		if (HasShown()) return;

		// On a conflict the tracker is told to proceed and no show happens on this call.
		if (campaignRule.Conflicts())
		{
			campaignRule.Success();
			return;
		}

		if (AreConditionsMet())
		{
			Require();
		}
	}

	private void Require()
	{
		// The flag is set before listeners run, so a listener calling TryShow again cannot fire
		// twice.
		SetHasShown(true);
		if (showRequire != null)
		{
			showRequire(this, EventArgs.Empty);
		}
	}
}
