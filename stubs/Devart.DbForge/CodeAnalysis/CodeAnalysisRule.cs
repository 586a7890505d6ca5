// Stand-in for the shared database layer's analysis rule: identity, help keyword, severity and
// group, the analyzer type that checks it, and whether the profile has it enabled.
using System;

namespace Devart.DbForge.CodeAnalysis
{
    public partial class CodeAnalysisRule : ICodeAnalysisRule
    {
        public CodeAnalysisRule(string id, string name, Type analyzerType, ErrorCategory category, CodeAnalysisRuleGroup group, bool enabledByDefault)
        {
            Id = id;
            Name = name;
            AnalyzerType = analyzerType;
            Category = category;
            Group = group;
            EnabledByDefault = Enabled = enabledByDefault;
            Keyword = "Devart.DbForge.CodeAnalysis.Rules." + id;
        }

        public string Id { get; }
        public string Name { get; }
        public string Keyword { get; set; }
        public object HelpIndex { get; set; }
        public Type AnalyzerType { get; set; }
        public ErrorCategory Category { get; }
        public CodeAnalysisRuleGroup Group { get; }
        public bool EnabledByDefault { get; }
        public bool Enabled { get; set; }
    }
}
