/*
 * Checks four licensing behaviours. LicenseManager refuses a class guarded by
 * MachineLicenseProvider and keeps refusing on later calls. LicenseClient's sync and async calls
 * throw NotSupportedException, and activation writes no licence file. TrialActivationCommands pass
 * the product to the static Activating and Deactivating events. ByteTransformer gives the data
 * back when applied twice with the same key. A RealProxy stands in for IProductInfo and is shared
 * by the client and trial tests.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using AdfrdXpsB3Uch5ooNEb;
using App.TrialActivation;
using Devart.DbForge.Trial;
using Devart.Shell;
using LicenseActivation;
using Licensing;
using Transforms;
using Xunit;

namespace Tests.Licensing
{
    /// <summary>
    /// An empty class whose only role is to carry the licence provider attribute for validation.
    /// </summary>
    [LicenseProvider(typeof(MachineLicenseProvider))]
    internal class GuardedByMachineLicense
    {
    }

    public class LicenseCheckTests
    {
        [Fact]
        public void ValidateRefusesWithoutLicence()
        {
            Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(GuardedByMachineLicense)));
        }

        [Fact]
        public void ValidateRefusesAgainAfterARefusal()
        {
            // A refusal is not remembered as success: the second Validate throws again, and
            // IsValid reports false instead of throwing.
            Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(GuardedByMachineLicense)));
            Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(GuardedByMachineLicense)));
            Assert.False(LicenseManager.IsValid(typeof(GuardedByMachineLicense)));
        }
    }

    public class LicenseClientTests
    {
        // Any IProductInfo: each string is "test", the version 1.2.3.
        internal class ProductProxy : RealProxy
        {
            public ProductProxy() : base(typeof(IProductInfo)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object result = call.MethodName == "get_Version" ? (object)new Version(1, 2, 3) : "test";
                // The return message carries the value with no out arguments and echoes the call's
                // context.
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// Built once as a transparent proxy; TrialActivationTests reuses this same instance to
        /// check it is forwarded unchanged.
        /// </summary>
        internal static readonly IProductInfo Product = (IProductInfo)new ProductProxy().GetTransparentProxy();

        // The hidden strings are not shipped: every call stops on them before the service is asked.
        [Fact]
        public void ActivateFailsWithoutWritingALicence()
        {
            // The folder and file name come from the product through the same utilities used at
            // the next check, so the test looks exactly where an activation would store its file.
            string folder = k2Zt4JpkGQdeuURlgvE.LicenseUtils.Gyx9BIOV2O(Product);
            Assert.Throws<NotSupportedException>(() => new LicenseClient().Activate(new LicensingContext(), "N-1", Product, CancellationToken.None));
            Assert.False(File.Exists(Path.Combine(folder, k2Zt4JpkGQdeuURlgvE.LicenseUtils.IwQ9p7nPq7(Product))));
        }

        [Fact]
        public void AsyncCallsFailTheSameWay()
        {
            var client = new LicenseClient();
            // ThrowsAsync is awaited synchronously, so a missing or different exception fails this
            // test rather than being lost.
            Assert.ThrowsAsync<NotSupportedException>(() => client.ActivateAsync(new LicensingContext(), "N-1", Product, CancellationToken.None)).GetAwaiter().GetResult();
            Assert.ThrowsAsync<NotSupportedException>(() => client.DeactivateAsync(new LicensingContext(), Product, "N-1", "H", CancellationToken.None)).GetAwaiter().GetResult();
        }

        [Fact]
        public void DeactivateFails()
        {
            Assert.Throws<NotSupportedException>(() => new LicenseClient().Deactivate(new LicensingContext(), Product, "N-1", "H", CancellationToken.None));
        }

        [Fact]
        public void StatusFails()
        {
            Assert.Throws<NotSupportedException>(() => new LicenseClient().GetLicenseStatus(new LicensingContext(), Product, "N-1", "H"));
        }
    }

    public class TrialActivationTests
    {
        [Fact]
        public void CommandsForwardTheProduct()
        {
            IProductInfo activated = null, deactivated = null;
            bool? silent = null;
            Action<IProductInfo, bool> onActivate = (p, s) => { activated = p; silent = s; };
            Action<IProductInfo> onDeactivate = p => deactivated = p;
            IProductInfo product = LicenseClientTests.Product;
            // The events are static, so the handlers are removed in finally; otherwise they would
            // outlive this test even when it fails.
            ActivateCommand.Activating += onActivate;
            DeactivateCommand.Deactivating += onDeactivate;
            try
            {
                var commands = new TrialActivationCommands();
                commands.Activate(product);
                commands.Deactivate(product);
            }
            finally
            {
                ActivateCommand.Activating -= onActivate;
                DeactivateCommand.Deactivating -= onDeactivate;
            }
            Assert.Same(product, activated);
            // Activate is expected to raise the event with the silent flag false.
            Assert.False(silent);
            Assert.Same(product, deactivated);
        }
    }

    public class ByteTransformerTests
    {
        [Fact]
        public void TransformTwiceGivesTheDataBack()
        {
            // Applying the same key twice must restore the input, a different key must give
            // different output, and the first pass must change the data.
            byte[] data = { 1, 2, 3, 4, 5, 250 };
            byte[] once = ByteTransformer.Transform("key", data);
            Assert.NotEqual(data, once);
            Assert.Equal(data, ByteTransformer.Transform("key", once));
            Assert.NotEqual(once, ByteTransformer.Transform("other", data));
        }
    }
}
