/*
 * Shows a campaign after its day interval has passed, or if it never showed.
 */
using System;
using Devart.DbForge.Ad.Model;

class FrequencyRule : AdRule
{
	private int intervalInDays;
	/// <summary>
	/// Fixed at construction.
	/// </summary>
	private DateTime today = DateTime.Now.Date;

	public FrequencyRule(Campaign c, ShowInfo s)
		: base(c, s)
	{
	}

	public int GetIntervalDays()
	{
		return intervalInDays;
	}

	public void SetIntervalDays(int value)
	{
		intervalInDays = value;
	}

	public override bool AreConditionsMet()
	{
		var lastDateShowed = GetShowInfo().LastShowed.Date;
		if (lastDateShowed == DateTime.MinValue.Date)
			return true;
		var daysFromLastShown = today - GetShowInfo().LastShowed.Date;
		// Interval 7, last shown the 1st, today the 8th: 7 days, shows.
		return daysFromLastShown.Days >= GetIntervalDays();
	}
}
