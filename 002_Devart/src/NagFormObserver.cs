using System;
using System.Threading;
using Devart.DbForge.Ad.Model;
using NagWindow;

// Shows a campaign in a NagForm. The service reports from a timer thread, so the form is built on
// the thread that built the observer (the UI thread, in Module.Attach).
class NagFormObserver : ICampaignObserver
{
	private readonly SynchronizationContext context = SynchronizationContext.Current;
	private EventHandler changed;

	public void NotifyCampaign(Campaign campaign)
	{
		if (context != null)
		{
			context.Post(state => Show(campaign), null);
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
