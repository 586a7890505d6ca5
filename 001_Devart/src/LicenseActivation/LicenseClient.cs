/*
 * Talks to a remote licensing web service over WCF to activate, deactivate and query a product
 * license. Each public operation builds its own service client through CreateClient, sends one
 * request, and disposes the client in a finally block only while it is still Created or Opened.
 * Failures of every kind are turned into LicensingException, logged, and rethrown after cleanup,
 * so callers see one exception type. Activation writes the returned license bytes to a file in a
 * per-product folder, and the async methods run the synchronous ones on the thread pool.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Security;
using System.Threading;
using System.Threading.Tasks;
using AdfrdXpsB3Uch5ooNEb;
using Devart.DbForge.Trial;
using Devart.LicensingService;
using Devart.Shell;
using gVqrEcpubAxlFjMf52j;
using hZdDxKpL66IupR0cfuS;
using k2Zt4JpkGQdeuURlgvE;
using kfx8vjp9HaSrXI3FmKi;

namespace LicenseActivation
{
    class LicenseClient
    {
        public async Task DeactivateAsync(LicensingContext parameters,
            IProductInfo productInfo, string licenseNumber, string hardwareId, CancellationToken cancellationToken)
        {
            // If the token is already cancelled when Task.Run is called, Deactivate never runs and
            // the returned task is cancelled. A later cancellation is seen only by the checks
            // inside Deactivate, which wrap it in LicensingException.
            await Task.Run(() => Deactivate(parameters, productInfo, licenseNumber, hardwareId, cancellationToken), cancellationToken);
        }

        public async Task ActivateAsync(LicensingContext parameters, string licenseNumber, IProductInfo productInfo,
            CancellationToken cancellationToken)
        {
            // The token only prevents the start, as in DeactivateAsync. Once Activate is running,
            // it reports cancellation as a LicensingException.
            await Task.Run(() => Activate(parameters, licenseNumber, productInfo, cancellationToken), cancellationToken);
        }

        /// <summary>
        /// Requests a license for licenseNumber and, on a non-null reply, stores LicenseData in a
        /// file whose folder and name both come from productInfo. Errors are collected into
        /// exception rather than thrown inside the try, so the client is disposed first and the
        /// message is logged once before rethrowing.
        /// </summary>
        public void Activate(LicensingContext parameters, string licenseNumber,
            IProductInfo productInfo, CancellationToken cancellationToken)
        {
            LicenseLog.VYwmol8EIG(StringResources.StringLookup.HBkdSiutLw(23756) + productInfo.GetString(ProductInfoString.Title));
            LicensingServiceClient client = LicenseClient.CreateClient(parameters);
            Exception exception = null;
            try
            {
                // OperationCanceledException is none of the specific WCF types, so it falls to the
                // general catch and becomes a LicensingException.
                cancellationToken.ThrowIfCancellationRequested();
                ProductLicenseResult licenseResult =
                    client.GetProductLicenseByRequest(LicenseClient.CreateActivationRequest(parameters,
                        productInfo, licenseNumber));
                // A null result means the service issued nothing, so control falls through to
                // build a LicensingException instead of writing a file.
                if (licenseResult != null)
                {
                    // A second check after the round trip keeps a cancelled activation from
                    // writing the license file.
                    cancellationToken.ThrowIfCancellationRequested();
                    string fileName = LicenseUtils.IwQ9p7nPq7(productInfo);
                    string folder = LicenseUtils.Gyx9BIOV2O(productInfo);
                    // The guard lets the first activation create the folder. WriteAllBytes then
                    // overwrites any earlier license file at that path.
                    if (!Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }
                    File.WriteAllBytes(Path.Combine(folder, fileName), licenseResult.LicenseData);
                    return;
                }
                exception = new LicensingException(StringResources.StringLookup.HBkdSiutLw(23784));
            }
            catch (EndpointNotFoundException)
            {
                // An EndpointNotFoundException gets a fixed message from the lookup table, passed
                // through LicenseUtils, in place of the WCF text.
                exception = new LicensingException(LicenseUtils.dfN9aiF5vu(StringResources.StringLookup.HBkdSiutLw(23834)));
            }
            catch (FaultException ex2)
            {
                exception = new LicensingException(ex2);
            }
            catch (MessageSecurityException ex3)
            {
                // A message-security failure whose inner exception is a service fault gets its own
                // fixed message. Any other security failure is wrapped as it is.
                if (ex3.InnerException is FaultException)
                {
                    exception = new LicensingException(LicenseUtils.dfN9aiF5vu(StringResources.StringLookup.HBkdSiutLw(23904)));
                }
                else
                {
                    exception = new LicensingException((Exception)ex3);
                }
            }
            catch (Exception ex4)
            {
                exception = new LicensingException(ex4);
            }
            finally
            {
                // Disposing a WCF client calls Close, which throws on a Faulted channel. Limiting
                // Dispose to Created or Opened keeps that throw from replacing the exception
                // already recorded.
                if (client.State == CommunicationState.Opened || client.State == CommunicationState.Created)
                {
                    ((IDisposable)client).Dispose();
                }
            }
            if (exception != null)
            {
                LicenseLog.faimf2bBDH(exception.Message);
                throw exception;
            }
        }

        /// <summary>
        /// Mirrors Activate but sends the caller's hardwareId rather than computing one, and
        /// expects no payload back, so success is just the absence of an exception.
        /// </summary>
        public void Deactivate(LicensingContext parameters, IProductInfo productInfo,
            string licenseNumber, string hardwareId, CancellationToken cancellationToken)
        {
            LicenseLog.VYwmol8EIG(StringResources.StringLookup.HBkdSiutLw(23972) + productInfo.GetString(ProductInfoString.Title));
            LicensingServiceClient client = LicenseClient.CreateClient(parameters);
            Exception exception = null;
            try
            {
                cancellationToken.ThrowIfCancellationRequested();
                DeactivationRequest deactivationRequest =
                    new DeactivationRequest
                    {
                        LicenseNumber = licenseNumber,
                        HardwareId = hardwareId
                    };
                client.DeactivateProductLicense(deactivationRequest);
                // The call may already have reached the service, yet a cancelled caller still gets
                // an exception.
                cancellationToken.ThrowIfCancellationRequested();
                return;
            }
            catch (EndpointNotFoundException)
            {
                exception = new LicensingException(LicenseUtils.dfN9aiF5vu(StringResources.StringLookup.HBkdSiutLw(23834)));
            }
            catch (FaultException ex2)
            {
                exception = new LicensingException(ex2);
            }
            catch (MessageSecurityException ex3)
            {
                if (ex3.InnerException is FaultException)
                {
                    exception = new LicensingException(LicenseUtils.dfN9aiF5vu(StringResources.StringLookup.HBkdSiutLw(23904)));
                }
                else
                {
                    exception = new LicensingException((Exception)ex3);
                }
            }
            catch (Exception ex4)
            {
                exception = new LicensingException(ex4);
            }
            finally
            {
                if (client.State == CommunicationState.Opened || client.State == CommunicationState.Created)
                {
                    ((IDisposable)client).Dispose();
                }
            }
            if (exception != null)
            {
                LicenseLog.faimf2bBDH(exception.Message);
                throw exception;
            }
        }

        /// <summary>
        /// Asks for the status of licenseNumber on hardwareId, naming the product by its name and
        /// family name. It logs nothing at the start and has no MessageSecurityException branch, so
        /// such failures reach the general catch.
        /// </summary>
        public LisenseStatus GetLicenseStatus(LicensingContext parameters, IProductInfo productInfo,
            string licenseNumber, string hardwareId)
        {
            LicensingServiceClient client = LicenseClient.CreateClient(parameters);
            Exception exception = null;
            try
            {
                LicenseStatusRequest statusRequest = new LicenseStatusRequest
                {
                    LicenseNumber = licenseNumber,
                    HardwareId = hardwareId,
                    Product = productInfo.GetString(ProductInfoString.Name),
                    Edition = productInfo.GetString(ProductInfoString.FamilyName)
                };
                return client.GetProductLicenseStatus(statusRequest);
            }
            catch (EndpointNotFoundException)
            {
                exception = new LicensingException(LicenseUtils.dfN9aiF5vu(StringResources.StringLookup.HBkdSiutLw(23834)));
            }
            catch (FaultException ex2)
            {
                exception = new LicensingException(ex2);
            }
            catch (Exception ex3)
            {
                exception = new LicensingException(ex3);
            }
            finally
            {
                if (client.State == CommunicationState.Opened || client.State == CommunicationState.Created)
                {
                    ((IDisposable)client).Dispose();
                }
            }
            if (exception != null)
            {
                LicenseLog.faimf2bBDH(exception.Message);
                throw exception;
            }
            return LisenseStatus.Valid;
        }

        public static ActivationRequest CreateActivationRequest(LicensingContext parameters, IProductInfo productInfo, string licenseNumber)
        {
            System.Version version = new System.Version(productInfo.Version.Major, productInfo.Version.Minor, productInfo.Version.Build);
            string hardwareId = HardwareIdProvider.bjuG33dcUp();
            return new ActivationRequest
            {
                ActivationKey = licenseNumber,
                Edition = productInfo.GetString(ProductInfoString.FamilyName),
                HardwareId = hardwareId,
                Product = productInfo.GetString(ProductInfoString.Name),
                Version = version,
                UseMacHID = parameters.vRa1foBKbP()
            };
        }

        /// <summary>
        /// A fresh client is made for every call, aimed at the address the context supplies. With
        /// TransportWithMessageCredential, HTTPS secures the channel while a user name and password
        /// travel in the SOAP message, and the transport itself carries no client credential.
        /// </summary>
        private static LicensingServiceClient CreateClient(LicensingContext parameters)
        {
            EndpointAddress remoteAddress = new EndpointAddress(parameters.DlP1jNc66V());
            WSHttpBinding wsHttpBinding = new WSHttpBinding(SecurityMode.TransportWithMessageCredential);
            wsHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
            wsHttpBinding.Security.Message.ClientCredentialType = MessageCredentialType.UserName;
            ServiceEndpoint serviceEndpoint = new ServiceEndpoint(ContractDescription.GetContract(typeof(DevartLicensing)), wsHttpBinding, remoteAddress);
            // The initializer below fills the user name and password from the string lookup table.
            serviceEndpoint.EndpointBehaviors.Add(new ClientCredentials());
            return new LicensingServiceClient(serviceEndpoint)
            {
                ClientCredentials =
                {
                    UserName =
                    {
                        UserName = StringResources.StringLookup.HBkdSiutLw(24004),
                        Password = StringResources.StringLookup.HBkdSiutLw(24022)
                    }
                }
            };
        }
    }
}
