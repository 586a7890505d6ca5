// Stand-in for the shell framework's UI-thread invoker (ServiceManager.SyncInvoke).
using System.ComponentModel;

namespace Devart.Shell
{
    public partial interface ISynchronizeInvokeEx : ISynchronizeInvoke
    {
    }
}
