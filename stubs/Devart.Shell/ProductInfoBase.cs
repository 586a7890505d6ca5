// Stand-in for the shell framework's product information base: product strings come from the
// settings of the product's assembly (its .config appSettings, by ProductInfoString name or by
// the asked name).
using System.Configuration;
using System.Drawing;

namespace Devart.Shell
{
    public enum ProductImage
    {
        Splash,
        SplashLogo,
        Eula,
        About,
        AboutLogo,
        ApplicationIco,
    }

    public partial interface ILicenseInfo
    {
        bool Licensed { get; }
        string Owner { get; }
    }

    public abstract partial class ProductInfoBase : IProductInfo
    {
        Icon icon;

        public virtual string GetString(ProductInfoString id) => GetString(id.ToString());

        public virtual string GetString(string name) => texts.TryGetValue(name, out string text) ? text : ReadSetting(name);

        string ReadSetting(string name)
        {
            var settings = ConfigurationManager.OpenExeConfiguration(GetType().Assembly.Location).AppSettings.Settings;
            return settings[name]?.Value;
        }

        public virtual System.Version Version => GetType().Assembly.GetName().Version;

        public virtual Image GetImage(ProductImage image) => null;

        public virtual Image GetImage(ProductImage image, double width, double height) => GetImage(image);

        public Icon Icon => icon ?? (icon = LoadIcon());

        protected virtual Icon LoadIcon() => null;
    }
}
