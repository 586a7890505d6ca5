/*
 * Extends the base provider module with "create new" commands for database objects and for a
 * database, placed in the "PopupNewObject" bar. Command registration adds the commands and bar
 * controls, and handler registration binds them to execute and query handlers. Both steps call the
 * base first and add anything only when the "DbObjectEditors" feature is available. Command names
 * are built by prefixing an object type with "CreateNew"; the execute handler strips the prefix
 * off again to learn which object to create.
 */
using System;
using Devart.DbForge;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;

namespace Devart.DbForge.MySql.Studio
{
	[Module("B593D99D-094E-4BFE-BE32-A52744872D82", true, Feature = "Provider")]
	[System.Runtime.InteropServices.Guid("B593D99D-094E-4BFE-BE32-A52744872D82")]
	public sealed class MySqlStudioProviderModule : MySqlProviderModule
	{
		/// <summary>
		/// CombineCmdName and GetDbObjectType both use this prefix, so changing it renames every
		/// registered command.
		/// </summary>
		private const string CreateNewDbObject = "CreateNew";

		public override void RegisterCommands(ICommandsIntegration commands)
		{
			base.RegisterCommands(commands);
			var cmdBars = Devart.Shell.ServiceManager.CommandBars;

			if (Devart.Shell.ServiceManager.Features.IsAvailable("DbObjectEditors"))
			{
				// The three arrays are parallel: the loop reads ns and sl at the same index as ss,
				// so all three must keep the same length and order.
				string[] ss = new string[] { "Table", "View", "Package", "Procedure", "Function", "Trigger", "Sequence", "Event", "Udf" };
				string[] ns = new string[] { DbStringsRes.NewTableShort, DbStringsRes.NewViewShort, DbStringsRes.NewPackageShort, DbStringsRes.NewProcedureShort, DbStringsRes.NewFunctionShort, DbStringsRes.NewTriggerShort, MySqlSR.NewSequenceShort, MySqlSR.NewEventShort, MySqlSR.NewUdfShort };
				string[] sl = new string[] { DbStringsRes.NewTable, DbStringsRes.NewView, DbStringsRes.NewPackage, DbStringsRes.NewProcedure, DbStringsRes.NewFunction, DbStringsRes.NewTrigger, MySqlSR.NewSequenceCmdTooltip, MySqlSR.NewEventCmdTooltip, MySqlSR.NewUdf };
				int i;

				for (i = 0; i < ss.Length; ++i)
				{
					// Every "&" is removed from the long text before use; for example, "New
					// &Table" would become "New Table". The image is chosen by object type.
					commands.Add(CombineCmdName(ss[i]), "Database", null, ns[i], sl[i].Replace("&", ""), DbForgeUtils.GetImageByType(ss[i]));
				}
				// The database command is added outside the loop, with its own text and image id
				// 1006.
				commands.Add(CombineCmdName("Database"), "Database", null, MySqlSR.NewDatabaseCmdText, null, 1006);

				// Starts at 520 and grows by 10 per type, so the nine types get 520 through 600
				// and the database entry, added after the loop, gets 610.
				int order = 520;
				foreach (string s in ss)
				{
					cmdBars.AddBarControl(Devart.Shell.CommandBarControlType.Command, CombineCmdName(s), "Database", "PopupNewObject", order);
					order += 10;
				}
				cmdBars.AddBarControl(Devart.Shell.CommandBarControlType.Command, CombineCmdName("Database"), "Database", "PopupNewObject", order);
			}
		}

