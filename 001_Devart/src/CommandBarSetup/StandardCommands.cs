/*
 * Sets up the studio's standard commands and where they appear, then binds handlers to some of
 * them. RegisterCommands declares commands by name and group through the shared command service.
 * It creates the standard toolbar and the database menu, and places command controls on the help,
 * view, database, file-new and toolbar bars at numeric positions. RegisterCommandHandlers attaches
 * static callbacks to four of the declared commands on a given command target. Two of those
 * callbacks open a new document window, one of kind "Code" and one of kind "Design".
 */
namespace CommandBarSetup
{
	using System;

	using Devart.Shell;
	
	using Devart.DbForge;
	
	using Res = Devart.DbForge.StudioSR;

	internal class StandardCommands
	{
		/// <summary>
		/// The private constructor keeps the class from being instantiated, since every member is
		/// static.
		/// </summary>
		private StandardCommands()
		{
		}

		public static void RegisterCommands()
		{
			// Both services come from the global ServiceManager, so registration changes
			// application-wide state rather than any instance.
			ICommandService commandService = ServiceManager.Commands;
			ICommandBarService commandBarService = ServiceManager.CommandBars;

			commandService.AddCommand("NewSql", "Standard", "File", Res.NewSqlEditorCmdText2, Res.NewSqlEditorCmdToolTip, 1000);
			commandService.AddCommand("NewQuery", "Standard", "File", Res.NewQueryBuilderCmdText, Res.NewQueryBuilderCmdToolTip, 1002);
			// NewQueryBuilderTool passes null where NewQuery passes "File", but it shares
			// NewQuery's number 1002 and, below, its handler OnNewQuery.
			commandService.AddCommand("NewQueryBuilderTool", "Standard", null, Res.NewQueryBuilderToolCmdText, Res.NewQueryBuilderToolCmdTooltip, 1002);
			// UnsupportedFeature has no text or tooltip and -1 as its number; invoking it only
			// shows the not-supported message.
			commandService.AddCommand("UnsupportedFeature", "Standard", null, null, null, -1);
						
			// Creates the bar that the later controls name as their parent "ToolbarStandard".
			commandBarService.AddCommandBar(CommandBarType.Toolbar, "ToolbarStandard",
				Res.Standard, null, 10, true, null, null, System.Guid.Empty);

			// Feedback, SuggestFeature and CheckUpdates take positions 3020, 3025 and 3030 in the
			// help menu, in that order.
			commandBarService.AddBarControl(CommandBarControlType.Command, "Feedback", "Standard", "CRHelpMenu", 3020);

			commandBarService.AddBarControl(CommandBarControlType.Command, "SuggestFeature", "Standard", "CRHelpMenu", 3025);

			commandBarService.AddBarControl(CommandBarControlType.Command, "CheckUpdates", "Standard", "CRHelpMenu", 3030);

			// ShowExplorer, ShowSummary and NewConnectionNew are placed under the "DbForge" group,
			// while ShowDocOutline uses "Standard"; the group is passed alongside the name.
			commandBarService.AddBarControl(CommandBarControlType.Command, "ShowExplorer", "DbForge", "CRViewMenu", 1010);

			commandBarService.AddBarControl(CommandBarControlType.Command, "ShowSummary", "DbForge", "CRViewMenu", 1040);

			commandBarService.AddBarControl(CommandBarControlType.Command, "ShowDocOutline", "Standard", "CRViewMenu", 1530);

			commandBarService.AddBarControl(CommandBarControlType.Command, "NewConnectionNew", "DbForge", "CRDatabaseMenu", 110);

			commandBarService.AddCommandBar(CommandBarType.Menu, "CRDatabaseMenu", Res.DatabaseBar_DisplayName,
				"CRMainMenu", 540, true, null, null, Guid.Empty);
			// ------------- toolbar standard ----------------

			int commandPos = 510;
			// The new-document buttons use 510 and 520, lower than every other toolbar position
			// here (1010 to 2020).
			int commandPos2 = 520;

			// Only NewSql carries ToolBarGroupBegin; the other toolbar controls pass null in that
			// slot.
			commandBarService.AddBarControl(CommandBarControlType.Command, "NewSql", "Standard", "ToolbarStandard", commandPos, CommandBarItemFlags.ToolBarGroupBegin);
			commandBarService.AddBarControl(CommandBarControlType.Command, "NewQuery", "Standard", "ToolbarStandard", commandPos2, null);
			// Open is a popup menu and Undo and Redo are split buttons; for these, the last
			// argument names PopupRecentFiles, PopupUndoList or PopupRedoList instead of flags.
			commandBarService.AddBarControl(CommandBarControlType.PopupMenu, "Open", "Standard", "ToolbarStandard", 1010, "PopupRecentFiles");
			commandBarService.AddBarControl(CommandBarControlType.Command, "Save", "Standard", "ToolbarStandard", 1020, null);
			commandBarService.AddBarControl(CommandBarControlType.Command, "SaveAll", "Standard", "ToolbarStandard", 1030, null);

			commandBarService.AddBarControl(CommandBarControlType.Command, "Cut", "Standard", "ToolbarStandard", 1510, null);
			commandBarService.AddBarControl(CommandBarControlType.Command, "Copy", "Standard", "ToolbarStandard", 1520, null);
			commandBarService.AddBarControl(CommandBarControlType.Command, "Paste", "Standard", "ToolbarStandard", 1530, null);
			commandBarService.AddBarControl(CommandBarControlType.SplitButton, "Undo", "Standard", "ToolbarStandard", 2010, "PopupUndoList");
			commandBarService.AddBarControl(CommandBarControlType.SplitButton, "Redo", "Standard", "ToolbarStandard", 2020, "PopupRedoList");

			// The same NewSql and NewQuery commands also go into the CRFileNew menu, at 1010 and
			// 1020.
			commandBarService.AddBarControl(CommandBarControlType.Command, "NewSql", "Standard", "CRFileNew", 1010, null);
			commandBarService.AddBarControl(CommandBarControlType.Command, "NewQuery", "Standard", "CRFileNew", 1020, null);

			commandBarService.AddBarControl(CommandBarControlType.Command, "ShowStartPage", "Standard", "CRViewOtherWindowsMenu", 510, null);
		}

