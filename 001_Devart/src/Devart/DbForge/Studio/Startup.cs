/*
 * Entry point that builds the studio's startup parameters, fills in the product name, splash text
 * positions and default layout resource, and starts the shell only if the product validator
 * accepts them. An OperationCanceledException anywhere in this path ends the program quietly,
 * while other exceptions propagate, except those from the large-font check.
 */
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.Utils;
using Devart.Shell.Studio;
using StudioProducts;
using System;
using System.Drawing;
using System.Reflection;

namespace Devart.DbForge.Studio {
    public class Startup {
        [STAThread]
        private static void Main(string[] args) {
            try {
                StudioInitParameters initParameters = StudioBootstrap.InitParametersFactory.Create(new MySqlProductInfo());

                initParameters.ApplicationName = initParameters.ProductInfo.GetString(default(ProductInfoString));
                // Copies the name read on the line above, so it must come after that assignment.
                initParameters.MainFormCaption = initParameters.ApplicationName;

                // Splash
                initParameters.SplashSettings.ImageResourceAssembly = typeof(Startup).Assembly;
                initParameters.SplashSettings.ImageResourceName = "Images.Splash.png";
                // Positions are pixel coordinates on the splash image; the large-font branch below
                // shifts each one left (for example 286 to 260) and keeps its vertical coordinate.
                initParameters.SplashSettings.LocalizationTextPosition = new PointF(286, 138);
                initParameters.SplashSettings.VersionTextPosition = new PointF(286, 157);
                initParameters.SplashSettings.MiscTextPosition = new PointF(318, 198);
                initParameters.SplashSettings.BuildTypeTextPosition = new PointF(407, 128);
                // A failure while detecting large fonts is only traced, so the default positions
                // stay in place.
                try {
                    if (WinUtils.SystemHasLargeFonts) {
                        initParameters.SplashSettings.LocalizationTextPosition = new PointF(260, 138);
                        initParameters.SplashSettings.VersionTextPosition = new PointF(260, 157);
                        initParameters.SplashSettings.MiscTextPosition = new PointF(298, 198);
                        initParameters.SplashSettings.BuildTypeTextPosition = new PointF(387, 128);
                    }
                } catch (Exception ex) {
                    Tracer.WriteException(ex);
                }

                // Default Layout
                initParameters.DefaultLayoutResourceAssembly = typeof(Startup).Assembly;
                // Looked up in the same assembly as the splash image.
                initParameters.DefaultLayoutResourceName = "DefaultLayout.xml";

                // Check that current StudioInitParameters contains valid information.
                if (StudioLicensing.ProductValidator.Validate(Assembly.GetCallingAssembly(), initParameters.ProductInfo))
                    using (StudioHosting.MySqlStudioShell shell = new StudioHosting.MySqlStudioShell(initParameters))
                        shell.Start();
            } catch (OperationCanceledException) {
            }
        }
    }
}
