// Stand-in for the shell framework's asynchronous operation (Devart.Shell.Common.AsyncOperation):
// Start runs OnStart, then DoWork (on a worker thread when asynchronous), then OnDone.
using System;
using System.ComponentModel;
using System.Threading;

namespace Devart.Shell.Common.AsyncOperation
{
    public abstract partial class AsyncOperation
    {
        protected string name;
        readonly bool async;
        readonly ManualResetEvent done = new ManualResetEvent(false);
        volatile bool cancelRequested;

        protected AsyncOperation(object owner, bool async)
        {
            this.async = async;
        }

        public bool CancelRequested => cancelRequested;

        public void Cancel() => cancelRequested = true;

        public void Start()
        {
            var e = new CancelEventArgs();
            OnStart(e);
            if (e.Cancel)
            {
                done.Set();
                return;
            }
            if (async)
                ThreadPool.QueueUserWorkItem(_ => Run(), null);
            else
                Run();
        }

        /// <summary>Blocks until the operation has finished (OnDone has run).</summary>
        public bool Wait(int millisecondsTimeout = Timeout.Infinite) => done.WaitOne(millisecondsTimeout);

        void Run()
        {
            Exception error = null;
            try
            {
                DoWork();
            }
            catch (Exception ex)
            {
                error = ex;
            }
            try
            {
                OnDone(new AsyncOperationEventArgs(error, cancelRequested));
            }
            catch (Exception ex)
            {
                Tracer.WriteException(ex);
            }
            finally
            {
                done.Set();
            }
        }

        protected virtual void OnStart(CancelEventArgs e) { }

        protected virtual void OnDone(AsyncOperationEventArgs e)
        {
            if (e.Error != null)
                Tracer.WriteException(e.Error);
        }

        protected abstract void DoWork();
    }
}
