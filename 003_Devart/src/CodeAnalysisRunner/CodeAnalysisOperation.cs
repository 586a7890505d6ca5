/*
 * Runs code analysis of one SQL token source as an asynchronous operation. OnStart ties the
 * progress target's token to Cancel, calls BeforeAnalysis and opens progress. DoWork then takes
 * the enabled rules of the active profile, parses the tokens into a tree, builds an analyzer per
 * rule and walks the tree with them. OnDone closes progress and calls AfterAnalysis. Parsing fills
 * the lower half of the progress range and the walk fills the upper half.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Antlr4.Runtime.Tree;
using Devart.DbForge;
using Devart.DbForge.CodeAnalysis;
using Devart.DbForge.LanguageService;
using Devart.DbForge.Parser;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.AsyncOperation;
using Devart.Shell.Common.OptionGroup;
using Devart.Shell.Common.OptionGroup.Profiles;
using Sr = Devart.DbForge.CodeAnalysisSR;


namespace CodeAnalysisRunner
{
	internal class CodeAnalysisOperation : AsyncOperation
	{		
		private IIocContainer _container;
		private ISqlTokenSource _tokenSource;
		private ICodeAnalysisContext _analysisContext;
		private IProgressTarget _progressTarget;

		public CodeAnalysisOperation(
			IIocContainer container,
			ISqlTokenSource tokenSource,
			ICodeAnalysisContext analysisContext,
			IProgressTarget progressTarget)
			: base(null, true)
		{
			this.name = "CodeAnalysisOperation";
			_container = container;
			_tokenSource = tokenSource;
			_analysisContext = analysisContext;
			_progressTarget = progressTarget;
		}

		/// <summary>
		/// With no progress target this yields CancellationToken.None, which never fires, so the
		/// registration in OnStart and the walker's token then have no effect.
		/// </summary>
		private CancellationToken CancellationToken
		{
			get
			{
				return _progressTarget == null ? CancellationToken.None : _progressTarget.CancellationToken;
			}
		}

		protected override void OnStart(System.ComponentModel.CancelEventArgs e)
		{
			base.OnStart(e);

			// Cancel the operation when the token is cancelled
			this.CancellationToken.Register(this.Cancel);

			// BeforeAnalysis here and AfterAnalysis in OnDone bracket the work done in DoWork.
			_analysisContext.BeforeAnalysis();

			if (_progressTarget != null)
				_progressTarget.StartProgress(Sr.AnalyzeTextMessage);
		}

		protected override void OnDone(AsyncOperationEventArgs e)
		{
			if (_progressTarget != null)
				_progressTarget.FinishProgress();

			_analysisContext.AfterAnalysis();

			base.OnDone(e);
		}

		protected override void DoWork()
		{
			// Получить активный профиль
			var profile = (CodeAnalysisProfile)(((ProfileOptionGroup)ServiceManager.Options.GetOptionGroup("CodeAnalysisProfiles")).ActiveProfile);
			var rules = profile.GetRules(delegate (CodeAnalysisRule rule, OptionInfo info) { return rule.Enabled; });
			
			// Cancellation is checked only between phases; during the walk the walker gets the
			// token itself, while parsing receives none.
			if (this.CancelRequested)
				return;

			// Построить дерево - это долго
			var parseTree = Parse(_tokenSource, _container, _analysisContext, _progressTarget);

			if (this.CancelRequested)
				return;

			// Создать анализаторы по правилам
			var analyzers = CreateAnalyzers(rules, _analysisContext);

			var visitor = _container.Resolve<ISyntaxTreeWalker>(parseTree, this.CancellationToken);
			// Walker progress maps to the upper half: a reported 60 gives 50 + 60 / 2 = 80, just
			// as Parse maps 60 to 30.
			EventHandler<ProgressEventArgs> progressHndl = ((sender, e) =>
				{
					SetProgressSafe(_progressTarget, 50 + e.Progress / 2);
				});

			visitor.Progress += progressHndl;
			try
			{
				visitor.Walk(analyzers);
			}
			finally
			{
				// Unsubscribing in finally removes the handler from the walker even when Walk
				// throws.
				visitor.Progress -= progressHndl;
			}
		}

		/// <summary>
		/// Rules whose analyzer cannot be created are skipped, so the list may be shorter than
		/// rules; each kept analyzer is initialized with its rule and the shared context before the
		/// walk.
		/// </summary>
		private IList<ICodeAnalyzer> CreateAnalyzers(List<CodeAnalysisRule> rules, ICodeAnalysisContext context)
		{
			var analyzers = new List<ICodeAnalyzer>(rules.Count);			
			for (var i = 0; i < rules.Count; ++i)
			{
				var rule = rules[i];
				var analyzer = AnalyzerFactory(rule);
				if (analyzer != null)
				{
					analyzer.Initialize(rule, context);
					analyzers.Add(analyzer);
				}
			}
			return analyzers;
		}

		private ICodeAnalyzer AnalyzerFactory(CodeAnalysisRule rule)
		{
			ICodeAnalyzer analyzer = null;
			// A rule yields no analyzer when it has no AnalyzerType, when the type has no public
			// parameterless constructor, or when the created object does not implement
			// ICodeAnalyzer.
			if (rule.AnalyzerType != null)
			{
			    var constructor = rule.AnalyzerType.GetConstructor(new Type[0]);
                if (constructor != null)
				    analyzer = constructor.Invoke(new object[0]) as ICodeAnalyzer;
			}
			return analyzer;
		}

		private static IParseTree Parse(ISqlTokenSource tokenSource, IIocContainer container, 
			ICodeAnalysisContext analysisContext, IProgressTarget progressTarget)
		{
			// Синтаксический разбор
			var treeBuilder = container.Resolve<ISyntaxTreeBuilder>();
			treeBuilder.Progress += delegate(object sender, ProgressEventArgs e)
			{
				SetProgressSafe(progressTarget, e.Progress / 2);
			};
			return treeBuilder.BuildTree(tokenSource);
		}

		private static void SetProgressSafe(IProgressTarget target, long value)
		{
			if (target != null)
				target.SetProgress(value);
		}
	}
}
