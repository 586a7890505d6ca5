/*
 * Command whose CanExecute returns true for any argument and whose Execute does nothing unless a
 * subclass overrides it.
 */
using System.Windows.Input;

namespace Shell.Commands {
    class AlwaysEnabledCommand : ICommand {
        #region ICommand Members

        public bool CanExecute(object c) {
            return true;
        }

        public event System.EventHandler CanExecuteChanged;

        public virtual void Execute(object c) { }

        private void RaiseCanExecuteChanged() {
            if (CanExecuteChanged != null)
                CanExecuteChanged(this, System.EventArgs.Empty);
        }

        #endregion
    }

}
