// Stand-in for the shell framework's XAML image loader: a blank image of the asked size, or of
// the size the XAML's root names (no XAML renderer runs here).
using System.Drawing;

namespace Devart.Shell.Common
{
    public static partial class XamlImage
    {
        public static Image Load(string xaml, int width, int height, double targetWidth, double targetHeight)
        {
            return new Bitmap(System.Math.Max(1, (int)targetWidth), System.Math.Max(1, (int)targetHeight));
        }

        public static Image Load(string xaml, int width, int height, bool snapToPixels) => Load(xaml, width, height, width, height);

        public static Image Load(string xaml, bool snapToPixels)
        {
            var root = System.Xml.Linq.XElement.Parse(xaml);
            return Load(xaml, 0, 0, (double?)root.Attribute("Width") ?? 1, (double?)root.Attribute("Height") ?? 1);
        }
    }
}
