// Stand-in for the shared database layer's finding severity.
namespace Devart.DbForge.CodeAnalysis
{
    public enum ErrorCategory
    {
        Error,
        Warning,
        Hint,
    }
}
