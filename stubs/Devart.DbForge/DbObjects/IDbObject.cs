// Stand-in for the shared database layer's database object contract.
namespace Devart.DbForge.DbObjects
{
    public partial interface IDbObject
    {
        string ObjectType { get; }
    }
}
