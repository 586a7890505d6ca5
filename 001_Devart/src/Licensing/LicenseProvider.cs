/*
 * Reads the current license from LicenseRegistry and exposes it as a property, and separately
 * resolves a LicenseHandle from that license.
 */
namespace Licensing {
    using IgW61e8dV2fHbuBkoA;
    using AarIC5Mp2UWBoutAlt;
    using IsnjdKZYsi9LBsaUvF;
    
    
    internal static class LicenseInfoProvider {
		
        public static LicenseInfo License {
            get {
                return LicenseRegistry.IFOEp2ewkb();
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public static LicenseHandle ResolveLicenseHandle() {
            // Fetches the license from the registry again here instead of going through the
            // License property.
            return LicenseRegistry.IFOEp2ewkb().llF0sMk7Qa();
        }
    }
}
