// Stand-in for the shared database layer's resource classes: the display texts the parts read.
namespace Devart.DbForge
{
    public static partial class StudioSR
    {
        public static string Standard => "Standard";
        public static string DatabaseBar_DisplayName => "&Database";
        public static string NewSqlEditorCmdText => "SQL Editor";
        public static string NewSqlEditorCmdText2 => "&SQL";
        public static string NewSqlEditorCmdToolTip => "New SQL";
        public static string NewSqlEditorToolCmdText => "New SQL";
        public static string NewSqlEditorToolCmdTooltip => "Opens a new SQL document";
        public static string NewQueryBuilderCmdText => "&Query";
        public static string NewQueryBuilderCmdToolTip => "New Query";
        public static string NewQueryBuilderToolCmdText => "Query Builder";
        public static string NewQueryBuilderToolCmdTooltip => "Opens a new query document";
        public static string DataComparisonToolCmdText => "Data Comparison";
        public static string DataComparisonToolCmdTooltip => "New data comparison";
        public static string NewQueryProfilerToolCmdText => "Query Profiler";
        public static string NewQueryProfilerToolCmdTooltip => "New query profiling";
        public static string FindDataCmdText => "Find Data";
        public static string FindDataCmdTooltip => "Searches data in the database";
    }

    public static partial class SR
    {
        public static string NewQueryBuilderCmdText => "Query Builder";
        public static string NewQueryBuilderNewCmdText => "&Query";
    }

    public static partial class CommonModules
    {
        public static readonly System.Guid ObjectExplorerGuid = new System.Guid("6B1D6A4E-8E0C-4C55-9A57-20E8A1B5C301");
        public static readonly System.Guid ProjectsGuid = new System.Guid("6B1D6A4E-8E0C-4C55-9A57-20E8A1B5C302");
    }

    public static partial class Constants
    {
        public static readonly System.Guid MySqlSessionManagerModuleId = new System.Guid("6B1D6A4E-8E0C-4C55-9A57-20E8A1B5C303");
    }

    public static partial class HelpKeywords
    {
        public const string StartPage = "StartPage";
    }

    public interface ISummaryWindowService
    {
    }
}

namespace Devart.DbForge.MySql
{
    public static partial class MySqlSR
    {
        public static string ProjectFileName => "MySQL Project";
    }
}
