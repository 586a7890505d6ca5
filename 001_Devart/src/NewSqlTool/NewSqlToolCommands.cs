/*
 * Adds a NewSqlTool command that forwards to the existing NewSql command in the Standard group.
 * RegisterNewSqlTool declares it, and RegisterNewSqlToolHandlers binds InvokeNewSqlCommand to run
 * it and EnableNewSqlTool to keep it enabled and visible.
 */
using Devart.Shell;

using Res = Devart.DbForge.StudioSR;

namespace NewSqlTool
{
	internal class NewSqlToolCommands
	{
		public static void RegisterNewSqlTool()
		{
			ICommandService commandService = ServiceManager.Commands;

			commandService.AddCommand("NewSqlTool", "Standard", null, Res.NewSqlEditorToolCmdText, Res.NewSqlEditorToolCmdTooltip, 1000);
		}

		public static void RegisterNewSqlToolHandlers(ICommandTarget commandTarget)
		{
			commandTarget.RegisterCommandHandlers("NewSqlTool", "Standard", InvokeNewSqlCommand, EnableNewSqlTool);
		}

		protected static void EnableNewSqlTool(ICommand command, ref CommandStatus status, object args)
		{
			command.Enabled = command.Visible = true;
		}

		protected static void InvokeNewSqlCommand(ICommand command, ref CommandStatus status, object args)
		{
			string constCommandName = null;
			string constCommandGroup = null;
			// Only "NewSqlTool" maps to a target; any other name leaves constCommandName null.
			switch (command.Name)
			{
				case "NewSqlTool":
					constCommandName = "NewSql";
					constCommandGroup = "Standard";
					break;
			}

			if (constCommandName != null)
			{
				ICommand targetCommand = ServiceManager.Commands.FindCommand(constCommandName, constCommandGroup);
				if (targetCommand != null)
				{
					// The target runs through the command service cast to ICommandTarget, and its
					// status is passed back to the caller through the ref parameter.
					status = ((ICommandTarget)ServiceManager.Commands).InvokeCommand(targetCommand, args);
					return;
				}
			}

			// Reached for an unmapped name or when NewSql is not found.
			status = CommandStatus.NotSupported;
		}
	}
}
