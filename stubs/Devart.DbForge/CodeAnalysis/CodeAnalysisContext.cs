// Stand-in for the shared database layer's analysis context: collects the findings of one run and
// raises Analyzed when the run is over.
using System;
using System.Collections.Generic;
using Antlr4.Runtime;

namespace Devart.DbForge.CodeAnalysis
{
    public partial class CodeAnalysisContext : ICodeAnalysisContext
    {
        readonly List<CodeAnalysisFinding> findings = new List<CodeAnalysisFinding>();

        public IList<CodeAnalysisFinding> Findings => findings;

        public event EventHandler Analyzed;

        public void BeforeAnalysis()
        {
            lock (findings)
                findings.Clear();
        }

        public void AddFinding(CodeAnalysisRule rule, IToken token)
        {
            lock (findings)
                findings.Add(new CodeAnalysisFinding(rule, token.Line, token.Column));
        }

        public void AfterAnalysis() => Analyzed?.Invoke(this, EventArgs.Empty);
    }
}