		public static void RegisterCommandHandlers(ICommandTarget commandTarget)
		{
			// Handlers use the same name and group pairs as RegisterCommands. The fourth argument
			// is null here, whereas NewSqlToolCommands passes a callback that sets Enabled and
			// Visible.
			commandTarget.RegisterCommandHandlers("NewSql", "Standard", OnNewSql, null);
			commandTarget.RegisterCommandHandlers("NewQuery", "Standard", OnNewQuery, null);
			commandTarget.RegisterCommandHandlers("NewQueryBuilderTool", "Standard", OnNewQuery, null);
			commandTarget.RegisterCommandHandlers("UnsupportedFeature", "Standard", OnUnsupportedFeature, null);
		}
		
		private static void OnNewSql(ICommand command, ref CommandStatus status, object args)
		{
			// The moniker is built from an empty first argument and the kind "Code", and the new
			// document is then shown in its own window.
			IDocument document = ServiceManager.Documents.CreateDocument(DocumentUtils.GenerateSqlMoniker(string.Empty, "Code"), "Code", Guid.Empty, true, null, null, null);
			ServiceManager.Windows.CreateDocumentWindow(document);
		}
		
		private static void OnNewQuery(ICommand command, ref CommandStatus status, object args)
		{
			// Same as OnNewSql except that the moniker and document kind are "Design", so both
			// NewQuery and NewQueryBuilderTool open a "Design" document.
			IDocument document = ServiceManager.Documents.CreateDocument(DocumentUtils.GenerateSqlMoniker(string.Empty, "Design"), "Design", Guid.Empty, true, null, null, null);
			ServiceManager.Windows.CreateDocumentWindow(document);
		}

		private static void OnUnsupportedFeature(ICommand command, ref CommandStatus status, object args)
		{
			DbForgeUtils.ShowNotSupportedMessage(ErrorsRes.FeatureNotSupported);
		}
	}
}
