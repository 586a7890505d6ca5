// Stand-in for the shared database layer's trial activation contract.
using Devart.Shell;

namespace Devart.DbForge.Core.Trial
{
    public interface IActivationCommands
    {
        void Activate(IProductInfo productInfo);

        void Deactivate(IProductInfo productInfo);
    }
}
