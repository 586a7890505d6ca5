// Stand-in for the shell framework's document.
namespace Devart.Shell
{
    public partial interface IDocument
    {
    }
}
