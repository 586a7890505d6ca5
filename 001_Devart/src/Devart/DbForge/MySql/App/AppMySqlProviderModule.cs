/*
 * Extends the MySQL provider module with application UI: a product tour entry in the Help menu,
 * "new object" commands for seven object types plus a new-database command, and an option group
 * that adds a persisted flag for showing the tour at startup. SetupUI adds the commands and menu
 * entries. RegisterCommandHandlers pairs each command with an execute handler and an update
 * handler, and the update handler for the new-object commands enables them only while a valid
 * connection is current. A single module instance is created lazily through Instance, and
 * CreateOptionGroup supplies the extended option group for the MySQL options id.
 */
namespace Devart.DbForge.MySql.App
{
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	using Devart.DbForge;
	using Devart.DbForge.App;
	using Devart.DbForge.Utils;
	using Devart.Shell;

	/// <summary>
	/// Defines MySQL option group.
	/// </summary>
	public class AppMySqlOptionGroup : MySqlOptionGroup
	{
		/// <summary>
		/// Both the attribute and the initializer give true, so a new group shows the tour at
		/// startup; MySqlAppShell looks this value up by the text "ShowProductTourOnStart", so
		/// renaming the field breaks that lookup.
		/// </summary>
		[DefaultValue(true)]
		[Persistent]
		public bool ShowProductTourOnStart = true;
	}

	/// <summary>
	/// Defines MySQL product provider module.
	/// </summary>
	[GuidAttribute("59F90733-4D68-4FDF-82A7-F0FCBF5460AA")]
	public sealed class AppMySqlProviderModule : MySqlProviderModule
	{
		/// <summary>
		/// Private so that instances come only from Instance; it reads the shell's product info, so
		/// ServiceManager.Shell must be set before Instance is first read.
		/// </summary>
		private AppMySqlProviderModule() : base()
		{
			productInfo = ServiceManager.Shell.ProductInfo;
		}

		private static AppMySqlProviderModule instance;

		/// <summary>
		/// Gets product provider module instance.
		/// </summary>
		public static new AppMySqlProviderModule Instance
		{
			// The module is built on the first read, and later reads return that same object.
			get
			{
				if (instance == null)
				{
					instance = new AppMySqlProviderModule();
				}
				return instance;
			}
		}

		public override void SetupUI()
		{
			base.SetupUI();

			ICommandService cs = ServiceManager.Commands;
			ICommandBarService cbs = ServiceManager.CommandBars;

			cs.AddCommand(ContextPrefix + "ProductTour", "Database", "Help", MySqlSR.ProductTourCmdText, MySqlSR.ProductTourCmdTooltip, -1);
			cbs.AddBarControl(CommandBarControlType.Command, "ProductTour", "Database", "CRHelpMenu", 2010);

			// types and commandsTexts are parallel arrays: index i pairs a type with its menu
			// text, so both must keep the same length and order.
			string[] types = { "Table", "View" , "Procedure", "Function", "Trigger", "Event", "Udf" };
			string[] commandsTexts = { StringsRes.NewTableShort, StringsRes.NewViewShort, StringsRes.NewProcedureShort, StringsRes.NewFunctionShort, StringsRes.NewTriggerShort, MySqlSR.NewEventShort, MySqlSR.NewUdfShort };
			for (int i = 0; i < types.Length; ++i)
			{
				// Each command is named by GetCommand, so "Trigger" becomes "CmdNewTrigger", and
				// its image is chosen from the type.
				cs.AddCommand(GetCommand(types[i]), "Database", null, commandsTexts[i], null, MiscUtils.GetImageByType(types[i]));
			}
			ServiceManager.Commands.AddCommand(GetCommand("Database"), "Database", null, MySqlSR.NewDatabaseCmdText, null, 1);

			// Menu positions step by 10: the seven types land at 510 through 570, and the loop
			// leaves index at 580 for the new-database entry.
			int index = 510;
			foreach (string s in types)
			{
				cbs.AddBarControl(CommandBarControlType.Command, GetCommand(s), "Database", "PopupNewObject", index);
				index += 10;
			}
			cbs.AddBarControl(CommandBarControlType.Command, GetCommand("Database"), "Database", "PopupNewObject", index);
		}


