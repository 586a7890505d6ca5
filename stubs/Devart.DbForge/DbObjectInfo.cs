// Stand-in for the shared database layer's object descriptor used by the object search.
using Devart.DbForge.DbObjects;

namespace Devart.DbForge
{
    public partial class DbObjectInfo : IDbObject
    {
        readonly ISchemaObjectNameConverter converter;

        public DbObjectInfo(string database, string schema, string name, string type, string parentName, string parentType, ISchemaObjectNameConverter converter)
        {
            Database = database;
            Schema = schema;
            Name = name;
            ObjectType = type;
            ParentName = parentName;
            ParentType = parentType;
            this.converter = converter;
        }

        public string Database { get; }
        public string Schema { get; }
        public string Name { get; }
        public string ObjectType { get; }
        public string ParentName { get; }
        public string ParentType { get; }

        public string FullName
        {
            get
            {
                const ValidateOptions quote = ValidateOptions.QuoteSingle | ValidateOptions.QuoteFree;
                string name = converter.Validate(Name, quote);
                return string.IsNullOrEmpty(Database) ? name : converter.Validate(Database, quote) + "." + name;
            }
        }
    }
}
