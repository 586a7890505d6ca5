// Stand-in for the shell framework's tool window base: a plain WinForms user control the shell docks.
using System.Windows.Forms;

namespace Devart.Shell
{
    public partial class ToolWindowControl : UserControl
    {
    }
}
