// Stand-in for the shell framework's text editor, as the code analysis part uses it.
using System.Windows.Forms;

namespace Devart.Shell
{
    public partial interface ITextEditor
    {
        string Text { get; set; }
        DialogResult ShowWinFormsDialog(Form form);
    }
}
