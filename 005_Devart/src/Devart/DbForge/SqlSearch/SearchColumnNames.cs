/*
 * Holds string keys for the search result columns, one per column: database, databases, schema,
 * owner, name, object type, where found and match count. Because they are const, their values are
 * compiled into each caller.
 */
namespace Devart.DbForge.SqlSearch
{
  public class SearchColumnNames
  {
    public const string Database = "SqlSearchColumnDatabase";
    public const string Databases = "SqlSearchColumnDatabases";
    public const string Schema = "SqlSearchColumnSchema";
    public const string OwnerName = "SqlSearchOwnerName";
    public const string Name = "SqlSearchColumnName";
    public const string ObjectType = "SqlSearchColumnObjectType";
    public const string FoundIn = "SqlSearchColumnFoundIn";
    public const string MatchesCount = "SqlSearchColumnMatchesCount";
  }
}
