// Stand-in for the shared database layer's analysis finding: the rule and where it was broken.
namespace Devart.DbForge.CodeAnalysis
{
    public partial class CodeAnalysisFinding
    {
        public CodeAnalysisFinding(CodeAnalysisRule rule, int line, int column)
        {
            Rule = rule;
            Line = line;
            Column = column;
        }

        public CodeAnalysisRule Rule { get; }
        public int Line { get; }
        public int Column { get; }

        public override string ToString() => $"({Line},{Column + 1}) {Rule.Id}: {Rule.Name}";
    }
}
