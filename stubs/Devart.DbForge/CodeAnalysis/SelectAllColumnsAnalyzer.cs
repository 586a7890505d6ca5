// Stand-in for the shared database layer's MySQL rule analyzer: '*' as a select-list item.
using System.Collections.Generic;
using Antlr4.Runtime;

namespace Devart.DbForge.CodeAnalysis
{
    public partial class SelectAllColumnsAnalyzer : StatementAnalyzer
    {
        protected override void Analyze(IList<IToken> tokens)
        {
            for (var i = 1; i < tokens.Count; i++)
            {
                var previous = tokens[i - 1];
                if (tokens[i].Text == "*" && (IsWord(previous, "SELECT") || IsWord(previous, "DISTINCT") || previous.Text == "," || previous.Text == "."))
                    Context.AddFinding(Rule, tokens[i]);
            }
        }
    }
}
