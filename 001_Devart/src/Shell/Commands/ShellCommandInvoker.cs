/*
 * Runs a shell command found by name and group, looked up again at each execution. When the lookup
 * returns null, it invokes the shared UnsupportedFeature command instead.
 */
using Devart.Shell;
using CommandBase = Shell.Commands.AlwaysEnabledCommand;

namespace Shell.Commands
{
	internal class ShellCommandInvoker : CommandBase
	{
		private static ICommand _unsupportedFeatureCommand;
		private string _commandName;
		private string _commandGroup;

		private static ICommand UnsupportedFeatureCommand
		{
			get
			{
				// The result is cached for all instances. A null result is not cached, so the
				// lookup repeats on later calls.
				return _unsupportedFeatureCommand ?? (_unsupportedFeatureCommand = ServiceManager.Commands.FindCommand("UnsupportedFeature", "Standard"));
			}
		}

		public ShellCommandInvoker(string commandGroup, string commandName)
		{
			_commandName = commandName;
			_commandGroup = commandGroup;
		}

		public override void Execute(object parameter)
		{
			ICommand command = ServiceManager.Commands.FindCommand(_commandName, _commandGroup);
			if (command != null)
			{
				((ICommandTarget)ServiceManager.Commands).InvokeCommand(command, null);
				return;
			}
			((ICommandTarget)ServiceManager.Commands).InvokeCommand(UnsupportedFeatureCommand, null);
		}
	}
}
