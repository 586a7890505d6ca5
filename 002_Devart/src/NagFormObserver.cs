using System;
using Devart.DbForge.Ad.Model;
using Devart.Shell;
using NagWindow;

// Shows a campaign in a NagForm. The service reports from a timer thread, so the form is built on
// the shell's UI thread.
class NagFormObserver : ICampaignObserver
{
	private EventHandler changed;

	public void NotifyCampaign(Campaign campaign)
	{
		var ui = ServiceManager.SyncInvoke;
		if (ui != null && ui.InvokeRequired)
		{
			ui.BeginInvoke(new Action(() => Show(campaign)), null);
		}
		else
		{
			Show(campaign);
		}
	}

	public void SubscribeChanged(EventHandler handler)
	{
		changed += handler;
	}

	public void UnsubscribeChanged(EventHandler handler)
	{
		changed -= handler;
	}

	private void Show(Campaign campaign)
	{
		var settings = new NagFormSettings { WindowSize = campaign.WindowSize, Content = campaign.Urls[0] };
		// Starts transparent, so the form fades in once its page has loaded.
		var form = new NagForm(settings) { Opacity = 0d };
		form.Show();
		changed?.Invoke(this, EventArgs.Empty);
	}
}
