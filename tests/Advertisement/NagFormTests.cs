/*
 * Checks that NagFormObserver turns a campaign reported from a worker thread into a NagForm of the
 * campaign's size that shows its page, and that the page's Close event disposes the form.
 * DisplayFactAttribute skips such tests on Unix when no X display is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Devart.Cef.WinForms;
using Devart.DbForge.Ad.Model;
using NagWindow;
using Xunit;

namespace Tests.Advertisement
{
    // WinForms needs a display under Mono (xvfb-run).
    public class DisplayFactAttribute : FactAttribute
    {
        public DisplayFactAttribute()
        {
            // On Unix, an unset or empty DISPLAY skips the test; on other platforms Skip is never
            // set.
            if (Environment.OSVersion.Platform == PlatformID.Unix && string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                Skip = "No display: run the tests under xvfb-run.";
        }
    }

    [Collection("Advertisement")]
    public class NagFormTests
    {
        // The service reports from a timer thread; the observer shows the campaign's page in a NagForm
        // on the UI thread, and the page's "Close" callback closes it.
        [DisplayFact]
        public void ObserverShowsCampaignPageOnUiThreadUntilPageCloses()
        {
            string page = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".html");
            File.WriteAllText(page, "<p>Spring sale</p>");
            try
            {
                // A bare control whose handle is created on the test thread serves as the
                // ISynchronizeInvoke service, so calls marshalled through it run on this thread.
                var ui = new Control();
                ui.CreateControl();
                Devart.Shell.ServiceManager.AddService<System.ComponentModel.ISynchronizeInvoke>(ui);
                var observer = new NagFormObserver();
                var campaign = new Campaign { Name = "Spring", WindowSize = new Size(320, 240), Urls = new List<ContentInfo> { new ContentInfo { Url = new Uri(page).AbsoluteUri } } };
                Task.Run(() => observer.NotifyCampaign(campaign)).Wait();

                NagForm form = null;
                // Pumps this thread's messages up to 200 times until a NagForm is open, giving
                // calls queued to this thread a chance to run.
                for (int i = 0; i < 200 && form == null; i++)
                {
                    Application.DoEvents();
                    form = Application.OpenForms.OfType<NagForm>().FirstOrDefault();
                }
                Assert.NotNull(form);
                Assert.Equal(new Size(320, 240), form.Size);
                var browser = form.Controls.OfType<BrowserHost>().Single().WebBrowser;
                Assert.Equal("<p>Spring sale</p>", browser.DocumentText);

                // Raising the page's Close event must dispose the form before RaiseEvent returns.
                browser.RaiseEvent("Close");
                Assert.True(form.IsDisposed);
            }
            finally
            {
                // Removed in finally so that later tests do not get this control as their invoker.
                Devart.Shell.ServiceManager.RemoveService<System.ComponentModel.ISynchronizeInvoke>();
                File.Delete(page);
            }
        }
    }
}
