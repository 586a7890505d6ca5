// Stand-in for the shared database layer's object search options.
namespace Devart.DbForge.Definitions
{
    public partial class FindOptions
    {
        public bool MatchCase { get; set; }
    }
}
