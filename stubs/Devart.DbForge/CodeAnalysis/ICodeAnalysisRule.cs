// Stand-in for the shared database layer's rule contract.
namespace Devart.DbForge.CodeAnalysis
{
    public partial interface ICodeAnalysisRule
    {
        string Id { get; }
    }
}