		/// <summary>
		/// Binds handlers for the same nine types listed in RegisterCommands, plus the database
		/// command; a type added there needs a matching line here. All of them share
		/// NewDbObjectCmdQuery, and only the database command uses a different execute handler.
		/// </summary>
		protected override void RegisterCommandHandlers()
		{
			base.RegisterCommandHandlers();
			if (Devart.Shell.ServiceManager.Features.IsAvailable("DbObjectEditors"))
			{
				base.CommandTarget.RegisterCommandHandlers(CombineCmdName("Table"), "Database", new Devart.Shell.Core.Interfaces.Services.Command.CommandHandler(NewDbObjectCmdExec), new Devart.Shell.Core.Interfaces.Services.Command.CommandHandler(NewDbObjectCmdQuery));
				base.CommandTarget.RegisterCommandHandlers(CombineCmdName("View"), "Database", new Devart.Shell.Core.Interfaces.Services.Command.CommandHandler(NewDbObjectCmdExec), new Devart.Shell.Core.Interfaces.Services.Command.CommandHandler(NewDbObjectCmdQuery));
				base.CommandTarget.RegisterCommandHandlers(CombineCmdName("Package"), "Database", new Devart.Shell.Core.Interfaces.Services.Command.CommandHandler(NewDbObjectCmdExec), new Devart.Shell.Core.Interfaces.Services.Command.CommandHandler(NewDbObjectCmdQuery));
				base.CommandTarget.RegisterCommandHandlers(CombineCmdName("Procedure"), "Database", new Devart.Shell.Core.Interfaces.Services.Command.CommandHandler(NewDbObjectCmdExec), new Devart.Shell.Core.Interfaces.Services.Command.CommandHandler(NewDbObjectCmdQuery));
				base.CommandTarget.RegisterCommandHandlers(CombineCmdName("Function"), "Database", new Devart.Shell.Core.Interfaces.Services.Command.CommandHandler(NewDbObjectCmdExec), new Devart.Shell.Core.Interfaces.Services.Command.CommandHandler(NewDbObjectCmdQuery));
				base.CommandTarget.RegisterCommandHandlers(CombineCmdName("Trigger"), "Database", new Devart.Shell.Core.Interfaces.Services.Command.CommandHandler(NewDbObjectCmdExec), new Devart.Shell.Core.Interfaces.Services.Command.CommandHandler(NewDbObjectCmdQuery));
				base.CommandTarget.RegisterCommandHandlers(CombineCmdName("Sequence"), "Database", new Devart.Shell.Core.Interfaces.Services.Command.CommandHandler(NewDbObjectCmdExec), new Devart.Shell.Core.Interfaces.Services.Command.CommandHandler(NewDbObjectCmdQuery));
				base.CommandTarget.RegisterCommandHandlers(CombineCmdName("Event"), "Database", new Devart.Shell.Core.Interfaces.Services.Command.CommandHandler(NewDbObjectCmdExec), new Devart.Shell.Core.Interfaces.Services.Command.CommandHandler(NewDbObjectCmdQuery));
				base.CommandTarget.RegisterCommandHandlers(CombineCmdName("Udf"), "Database", new Devart.Shell.Core.Interfaces.Services.Command.CommandHandler(NewDbObjectCmdExec), new Devart.Shell.Core.Interfaces.Services.Command.CommandHandler(NewDbObjectCmdQuery));
				base.CommandTarget.RegisterCommandHandlers(CombineCmdName("Database"), "Database", new Devart.Shell.Core.Interfaces.Services.Command.CommandHandler(NewDatabaseCmdExec), new Devart.Shell.Core.Interfaces.Services.Command.CommandHandler(NewDbObjectCmdQuery));
			}
		}

		private static string CombineCmdName(string type)
		{
			return CreateNewDbObject + type;
		}

		/// <summary>
		/// Reverses CombineCmdName: for example, "CreateNewTable".Substring(9) gives "Table".
		/// </summary>
		private static string GetDbObjectType(string name)
		{
			return name.Substring(CreateNewDbObject.Length);
		}

		/// <summary>
		/// The Udf command is always hidden. Every other command is visible, and enabled only while
		/// a current connection exists.
		/// </summary>
		private void NewDbObjectCmdQuery(ICommand command, ref CommandStatus status, object commandArgs)
		{
			if (CombineCmdName("Udf") == command.Name)
			{
				command.Visible = false;
				return;
			}
			var connectionSupport = DataConnectionUtils.GetCurrentConnection();
			command.Visible = true;
			command.Enabled = connectionSupport != null;
		}

		/// <summary>
		/// Derives the object type from the command name and opens the connection if it is closed.
		/// It then opens an editor on a new object of that type, created with an empty name.
		/// </summary>
		private void NewDbObjectCmdExec(ICommand command, ref CommandStatus status, object commandArgs)
		{
			IDataConnectionSupport connection = DataConnectionUtils.GetCurrentConnection().ConnectionSupport;
			string objType = GetDbObjectType(command.Name);

			if (!connection.IsOpen)
				connection.Open();

			DocumentUtils.EditObject(null, base.DbObjectFactory.CreateObject(string.Empty, objType, connection), false);
		}

		/// <summary>
		/// Creates a database object through the factory for the current connection and opens it in
		/// an editor. Unlike NewDbObjectCmdExec, it does not open the connection first.
		/// </summary>
		private void NewDatabaseCmdExec(ICommand command, ref CommandStatus status, object commandArgs)
		{
			IDataConnectionSupport connection = DataConnectionUtils.GetCurrentConnection().ConnectionSupport;
			var db = base.DbObjectFactory.CreateDatabase(connection);
			DocumentUtils.EditObject(null, db, false);
		}
	}
}
