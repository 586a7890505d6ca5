// Stand-in for the licensing web service itself: it refuses every request.
using System.ServiceModel;

namespace Devart.LicensingService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class RefusingLicensingService : DevartLicensing
    {
        public ProductLicenseResult GetProductLicenseByRequest(ActivationRequest request) => throw Refusal();

        public void DeactivateProductLicense(DeactivationRequest request) => throw Refusal();

        public LisenseStatus GetProductLicenseStatus(LicenseStatusRequest request) => throw Refusal();

        static FaultException Refusal() => new FaultException("The licensing service refuses the request.");
    }
}
