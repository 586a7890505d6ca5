// Stand-in for the shell framework's asynchronous operation result (Devart.Shell.Common.AsyncOperation).
using System;

namespace Devart.Shell.Common.AsyncOperation
{
    public partial class AsyncOperationEventArgs : EventArgs
    {
        public AsyncOperationEventArgs(Exception error, bool cancelled)
        {
            Error = error;
            Cancelled = cancelled;
        }

        public Exception Error { get; }
        public bool Cancelled { get; }
    }
}
