// Stand-in for the shared database layer's SQL document: its text editor.
using Devart.Shell;

namespace Devart.DbForge
{
    public partial interface ISqlDocument : IDocument
    {
        ITextEditor TextEditor { get; }
    }
}
