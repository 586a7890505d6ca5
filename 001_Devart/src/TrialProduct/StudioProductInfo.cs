/*
 * Supplies this studio's logo, icon, images and license-info object to the trial product base
 * class, choosing each image by its kind.
 */
using Devart.Shell;
using Devart.DbForge.Core;
using MySqlStudio.Properties;

namespace TrialProduct
{
	internal sealed class StudioProductInfo : TrialProductInfo
	{
        public override DevExpress.Utils.Svg.SvgImage GetLogo() => Resources.SvgLogo;
        public override System.Drawing.Image GetImage(ProductImage image, double width, double height)
		{
			// Splash, Eula and About images are built from project resources, and the About image
			// ignores the requested width and height.
			if (image == ProductImage.Splash)
			{
				return ProductPresentation.GetLogoFull(this, Resources.LogoFull, width, height);
			}
            else if (image == ProductImage.Eula)
            {
                return Devart.Shell.Common.XamlImage.Load(Resources.Logo, 48, 48, width, height);
            }
            else if (image == ProductImage.About)
            {
                return ProductPresentation.GetAboutImage(Resources.About, Resources.Logo);
            }
            // Any other kind falls back to the base overload, which receives no width or height.
            return base.GetImage(image);
		}
		protected override System.Drawing.Icon LoadIcon()
		{
			return Resources.Studio;
		}

        protected override ILicenseInfo CreateLicenseInfo()
        {
            return new Devart.DbForge.Trial.LicenseInfoAdapter(this);
        }
    }
}
