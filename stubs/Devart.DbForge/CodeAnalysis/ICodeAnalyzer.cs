// Stand-in for the shared database layer's analyzer contract: set up with its rule and context,
// then given each statement of the tree.
using Antlr4.Runtime.Tree;

namespace Devart.DbForge.CodeAnalysis
{
    public partial interface ICodeAnalyzer
    {
        void Initialize(CodeAnalysisRule rule, ICodeAnalysisContext context);
        void Analyze(IParseTree statement);
    }
}
