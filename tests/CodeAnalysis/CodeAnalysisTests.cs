/*
 * Tests MySQL code analysis in two ways: through the module's command against the active SQL
 * document, and through CodeAnalysisOperation driven straight with a progress target. Run builds
 * an operation over the MySQL provider's container and a token source for the SQL. It starts the
 * operation, waits for it, and returns each finding as text. RecordingTarget keeps every progress
 * value and can cancel its own token, which lets the tests check the split of progress between
 * parsing and the rule walk, and where cancellation stops. Other tests check help keyword
 * registration per IDE type, the display texts of enum values, and the default shortcut scheme
 * stream.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CodeAnalysisRunner;
using Devart.DbForge;
using Devart.DbForge.CodeAnalysis;
using Devart.DbForge.Parser;
using Devart.Shell;
using Devart.Shell.Common;
using Xunit;

namespace Tests.CodeAnalysis
{
    [Collection("CodeAnalysis")]
    public class CodeAnalysisTests
    {
        /// <summary>
        /// Progress target that records what the operation reports and cancels itself once a
        /// reported value passes a threshold.
        /// </summary>
        class RecordingTarget : IProgressTarget
        {
            /// <summary>
            /// The operation reads its token through CancellationToken, so cancelling this source
            /// from SetProgress cancels the running analysis.
            /// </summary>
            public readonly CancellationTokenSource Cts = new CancellationTokenSource();
            public readonly List<long> Values = new List<long>();
            public int? CancelAbove;
            public string Started;
            public bool Finished;
            public CancellationToken CancellationToken => Cts.Token;
            public void StartProgress(string message) => Started = message;
            public void SetMessage(string message) { }
            public void FinishProgress() => Finished = true;

            public void SetProgress(long value)
            {
                Values.Add(value);
                // With CancelAbove left null, the lifted comparison is false for every value, so
                // the target never cancels.
                if (value > CancelAbove)
                    Cts.Cancel();
            }
        }

        /// <summary>
        /// Results come from the context the operation fills; the target only watches progress.
        /// </summary>
        static string[] Run(string sql, IProgressTarget target)
        {
            var context = new CodeAnalysisContext();
            var operation = new CodeAnalysisOperation(ServiceManager.GetContainer(Constants.MySqlProviderId),
                new SqlTokenSource(sql), context, target);
            operation.Start();
            // A timeout fails the test here instead of returning whatever findings are present.
            Assert.True(operation.Wait(10000));
            return context.Findings.Select(f => f.ToString()).ToArray();
        }

        [Fact]
        public void AnalyzeCodeCommandShowsFindingsOfTheActiveSqlDocument()
        {
            var editor = Shell.Setup("SELECT * FROM t;\nDELETE FROM t;\nUPDATE t SET a = '*' WHERE b = 2");
            var module = new MySqlCodeAnalysisModule();

            // With an active document the command is enabled; once the document is cleared it is
            // only Supported, not Enabled.
            Assert.Equal(CommandStatus.Enabled, module.UpdateCommand(new FakeCommand(), null));
            module.InvokeCommand(new FakeCommand(), null);

            Assert.True(editor.ResultsShown.WaitOne(10000));
            Assert.Equal(new[] { "(1,8) MY0001: SELECT * lists all columns", "(2,1) MY0002: DELETE or UPDATE without WHERE" },
                editor.Shown.Select(f => f.ToString()));

            editor.ActiveDocument = null;
            Assert.Equal(CommandStatus.Supported, module.UpdateCommand(new FakeCommand(), null));
        }

        [Fact]
        public void CancelInTheProgressDialogShowsNoResults()
        {
            var editor = Shell.Setup("SELECT * FROM t");
            // The progress dialog answers Cancel, so the analysis ends without a results window
            // within the one-second wait.
            editor.ProgressResult = f => System.Windows.Forms.DialogResult.Cancel;

            new MySqlCodeAnalysisModule().InvokeCommand(new FakeCommand(), null);

            Assert.False(editor.ResultsShown.WaitOne(1000));

            // A target that was cancelled once still runs a later analysis.
            var target = new ProgressDialogs.DialogProgressTarget(editor);
            // The dialog still answers Cancel for this run; only the run after the answer turns to
            // OK must yield its one finding.
            Run("SELECT * FROM t", target);
            editor.ProgressResult = f => System.Windows.Forms.DialogResult.OK;
            Assert.Single(Run("SELECT * FROM t", target));
        }

        [Fact]
        public void CancelDuringTheWalkStopsAtTheNextStatement()
        {
            Shell.Setup("");
            new MySqlCodeAnalysisModule();
            // Parsing reports up to 50, so the first walk report cancels. The walk then stops
            // before the second statement, leaving only the first SELECT's finding, and the target
            // is still finished.
            var target = new RecordingTarget { CancelAbove = 50 };

            var findings = Run("SELECT * FROM a; SELECT * FROM b; SELECT * FROM c", target);

            Assert.Single(findings);
            Assert.True(target.Finished);
        }

        [Fact]
        public void ParsingFillsTheFirstHalfAndTheWalkTheSecondOfEnabledRules()
        {
            Shell.Setup("");
            new MySqlCodeAnalysisModule();
            var profile = (CodeAnalysisProfile)((Devart.Shell.Common.OptionGroup.Profiles.ProfileOptionGroup)
                ServiceManager.Options.GetOptionGroup("CodeAnalysisProfiles")).ActiveProfile;
            // Turning MY0002 off in the active profile drops the DELETE finding, so only MY0001
            // remains.
            profile.GetRules((r, i) => r.Id == "MY0002").Single().Enabled = false;
            var target = new RecordingTarget();

            var findings = Run("SELECT * FROM a; DELETE FROM b", target);

            Assert.Equal(new[] { "(1,8) MY0001: SELECT * lists all columns" }, findings);
            Assert.Equal("Analyzing code...", target.Started);
            // Values up to 50 belong to parsing, which must end on exactly 50.
            var parse = target.Values.TakeWhile(v => v <= 50).ToList();
            Assert.Equal(50, parse.Last());
            // The walk shares the remaining 50 across the two statements: 50 + 25 = 75 after the
            // first statement and 100 after the second.
            Assert.Equal(new long[] { 75, 100 }, target.Values.Skip(parse.Count));
            Assert.True(target.Finished);
        }

        [Fact]
        public void HelpKeywordsAreRegisteredOnAttachOnlyUnderVs2010()
        {
            // Under IdeType.Studio, Attach registers no help keywords, so both lookups return
            // null.
            Shell.Setup("", IdeType.Studio);
            new MySqlCodeAnalysisModule().Attach();
            Assert.Null(CommonHelpKeywords.GetHelpIndex("Devart.DbForge.CodeAnalysis.Options.Profiles"));
            Assert.Null(CommonHelpKeywords.GetWebTopic("Devart.DbForge.CodeAnalysis.Rules.MY0001"));

            Shell.Setup("", IdeType.Vs2010);
            new MySqlCodeAnalysisModule().Attach();
            Assert.Equal(166, CommonHelpKeywords.GetHelpIndex("Devart.DbForge.CodeAnalysis.Options.Profiles"));
            Assert.Equal(320, CommonHelpKeywords.GetHelpIndex("Devart.DbForge.CodeAnalysis.Options.NewProfile"));
            Assert.Equal("Edit_Profile_Code_Analysis_Options_Dialog_Box", CommonHelpKeywords.GetWebTopic("Devart.DbForge.CodeAnalysis.Options.EditProfile"));
            Assert.Equal("MY0001", CommonHelpKeywords.GetWebTopic("Devart.DbForge.CodeAnalysis.Rules.MY0001"));
            Assert.Equal("MY0002", CommonHelpKeywords.GetWebTopic("Devart.DbForge.CodeAnalysis.Rules.MY0002"));
        }

        [Fact]
        public void DisplayTextsOfCategoriesAndGroups()
        {
            Assert.Equal("Warning", ErrorCategory.Warning.GetDisplayText());
            // An unknown category value gives null, but an unknown rule group value throws
            // ArgumentException for both the display text and the description.
            Assert.Null(((ErrorCategory)99).GetDisplayText());
            Assert.Equal("Performance", CodeAnalysisRuleGroup.Performance.GetDisplayText());
            Assert.Equal("Rules that point out features that are deprecated.", CodeAnalysisRuleGroup.Deprecated.GetDescriptionText());
            Assert.Throws<System.ArgumentException>(() => ((CodeAnalysisRuleGroup)99).GetDisplayText());
            Assert.Throws<System.ArgumentException>(() => ((CodeAnalysisRuleGroup)99).GetDescriptionText());
        }

        [Fact]
        public void DefaultShortcutSchemeReadsThePartsOwnXml()
        {
            // GetScheme returns a stream, which is read to the end and checked for the Default
            // scheme element.
            using (var reader = new System.IO.StreamReader(new ShortcutSchemes.DefaultShortcutScheme().GetScheme()))
                Assert.Contains("<ShortcutScheme Name=\"Default\"", reader.ReadToEnd());
        }
    }
}
