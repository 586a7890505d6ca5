/*
 * Registers the shell's standard commands and their toolbar and menu placements, and binds
 * handlers that open a new SQL editor or query builder document or report an unsupported feature.
 * RegisterCommands defines four commands through the command service. It then creates the standard
 * toolbar and the database menu and places buttons on them and on the help, view, file-new and
 * other-windows menus. RegisterCommandHandlers attaches the static handlers to a command target,
 * using the same name and group pairs passed to AddCommand. Both methods are static and share no
 * state, and the private constructor keeps the class from being instantiated.
 */
using System;
using Devart.Shell;
using Devart.DbForge;

namespace CommandSetup
{
	internal class CommandRegistry
	{
		private CommandRegistry()
		{
		}

		public static void RegisterCommands()
		{
			ICommandService cs = ServiceManager.Commands;
			ICommandBarService cbs = ServiceManager.CommandBars;
			cs.AddCommand("NewSql", "Standard", "File", StudioSR.NewSqlEditorCmdText2, StudioSR.NewSqlEditorCmdToolTip, 1000, CommandBehaviour.Default);
			cs.AddCommand("NewQuery", "Standard", "File", StudioSR.NewQueryBuilderCmdText, StudioSR.NewQueryBuilderCmdToolTip, 1002, CommandBehaviour.Default);
			cs.AddCommand("NewQueryBuilderTool", "Standard", null, StudioSR.NewQueryBuilderToolCmdText, StudioSR.NewQueryBuilderToolCmdTooltip, 1002, CommandBehaviour.Default);
			// UnsupportedFeature gets no text, tooltip or bar control here. ShellCommandInvoker
			// invokes it by name when a requested command is not found.
			cs.AddCommand("UnsupportedFeature", "Standard", null, null, null, -1, CommandBehaviour.Default);

			cbs.AddCommandBar(CommandBarType.ToolBar, "ToolbarStandard", StudioSR.Standard, null, 10, true, null, null, Guid.Empty);
			cbs.AddBarControl(CommandBarControlType.Button, "Feedback", "Standard", "CRHelpMenu", 3020, null);
			cbs.AddBarControl(CommandBarControlType.Button, "SuggestFeature", "Standard", "CRHelpMenu", 3025, null);
			cbs.AddBarControl(CommandBarControlType.Button, "CheckUpdates", "Standard", "CRHelpMenu", 3030, null);
			// The Object Explorer button is added only when that module is registered, and the
			// summary button only when the container can supply ISummaryWindowService.
			if (ServiceManager.Modules.IsModuleRegistered(CommonModules.ObjectExplorerGuid))
			{
				cbs.AddBarControl(CommandBarControlType.Button, "ShowExplorer", "ObjectExplorer", "CRViewMenu",
					1010, null);
			}
			if (ServiceManager.Container.IsRegistered<ISummaryWindowService>())
			{
				cbs.AddBarControl(CommandBarControlType.Button, "ShowSummary", "DbForge", "CRViewMenu", 1040, null);
			}
			cbs.AddBarControl(CommandBarControlType.Button, "ShowDocOutline", "Standard", "CRViewMenu", 1530, null);
			cbs.AddBarControl(CommandBarControlType.Button, "NewConnectionNew", "DbForge", "CRDatabaseMenu", 110, null);
			cbs.AddCommandBar(CommandBarType.MenuBar, "CRDatabaseMenu", StudioSR.DatabaseBar_DisplayName, "CRMainMenu", 540, true, null, null, Guid.Empty);

			// These give NewSql and NewQuery the values 510 and 520 on the standard toolbar, below
			// Open at 1010. NewSql also carries the BeginGroup flag.
			int subOrder = 510,
			fileOrder = 520;

			cbs.AddBarControl(CommandBarControlType.Button, "NewSql", "Standard", "ToolbarStandard", subOrder, CommandBarItemFlags.BeginGroup);
			cbs.AddBarControl(CommandBarControlType.Button, "NewQuery", "Standard", "ToolbarStandard", fileOrder, null);
			cbs.AddBarControl(CommandBarControlType.DDButton, "Open", "Standard", "ToolbarStandard",
					1010, "PopupRecentFiles");
			cbs.AddBarControl(CommandBarControlType.Button, "Save", "Standard", "ToolbarStandard",
								  1020, null);
			cbs.AddBarControl(CommandBarControlType.Button, "SaveAll", "Standard", "ToolbarStandard",
								  1030, null);
			cbs.AddBarControl(CommandBarControlType.Button, "Cut", "Standard", "ToolbarStandard",
								  1510, null);
			cbs.AddBarControl(CommandBarControlType.Button, "Copy", "Standard", "ToolbarStandard",
								  1520, null);
			cbs.AddBarControl(CommandBarControlType.Button, "Paste", "Standard", "ToolbarStandard",
								  1530, null);

			cbs.AddBarControl(CommandBarControlType.SplitButton, "Undo", "Standard", "ToolbarStandard",
								  2010, "PopupUndoList");
			cbs.AddBarControl(CommandBarControlType.SplitButton, "Redo", "Standard", "ToolbarStandard",
								  2020, "PopupRedoList");

			// NewSql and NewQuery are placed a second time, in the CRFileNew menu, so each has
			// both a toolbar button and a menu entry for the same command.
			cbs.AddBarControl(CommandBarControlType.Button, "NewSql", "Standard", "CRFileNew", 1010, null);
			cbs.AddBarControl(CommandBarControlType.Button, "NewQuery", "Standard", "CRFileNew", 1020, null);
			cbs.AddBarControl(CommandBarControlType.Button, "ShowStartPage", "Standard", "CRViewOtherWindowsMenu", 510, null);
		}

