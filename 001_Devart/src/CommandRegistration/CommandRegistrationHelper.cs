using CommandSetup;
using Devart.Shell;
using Devart.Shell.Core.Interfaces.Services.Command;
using Devart.Shell.Integration.Interfaces;
using NewSqlTool;

namespace CommandRegistration
{
    /// <summary>
    /// Joins the studio's command registrations. The module-specific Register*Commands calls
    /// belong to modules that this program does not hold, so they register nothing here.
    /// </summary>
    internal static class CommandRegistrationHelper
    {
        public static void RegisterCommands(ICommandsIntegration commands)
        {
            CommandRegistry.RegisterCommands();
            NewSqlToolCommands.RegisterNewSqlTool();
        }

        public static void RegisterCommandHandlers(ICommandHandlerRegistrator commandTarget)
        {
            CommandRegistry.RegisterCommandHandlers(commandTarget);
            NewSqlToolCommands.RegisterNewSqlToolHandlers(commandTarget);
        }

        public static void AddTasksMenuSeparator(int order)
        {
            ServiceManager.CommandBars.AddBarControl(CommandBarControlType.Button, null, null, "TasksMenu", order, CommandBarItemFlags.BeginGroup);
        }

        public static void RegisterModuleCommands() { }
        public static void RegisterSessionCommands() { }
        public static void RegisterScriptCommands() { }
        public static void RegisterEditCommands() { }
        public static void RegisterSearchCommands() { }
        public static void RegisterReplaceCommands() { }
        public static void RegisterNavigateCommands() { }
        public static void RegisterGroupCommands() { }
        public static void RegisterFilterCommands() { }
        public static void RegisterLogCommands() { }
        public static void RegisterSettingsCommands() { }
        public static void RegisterSummaryCommands() { }
        public static void RegisterDashboardsCommands() { }
        public static void RegisterCollectAuditLogCommands() { }
        public static void RegisterKillCommands() { }
        public static void RegisterRefreshCommands() { }
        public static void RegisterExportCommands() { }
        public static void RegisterImportCommands() { }
        public static void RegisterReportCommands() { }
        public static void RegisterImportUserCommands() { }
    }
}
