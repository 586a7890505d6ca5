// Stand-in for the licensing web service's contract.
using System.ServiceModel;

namespace Devart.LicensingService
{
    [ServiceContract]
    public interface DevartLicensing
    {
        [OperationContract]
        ProductLicenseResult GetProductLicenseByRequest(ActivationRequest request);

        [OperationContract]
        void DeactivateProductLicense(DeactivationRequest request);

        [OperationContract]
        LisenseStatus GetProductLicenseStatus(LicenseStatusRequest request);
    }
}
