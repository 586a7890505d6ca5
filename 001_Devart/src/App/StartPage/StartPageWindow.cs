/*
 * Hosts the start page as a pinned tool window whose content is a view built from a model of five
 * command links. Clicking a link runs the shell command named by that link's group and command
 * name. The window disposes the model when it is itself disposed.
 */
using Devart.DbForge.MySql;
using Devart.DbForge.Shell.StartPage.Model;
using Devart.DbForge;
using Devart.Shell.Controls;
using Devart.Shell;

namespace App.StartPage
{
	[ToolWindow(Id = "22FAD0BA-CC6D-49EE-9C0C-0A12BA977E93", Name = "StartPageCaption", Resource = typeof(StudioSR), ImageId = 23)]
	[ToolWindowLayout(RestoreVisibility = false, Pinned = true)]
	class StartPageWindow : ToolWindowControl
	{
		/// <summary>
		/// Owned by this window and released in Dispose.
		/// </summary>
		private readonly StudioStartPageModel startPageModel;

		public StartPageWindow()
		{
			startPageModel = new StudioStartPageModel(CreateCopyDatabaseLink(), CreateDatabaseServicesCommandLink(), CreateServerVariablesCommandLink(), CreateTableMaintenanceCommandLink(), CreateDatabaseFlushCommandLink());
			// The callback builds a new invoker on each click and executes it with null arguments,
			// so links pass no parameters to their commands.
			Controls.Add(startPageModel.CreateView(link => new Shell.Commands.ShellCommandInvoker(link.CommandGroup, link.CommandName).Execute(null)));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				startPageModel.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Public, unlike the other link factories. The seventh argument is null when the
		/// "CopyDatabase" feature is available and "Ent" otherwise; the eighth is "Ent" in both
		/// cases.
		/// </summary>
		public static CommandLinkModel CreateCopyDatabaseLink()
		{
			return new CommandLinkModel(
				"liCopyDatabase",
				SchemaToolsSR.CopyDatabasesCmdText,
				SchemaToolsSR.CopyDatabasesCmdToolTip,
				CommandLinkModel.CreateImage(4200),
				"SchemaExport",
				"CopyDatabaseShowWindow",
				Devart.Shell.ServiceManager.Features.IsAvailable("CopyDatabase")? null: "Ent",
				"Ent");
		}

		/// <summary>
		/// Links to the "Services" command in the "Database" group. The next three factories follow
		/// the same shape, each with its own text, image and command name.
		/// </summary>
		private static CommandLinkModel CreateDatabaseServicesCommandLink()
		{
			return new CommandLinkModel(
				"liDatabaseServices",
				MySqlSR.StartPage_ServiceManagerName,
				MySqlSR.StartPage_ServiceManagerDescription,
				CommandLinkModel.CreateImage(2415),
				"Database",
				"Services");
		}

		private static CommandLinkModel CreateServerVariablesCommandLink()
		{
			return new CommandLinkModel(
				"liServerVariables",
				MySqlSR.StartPage_ServerVariablesName,
				MySqlSR.ServerHealthCmdTooltip,
				CommandLinkModel.CreateImage(30007),
				"Database",
				"Variables");
		}

		private static CommandLinkModel CreateTableMaintenanceCommandLink()
		{
			return new CommandLinkModel(
				"liTableMaintenance",
				MySqlSR.StartPage_TableMaintenanceName,
				MySqlSR.StartPage_TableMaintenanceDescription,
				CommandLinkModel.CreateImage(1309),
				"Database", 
				"MaintenanceMenu");
		}

		private static CommandLinkModel CreateDatabaseFlushCommandLink()
		{
			return new CommandLinkModel(
				"liDatabaseFlush",
				MySqlSR.StartPage_FlushName,
				MySqlSR.StartPage_FlushDescription,
				CommandLinkModel.CreateImage(1308),
				"Database", 
				"FlushMenu");
		}
	}
}
