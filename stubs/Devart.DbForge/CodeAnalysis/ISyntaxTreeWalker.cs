// Stand-in for the shared database layer's syntax tree walker contract.
using System;
using System.Collections.Generic;

namespace Devart.DbForge.CodeAnalysis
{
    public partial interface ISyntaxTreeWalker
    {
        event EventHandler<ProgressEventArgs> Progress;
        void Walk(IList<ICodeAnalyzer> analyzers);
    }
}
