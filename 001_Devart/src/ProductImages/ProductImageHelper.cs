/*
 * Builds product images and caches them in static fields. One method draws an icon rendered from
 * XAML onto a copy of a background image. Another renders XAML after filling in an edition text
 * and its color. Each cache is set on its first call, and later calls return that image whatever
 * arguments they pass. GetEditionColor maps an edition name to a visual-style color, and both the
 * XAML colouring and GetProductColor use it.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using Devart.Shell;
using Devart.Shell.Common;

namespace ProductImages
{
    internal class ProductImageHelper
    {
        /// <summary>
        /// Holds the first composite that CreateOverlayImage builds; it is shared by all callers.
        /// </summary>
        private static Image overlayImage;

        private static Image hotImage;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image CreateOverlayImage(Image background, string iconXaml)
        {
            if (overlayImage != null)
            {
                return overlayImage;
            }
            // The background is copied into a new Bitmap, so the caller's image is never drawn on.
            // The copy is fixed at 96 DPI before a Graphics is created from it, so the drawing
            // below does not depend on the background's stored resolution.
            overlayImage = new Bitmap(background);
            ((Bitmap)overlayImage).SetResolution(96f, 96f);
            Graphics graphics = Graphics.FromImage(overlayImage);
            // Renders the icon at 64 by 74 and draws it at x 5, y 24 on the copy.
            graphics.DrawImage(XamlImage.Load(iconXaml, 64, 74, false), 5, 24);
            graphics.Dispose();
            return overlayImage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image LoadHotImage(IProductInfo productInfo, string xaml)
        {
            if (hotImage != null)
            {
                return hotImage;
            }
            // The XAML is rewritten only if it contains the lookup token. The upper-cased edition
            // replaces that token, and a second token is replaced with the edition color formatted
            // as A, R, G, B.
            if (xaml.IndexOf(StringResources.StringLookup.HBkdSiutLw(18154), StringComparison.InvariantCulture) >= 0)
            {
                string text = productInfo.GetString(ProductInfoString.Edition).ToUpper();
                StringBuilder stringBuilder = new StringBuilder(xaml);
                stringBuilder.Replace(StringResources.StringLookup.HBkdSiutLw(18154), text);
                // Upper-casing does not affect the color that is chosen, because GetEditionColor
                // compares names without regard to case.
                Color color = GetEditionColor(text);
                stringBuilder.Replace(StringResources.StringLookup.HBkdSiutLw(18168), string.Format(StringResources.StringLookup.HBkdSiutLw(18178), color.A, color.R, color.G, color.B));
                xaml = stringBuilder.ToString();
            }
            // The image is cached whether or not the tokens were present.
            hotImage = XamlImage.Load(xaml, true);
            return hotImage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color GetProductColor(IProductInfo productInfo)
        {
            return GetEditionColor(productInfo.GetString(ProductInfoString.Edition));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color GetEditionColor(string edition)
        {
            // A null or empty edition gets the same color as the second named edition. Names are
            // checked in order, and any unknown edition falls through to the heading color.
            if (string.IsNullOrEmpty(edition))
            {
                return ServiceManager.VisualStyle.GetColor(SkinColors.ColorEmphasisDonor);
            }
            if (edition.Equals(StringResources.StringLookup.HBkdSiutLw(18232), StringComparison.InvariantCultureIgnoreCase))
            {
                return ServiceManager.VisualStyle.GetColor(SkinColors.ColorEmphasisReceiver);
            }
            if (edition.Equals(StringResources.StringLookup.HBkdSiutLw(18242), StringComparison.InvariantCultureIgnoreCase))
            {
                return ServiceManager.VisualStyle.GetColor(SkinColors.ColorEmphasisDonor);
            }
            if (edition.Equals(StringResources.StringLookup.HBkdSiutLw(18252), StringComparison.InvariantCultureIgnoreCase))
            {
                return ServiceManager.VisualStyle.GetColor(SkinColors.ColorLink);
            }
            return ServiceManager.VisualStyle.GetColor(SkinColors.ColorBlueHeading);
        }
    }
}
