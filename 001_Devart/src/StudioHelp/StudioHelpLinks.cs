namespace StudioHelp {
    using System;
    using System.Globalization;
    
    using Devart.Shell;
    
    using Devart.DbForge;
    
    using Res = Devart.DbForge.SR;

	/// <summary>
	/// Provides the web links and product information of the studio.
	/// </summary>
	internal sealed class StudioHelpLinks : ProductInfoBase {
		/// <summary>
		/// Initializes a new instance of the StudioHelpLinks class.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public StudioHelpLinks() {
			// Every product link except the forum, blog and feedback-site links is built from this
			// key, so changing it moves all of them. The licensing product code repeats the same
			// literal separately.
			const string productKey = "dbforge/mysql/studio";
			const string devartHtmlUri = "www.studio-vendor.example/";
			const string devartHttpUri = "http://studio-vendor.example/"; 
			
			#region Design-time Info

			//
			// Product information.
			//
			
			// Setup GUIDs.
			SetupGuids(new Guid("{C5ECAE20-F1ED-4dc2-B803-2F857BD99571}"), new Guid("{9FB87894-FC45-4D77-A03A-E0D479A63014}"), "630");
      
			// Product Web Site.
			SetProductWebSite(devartHtmlUri + UriSpacer(true) + productKey);
      
			// Provider Store
			SetProviderStore(devartHtmlUri + productKey + "/ordering.html");

			// Product Forum
			SetProductForum("http://forums.studio-vendor.example/" + UriSpacer(true) + "viewforum.php?f=23");

			// Feedback.
			string tmpFeedbackUrl = devartHttpUri + UriSpacer(true) + productKey + "/feedback/?pn={0}&pv={1}&s=2";
			// Placeholder {0} takes the product name with only its spaces escaped (for example "A
			// B" becomes "A%20B"), and {1} takes Version. The invariant culture keeps the user's
			// locale out of the URL.
			SetFeedbackUri(string.Format(CultureInfo.InvariantCulture, 
				tmpFeedbackUrl,
				GetProductName().Replace(" ", "%20"), Version));

			// Assembly Version.
			string assemblyVersionPostfix = "Devart.StudioMySql";
			// The postfix is the base name, then the edition postfix for BuildType, then
			// "Express", with no separators between them.
			assemblyVersionPostfix += EditionPostfix(BuildType, false);
			assemblyVersionPostfix += "Express";
			SetProductAssemblyVersionPostfix(assemblyVersionPostfix);

			// Licensing.
			SetProductLicenseUri(devartHtmlUri + UriSpacer(true) + productKey + "/support.html");

			// RSS article list to be shown at the start page.
			SetProductArticlesRss("http://blog.studio-vendor.example/category/dbforge-mysql");
			
			// User voice site  
			this.SetProductVoiceUri("http://feedback.studio-vendor.example/forums/77293-dbforge-studio-for-mysql");

			// Setup Key for collecting license\activation data.
			this.SetLicensingProductCode("dbforge/mysql/studio");

			// product demo
			this.SetProductDemoVideo(null);

			// Product Download.
			SetProductDownload(devartHttpUri + UriSpacer(true) + productKey + "/editions.html");

			// Information for "About Box"
			SetProductAbout(GetString(ProductInfoString.ProductCopyright));
			
			//
			// Aditional product information.
			//
			SetLockedFeaturesRestrictionMessage(string.Format(Res.RestrictedFunctionalityMessage, Res.RestrictedFunctionalityDetails));

			// Product Documentation.
			this.SetProductDocumentation(
				string.Format("{0}{1}/docs/", 
					devartHttpUri, 
					productKey));

			// Template for tutorial videos.
			this.SetVideoTutorial(devartHttpUri + productKey + "?autoplay=y");

			#endregion
		}
	}
}
