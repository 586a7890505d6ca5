/*
 * Its conditions always hold, so only the flag and tracker block it.
 */
using Devart.DbForge.Ad.Model;

class AlwaysRule : AdRule
{
	public AlwaysRule(Campaign c, ShowInfo s)
		: base(c, s)
	{
	}

	public override bool AreConditionsMet() 
	{
		return true;
	}
}
