/*
 * Loads ad campaigns from a URI, picks one campaign rule for today and ticks it once a minute
 * until it reports that it was shown. AdConfigurationLoader resolves the URI from product info,
 * and an "adConfig" app setting can override it. AdvertisementService downloads and parses the
 * campaigns, merges them with a per-user show-history cache file, selects a rule and drives it
 * from a timer. When the rule raises its shown event, the date is recorded, the cache is rewritten
 * and the result listener is notified. Module creates and starts the service on Attach, and
 * NagForm is a borderless form that hosts an embedded browser showing campaign content.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Devart.Shell;
using Devart.Shell.Common;

namespace ServiceConfiguration {
    internal class AdConfigurationLoader {
        private string configFilePath;

        /// <summary>
        /// Later sources win: product info first, then the process exe config when there is no
        /// managed entry assembly, then the config beside the product assembly. Each read only
        /// overwrites when "adConfig" is present. Any exception is traced, and the last value set
        /// is kept.
        /// </summary>
        public AdConfigurationLoader(IProductInfo productInfo) {
            ConfigFilePath = productInfo.GetString(ProductInfoString.AdConfigUri);
            try {
                if (System.Reflection.Assembly.GetEntryAssembly() == null) {
                    ReadConfiguration(System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None));
                }

                ReadConfiguration(System.Configuration.ConfigurationManager.OpenExeConfiguration(productInfo.GetType().Assembly.Location));
            } catch (Exception ex) {
                Tracer.WriteException(ex);
            }
        }

        public string ConfigFilePath {
            get {
                return configFilePath;
            }
            private set {
                configFilePath = value;
            }
        }

        /// <summary>
        /// Leaves ConfigFilePath unchanged when there is no appSettings section or no "adConfig"
        /// key, so a value from an earlier source survives.
        /// </summary>
        private void ReadConfiguration(System.Configuration.Configuration configuration) {
            if (configuration.AppSettings == null) {
                return;
            }

            if (configuration.AppSettings.Settings["adConfig"] != null) {
                ConfigFilePath = configuration.AppSettings.Settings["adConfig"].Value;
            }
        }
    }
}

namespace AdService {
    using Devart.DbForge.Ad;
    using Devart.DbForge.Ad.Model;
    using Newtonsoft.Json;
    using ServiceConfiguration;

    /// <summary>
    /// LoadCampaignsAsync fills campaignLoader and showHistory, StartAsync picks currentRule from
    /// them, and Stop releases all three. A StartAsync after Stop therefore rebuilds everything.
    /// </summary>
    internal class AdvertisementService : IDisposable {
        private string cacheFilePath = string.Empty;
        private System.Timers.Timer timer;
        private AdRule currentRule;
        private ICampaignObserver resultListener;
        private CampaignLoader campaignLoader;
        private ShowHistory showHistory;
        private AdConfigurationLoader configurationLoader;
        /// <summary>
        /// OnRuleShown checks this flag, so a shown event that arrives after Stop neither writes
        /// the cache nor notifies the listener.
        /// </summary>
        private bool stopped;

        public AdvertisementService(AdConfigurationLoader configurationLoader) {
            this.configurationLoader = configurationLoader;
            // One tick every 60000 ms, which is one minute. It stays disabled until StartAsync
            // finds a rule.
            timer = new System.Timers.Timer(60000d);
            timer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimerElapsed);
            timer.Enabled = false;
            // The cache sits under the user's ApplicationData folder, in the company and product
            // subfolders, so show history persists between runs.
            cacheFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ServiceManager.Shell.ProductInfo.GetString(ProductInfoString.CompanyFolder), ServiceManager.Shell.ProductInfo.GetString(ProductInfoString.ProductFolder), "ad.cache");
        }

        /// <summary>
        /// The timer field is nulled after disposal, so a second Dispose only repeats the Stop.
        /// </summary>
        public void Dispose() {
            Stop();
            if (timer != null) {
                timer.Dispose();
                timer = null;
            }
        }

        public ICampaignObserver ResultListener {
            get {
                return resultListener;
            }
        }

        public void SetResultListener(ICampaignObserver listener) {
            resultListener = listener;
        }

        /// <summary>
        /// Without a configured URI, it returns before anything is loaded. Network and JSON parse
        /// errors are traced and end the start with the timer still off. Other exception types
        /// leave through the returned task.
        /// </summary>
        public async Task StartAsync() {
            Tracer.WriteInfoLine("Ad | Service start.");
            if (string.IsNullOrEmpty(configurationLoader.ConfigFilePath)) {
                Tracer.WriteInfoLine("Ad | Cannot find service configuration file.");
                return;
            }

            stopped = false;
            try {
                await LoadCampaignsAsync();
            } catch (WebException ex) {
                ServiceManager.TraceException(this, ex);
                return;
            } catch (JsonReaderException ex) {
                ServiceManager.TraceException(this, ex);
                return;
            }

            // DateTime.Today has no time part. A campaign running from the 1st to the 5th
            // therefore still matches on the 5th.
            currentRule = SelectRule(campaignLoader.Campaigns(), DateTime.Today);
            if (currentRule != null) {
                Tracer.WriteInfoLine("Ad | Create scheduler: '{0}'", currentRule.GetCampaignName());
                // The handler is attached before the timer is enabled, so the first TryShow cannot
                // raise the event unheard.
                currentRule.AddShown(new EventHandler(OnRuleShown));
                timer.Enabled = true;
            }
        }

        /// <summary>
        /// Each resource is null-checked, so Stop before StartAsync or a second Stop only traces.
        /// The timer is disabled, not disposed, which lets StartAsync enable it again.
        /// </summary>
        public void Stop() {
            Tracer.WriteInfoLine("Ad | Service stop.", configurationLoader.ConfigFilePath);
            stopped = true;
            if (campaignLoader != null) {
                campaignLoader.Dispose();
                campaignLoader = null;
            }

            if (showHistory != null) {
                showHistory.Dispose();
                showHistory = null;
            }

            currentRule = null;
            if (timer != null) {
                timer.Enabled = false;
            }
        }

        /// <summary>
        /// Credentials come from the current user's default credential cache. After the campaigns
        /// are read, any cached history is loaded first, so Update works on the loaded history
        /// together with the fresh campaign list.
        /// </summary>
        private async Task LoadCampaignsAsync() {
            Tracer.WriteInfoLine("Ad | Load: '{0}'", configurationLoader.ConfigFilePath);
            WebRequest request = WebRequest.Create(configurationLoader.ConfigFilePath);
            request.Credentials = CredentialCache.DefaultCredentials;
            request.Timeout = 5000;
            using (WebResponse response = await request.GetResponseAsync()) {
                Stream stream = response.GetResponseStream();
                campaignLoader = new CampaignLoader();
                using (StreamReader reader = new StreamReader(stream)) {
                    campaignLoader.Load(reader);
                }

                showHistory = new ShowHistory();
                // On a first run there is no cache file, and the history starts empty.
                if (File.Exists(cacheFilePath)) {
                    using (StreamReader cacheReader = new StreamReader(cacheFilePath)) {
                        showHistory.Load(cacheReader);
                    }
                }

                showHistory.Update(campaignLoader.Campaigns());
            }
        }

        /// <summary>
        /// Keeps only campaigns whose Start..End range includes the date, both ends inclusive, and
        /// whose rule's conditions are met. The first qualifying non-default campaign wins, in
        /// enumeration order. A default campaign is used only when none qualifies, and the last
        /// qualifying default wins. For example, with default A, then B and C both met, B is
        /// returned; with only A met, A is returned; with none, null is returned and the timer
        /// stays off.
        /// </summary>
        private AdRule SelectRule(IEnumerable<Campaign> campaigns, DateTime actualDate) {
            Campaign[] actualCampaigns = campaigns.Where(c => c.Start <= actualDate && actualDate <= c.End).ToArray();
            List<AdRule> rules = new List<AdRule>();
            AdRule defaultRule = null;
            foreach (Campaign campaign in actualCampaigns) {
                // Names are compared with ==, so the match is exact and case-sensitive. A campaign
                // with no history entry gets a null showInfo.
                ShowInfo showInfo = showHistory.GetShowInfos().FirstOrDefault(si => si.Name == campaign.Name);
                AdRule rule = null;
                if (campaign.Regularity == Regularity.OnStart) {
                    rule = new AlwaysRule(campaign, showInfo);
                } else if (campaign.Regularity == Regularity.EveryTwoDays) {
                    FrequencyRule frequencyRule = new FrequencyRule(campaign, showInfo);
                    // An EveryTwoDays campaign reuses the frequency rule with a two-day interval.
                    frequencyRule.SetIntervalDays(2);
                    rule = frequencyRule;
                } else if (campaign.Regularity == Regularity.Weekly) {
                    rule = new WeeklyRule(campaign, showInfo);
                }

                // A campaign with a Regularity other than the three handled above has no rule.
                if (rule != null && rule.AreConditionsMet()) {
                    if (campaign.IsDefault) {
                        defaultRule = rule;
                    } else {
                        rules.Add(rule);
                    }
                }
            }

            if (rules.Count == 0) {
                return defaultRule;
            }

            return rules[0];
        }

        /// <summary>
        /// Stamps today's date on the rule's show info and then rewrites the whole history to the
        /// cache. The listener is notified only after the save succeeds; an IOException skips the
        /// notification.
        /// </summary>
        private void OnRuleShown(object sender, EventArgs e) {
            if (stopped) {
                return;
            }

            AdRule rule = (AdRule)sender;
            Tracer.WriteInfoLine("Ad | Scheduler '{0}' done.", rule.GetCampaignName());
            rule.GetShowInfo().LastShowed = DateTime.Now.Date;
            try {
                if (!File.Exists(cacheFilePath)) {
                    // StreamWriter does not create missing folders, so the directory chain is
                    // created before the file is first written.
                    Directory.CreateDirectory(Path.GetDirectoryName(cacheFilePath));
                    File.Create(cacheFilePath).Close();
                }

                using (StreamWriter writer = new StreamWriter(cacheFilePath)) {
                    showHistory.Save(writer);
                }
            } catch (IOException) {
                return;
            }

            if (ResultListener != null) {
                ResultListener.NotifyCampaign(rule.GetCampaign());
            }
        }

        private void OnTimerElapsed(object sender, System.Timers.ElapsedEventArgs e) {
            // The timer is paused while the rule runs so a slow TryShow cannot overlap the next
            // tick on another thread.
            // The sender is used, since Dispose may clear the field while a tick runs.
            System.Timers.Timer tickTimer = (System.Timers.Timer)sender;
            tickTimer.Stop();
            // A false result leaves the timer stopped, so no further ticks occur.
            if (ShowRule()) {
                tickTimer.Start();
            }
        }

        private bool ShowRule() {
            // Once the rule reports it was shown, the whole service stops: the rule is cleared,
            // the history is released and the timer is not restarted. A Stop on another thread may
            // already have cleared the rule, which ends the ticks the same way.
            AdRule rule = currentRule;
            if (rule == null) {
                return false;
            }

            if (rule.HasShown()) {
                Stop();
                return false;
            }

            // Whether anything appears is up to the rule. A true result restarts the timer, so
            // TryShow is retried every minute until HasShown reports true.
            rule.TryShow();
            return true;
        }
    }
}

namespace Devart.DbForge.Ad {
    using AdService;
    using ServiceConfiguration;

    /// <summary>
    /// The interop Guid and the module id are the same value. The dependency attribute names
    /// another module by its id.
    /// </summary>
    [System.Runtime.InteropServices.Guid("26C759E6-3D22-43A4-84DC-7CEBDFCD5DEB")]
    [Devart.Shell.ModuleAttribute("26C759E6-3D22-43A4-84DC-7CEBDFCD5DEB", false, Feature = "Advertisement")]
    [Devart.Shell.ModuleDependencyAttribute("C45F8674-34DE-456F-AF53-790ACC602C68")]
    internal class Module : Devart.Shell.IModule {
        private AdvertisementService service;

        /// <summary>
        /// Attach returns as soon as StartAsync reaches its first await. The download and the rule
        /// selection finish later.
        /// </summary>
        public void Attach() {
            service = new AdvertisementService(new AdConfigurationLoader(ServiceManager.Shell.ProductInfo));
            service.SetResultListener(new NagFormObserver());
            service.StartAsync();
        }

        public void Detach() {
            ObjectExtensions.TryDispose(service);
        }

        public void InitializeCommands() {
        }

        public void Setup() {
        }

        public Module() {
        }
    }
}

namespace NagWindow {
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Devart.Cef;
    using Devart.Cef.WinForms;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Shows campaign content in a borderless, draggable window. It waits for the browser to be
    /// created, loads the content URL, docks at the bottom right of the owner's screen on load end,
    /// and fades in. It closes on the browser's "Close" event or on a load error.
    /// </summary>
    internal class NagForm : XtraForm {
        /// <summary>
        /// These are the Win32 hit-test message and its client and caption results. WndProc turns
        /// client hits into caption hits, so dragging anywhere inside the borderless form moves it.
        /// </summary>
        private const int WM_NCHITTEST = 0x84;
        private const int HTCLIENT = 1;
        private const int HTCAPTION = 2;

        private IntPtr previousFocus;
        private NagFormSettings settings;
        private IContainer components;
        private BrowserHost browserHost;
        private System.Windows.Forms.Timer fadeTimer;
        private int screenMargin = 10;

        public NagForm(NagFormSettings settings) {
            Settings = settings;
            Settings.PropertyChanged += new PropertyChangedEventHandler(OnSettingsPropertyChanged);
            // The focused handle is captured before any controls are created. After the content
            // loads, focus goes back to it, so the ad does not take keyboard input away from the
            // user.
            previousFocus = Devart.Common.UnsafeNativeMethods.GetFocus();
            InitializeComponent();
            // A zero or negative dimension keeps the designer size for that axis.
            if (settings.WindowSize.Width > 0) {
                Width = settings.WindowSize.Width;
            }

            if (settings.WindowSize.Height > 0) {
                Height = settings.WindowSize.Height;
            }

            // Without content no browser handlers are attached, so no URL is loaded and the form
            // is never placed or faded in by a load end.
            if (settings.Content != null) {
                browserHost.WebBrowser.Created += new EventHandler(OnBrowserCreated);
                browserHost.WebBrowser.LoadError += new EventHandler<LoadErrorEventArgs>(OnBrowserLoadError);
            }
        }

        public NagFormSettings Settings {
            get {
                return settings;
            }
            private set {
                settings = value;
            }
        }

        protected override void WndProc(ref Message m) {
            base.WndProc(ref m);
            if (m.Msg == WM_NCHITTEST && (int)m.Result == HTCLIENT) {
                m.Result = (IntPtr)HTCAPTION;
            }
        }

        /// <summary>
        /// Invoke runs the close on the thread that owns the form's handle and blocks until it
        /// finishes.
        /// </summary>
        private void OnCloseRequested(object sender, HandlerEventArgs e) {
            Invoke(new Action(CloseForm));
        }

        /// <summary>
        /// Working area right 1920 and bottom 1040 with a 300x220 form give Left = 1920 - 300 - 10
        /// = 1610 and Top = 1040 - 220 - 10 = 810.
        /// </summary>
        private void PlaceOnScreen() {
            Screen screen = GetOwnerScreen();
            Left = screen.WorkingArea.Right - Width - screenMargin;
            Top = screen.WorkingArea.Bottom - Height - screenMargin;
            Devart.Shell.Common.Tracer.WriteInfoLine("Ad | Nag form ({0}, {1})", Left, Top);
        }

        /// <summary>
        /// With no owner, the first open form stands in. The screen whose working area holds that
        /// form's top-left corner is chosen, or else the first screen.
        /// </summary>
        private Screen GetOwnerScreen() {
            Form owner = Owner;
            if (owner == null) {
                owner = Application.OpenForms[0];
            }

            foreach (Screen screen in Screen.AllScreens) {
                if (screen.WorkingArea.Contains(owner.Left, owner.Top)) {
                    return screen;
                }
            }

            return Screen.AllScreens[0];
        }

        private void OnSettingsPropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName == "Content") {
                LoadUrl(Settings.Content.Url);
                return;
            }

            if (e.PropertyName == "WindowSize") {
                Size = Settings.WindowSize;
            }
        }

        /// <summary>
        /// Calls made before the browser host exists are ignored, and OnBrowserCreated loads the
        /// URL later. The LoadEnd handler is added here and removed on its first call.
        /// </summary>
        private void LoadUrl(string url) {
            if (!browserHost.Created) {
                return;
            }

            browserHost.WebBrowser.LoadEnd += new EventHandler<LoadEndEventArgs>(OnBrowserLoadEnd);
            browserHost.WebBrowser.LoadUrl(url);
        }

        private void OnBrowserCreated(object sender, EventArgs e) {
            browserHost.WebBrowser.AddEventHandler("Close", new EventHandler<HandlerEventArgs>(OnCloseRequested));
            LoadUrl(Settings.Content.Url);
        }

        private void OnBrowserLoadError(object sender, LoadErrorEventArgs e) {
            Close();
        }

        /// <summary>
        /// Unsubscribing first means later navigations do not move the form again. Placement waits
        /// for load end, so the settings' size is already applied.
        /// </summary>
        private void OnBrowserLoadEnd(object sender, LoadEndEventArgs e) {
            browserHost.WebBrowser.LoadEnd -= new EventHandler<LoadEndEventArgs>(OnBrowserLoadEnd);
            PlaceOnScreen();
            if (previousFocus != IntPtr.Zero) {
                Devart.Common.UnsafeNativeMethods.SetFocus(previousFocus);
            }

            // The fade runs only when the form was shown with opacity below 1.
            if (Opacity < 1d) {
                fadeTimer.Start();
            }
        }

        /// <summary>
        /// Each tick adds 0.1, so starting from 0 the form is opaque after ten ticks.
        /// </summary>
        private void OnFadeTimerTick(object sender, EventArgs e) {
            Opacity += 0.1;
            this.Refresh();
            if (Opacity >= 1d) {
                fadeTimer.Stop();
            }
        }

        /// <summary>
        /// components owns fadeTimer, so disposing it also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 300x220 client area with 4 px padding and the browser docked to fill it. The
        /// form has no border and is hidden from the taskbar. It uses manual positioning, so
        /// PlaceOnScreen decides where it appears.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            browserHost = new BrowserHost();
            fadeTimer = new System.Windows.Forms.Timer(components);
            SuspendLayout();
            browserHost.Dock = DockStyle.Fill;
            browserHost.Location = new Point(4, 4);
            browserHost.Margin = new Padding(3, 2, 3, 2);
            browserHost.Name = "browserHost";
            browserHost.Size = new Size(292, 212);
            browserHost.StartUrl = "about:blank";
            browserHost.TabIndex = 0;
            fadeTimer.Tick += new EventHandler(OnFadeTimerTick);
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(300, 220);
            Controls.Add(browserHost);
            FormBorderStyle = FormBorderStyle.None;
            Margin = new Padding(3, 2, 3, 2);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NagFormCef";
            Padding = new Padding(4);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            this.Text = "AdForm";
            ResumeLayout(false);
        }

        /// <summary>
        /// Wraps Close in a parameterless method so OnCloseRequested can pass it to Invoke as an
        /// Action.
        /// </summary>
        private void CloseForm() {
            Close();
        }
    }
}
