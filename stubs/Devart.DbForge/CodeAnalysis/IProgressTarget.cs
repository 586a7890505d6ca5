// Stand-in for the shared database layer's progress target contract.
using System.Threading;

namespace Devart.DbForge.CodeAnalysis
{
    public partial interface IProgressTarget
    {
        CancellationToken CancellationToken { get; }
        void StartProgress(string message);
        void SetProgress(long value);
        void SetMessage(string message);
        void FinishProgress();
    }
}
