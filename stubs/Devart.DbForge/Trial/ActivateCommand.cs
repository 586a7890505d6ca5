// Stand-in for the shared database layer's activate command: it hands the product to the
// activation handler the application registered (Activating), if any.
using System;
using Devart.Shell;

namespace Devart.DbForge.Trial
{
    public class ActivateCommand
    {
        public static event Action<IProductInfo, bool> Activating;

        public void Execute(IProductInfo productInfo, bool silent)
        {
            if (productInfo == null)
                throw new ArgumentNullException(nameof(productInfo));
            Activating?.Invoke(productInfo, silent);
        }
    }
}
