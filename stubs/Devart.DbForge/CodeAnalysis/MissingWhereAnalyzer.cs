// Stand-in for the shared database layer's MySQL rule analyzer: DELETE or UPDATE with no WHERE.
using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;

namespace Devart.DbForge.CodeAnalysis
{
    public partial class MissingWhereAnalyzer : StatementAnalyzer
    {
        protected override void Analyze(IList<IToken> tokens)
        {
            if (tokens.Count > 0 && (IsWord(tokens[0], "DELETE") || IsWord(tokens[0], "UPDATE")) && !tokens.Any(t => IsWord(t, "WHERE")))
                Context.AddFinding(Rule, tokens[0]);
        }
    }
}
