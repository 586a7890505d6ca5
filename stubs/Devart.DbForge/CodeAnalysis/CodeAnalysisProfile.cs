// Stand-in for the shared database layer's analysis profile: an option group whose options are
// the MySQL rules (option value = the rule).
using System.Collections.Generic;
using Devart.Shell.Common.OptionGroup;

namespace Devart.DbForge.CodeAnalysis
{
    public delegate bool CodeAnalysisRuleCallback(CodeAnalysisRule rule, OptionInfo optionInfo);

    public partial class CodeAnalysisProfile : OptionGroup
    {
        public CodeAnalysisProfile()
        {
            AddRule(new CodeAnalysisRule("MY0001", "SELECT * lists all columns", typeof(SelectAllColumnsAnalyzer),
                ErrorCategory.Warning, CodeAnalysisRuleGroup.BestPractice, true));
            AddRule(new CodeAnalysisRule("MY0002", "DELETE or UPDATE without WHERE", typeof(MissingWhereAnalyzer),
                ErrorCategory.Warning, CodeAnalysisRuleGroup.BestPractice, true));
        }

        protected void AddRule(CodeAnalysisRule rule) => AddOption(rule.Id, rule);

        public override void SetDefaults()
        {
            base.SetDefaults();
            EnumRules((rule, info) => { rule.Enabled = rule.EnabledByDefault; return true; });
        }

        /// <summary>Calls the callback for each rule until it returns false.</summary>
        public void EnumRules(CodeAnalysisRuleCallback callback)
        {
            foreach (var option in Options)
                if (!callback(GetValue(option.Name) as CodeAnalysisRule, option))
                    return;
        }

        public List<CodeAnalysisRule> GetRules(CodeAnalysisRuleCallback filter)
        {
            var rules = new List<CodeAnalysisRule>();
            EnumRules((rule, info) =>
            {
                if (rule != null && filter(rule, info))
                    rules.Add(rule);
                return true;
            });
            return rules;
        }
    }
}
