/*
 * Base module for a provider's code analysis. On attach it registers help keywords for the options
 * dialogs and for the rules. It also declares the AnalyzeCode command in the Edit group and passes
 * its handling to a CommandTargetHelper.
 */
using System;
using CodeAnalysisHelp;
using Devart.Shell;
using Devart.Shell.Common;
using Sr = Devart.DbForge.CodeAnalysisSR;


namespace Devart.DbForge.CodeAnalysis
{
	public abstract class CodeAnalysisModule : IModule, ICommandTarget
	{
		public CodeAnalysisModule(Guid providerId)
		{
			provider = providerId;
		}

		/// <summary>
		/// Resolved from ServiceManager by the provider GUID on first use and cached afterwards.
		/// </summary>
		protected IIocContainer Container
		{
			get
			{
				if (container == null)
					container = ServiceManager.GetContainer(provider);

				return container;
			}
		}

		public void Attach()
		{
			// The keyword map is set up before Register; both return at once unless the shell
			// reports the Vs2010 IDE type.
			CodeAnalysisRegistration.SetupKeywordMap();
			CodeAnalysisRegistration.Register(Container);
		}

		public void Detach()
		{
		}

		public void Setup()
		{
		}

		public void InitializeCommands()
		{
			var cmdSvc = ServiceManager.Commands;
			var commandGroup = "CodeAnalysis";
			cmdSvc.RegisterCommandGroup(commandGroup, this.GetType().GUID);
			cmdSvc.AddCommand("AnalyzeCode", commandGroup, "Edit", Sr.AnalyzeCmdText, Sr.AnalyzeCmdToolTip, 815,
				CommandBehaviour.SkipSinks | CommandBehaviour.NotifyOnInvoke);
		}

		/// <summary>
		/// Invoke and update go to handlers added through RegisterCommandHandlers.
		/// </summary>
		public CommandStatus InvokeCommand(ICommand command, object instance)
		{
			return commandTargetHelper.InvokeCommand(command, instance);
		}

		public void RegisterCommandHandlers(string commandName, string commandGroup, CommandHandler invoke, CommandHandler update)
		{
			commandTargetHelper.RegisterCommandHandlers(commandName, commandGroup, invoke, update);
		}

		public string ShortcutContext
		{
			get { return string.Empty; }
		}

		public CommandStatus UpdateCommand(ICommand command, object instance)
		{
			return commandTargetHelper.UpdateCommand(command, instance);
		}

		private Guid provider;
		private IIocContainer container;

		private CommandTargetHelper commandTargetHelper = new CommandTargetHelper();
	}
}
