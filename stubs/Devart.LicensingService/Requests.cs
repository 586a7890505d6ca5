// Stand-in for the licensing web service's data contracts.
using System;
using System.Runtime.Serialization;

namespace Devart.LicensingService
{
    [DataContract]
    public class ActivationRequest
    {
        [DataMember] public string ActivationKey { get; set; }
        [DataMember] public string Edition { get; set; }
        [DataMember] public string HardwareId { get; set; }
        [DataMember] public string Product { get; set; }
        [DataMember] public Version Version { get; set; }
        [DataMember] public bool UseMacHID { get; set; }
    }

    [DataContract]
    public class DeactivationRequest
    {
        [DataMember] public string LicenseNumber { get; set; }
        [DataMember] public string HardwareId { get; set; }
    }

    [DataContract]
    public class LicenseStatusRequest
    {
        [DataMember] public string LicenseNumber { get; set; }
        [DataMember] public string HardwareId { get; set; }
        [DataMember] public string Product { get; set; }
        [DataMember] public string Edition { get; set; }
    }

    [DataContract]
    public class ProductLicenseResult
    {
        [DataMember] public byte[] LicenseData { get; set; }
    }

    [DataContract]
    public enum LisenseStatus
    {
        [EnumMember] Valid,
        [EnumMember] Invalid,
        [EnumMember] Expired,
        [EnumMember] Deactivated
    }
}
