namespace Devart.DbForge.MySql.App
{
	using Devart.Shell;

	/// <summary>
	/// The MySQL product of the App version: its strings are the product's settings, its id is
	/// the MySQL provider's.
	/// </summary>
	public class MySqlProductInfo : ProductInfoBase
	{
		public override string GetString(ProductInfoString id)
		{
			return id == ProductInfoString.ApplicationId ? MySqlConfigRes.MySqlProductId : base.GetString(id);
		}
	}
}
