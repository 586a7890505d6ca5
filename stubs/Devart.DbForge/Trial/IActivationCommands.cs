// Stand-in for the shared database layer's trial contract: the product's activation commands.
using Devart.Shell;

namespace Devart.DbForge.Core.Trial
{
    public interface IActivationCommands
    {
        void Activate(IProductInfo productInfo);
        void Deactivate(IProductInfo productInfo);
    }
}
