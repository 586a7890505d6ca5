// Stand-in for the shared database layer's analyzer base: keeps the rule and context and gives
// analyzers the statement's tokens.
using System.Collections.Generic;
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;

namespace Devart.DbForge.CodeAnalysis
{
    public abstract partial class StatementAnalyzer : ICodeAnalyzer
    {
        protected CodeAnalysisRule Rule { get; private set; }
        protected ICodeAnalysisContext Context { get; private set; }

        public void Initialize(CodeAnalysisRule rule, ICodeAnalysisContext context)
        {
            Rule = rule;
            Context = context;
        }

        public void Analyze(IParseTree statement)
        {
            var tokens = new List<IToken>();
            for (var i = 0; i < statement.ChildCount; i++)
                if (statement.GetChild(i) is ITerminalNode node)
                    tokens.Add(node.Symbol);
            Analyze(tokens);
        }

        protected abstract void Analyze(IList<IToken> tokens);

        protected static bool IsWord(IToken token, string word) =>
            token.Type == Parser.SqlTokenSource.Word && string.Equals(token.Text, word, System.StringComparison.OrdinalIgnoreCase);
    }
}
