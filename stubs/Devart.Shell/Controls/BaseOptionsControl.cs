// Stand-in for the shell framework's options page base: a page loads the options into its
// controls, then applies or discards the changes; its help keyword names the help topic.
using System.Windows.Forms;

namespace Devart.Shell.Controls
{
    public partial class BaseOptionsControl : UserControl
    {
        public virtual string HelpKeyword => null;

        public virtual void LoadToControls()
        {
        }

        public virtual void ApplyChanges()
        {
        }

        public virtual void DiscardChanges()
        {
        }
    }
}