		/// <summary>
		/// Ties each command defined in RegisterCommands to its handler on the given target.
		/// NewQuery and NewQueryBuilderTool share one handler, so both open the same kind of Design
		/// document.
		/// </summary>
		public static void RegisterCommandHandlers(ICommandTarget target)
		{
			target.RegisterCommandHandlers("NewSql", "Standard", new CommandHandler(NewSqlEditorCmd_Execute), null);
			target.RegisterCommandHandlers("NewQuery", "Standard", new CommandHandler(NewQueryBuilderCmd_Execute), null);
			target.RegisterCommandHandlers("NewQueryBuilderTool", "Standard", new CommandHandler(NewQueryBuilderCmd_Execute), null);
			target.RegisterCommandHandlers("UnsupportedFeature", "Standard", new CommandHandler(UnsupportedFeature_Execute), null);
		}

        #region NewSqlEditorCmd Handlers
        private static void NewSqlEditorCmd_Execute(ICommand sender, ref CommandStatus status, object param)
        {
            IDataConnectionSupport connectionSupport = null;
            // A connection is taken only when the active document's window is also the active
            // window. A non-SQL document, or one whose ConnectionSupport is null, also yields no
            // connection.
            if (ServiceManager.Documents.ActiveDocument != null && ServiceManager.Windows.ActiveWindow == ServiceManager.Documents.ActiveDocument.Window)
            {
	            ISqlDocument activeDoc = ServiceManager.Documents.ActiveDocument as ISqlDocument;
                if (activeDoc != null && activeDoc.ConnectionSupport != null)
                    connectionSupport = activeDoc.ConnectionSupport;
            }
				
			// Creates a Code document. The cast below relies on a Code document being an
			// ISqlDocument whenever a connection is carried over.
			IDocument doc = ServiceManager.Documents.CreateDocument(DocumentUtils.GenerateSqlMoniker(string.Empty, "Code"), "Code", Guid.Empty,
                    true, null, null, null);

            if (connectionSupport != null)
				((ISqlDocument)doc).ConnectionSupport = connectionSupport;

			ServiceManager.Windows.CreateDocumentWindow(doc);
		}
		#endregion
		#region NewQueryBuilderCmd Handlers

		private static void NewQueryBuilderCmd_Execute(ICommand sender, ref CommandStatus status, object param)
		{
			// Unlike the SQL editor handler, this opens a Design document and takes no connection
			// from the active document.
			IDocument doc = ServiceManager.Documents.CreateDocument(DocumentUtils.GenerateSqlMoniker(string.Empty, "Design"), "Design", Guid.Empty,
					true, null, null, null);
			ServiceManager.Windows.CreateDocumentWindow(doc);
		}
		#endregion
		#region UnsupportedFeature Handlers
		private static void UnsupportedFeature_Execute(ICommand sender, ref CommandStatus status, object param)
		{
			// Only shows the not-supported message. The status and parameter are ignored.
			DbForgeUtils.ShowNotSupportedMessage(ErrorsRes.FeatureNotSupported);
		}
		#endregion
	}
}
