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
    }
}
