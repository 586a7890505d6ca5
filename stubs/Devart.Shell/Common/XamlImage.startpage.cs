// Stand-in for the shell framework's XAML image loader (WPF): the XAML parsed into an element
// of the asked size.
using System.Windows;
using System.Windows.Markup;

namespace Devart.Shell.Common
{
    public static partial class XamlImage
    {
        public static FrameworkElement LoadFrameworkElement(string xaml, int width, int height)
        {
            if (string.IsNullOrEmpty(xaml))
                return null;
            var element = (FrameworkElement)XamlReader.Parse(xaml);
            element.Width = width;
            element.Height = height;
            return element;
        }
    }
}
