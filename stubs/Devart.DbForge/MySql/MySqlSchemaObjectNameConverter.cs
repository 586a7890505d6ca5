// Stand-in for the shared database layer's MySQL name converter: backquoted identifiers, escaped string contents.
namespace Devart.DbForge.MySql
{
    public partial class MySqlSchemaObjectNameConverter : ISchemaObjectNameConverter
    {
        public string Validate(string name, ValidateOptions options) => "`" + name.Replace("`", "``") + "`";

        public string DoubleStringQuote(string value) => value.Replace("\\", "\\\\").Replace("'", "''");
    }
}
