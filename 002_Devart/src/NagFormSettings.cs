using System.ComponentModel;
using System.Drawing;
using Devart.DbForge.Ad.Model;

namespace NagWindow {
    // What a NagForm shows and how large it is; the form follows later changes.
    internal class NagFormSettings : INotifyPropertyChanged {
        private ContentInfo content;
        private Size windowSize;

        public event PropertyChangedEventHandler PropertyChanged;

        public ContentInfo Content {
            get {
                return content;
            }
            set {
                content = value;
                OnPropertyChanged("Content");
            }
        }

        public Size WindowSize {
            get {
                return windowSize;
            }
            set {
                windowSize = value;
                OnPropertyChanged("WindowSize");
            }
        }

        private void OnPropertyChanged(string name) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
