// Stand-in for the shared database layer's progress event data (percent, 0..100).
using System;

namespace Devart.DbForge.CodeAnalysis
{
    public partial class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(int progress)
        {
            Progress = progress;
        }

        public int Progress { get; }
    }
}
