// The code analysis part's resource strings.
namespace Devart.DbForge
{
    /// <summary>
    /// Each property returns a fixed English literal on every read, and nothing here depends on the
    /// current culture.
    /// </summary>
    internal static class CodeAnalysisSR
    {
        public static string AnalyzeTextMessage => "Analyzing code...";
        public static string AnalyzeCmdText => "Analyze Code";
        public static string AnalyzeCmdToolTip => "Analyze the code of the active SQL document";
        /// <summary>
        /// The title of the dialog that MySqlCodeAnalysisModule.ShowFindings opens.
        /// </summary>
        public static string AnalysisResultsTitle => "Code Analysis";
        /// <summary>
        /// ShowFindings adds this as the only row when a run has no findings.
        /// </summary>
        public static string NoFindingsMessage => "No issues found.";
        /// <summary>
        /// The EditRuleProfileDialog strings below are labels. The three Description strings at the
        /// end describe the Best Practice, Performance and Deprecated rules.
        /// </summary>
        public static string EditRuleProfileDialog_Error => "Error";
        public static string EditRuleProfileDialog_Hint => "Hint";
        public static string EditRuleProfileDialog_Warning => "Warning";
        public static string EditRuleProfileDialog_BestPractice => "Best Practice";
        public static string EditRuleProfileDialog_Performance => "Performance";
        public static string EditRuleProfileDialog_Deprecated => "Deprecated";
        public static string EditRuleProfileDialog_BestPracticeDescription => "Rules that point out code which works but is better written otherwise.";
        public static string EditRuleProfileDialog_PerformanceDescription => "Rules that point out code which may run slowly.";
        public static string EditRuleProfileDialog_DeprecatedDescription => "Rules that point out features that are deprecated.";
    }
}
