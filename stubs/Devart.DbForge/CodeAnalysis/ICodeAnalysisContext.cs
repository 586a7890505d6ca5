// Stand-in for the shared database layer's analysis context: where analyzers report findings.
using Antlr4.Runtime;

namespace Devart.DbForge.CodeAnalysis
{
    public partial interface ICodeAnalysisContext
    {
        void BeforeAnalysis();
        void AfterAnalysis();
        void AddFinding(CodeAnalysisRule rule, IToken token);
    }
}
