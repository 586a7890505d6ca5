namespace Devart.DbForge.MySql
{
	/// <summary>
	/// Strings of the MySQL search module.
	/// </summary>
	internal static class SqlSearchSR
	{
		public static string Databases
		{
			get { return "Databases"; }
		}
	}
}
