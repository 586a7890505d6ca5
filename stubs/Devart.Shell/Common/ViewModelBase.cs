// Stand-in for the shell framework's view model base: raises PropertyChanged for bound views.
using System.ComponentModel;

namespace Devart.Shell.Common
{
    public partial class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
