// Stand-in for the shell framework's product information base: the links and texts a product
// info class sets are kept by name and read back by GetString (before the settings); the build
// type comes from the BuildType setting (Release when unset).
using System;
using System.Collections.Generic;

namespace Devart.Shell
{
    public enum BuildType
    {
        Release,
        Beta,
    }

    public abstract partial class ProductInfoBase
    {
        readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        protected void Set(string name, string value) => texts[name] = value;

        public BuildType BuildType => (BuildType)Enum.Parse(typeof(BuildType), ReadSetting("BuildType") ?? "Release");

        /// <summary>The address part between the site and the product path: none, the site has one language.</summary>
        protected string UriSpacer(bool web) => string.Empty;

        /// <summary>The assembly name postfix of a build type: none for a release.</summary>
        protected string EditionPostfix(BuildType buildType, bool separated) =>
            buildType == BuildType.Release ? string.Empty : (separated ? "." : string.Empty) + buildType;

        protected string GetProductName() => GetString(ProductInfoString.Name);

        protected void SetupGuids(Guid setupGuid, Guid upgradeGuid, string productId)
        {
            Set("SetupGuid", setupGuid.ToString());
            Set("UpgradeGuid", upgradeGuid.ToString());
            Set("ProductId", productId);
        }

        protected void SetProductWebSite(string uri) => Set("ProductWebSite", uri);
        protected void SetProviderStore(string uri) => Set(nameof(ProductInfoString.BuyNowUri), uri);
        protected void SetProductForum(string uri) => Set(nameof(ProductInfoString.ForumUri), uri);
        protected void SetFeedbackUri(string uri) => Set(nameof(ProductInfoString.FeedbackUri), uri);
        protected void SetProductAssemblyVersionPostfix(string postfix) => Set("ProductAssemblyVersionPostfix", postfix);
        protected void SetProductLicenseUri(string uri) => Set(nameof(ProductInfoString.SupportUri), uri);
        protected void SetProductArticlesRss(string uri) => Set("ProductArticlesRss", uri);
        protected void SetProductVoiceUri(string uri) => Set("ProductVoiceUri", uri);
        protected void SetLicensingProductCode(string code) => Set("LicensingProductCode", code);
        protected void SetProductDemoVideo(string uri) => Set("ProductDemoVideo", uri);
        protected void SetProductDownload(string uri) => Set("ProductDownload", uri);
        protected void SetProductAbout(string text) => Set("ProductAbout", text);
        protected void SetLockedFeaturesRestrictionMessage(string text) => Set("LockedFeaturesRestrictionMessage", text);
        protected void SetProductDocumentation(string uri) => Set("ProductDocumentation", uri);
        protected void SetVideoTutorial(string uri) => Set("VideoTutorial", uri);
    }
}
