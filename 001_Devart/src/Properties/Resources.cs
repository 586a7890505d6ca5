using System.Drawing;
using DevExpress.Utils.Svg;

namespace MySqlStudio.Properties
{
    /// <summary>
    /// The product's images. The artwork is not shipped: each image is a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static SvgImage SvgLogo => new SvgImage("<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"48\" height=\"48\"/>");

        internal static Image LogoFull => new Bitmap(480, 120);

        internal static string Logo => "<Canvas xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" Width=\"48\" Height=\"48\"/>";

        internal static Image About => new Bitmap(480, 320);

        internal static Icon Studio => SystemIcons.Application;
    }
}
