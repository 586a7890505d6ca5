// Stand-in for the shared database layer's syntax tree builder contract.
using System;
using Antlr4.Runtime.Tree;
using Devart.DbForge.CodeAnalysis;
using Devart.DbForge.LanguageService;

namespace Devart.DbForge.Parser
{
    public partial interface ISyntaxTreeBuilder
    {
        event EventHandler<ProgressEventArgs> Progress;
        IParseTree BuildTree(ISqlTokenSource tokenSource);
    }
}
