/*
 * Contract for taking a campaign and subscribing to change events.
 */
using Devart.DbForge.Ad.Model;
using System;
using System.Windows.Forms;

interface ICampaignObserver
{
	void NotifyCampaign(Campaign campaign);
	void SubscribeChanged(EventHandler handler);
	void UnsubscribeChanged(EventHandler handler);
}
