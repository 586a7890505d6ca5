/*
 * Serves as the process entry point. It validates the machine license, sets process-wide COM
 * security and traces the result, then builds and starts the studio shell unless Runtime.RunLoop
 * returns true. These steps run strictly in that order, so a failed license check throws before
 * COM is touched.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using Devart.Cef;
using Devart.Shell.Common;
using Devart.Shell.Studio;
using Licensing;
using StudioShell;
using TrialProduct;
using ag;
using df;

namespace Startup
{
    [LicenseProvider(typeof(MachineLicenseProvider))]
    internal class StudioLauncher
    {
        [STAThread]
        private static void Main(string[] args)
        {
            // Validate throws a LicenseException when the provider named in the class attribute
            // grants no license, so nothing below it runs.
            LicenseManager.Validate(typeof(StudioLauncher));
            // COM accepts CoInitializeSecurity only once per process and only before interfaces
            // are marshalled, so it comes before any shell code.
            var result = UnsafeNativeMethods.CoInitializeSecurity(IntPtr.Zero, -1, IntPtr.Zero, IntPtr.Zero, UnsafeNativeMethods.RpcAuthnLevel.Default, UnsafeNativeMethods.RpcImpLevel.Identify, IntPtr.Zero, UnsafeNativeMethods.EoleAuthenticationCapabilities.None, IntPtr.Zero);
            LogResult(result);
            InitBrowser();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LogResult(uint result)
        {
            // Uses lowercase hex, so a zero result is written as 0x0 and goes to the normal trace,
            // while any other value goes to the error trace.
            string message = $"CoInitializeSecurity result is \"0x{result:x}\"";
            if (result == 0)
            {
                Tracer.WriteLine(message);
            }
            else
            {
                Tracer.WriteErrorLine(message);
            }
        }

        /// <summary>
        /// NoInlining keeps this body, and the types it references, out of Main's JIT compilation
        /// until the call actually happens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InitBrowser()
        {
            try
            {
                // A false result builds and runs the studio, while a true result returns without
                // creating it; an OperationCanceledException from either path is swallowed.
                if (!Runtime.RunLoop(PathUtility.GetAssemblyDirectory(Assembly.GetExecutingAssembly())))
                {
                    StudioProductInfo productInfo = new StudioProductInfo();
                    string studioCaption = productInfo.GetString("ProductName");

                    var parameters = new StudioInitParameters(productInfo);
                    parameters.ApplicationName = studioCaption;
                    parameters.MainFormCaption = studioCaption;
                    parameters.DefaultLayoutResourceAssembly = typeof(StudioLauncher).Assembly;
                    parameters.DefaultLayoutResourceName = "DefaultLayout.xml";
                    parameters.UI.ToolbarsCustomization = true;
                    // Disposing after Start returns runs OnUnload if it has not already run.
                    using (StudioApplication studio = new StudioApplication(parameters))
                    {
                        studio.Start();
                    }
                }
            }
            catch(OperationCanceledException)
            {
            }
        }

    }
}
