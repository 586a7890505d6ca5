// Stand-in for the shared database layer's licence info of a product. No licence is held by
// the stand-in, so the product is never reported as licensed.
using Devart.Shell;

namespace Devart.DbForge.Trial
{
    public class LicenseInfoAdapter : ILicenseInfo
    {
        public LicenseInfoAdapter(IProductInfo productInfo)
        {
        }

        public bool Licensed => false;

        public string Owner => null;
    }
}
