/*
 * Supplies the test doubles for the advertisement tests. AdProduct acts as both shell and product
 * info: it writes its feed to a temp JSON file, answers the feed URI and the folder names from
 * GetString, and builds services. Tests seed or read its ad.cache and call Cleanup in a finally
 * block. RecordingObserver collects the campaigns the service reports, and TraceRecorder captures
 * Trace output until it is disposed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using AdService;
using Devart.DbForge.Ad.Model;
using Devart.Shell;
using ServiceConfiguration;

namespace Tests.Advertisement
{
    // A product whose ad feed is a local JSON file and whose ad.cache lives in a fresh folder.
    class AdProduct : IProductInfo, IShell
    {
        /// <summary>
        /// A new value for each instance, so each test's ad.cache sits in its own folder and no
        /// show history carries over between tests.
        /// </summary>
        public readonly string Folder = Guid.NewGuid().ToString("N");
        public readonly string FeedPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");

        public AdProduct(string feed) => File.WriteAllText(FeedPath, feed);

        /// <summary>
        /// Built under the user's application data folder from the same two values that GetString
        /// gives as company folder and product folder.
        /// </summary>
        public string CachePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AdTests", Folder, "ad.cache");

        public IProductInfo ProductInfo => this;
        public IdeType IdeType => IdeType.Studio;
        public Version Version => null;

        public string GetString(ProductInfoString id) =>
            id == ProductInfoString.AdConfigUri ? new Uri(FeedPath).AbsoluteUri : id == ProductInfoString.CompanyFolder ? "AdTests" : id == ProductInfoString.ProductFolder ? Folder : null;

        public string GetString(string name) => null;

        public void WriteCache(string json)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(CachePath));
            File.WriteAllText(CachePath, json);
        }

        public AdvertisementService CreateService()
        {
            // Sets the process-wide shell to this product before the loader is built from it;
            // ServiceManager.Shell is static, so it is shared by all code in the process.
            ServiceManager.Shell = this;
            return new AdvertisementService(new AdConfigurationLoader(this));
        }

        // One feed entry, dated in days from today.
        public static string Entry(string name, string regularity, int startDays = -1, int endDays = 1) =>
            $"{{\"Name\":\"{name}\",\"Start\":\"{DateTime.Today.AddDays(startDays):yyyy-MM-dd}\",\"End\":\"{DateTime.Today.AddDays(endDays):yyyy-MM-dd}\",\"Regularity\":\"{regularity}\",\"WindowSize\":\"300, 200\",\"Urls\":[{{\"Url\":\"file:///tmp/{name}.html\"}}]}}";

        /// <summary>
        /// Reads a non-public instance field found on the object's runtime type. A name that is not
        /// found gives a NullReferenceException, and a wrong T gives an InvalidCastException.
        /// </summary>
        public static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);

        public void Cleanup()
        {
            File.Delete(FeedPath);
            string dir = Path.GetDirectoryName(CachePath);
            // Removes only this product's folder; the AdTests folder above it stays.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }
    }

    class RecordingObserver : ICampaignObserver
    {
        public readonly List<string> Shown = new List<string>();
        public readonly SemaphoreSlim Notified = new SemaphoreSlim(0);

        public void NotifyCampaign(Campaign campaign)
        {
            // The lock is needed because the service may report from a timer thread while the test
            // reads the list.
            lock (Shown) Shown.Add(campaign.Name);
            // There is one release per report, so each WaitAsync on Notified waits for one more
            // campaign.
            Notified.Release();
        }

        public void SubscribeChanged(EventHandler handler) { }
        public void UnsubscribeChanged(EventHandler handler) { }
    }

    class TraceRecorder : TraceListener
    {
        readonly System.Text.StringBuilder text = new System.Text.StringBuilder();

        /// <summary>
        /// Joins the global Trace.Listeners on construction, so it must be disposed, for example by
        /// a using block, to stop recording.
        /// </summary>
        public TraceRecorder() => Trace.Listeners.Add(this);

        public string Text { get { lock (text) return text.ToString(); } }

        public override void Write(string message) { lock (text) text.Append(message); }
        public override void WriteLine(string message) => Write(message + "\n");

        protected override void Dispose(bool disposing)
        {
            Trace.Listeners.Remove(this);
            base.Dispose(disposing);
        }
    }
}
