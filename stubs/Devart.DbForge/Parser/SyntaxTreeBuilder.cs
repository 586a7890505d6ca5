// Stand-in for the shared database layer's MySQL syntax tree builder: a script node holding one
// statement node per ';'-separated statement, each holding its tokens; progress 0..100.
using System;
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;
using Devart.DbForge.CodeAnalysis;
using Devart.DbForge.LanguageService;

namespace Devart.DbForge.Parser
{
    public partial class SyntaxTreeBuilder : ISyntaxTreeBuilder
    {
        public event EventHandler<ProgressEventArgs> Progress;

        public IParseTree BuildTree(ISqlTokenSource tokenSource)
        {
            var tokens = tokenSource.GetTokens();
            var script = new ParserRuleContext();
            ParserRuleContext statement = null;
            for (var i = 0; i < tokens.Count; i++)
            {
                var token = tokens[i];
                if (statement == null)
                {
                    statement = new ParserRuleContext(script, 0);
                    script.AddChild(statement);
                }
                statement.AddChild(new TerminalNodeImpl(token) { Parent = statement });
                if (token.Type == SqlTokenSource.Operator && token.Text == ";")
                    statement = null;
                var progress = (i + 1) * 100 / tokens.Count;
                if (progress != i * 100 / tokens.Count)
                    Progress?.Invoke(this, new ProgressEventArgs(progress));
            }
            return script;
        }
    }
}
