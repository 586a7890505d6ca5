// Stand-in for the shared database layer's MySQL column types: names a provider type code
// (MySqlConnector's MySqlDbType values).
using MySqlConnector;

namespace Devart.DbForge.DbObjects.MySql
{
    public static partial class MySqlColumnType
    {
        public static string GetTypeName(string dataType, int columnType)
        {
            switch ((MySqlDbType)columnType)
            {
                case MySqlDbType.TinyBlob: return "TINYBLOB";
                case MySqlDbType.Blob: return "BLOB";
                case MySqlDbType.MediumBlob: return "MEDIUMBLOB";
                case MySqlDbType.LongBlob: return "LONGBLOB";
                default: return string.IsNullOrEmpty(dataType) ? ((MySqlDbType)columnType).ToString().ToUpperInvariant() : dataType;
            }
        }
    }
}
