// Stand-in for the shell framework's XAML image loader: a blank image of the asked size
// (no XAML renderer runs here).
using System.Drawing;

namespace Devart.Shell.Common
{
    public static partial class XamlImage
    {
        public static Image Load(string xaml, int width, int height, double targetWidth, double targetHeight)
        {
            return new Bitmap(System.Math.Max(1, (int)targetWidth), System.Math.Max(1, (int)targetHeight));
        }
    }
}
