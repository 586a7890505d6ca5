// Stand-in for the shared database layer's object search result row.
namespace Devart.DbForge
{
    public partial class SearchResult
    {
        public SearchResult(string database, string parentName, string parentType, string name, string objectType, int matchesCount, string foundIn)
        {
            Database = database;
            ParentName = parentName;
            ParentType = parentType;
            Name = name;
            ObjectType = objectType;
            MatchesCount = matchesCount;
            FoundIn = foundIn;
        }

        public string Database { get; }
        public string ParentName { get; }
        public string ParentType { get; }
        public string Name { get; }
        public string ObjectType { get; }
        public int MatchesCount { get; }
        public string FoundIn { get; }

        public override string ToString() => Database + "." + (ParentName == null ? "" : ParentName + ".") + Name + " (" + ObjectType + ")";
    }
}
