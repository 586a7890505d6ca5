/*
 * Supplies the product's strings and images to the inherited product-info base. The constructor
 * makes a fixed series of inherited calls, each with one value. Most values are lookup strings
 * joined with BitkTmI1a(true) and a shared suffix; one call passes null and two pass formatted
 * text. GetImage handles three image kinds itself: two go through the static helper caches and one
 * is loaded fresh. All other kinds go to the base class.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using Devart.Shell;
using Devart.Shell.Common;

namespace ProductInformation
{
    internal sealed class StudioProductInfo : kwtls7RKmcnoUT7BWE.ProductInfoBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StudioProductInfo()
        {
            // This fragment is reused in several of the values built below.
            string str = StringResources.StringLookup.HBkdSiutLw(22466);
            HGuABKXQI(StringResources.StringLookup.HBkdSiutLw(22510));
            k2kPARivT(StringResources.StringLookup.HBkdSiutLw(22620) + BitkTmI1a(true) + str);
            yu0gDi5vY(StringResources.StringLookup.HBkdSiutLw(22620) + str + StringResources.StringLookup.HBkdSiutLw(22654));
            mSNRrhd0L(StringResources.StringLookup.HBkdSiutLw(22686) + BitkTmI1a(true) + StringResources.StringLookup.HBkdSiutLw(22740));
            string format = StringResources.StringLookup.HBkdSiutLw(22780) + BitkTmI1a(true) + str + StringResources.StringLookup.HBkdSiutLw(22828);
            // The format string gets two values: UIEQRtO1q() after a substring replacement, and
            // Version. Invariant culture keeps the result the same under any user locale.
            zameDmEYT(string.Format(CultureInfo.InvariantCulture, format, UIEQRtO1q().Replace(StringResources.StringLookup.HBkdSiutLw(554), StringResources.StringLookup.HBkdSiutLw(22896)), Version));
            // The value is built as a lookup prefix, then Tvax3Wi50(BuildType, false), then a
            // lookup suffix.
            string str2 = StringResources.StringLookup.HBkdSiutLw(22906) + Tvax3Wi50(BuildType, false);
            str2 += StringResources.StringLookup.HBkdSiutLw(560);
            XieogBF4H(str2);
            AcJwhFiJn(StringResources.StringLookup.HBkdSiutLw(22620) + BitkTmI1a(true) + str + StringResources.StringLookup.HBkdSiutLw(22946));
            DZlCUO0tP(StringResources.StringLookup.HBkdSiutLw(22976));
            XjyUCFLUp(StringResources.StringLookup.HBkdSiutLw(23070));
            OmkfD5Ieg(StringResources.StringLookup.HBkdSiutLw(22466));
            d8xTCnevc(null);
            gaPWccwKo(StringResources.StringLookup.HBkdSiutLw(22780) + BitkTmI1a(true) + str + StringResources.StringLookup.HBkdSiutLw(23204));
            // Passes whatever GetString returns for ApplicationId at this point in the
            // constructor.
            PeahNmnAw(GetString(ProductInfoString.ApplicationId));
            // The restricted-functionality message has its details text formatted into it.
            PC8FyWECH(string.Format(Devart.DbForge.SR.RestrictedFunctionalityMessage, Devart.DbForge.SR.RestrictedFunctionalityDetails));
            schNVGYTL(StringResources.StringLookup.HBkdSiutLw(23236));
            nYilbYlcL(StringResources.StringLookup.HBkdSiutLw(22780) + str + StringResources.StringLookup.HBkdSiutLw(23320));
            xQquNLD9l(StringResources.StringLookup.HBkdSiutLw(23346));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Image GetImage(ProductImage type)
        {
            if (type == ProductImage.SplashLogo)
            {
                // This goes through the helper's static cache, so the first splash image built is
                // reused for the life of the process.
                return ProductImages.ProductImageHelper.LoadHotImage(this, ProductResources.SplashLogo());
            }
            if (type == ProductImage.ApplicationIco)
            {
                // The icon is rendered at 48 by 48 on every call; it is not cached.
                return XamlImage.Load(ProductResources.ApplicationIcon(), 48, 48, true);
            }
            if (type == ProductImage.AboutLogo)
            {
                // The composite is cached on its first build, so later calls return the same
                // image.
                return ProductImages.ProductImageHelper.CreateOverlayImage(ProductResources.AboutImage(), ProductResources.ApplicationIcon());
            }
            return base.GetImage(type);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Icon LoadIcon()
        {
            return ProductResources.Studio;
        }
    }
}
