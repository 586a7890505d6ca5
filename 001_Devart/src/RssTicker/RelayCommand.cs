using System;
using System.Windows.Input;

namespace RssTicker
{
	// The command the RSS ticker's next and previous buttons bind to: it runs the given action.
	internal class RelayCommand : ICommand
	{
		readonly Action execute;

		public RelayCommand(Action execute)
		{
			this.execute = execute;
		}

		public event EventHandler CanExecuteChanged { add { } remove { } }

		public bool CanExecute(object parameter) => true;

		public void Execute(object parameter) => execute();
	}
}
