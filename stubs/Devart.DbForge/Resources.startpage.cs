// Stand-in for the shared database layer's resource classes: the start page's display texts.
namespace Devart.DbForge
{
    public static partial class StudioSR
    {
        public static string StartPageCaption => "Start Page";
    }

    public static partial class SchemaToolsSR
    {
        public static string CopyDatabasesCmdText => "Copy Databases";
        public static string CopyDatabasesCmdToolTip => "Copies databases between servers";
    }
}

namespace Devart.DbForge.MySql
{
    public static partial class MySqlSR
    {
        public static string StartPage_ServiceManagerName => "Service Manager";
        public static string StartPage_ServiceManagerDescription => "Manages the server services";
        public static string StartPage_ServerVariablesName => "Server Variables";
        public static string ServerHealthCmdTooltip => "Shows the server variables";
        public static string StartPage_TableMaintenanceName => "Table Maintenance";
        public static string StartPage_TableMaintenanceDescription => "Analyzes, checks, optimizes and repairs tables";
        public static string StartPage_FlushName => "Flush";
        public static string StartPage_FlushDescription => "Flushes server caches and logs";
    }
}
