/*
 * After the first idle, invokes the product tour command when the MySQL option
 * ShowProductTourOnStart is true, then runs the base shell's first-idle handling.
 */
namespace Devart.DbForge.MySql.App
{
	using Devart.DbForge;
	using Devart.DbForge.App;
	using Devart.DbForge.MySql.App;
	using Devart.Shell;

	public class MySqlAppShell : AppShell
	{
		public MySqlAppShell(MySqlProductInfo productInfo) : base(productInfo)
		{}

		protected override void OnAfterFirstIdle()
		{
			if ((bool) ServiceManager.Options.GetValue(MySqlConfigRes.MySqlOptions, "ShowProductTourOnStart"))
				ServiceManager.Commands.InvokeCommand("ProductTour", "Database", null);
			
			base.OnAfterFirstIdle();
		}
	}
}
