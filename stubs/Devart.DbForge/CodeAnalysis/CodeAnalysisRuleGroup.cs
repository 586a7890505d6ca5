// Stand-in for the shared database layer's rule groups.
namespace Devart.DbForge.CodeAnalysis
{
    public enum CodeAnalysisRuleGroup
    {
        BestPractice,
        Performance,
        Deprecated,
    }
}
