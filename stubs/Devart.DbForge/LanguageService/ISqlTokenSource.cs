// Stand-in for the shared database layer's SQL token source: the significant tokens of a text.
using System.Collections.Generic;
using Antlr4.Runtime;

namespace Devart.DbForge.LanguageService
{
    public partial interface ISqlTokenSource
    {
        IList<IToken> GetTokens();
    }
}
