/*
 * Starts the application in three ordered steps: it validates the license through the provider
 * named on the class, makes one native call and logs its result, then builds the studio start
 * parameters from the product info and runs the module until it returns. Cancellation during
 * startup is swallowed, so the process ends quietly in that case.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

using Devart.Shell.Studio;

using Devart.Shell;
using Devart.Shell.Common;
using ProductInformation;
using MGGH6vDuJUYS97dbtg;

namespace Launcher
{
    [LicenseProvider(typeof(XnUJQ5mpweQ1sXYAtNk.AppLicenseProvider))]
    internal class Program
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        private static void Main(string[] args)
        {
            // LicenseManager.Validate throws a LicenseException when no valid license is granted,
            // so none of the steps below run in that case.
            LicenseManager.Validate(typeof(Program));
            // The native call's uint result is only logged, and startup continues whatever it
            // returns.
            TraceNativeResult(NativeMethods.WLWZph7JQ3(IntPtr.Zero, -1, IntPtr.Zero, IntPtr.Zero, NativeMethods.CreateFlags.None, NativeMethods.ShowState.ShowMinimized, IntPtr.Zero, NativeMethods.CreateExFlags.None, IntPtr.Zero));
            RunStudio();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void TraceNativeResult(uint result)
        {
            string message = string.Format(StringResources.StringLookup.HBkdSiutLw(23374), result);
            // Zero goes to the normal trace and any other value goes to the error trace; both use
            // the same message with the result formatted in.
            if (result == 0)
            {
                Tracer.WriteLine(message);
            }
            else
            {
                Tracer.WriteErrorLine(message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RunStudio()
        {
            // Only OperationCanceledException is caught and ignored, so Main returns normally
            // after it; any other exception propagates.
            try
            {
                StudioProductInfo productInfo = new StudioProductInfo();
                // The one application name serves as both the application name and the main window
                // caption.
                string applicationName = productInfo.GetString(ProductInfoString.ApplicationName);
                StudioInitParameters studioInitParameters = new StudioInitParameters(productInfo);
                studioInitParameters.ApplicationName = applicationName;
                studioInitParameters.MainFormCaption = applicationName;
                // The default layout resource is read from this launcher's own assembly.
                studioInitParameters.DefaultLayoutResourceAssembly = typeof(Program).Assembly;
                studioInitParameters.DefaultLayoutResourceName = StringResources.StringLookup.HBkdSiutLw(23458);
                studioInitParameters.SplashSettings.SplashForm = typeof(KnaeZqpRaxVsddeOfpw.SplashForm);
                // Sets the edition as visible before the module starts.
                xx2LvTpinRp9dgg9KsD.EditionSettings.k1AJUpd2kS().EditionVisible = Visibility.Visible;
                // The using block disposes the module once Start returns or throws.
                using (StudioModule.MySqlModule module = new StudioModule.MySqlModule(studioInitParameters))
                {
                    module.Start();
                }
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
