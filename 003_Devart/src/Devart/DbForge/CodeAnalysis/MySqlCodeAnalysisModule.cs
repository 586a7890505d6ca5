/*
 * Adds an Analyze Code command for MySQL SQL documents. The command is enabled only while the
 * active document is an SQL document. Running it starts an analysis of the editor's text with a
 * progress dialog. Unless that run is cancelled, the findings are then shown in a modal list
 * dialog queued on the shell's sync invoker. The constructor registers the default syntax tree
 * builder and walker in the module's container only where none is registered yet.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CodeAnalysisRunner;
using Devart.DbForge.Parser;
using Devart.Shell;
using ProgressDialogs;
using Sr = Devart.DbForge.CodeAnalysisSR;


namespace Devart.DbForge.CodeAnalysis
{
	/// <summary>
	/// The MySQL code analysis module: AnalyzeCode analyzes the active SQL document's text and shows
	/// the findings.
	/// </summary>
	[Guid("8E0C2A4B-5D7F-4B61-9C3E-2F1A6B8D4C70")]
	[Module("8E0C2A4B-5D7F-4B61-9C3E-2F1A6B8D4C70", false)]
	public class MySqlCodeAnalysisModule : CodeAnalysisModule
	{
		public MySqlCodeAnalysisModule()
			: base(Constants.MySqlProviderId)
		{
			// Each default is registered only when absent, so a builder or walker registered
			// earlier in the container is kept.
			if (!Container.IsRegistered<ISyntaxTreeBuilder>())
				Container.Register(typeof(ISyntaxTreeBuilder), typeof(SyntaxTreeBuilder));
			if (!Container.IsRegistered<ISyntaxTreeWalker>())
				Container.Register(typeof(ISyntaxTreeWalker), typeof(SyntaxTreeWalker));
			RegisterCommandHandlers("AnalyzeCode", "CodeAnalysis", OnAnalyzeCode, OnUpdateAnalyzeCode);
		}

		private static ISqlDocument ActiveSqlDocument
		{
			get { return ServiceManager.Documents.ActiveDocument as ISqlDocument; }
		}

		private void OnUpdateAnalyzeCode(ICommand command, ref CommandStatus status, object args)
		{
			// Otherwise the command is reported as Supported only, without Enabled, so it cannot
			// run without an SQL document.
			status = ActiveSqlDocument != null ? CommandStatus.Enabled : CommandStatus.Supported;
		}

		private void OnAnalyzeCode(ICommand command, ref CommandStatus status, object args)
		{
			var document = ActiveSqlDocument;
			if (document == null)
				return;
			var editor = document.TextEditor;
			var context = new CodeAnalysisContext();
			var progressTarget = new DialogProgressTarget(editor);
			var cancellation = progressTarget.CancellationToken;
			// A run cancelled from the progress dialog shows no results.
			context.Analyzed += delegate
			{
				if (!cancellation.IsCancellationRequested)
					ServiceManager.SyncInvoke.BeginInvoke(new Action(() => ShowFindings(editor, context.Findings)), null);
			};
			// editor.Text is read once here as an immutable string, so edits made while the
			// analysis runs are not part of this run.
			new CodeAnalysisOperation(Container, new SqlTokenSource(editor.Text), context, progressTarget).Start();
		}

		private static void ShowFindings(ITextEditor editor, IList<CodeAnalysisFinding> findings)
		{
			using (var form = new Form { Text = Sr.AnalysisResultsTitle, StartPosition = FormStartPosition.CenterParent })
			{
				var list = new ListBox { Dock = DockStyle.Fill };
				foreach (var finding in findings)
					list.Items.Add(finding);
				// An empty findings list still opens the dialog, with the no-issues message as its
				// single row.
				if (findings.Count == 0)
					list.Items.Add(Sr.NoFindingsMessage);
				form.Controls.Add(list);
				editor.ShowWinFormsDialog(form);
			}
		}
	}
}
