// Stand-in for the shared database layer's MySQL lexer: splits SQL text into tokens, leaving out
// white space and comments.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Antlr4.Runtime;
using Devart.DbForge.LanguageService;

namespace Devart.DbForge.Parser
{
    public partial class SqlTokenSource : ISqlTokenSource
    {
        public const int Word = 1, Number = 2, String = 3, QuotedIdentifier = 4, Operator = 5;

        static readonly Regex lexer = new Regex(
            @"(?<skip>\s+|--[^\n]*|\#[^\n]*|/\*.*?(\*/|$))|(?<s>'(?:[^'\\]|\\.|'')*'?|""(?:[^""\\]|\\.|"""")*""?)|(?<q>`(?:[^`]|``)*`?)|(?<n>\d+(?:\.\d+)?)|(?<w>[A-Za-z_$][\w$]*)|(?<o>.)",
            RegexOptions.Singleline | RegexOptions.Compiled);

        readonly string text;

        public SqlTokenSource(string text)
        {
            this.text = text ?? string.Empty;
        }

        public IList<IToken> GetTokens()
        {
            var tokens = new List<IToken>();
            int line = 1, lineStart = 0;
            for (var m = lexer.Match(text); m.Success; m = m.NextMatch())
            {
                if (!m.Groups["skip"].Success)
                {
                    var type = m.Groups["s"].Success ? String : m.Groups["q"].Success ? QuotedIdentifier
                        : m.Groups["n"].Success ? Number : m.Groups["w"].Success ? Word : Operator;
                    tokens.Add(new CommonToken(type, m.Value)
                    {
                        Line = line, Column = m.Index - lineStart, StartIndex = m.Index,
                        StopIndex = m.Index + m.Length - 1, TokenIndex = tokens.Count,
                    });
                }
                for (var i = m.Index; i < m.Index + m.Length; i++)
                    if (text[i] == '\n')
                    {
                        line++;
                        lineStart = i + 1;
                    }
            }
            return tokens;
        }
    }
}
