using System.Drawing;
using MySqlStudio.Properties;

namespace ProductInformation
{
	/// <summary>
	/// The product's images: the placeholders of Resources.
	/// </summary>
	internal static class ProductResources
	{
		internal static string SplashLogo() => Resources.Logo;

		internal static string ApplicationIcon() => Resources.Logo;

		internal static Image AboutImage() => Resources.About;

		internal static Icon Studio => Resources.Studio;
	}
}
