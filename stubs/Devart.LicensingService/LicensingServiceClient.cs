// Stand-in for the licensing web service's generated client.
using System.ServiceModel;
using System.ServiceModel.Description;

namespace Devart.LicensingService
{
    public class LicensingServiceClient : ClientBase<DevartLicensing>, DevartLicensing
    {
        public LicensingServiceClient(ServiceEndpoint endpoint) : base(endpoint)
        {
        }

        public ProductLicenseResult GetProductLicenseByRequest(ActivationRequest request) => Channel.GetProductLicenseByRequest(request);

        public void DeactivateProductLicense(DeactivationRequest request) => Channel.DeactivateProductLicense(request);

        public LisenseStatus GetProductLicenseStatus(LicenseStatusRequest request) => Channel.GetProductLicenseStatus(request);
    }
}
