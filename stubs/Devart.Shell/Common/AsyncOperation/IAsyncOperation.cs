// Stand-in for the shell framework's asynchronous operation contract (Devart.Shell.Common.AsyncOperation).
namespace Devart.Shell.Common.AsyncOperation
{
    public partial interface IAsyncOperation
    {
        bool CancelRequested { get; }
    }
}
