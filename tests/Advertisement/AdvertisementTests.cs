/*
 * Tests the advertisement service against local feeds. One test runs a module session that shows a
 * due campaign on its timer and records it. Others check the loader's filtering of broken entries
 * and bad JSON, and the choice of rule from regularity and show history. Each test that touches
 * files builds an AdProduct and cleans it up in finally. Private fields are read by reflection to
 * observe the timer and the chosen rule.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AdService;
using Devart.DbForge.Ad.Model;
using Xunit;
using static Tests.Advertisement.AdProduct;

namespace Tests.Advertisement
{
    [Collection("Advertisement")]
    public class AdvertisementTests
    {
        // Job 13: Module.Attach reads the feed named by the product, picks the due campaign, and on the
        // timer shows it once, records it in ad.cache, and a later session reads that back.
        [Fact]
        public async Task AttachedModuleShowsDueCampaignOnceAndRemembersIt()
        {
            var product = new AdProduct("[" + Entry("Spring", "EveryTwoDays") + "]");
            try
            {
                Devart.Shell.ServiceManager.Shell = product;
                var module = new Devart.DbForge.Ad.Module();
                module.Attach();
                var service = Field<AdvertisementService>(module, "service");
                var timer = Field<System.Timers.Timer>(service, "timer");
                // Polls up to 100 times at 50 ms, about 5 seconds, for the timer to start; if it
                // never does, the loop just ends and the asserts below fail.
                for (int i = 0; i < 100 && !timer.Enabled; i++) await Task.Delay(50);
                var observer = new RecordingObserver();
                service.SetResultListener(observer);
                // The observer is in place before the interval drops to 20 ms. Changing Interval
                // on an enabled System.Timers.Timer restarts its count, so the next tick comes
                // after the listener is set.
                timer.Interval = 20;

                Assert.True(await observer.Notified.WaitAsync(5000));
                // Another 300 ms is about 15 more 20 ms intervals, long enough for a second
                // showing to reach Shown if the timer were still running.
                await Task.Delay(300);
                Assert.Equal(new[] { "Spring" }, observer.Shown);
                Assert.False(timer.Enabled);
                module.Detach();

                // A new service on the same product reads the ad.cache just written; Spring is
                // EveryTwoDays and was shown today, so no rule is due.
                var next = product.CreateService();
                await next.StartAsync();
                Assert.Null(Field<AdRule>(next, "currentRule"));
                var history = new ShowHistory();
                // The cache is also parsed directly with ShowHistory to check the stored date.
                using (var reader = new StreamReader(product.CachePath)) history.Load(reader);
                Assert.Equal(DateTime.Today, history.GetShowInfos().Single(s => s.Name == "Spring").LastShowed);
            }
            finally
            {
                product.Cleanup();
            }
        }

        [Fact]
        public void LoaderDropsBrokenEntries()
        {
            // Only Good is well formed. The others have an empty name, a start two days ahead with
            // an end one day ahead, an empty or missing Urls list, or are a bare null.
            string feed = "[" + string.Join(",", Entry("Good", "Weekly"), Entry("", "Weekly"), Entry("Reversed", "OnStart", 2, 1),
                "{\"Name\":\"NoUrls\",\"Urls\":[]}", "{\"Name\":\"NullUrls\"}", "null") + "]";
            var loader = new CampaignLoader();
            loader.Load(new StreamReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(feed))));

            var good = Assert.Single(loader.Campaigns());
            Assert.Equal("Good", good.Name);
            Assert.Equal(Devart.DbForge.Ad.Regularity.Weekly, good.Regularity);
            // The WindowSize text "300, 200" written by Entry must come back as a Size.
            Assert.Equal(new System.Drawing.Size(300, 200), good.WindowSize);
        }

        [Theory]
        [InlineData("[{\"Name\" 1}]", "JsonReaderException")]
        [InlineData("[{\"Name\":\"A\",\"WindowSize\":{\"Width\":3}}]", "JsonSerializationException")]
        [InlineData("null", null)]
        public void LoaderTracesBadJsonAndKeepsNoCampaigns(string feed, string traced)
        {
            using (var trace = new TraceRecorder())
            {
                var loader = new CampaignLoader();
                loader.Load(new StreamReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(feed))));

                Assert.Empty(loader.Campaigns());
                // A feed of just null names no exception, so for it only the empty campaign list
                // is checked.
                if (traced != null) Assert.Contains(traced, trace.Text);
            }
        }

        // "Old" ended yesterday and comes first; "Odd" has an unknown regularity; "Default" is the
        // fallback; daysAgo is when Spring was last shown (null: never).
        [Theory]
        [InlineData("OnStart", 0, "Spring")]
        [InlineData("EveryTwoDays", 1, "Default")]
        [InlineData("EveryTwoDays", 2, "Spring")]
        [InlineData("Weekly", 6, "Default")]
        [InlineData("Weekly", 7, "Spring")]
        [InlineData("Weekly", null, "Spring")]
        public async Task RuleChoiceFollowsRegularityAndHistory(string regularity, int? daysAgo, string chosen)
        {
            // Replacing the quoted "OnStart" gives Odd the bare number 7 as its regularity.
            var product = new AdProduct("[" + string.Join(",", Entry("Old", "OnStart", -3, -1), Entry("Odd", "OnStart").Replace("\"OnStart\"", "7"), Entry("Default", "OnStart"), Entry("Spring", regularity)) + "]");
            try
            {
                if (daysAgo != null)
                {
                    // The cache holds only Spring's LastShowed date. For example, daysAgo 2 writes
                    // the day before yesterday, which makes an EveryTwoDays Spring due again,
                    // while daysAgo 1 leaves Default chosen.
                    product.WriteCache($"[{{\"Name\":\"Spring\",\"LastShowed\":\"{DateTime.Today.AddDays(-daysAgo.Value):yyyy-MM-dd}\"}}]");
                }
                var service = product.CreateService();
                await service.StartAsync();

                Assert.Equal(chosen, Field<AdRule>(service, "currentRule").GetCampaignName());
                service.Dispose();
            }
            finally
            {
                product.Cleanup();
            }
        }
    }
}
