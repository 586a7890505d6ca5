using Devart.Shell;

namespace kwtls7RKmcnoUT7BWE
{
	/// <summary>
	/// The product information base under its other version's names: each member is the shell's
	/// ProductInfoBase member that StudioHelpLinks calls at the same place with the same kind of
	/// value; the two with no such counterpart keep their value under their own name.
	/// </summary>
	internal abstract class ProductInfoBase : Devart.Shell.ProductInfoBase
	{
		protected void HGuABKXQI(string value) => Set(nameof(HGuABKXQI), value);
		protected void k2kPARivT(string uri) => SetProductWebSite(uri);
		protected void yu0gDi5vY(string uri) => SetProviderStore(uri);
		protected void mSNRrhd0L(string uri) => SetProductForum(uri);
		protected string BitkTmI1a(bool web) => UriSpacer(web);
		protected void zameDmEYT(string uri) => SetFeedbackUri(uri);
		protected string UIEQRtO1q() => GetProductName();
		protected string Tvax3Wi50(BuildType buildType, bool separated) => EditionPostfix(buildType, separated);
		protected void XieogBF4H(string postfix) => SetProductAssemblyVersionPostfix(postfix);
		protected void AcJwhFiJn(string uri) => SetProductLicenseUri(uri);
		protected void DZlCUO0tP(string uri) => SetProductArticlesRss(uri);
		protected void XjyUCFLUp(string uri) => SetProductVoiceUri(uri);
		protected void OmkfD5Ieg(string code) => SetLicensingProductCode(code);
		protected void d8xTCnevc(string uri) => SetProductDemoVideo(uri);
		protected void gaPWccwKo(string uri) => SetProductDownload(uri);
		protected void PeahNmnAw(string text) => SetProductAbout(text);
		protected void PC8FyWECH(string text) => SetLockedFeaturesRestrictionMessage(text);
		protected void schNVGYTL(string value) => Set(nameof(schNVGYTL), value);
		protected void nYilbYlcL(string uri) => SetProductDocumentation(uri);
		protected void xQquNLD9l(string uri) => SetVideoTutorial(uri);
	}
}
