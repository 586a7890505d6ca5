// Stand-in for the shared database layer's deactivate command: it hands the product to the
// deactivation handler the application registered (Deactivating), if any.
using System;
using Devart.Shell;

namespace Devart.DbForge.Trial
{
    public class DeactivateCommand
    {
        public static event Action<IProductInfo> Deactivating;

        public void Execute(IProductInfo productInfo)
        {
            if (productInfo == null)
                throw new ArgumentNullException(nameof(productInfo));
            Deactivating?.Invoke(productInfo);
        }
    }
}
