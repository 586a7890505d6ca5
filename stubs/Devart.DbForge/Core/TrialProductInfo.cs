// Stand-in for the shared database layer's trial product information and its presentation
// images; the licence state comes from the product's licence info.
using System.Drawing;
using Devart.Shell;

namespace Devart.DbForge.Core
{
    public abstract class TrialProductInfo : ProductInfoBase, ILicenseInfo
    {
        ILicenseInfo licenseInfo;

        ILicenseInfo LicenseInfo => licenseInfo ?? (licenseInfo = CreateLicenseInfo());

        public bool Licensed => LicenseInfo?.Licensed ?? false;

        public string Owner => LicenseInfo?.Owner;

        public virtual DevExpress.Utils.Svg.SvgImage GetLogo() => null;

        protected virtual ILicenseInfo CreateLicenseInfo() => null;
    }

    public static class ProductPresentation
    {
        public static Image GetLogoFull(IProductInfo productInfo, Image logo, double width, double height)
        {
            return new Bitmap(logo, System.Math.Max(1, (int)width), System.Math.Max(1, (int)height));
        }

        public static Image GetAboutImage(Image about, string logo)
        {
            return new Bitmap(about);
        }
    }
}
