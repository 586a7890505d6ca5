using System;
using System.IO;
using Devart.Shell;

namespace k2Zt4JpkGQdeuURlgvE
{
	// Where a product's licence file lives, and the message shown for a failed call.
	internal static class LicenseUtils
	{
		internal static string IwQ9p7nPq7(IProductInfo productInfo)
		{
			return productInfo.GetString(ProductInfoString.Name) + ".lic";
		}

		internal static string Gyx9BIOV2O(IProductInfo productInfo)
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
				productInfo.GetString(ProductInfoString.CompanyFolder), productInfo.GetString(ProductInfoString.ProductFolder));
		}

		internal static string dfN9aiF5vu(string message)
		{
			return message.Trim();
		}
	}
}
