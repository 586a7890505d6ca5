/*
 * Frequency rule fixed to a seven-day interval.
 */
using Devart.DbForge.Ad.Model;

class WeeklyRule : FrequencyRule
{
	public WeeklyRule(Campaign c, ShowInfo s)
		: base(c, s)
	{
		SetIntervalDays(7);
	}
}
