// Stand-in for the shared database layer's syntax tree walker: hands each statement of the tree to
// every analyzer, reports progress 0..100 and stops when the token is cancelled.
using System;
using System.Collections.Generic;
using System.Threading;
using Antlr4.Runtime.Tree;

namespace Devart.DbForge.CodeAnalysis
{
    public partial class SyntaxTreeWalker : ISyntaxTreeWalker
    {
        readonly IParseTree tree;
        readonly CancellationToken token;

        public SyntaxTreeWalker(IParseTree tree, CancellationToken token)
        {
            this.tree = tree;
            this.token = token;
        }

        public event EventHandler<ProgressEventArgs> Progress;

        public void Walk(IList<ICodeAnalyzer> analyzers)
        {
            for (var i = 0; i < tree.ChildCount; i++)
            {
                if (token.IsCancellationRequested)
                    return;
                foreach (var analyzer in analyzers)
                    analyzer.Analyze(tree.GetChild(i));
                Progress?.Invoke(this, new ProgressEventArgs((i + 1) * 100 / tree.ChildCount));
            }
        }
    }
}
