// Stand-in for the shared database layer's MySQL metadata queries. Each text is fixed and distinct
// (callers compare them); values go in by string.Format after the converter has quoted them.
using Devart.DbForge.DbObjects;

namespace Devart.DbForge.DbObjects.MySql
{
    public static partial class MySqlMetaDataSql
    {
        static bool IS(IServerInformation si) => si == null || si.IsPropertySupported("SupportsInformationSchema");

        public static string GetTablesSqlText(MetaDataQueryType type, IServerInformation si) => IS(si)
            ? "SELECT table_name AS TABLE_NAME FROM information_schema.tables WHERE table_schema = '{0}' AND table_type IN ('BASE TABLE', 'SYSTEM VERSIONED') ORDER BY table_name"
            : "SHOW TABLES FROM {0}";

        public static string GetViewsSqlText(MetaDataQueryType type, IServerInformation si) =>
            "SELECT table_name AS TABLE_NAME FROM information_schema.views WHERE table_schema = '{0}' ORDER BY table_name";

        public static string GetColumnsSqlText(MetaDataQueryType type, IServerInformation si, bool full, bool withKeys) => IS(si)
            ? "SELECT column_name FROM information_schema.columns WHERE table_schema = '{0}' AND table_name = '{1}' ORDER BY ordinal_position"
            : "SHOW COLUMNS FROM {0}";

        public static string GetRoutinesSqlText(MetaDataQueryType type, IServerInformation si, bool procedures) =>
            "SELECT routine_name FROM information_schema.routines WHERE routine_schema = '{0}' AND routine_type = '"
            + (procedures ? "PROCEDURE" : "FUNCTION") + "' ORDER BY routine_name";

        public static string GetTriggersSqlText(MetaDataQueryType type, IServerInformation si) =>
            "SELECT trigger_name FROM information_schema.triggers WHERE trigger_schema = '{0}' ORDER BY trigger_name";

        public static string GetEventsSqlText(MetaDataQueryType type, IServerInformation si) =>
            "SELECT event_name FROM information_schema.events WHERE event_schema = '{0}' ORDER BY event_name";

        public static string GetUdfsSqlText(MetaDataQueryType type, IServerInformation si) =>
            "SELECT name FROM mysql.func ORDER BY name";
    }
}
