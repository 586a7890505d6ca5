// Stand-in for the shell framework's documents service: the active document.
namespace Devart.Shell
{
    public partial interface IDocumentsService
    {
        IDocument ActiveDocument { get; }
    }
}
