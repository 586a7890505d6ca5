using System.Drawing;
using Devart.Shell;
using Xunit;

namespace Tests.Studio
{
    public class ProductInfoTests
    {
        /// <summary>
        /// The help links build the product's addresses from one product key; the feedback
        /// address carries the product name (spaces escaped) and version; the assembly postfix of
        /// a release build has no edition part.
        /// </summary>
        [Fact]
        public void HelpLinksBuildTheProductAddresses()
        {
            var links = new StudioHelp.StudioHelpLinks();

            Assert.Equal("http://studio-vendor.example/dbforge/mysql/studio/feedback/?pn=Studio%20for%20MySQL&pv=" + links.Version + "&s=2",
                links.GetString(ProductInfoString.FeedbackUri));
            Assert.Equal("www.studio-vendor.example/dbforge/mysql/studio/ordering.html", links.GetString(ProductInfoString.BuyNowUri));
            Assert.Equal("http://studio-vendor.example/dbforge/mysql/studio/docs/", links.GetString("ProductDocumentation"));
            Assert.Equal("Devart.StudioMySqlExpress", links.GetString("ProductAssemblyVersionPostfix"));
        }

        /// <summary>
        /// The about image is a 96 dpi copy of the background with the icon drawn on it, made
        /// once: later calls give the same image.
        /// </summary>
        [Fact]
        public void OverlayImageIsMadeOnceFromTheBackground()
        {
            var background = new Bitmap(480, 320);
            background.SetResolution(120f, 120f);
            string icon = "<Canvas xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" Width=\"48\" Height=\"48\"/>";

            Image image = ProductImages.ProductImageHelper.CreateOverlayImage(background, icon);

            Assert.NotSame(background, image);
            Assert.Equal(new Size(480, 320), image.Size);
            Assert.Equal(96f, image.HorizontalResolution);
            Assert.Same(image, ProductImages.ProductImageHelper.CreateOverlayImage(new Bitmap(10, 10), icon));
        }
    }
}