		/// <summary>
		/// Every command added in SetupUI gets a handler pair here, so a type added to the array
		/// there also needs its own line here.
		/// </summary>
		protected override void RegisterCommandHandlers()
		{
			base.RegisterCommandHandlers();

			RegisterCommandHandlers(ContextPrefix + "ProductTour", "Database", new CommandHandler(CommandUiHandlerProductTour), new CommandHandler(UpdateCommandUiHandlerProductTour));
			RegisterCommandHandlers(GetCommand("Table"), "Database", new CommandHandler(CommandUiHandlerNewDataBaseObject), new CommandHandler(UpdateCommandUiHandlerNewDBObject));
			RegisterCommandHandlers(GetCommand("View"), "Database", new CommandHandler(CommandUiHandlerNewDataBaseObject), new CommandHandler(UpdateCommandUiHandlerNewDBObject));
			RegisterCommandHandlers(GetCommand("Procedure"), "Database", new CommandHandler(CommandUiHandlerNewDataBaseObject), new CommandHandler(UpdateCommandUiHandlerNewDBObject));
			RegisterCommandHandlers(GetCommand("Function"), "Database", new CommandHandler(CommandUiHandlerNewDataBaseObject), new CommandHandler(UpdateCommandUiHandlerNewDBObject));
			RegisterCommandHandlers(GetCommand("Trigger"), "Database", new CommandHandler(CommandUiHandlerNewDataBaseObject), new CommandHandler(UpdateCommandUiHandlerNewDBObject));
			RegisterCommandHandlers(GetCommand("Event"), "Database", new CommandHandler(CommandUiHandlerNewDataBaseObject), new CommandHandler(UpdateCommandUiHandlerNewDBObject));
			RegisterCommandHandlers(GetCommand("Udf"), "Database", new CommandHandler(CommandUiHandlerNewDataBaseObject), new CommandHandler(UpdateCommandUiHandlerNewDBObject));
			RegisterCommandHandlers(GetCommand("Database"), "Database", new CommandHandler(CommandUiHandlerNewDataBase), new CommandHandler(UpdateCommandUiHandlerNewDBObject));
		}

		/// <summary>
		/// The six-character "CmdNew" prefix is exactly what CommandUiHandlerNewDataBaseObject
		/// strips with Substring(6).
		/// </summary>
		static string GetCommand(string cmd)
		{
			return "CmdNew" + cmd;
		}

		/// <summary>
		/// Leaves the commands visible but enables them only when the current connection is
		/// non-null and valid; status and commandArgs are not read.
		/// </summary>
		private void UpdateCommandUiHandlerNewDBObject(ICommand command, ref CommandStatus status, object commandArgs)
		{
			IDataConnection dc = ServiceManager.Connections.CurrentConnection;
			command.Visible = true;
			command.Enabled = dc != null && dc.IsValid;
		}
		
		
		/// <summary>
		/// Recovers the type from the command name, so "CmdNewView" gives "View"; a current
		/// connection is required because CurrentConnection is read without a null check.
		/// </summary>
		private void CommandUiHandlerNewDataBaseObject(ICommand command, ref CommandStatus status, object commandArgs)
		{
			IDataConnectionSupport ict = ServiceManager.Connections.CurrentConnection.ConnectionSupport;
			CreateDatabaseObject(command.Name.Substring(6), ict);
		}

		private void CommandUiHandlerNewDataBase(ICommand command, ref CommandStatus status, object commandArgs)
		{
			IDataConnectionSupport ict = ServiceManager.Connections.CurrentConnection.ConnectionSupport;
			CreateDatabase(ict);
		}

		private void UpdateCommandUiHandlerProductTour(ICommand command, ref CommandStatus status, object commandArgs)
		{
            // Enabled only while a web browser service is registered.
            command.Enabled = ServiceManager.IsServiceRegistered(typeof(IWebBrowserService));
		}

		private void CommandUiHandlerProductTour(ICommand command, ref CommandStatus status, object commandArgs)
		{
			// The tour is shown modally, and the using block disposes the dialog once it closes.
			using (ProductTour tour = new ProductTour())
				tour.ShowDialog();
		}

		public override IOptionGroup CreateOptionGroup(string id)
		{
			// Returning the app group for the MySQL options id is what gives the options service
			// the ShowProductTourOnStart field; any other id goes to the base module.
			if (id == MySqlConfigRes.MySqlOptions)
				return new AppMySqlOptionGroup();
			return base.CreateOptionGroup(id);
		}
	}
}
