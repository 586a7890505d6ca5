/*
 * Adds application commands and menu entries to the shell, hooks up the documenter command
 * handlers and builds the database diagram toolbar. Each menu entry is added only when its module
 * or feature is reported available, so the visible menus depend on the installed feature set. Both
 * registration methods call the shared helper first, then add their own items. The documenter
 * handlers forward execution to another command that is looked up at run time. The diagram
 * toolbar, the layout menu and the "Diagram" bar are all bound to one diagram UI context.
 */
using System;
using Devart.DbForge;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;
using CommandRegistration;

namespace App.MenuRegistration
{
	internal class MenuRegistrar
	{
		/// <summary>
		/// Registers the helper's commands first, then adds a bar control for each available module
		/// or feature, and adds a Tasks menu separator if any Tasks entry was placed.
		/// </summary>
		public static void RegisterIntegrationCommands(ICommandsIntegration commands)
		{
			CommandRegistrationHelper.RegisterCommands(commands);

			// Only the branches that add to "TasksMenu" set this flag. The project and
			// script-execution entries leave it false, so they never cause the separator on their
			// own.
			bool isCommandAdded = false;
			var bars = Devart.Shell.ServiceManager.CommandBars;

			// Project entries depend on whether the projects module is registered, not on a
			// feature flag.
			if (Devart.Shell.ServiceManager.Modules.IsModuleRegistered(Devart.DbForge.CommonModules.ProjectsGuid))
			{
				bars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "NewProject", "Database", "CRFileNew", 2010);
				bars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "BlankProject", "Database", "CRFileNew", 2020);
			}
			if (Devart.Shell.ServiceManager.Features.IsAvailable("ExecuteScript"))
			{
				bars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "ExecuteScript", "ScriptExecution", "CRDatabaseMenu", 3020);
			}
			if (Devart.Shell.ServiceManager.Features.IsAvailable("CopyDatabase"))
			{
				bars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "CopyDatabaseShowWindow", "SchemaExport", "TasksMenu", 410);
				isCommandAdded = true;
			}
			if (Devart.Shell.ServiceManager.Features.IsAvailable("ComparerScriptsFolder"))
			{
				bars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "CreateScriptsFolderOrSnapshotMenu", "Database", "TasksMenu", 400);
				isCommandAdded = true;
			}
			
			if (Devart.Shell.ServiceManager.Features.IsAvailable("FindInvalidObjects"))
			{
				bars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "FindInvalidObjects", "FindInvalidObjects", "TasksMenu", 420);
				isCommandAdded = true;
			}

			if (Devart.Shell.ServiceManager.Features.IsAvailable("SchemaExportImport"))
			{
				bars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "SchemaExportMenu", "SchemaExport", "TasksMenu", 100);
				bars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "SchemaImportMenu", "SchemaExport", "TasksMenu", 110);
				isCommandAdded = true;
			}
			if (Devart.Shell.ServiceManager.Features.IsAvailable("DataExport"))
			{
				bars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "ExportDataMenu", "DataExportImport", "TasksMenu", 10);
				isCommandAdded = true;
			}
			if (Devart.Shell.ServiceManager.Features.IsAvailable("DataExportImportModule"))
			{
				bars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "DataImportMenu", "DataExportImport", "TasksMenu", 20);
				isCommandAdded = true;
			}
			// If no Tasks menu entry was added, no separator is added either. For example, when
			// only "ExecuteScript" is available, the Tasks menu gets nothing from this method.
			if (isCommandAdded)
				CommandRegistrationHelper.AddTasksMenuSeparator(126);
		}

		/// <summary>
		/// Registers the helper's handlers first. It then binds "DocumenterTool" in "Standard" only
		/// when the "Documenter" feature is available; without that feature, this method registers
		/// no handler for it.
		/// </summary>
		public static void RegisterDocumenterHandlers(Devart.Shell.Core.Interfaces.Services.Command.ICommandHandlerRegistrator commandTarget)
		{
			CommandRegistrationHelper.RegisterCommandHandlers(commandTarget);
			if (Devart.Shell.ServiceManager.Features.IsAvailable("Documenter"))
			{
				commandTarget.RegisterCommandHandlers("DocumenterTool", "Standard", new Devart.Shell.Core.Interfaces.Services.Command.CommandHandler(DocumenterCmdExec), new Devart.Shell.Core.Interfaces.Services.Command.CommandHandler(DocumenterCmdQuery));
			}
		}

		/// <summary>
		/// Holds no logic of its own: it looks up the command for the pair
		/// "DocumenterTool"/"Documenter" and invokes it with the same arguments. The real work
		/// therefore happens in that command's handler, and status is left unchanged.
		/// </summary>
		private static void DocumenterCmdExec(Devart.Shell.ICommand command, ref Devart.Shell.CommandStatus status, object commandArgs)
		{
			Devart.Shell.ICommand cmd = Devart.Shell.ServiceManager.Commands.FindCommand("DocumenterTool", "Documenter");
			if (cmd == null)
			{
				// The exception reaches whoever invoked the command.
				throw new InvalidOperationException(string.Format("The command '{0}' was not found.", "Documenter"));
			}

			((Devart.Shell.ICommandTarget)Devart.Shell.ServiceManager.Commands).InvokeCommand(cmd, commandArgs);
		}

		/// <summary>
		/// Always makes the command visible and always reports Enabled through status.
		/// command.Enabled is set to true only when there is no current connection or the
		/// connection is closed; otherwise it is left as it was.
		/// </summary>
		private static void DocumenterCmdQuery(Devart.Shell.ICommand command, ref Devart.Shell.CommandStatus status, object commandArgs)
		{
			command.Visible = true;
			// The null-conditional yields null when there is no current connection, and the check
			// below treats that the same as a closed connection.
			IDataConnectionSupport connection = Devart.DbForge.DataConnectionUtils.GetCurrentConnection()?.ConnectionSupport;
			if (connection == null || !connection.IsOpen)
			{
				command.Enabled = true;
			}

			status = Devart.Shell.CommandStatus.Enabled;
		}

		/// <summary>
		/// Resolves the diagram UI constants from the provider's container, creates a tool-window
		/// toolbar and fills it with tool and common commands. The "NewDatabaseDiagram" entries go
		/// into the File New and Database menus only when the IDE type is StudioShell.
		/// </summary>
		public static void CreateDbDiagramToolbar()
		{ 
			var constants = Devart.Shell.ServiceManager.GetContainer(Devart.DbForge.Constants.MySqlProviderId).Resolve<Devart.DbForge.DbDiagramUIConsts>();
			var commandContext =  Devart.Shell.ServiceManager.GetService<Devart.Shell.IUIContextsService>();
			var commandBars = Devart.Shell.ServiceManager.CommandBars;
			// The toolbar is created before any of the controls below name it as their target.
			commandBars.AddCommandBar(Devart.Shell.CommandBarType.ToolWindow, constants.ToolbarDbDiagram, constants.ToolbarDisplayNameDbDiagram, null, 65540);
			// Binding the toolbar to the diagram UI context ties it to that context.
			commandContext.BindCommandBar(constants.ToolbarDbDiagram, constants.UIContextDbDiagram);
			if (Devart.Shell.ServiceManager.Shell.IdeType == Devart.Shell.IdeType.StudioShell)
			{
				commandBars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "NewDatabaseDiagram", constants.GroupDbDiagram, "CRFileNew", 1030);
				commandBars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "NewDatabaseDiagram", constants.GroupDbDiagram, "CRDatabaseMenu", 210);
			}
			// Tools
			commandBars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "SelectTool", constants.GroupDbDiagram, constants.ToolbarDbDiagram, 510);
			commandBars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "TableTool", constants.GroupDbDiagram, constants.ToolbarDbDiagram, 610);
			commandBars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "ViewTool", constants.GroupDbDiagram, constants.ToolbarDbDiagram, 620);
			commandBars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "ProcedureTool", constants.GroupDbDiagram, constants.ToolbarDbDiagram, 630);
			commandBars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "FunctionTool", constants.GroupDbDiagram, constants.ToolbarDbDiagram, 640);
			commandBars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "RelationTool", constants.GroupDbDiagram, constants.ToolbarDbDiagram, 650);
			commandBars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "VirtualRelationTool", constants.GroupDbDiagram, constants.ToolbarDbDiagram, 655);
			commandBars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "ContainerTool", constants.GroupDbDiagram, constants.ToolbarDbDiagram, 660);
			commandBars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "NoteTool", constants.GroupDbDiagram, constants.ToolbarDbDiagram, 670);
			commandBars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "StampTool", constants.GroupDbDiagram, constants.ToolbarDbDiagram, 680);
			commandBars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "ImageTool", constants.GroupDbDiagram, constants.ToolbarDbDiagram, 690);
			commandBars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "ShowComments", constants.GroupDbDiagram, constants.ToolbarDbDiagram, 750);


			// Common
			commandBars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "ViewVRManager", "Diagram", constants.ToolbarDbDiagram, 850);
			commandBars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "Refresh", constants.GroupDbDiagram, constants.ToolbarDbDiagram, 910);
			commandBars.AddBarControl(Devart.Shell.CommandBarControlType.Command, "StopRefresh", constants.GroupDbDiagram, constants.ToolbarDbDiagram, 920);

			// The layout menu and the "Diagram" bar are bound to the same context as the toolbar.
			commandContext.BindCommandBar("CRLayoutMenu", constants.UIContextDbDiagram);
			commandContext.BindCommandBar("Diagram", constants.UIContextDbDiagram);
		}
	
	}
}
