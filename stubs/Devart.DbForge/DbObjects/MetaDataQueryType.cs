// Stand-in for the shared database layer's metadata query kinds.
namespace Devart.DbForge.DbObjects
{
    public enum MetaDataQueryType
    {
        Select,
    }
}
