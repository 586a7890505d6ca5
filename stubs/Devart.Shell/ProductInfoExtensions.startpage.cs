// Stand-in for the shell framework's link opening on IProductInfo: the address opens in the
// system's browser; the source names the caller (kept for the product's link statistics).
using System.Diagnostics;

namespace Devart.Shell
{
    public static class ProductInfoLinks
    {
        public static void OpenLinkNewWindow(this IProductInfo productInfo, string uri, string source)
        {
            Process.Start(new ProcessStartInfo(uri) { UseShellExecute = true });
        }
    }
}
