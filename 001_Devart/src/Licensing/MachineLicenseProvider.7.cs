/*
 * Runs license checks on background timers and, when a limit is crossed, records a lost-license
 * status, tells the user and shuts the program down. The three watchers each tick on a threading
 * timer. Each adds at most one use to a UsageCounter and fires once that counter meets its rule.
 * Then they set the status, persist it according to the storage kind, optionally disable the main
 * window and show a message, shut the runtime down and, with ShowExpiryWarning set, end the
 * process. The expiry and day-count watchers hold the shared SyncRoot lock while they update and
 * save LicenseData. LicenseSession keeps a static, dictionary-locked registry of server sessions.
 * Its heartbeat pings the server and declares the license lost once no valid answer has arrived
 * within RefreshIntervalSeconds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;

namespace Licensing
{
    internal partial class MachineLicenseProvider : LicenseProvider
    {
        /// <summary>
        /// Use tally that can be handed to several watchers; MaxUses is the threshold a watcher
        /// compares UseCount against when ShowSplash is set.
        /// </summary>
        private class UsageCounter
        {
            internal int MaxUses;
            internal int UseCount;
        }
        /// <summary>
        /// One-shot check: its first tick disposes its own timer, counts a use and fires the
        /// lost-license path if the counter rule is met.
        /// </summary>
        private class AssemblyWatchdog
        {
            /// <summary>
            /// Static slot for the live instance; Dispose clears it so a later run can install a
            /// fresh watchdog.
            /// </summary>
            internal static AssemblyWatchdog Instance;
            internal Timer CheckTimer;
            /// <summary>
            /// Must be assigned before CheckTimer first fires, because CheckLicense increments it
            /// outside any try block.
            /// </summary>
            internal UsageCounter Counter;
            /// <summary>
            /// Keeps each instance from adding more than one use, however many times its callback
            /// runs.
            /// </summary>
            private bool HasCounted;
            private LicenseRecord Options;
            private Assembly ProtectedAssembly;
            public AssemblyWatchdog(LicenseRecord options, Assembly protectedAssembly)
            {
                ProtectedAssembly = protectedAssembly;
                Options = options;
            }
            /// <summary>
            /// Stops the timer if one was created and releases the static slot; it does not touch
            /// the shared counter.
            /// </summary>
            public void Dispose()
            {
                if (CheckTimer != null)
                {
                    CheckTimer.Dispose();
                }
                Instance = null;
            }
            /// <summary>
            /// Timer callback; the state argument is ignored and all failures after the counting
            /// step are swallowed.
            /// </summary>
            internal void CheckLicense(object state)
            {
                try
                {
                    // Disposing here stops further ticks, so this check acts at most once per
                    // timer; the empty catch also covers a null timer.
                    CheckTimer.Dispose();
                }
                catch
                {
                }
                if (!HasCounted)
                {
                    Counter.UseCount++;
                    HasCounted = true;
                }
                try
                {
                    // With ShowSplash set, the path fires only once UseCount reaches MaxUses. For
                    // example, with MaxUses 2 and a prior count of 1, this tick's increment makes
                    // 2, and 2 <= 2 fires. Without ShowSplash, any positive count fires, so the
                    // first tick fires when the counter started at zero or above.
                    if (Options.ShowSplash && Counter.MaxUses <= Counter.UseCount || !Options.ShowSplash && Counter.UseCount > 0)
                    {
                        // The CacheResults flag picks between the two timer-loss statuses;
                        // everything after this persists whichever was set.
                        if (Options != null && Options.CacheResults)
                        {
                            LicenseRuntime.Current.GetInstance().SetStatus(LicenseState.LicenseStatus.HDDLicLostTimerCommonIst);
                        }
                        else
                        {
                            LicenseRuntime.Current.GetInstance().SetStatus(LicenseState.LicenseStatus.HDDLicLostTimer);
                        }
                        // The status is written only to the storage kind in use, HDD or external
                        // assembly. For any other kind it stays in memory only.
                        if (LicenseRuntime.Current.GetInstance().GetStorageKind() == LicenseStorageType.LicenseStorageKind.HDD)
                        {
                            LicenseRuntime.Current.GetInstance().SaveHddStatus(LicenseRuntime.Current.GetInstance().GetStatus());
                        }
                        if (LicenseRuntime.Current.GetInstance().GetStorageKind() == LicenseStorageType.LicenseStorageKind.ExternalAssembly)
                        {
                            LicenseRuntime.Current.GetInstance().SaveExternalStatus(LicenseRuntime.Current.GetInstance().GetStatus());
                        }
                        if (Options.ShowActivationLink)
                        {
                            if (Options.ShowExpiryWarning)
                            {
                                if (MachineLicenseProvider.IsValidated)
                                {
                                    // Arms a separate shutdown that first fires after
                                    // ValidationState milliseconds on a pool thread, so the
                                    // process still ends even if the message call below does not
                                    // return.
                                    LicenseTimerHandler.ShutdownTimer = new Timer(new LicenseTimerHandler().ExecuteShutdown, null, MachineLicenseProvider.ValidationState, 30000);
                                }
                                try
                                {
                                    // Disabling the main window blocks further input while the
                                    // notice is up; a failure here does not stop the shutdown
                                    // sequence.
                                    MachineLicenseProvider.EnableWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, false);
                                }
                                catch
                                {
                                }
                            }
                            // The notice text is taken from Options.ProxyAddress as it stands.
                            string message = Options.ProxyAddress;
                            ShowMessage(message);
                        }
                        // The runtime is shut down whether or not ShowExpiryWarning is set. Only
                        // with that flag is the process also ended, below, with exit code 1.
                        LicenseRuntime.Current.Shutdown();
                        if (Options.ShowExpiryWarning)
                        {
                            try
                            {
                                MachineLicenseProvider.TerminateProcess(MachineLicenseProvider.GetCurrentProcess(), 1);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Delayed shutdown used by all watchers; the timer it owns is static, so arming a new one
        /// overwrites the previous reference.
        /// </summary>
        private class LicenseTimerHandler
        {
            internal static Timer ShutdownTimer;
            internal void ExecuteShutdown(object state)
            {
                // Disposing on the first tick keeps the 30000 ms period from ever repeating, so
                // the shutdown runs once.
                ShutdownTimer.Dispose();
                LicenseRuntime.Current.Shutdown();
                try
                {
                    MachineLicenseProvider.TerminateProcess(MachineLicenseProvider.GetCurrentProcess(), 1);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Watches the stored date against the configured expiry on each tick, under the shared
        /// SyncRoot lock.
        /// </summary>
        private class ExpiryDateWatcher
        {
            internal static ExpiryDateWatcher Instance;
            internal Timer CheckTimer;
            internal UsageCounter Counter;
            private bool HasCounted;
            private LicenseRecord Options;
            private LicenseData State;
            private Type ProtectedType;
            /// <summary>
            /// Key and data buffers are kept as given; the constructor's empty-array defaults are
            /// replaced right away by the passed values.
            /// </summary>
            private byte[] KeyBytes;
            private byte[] DataBytes;
            public ExpiryDateWatcher(LicenseRecord options, LicenseData state, Type protectedType, byte[] keyBytes, byte[] dataBytes)
            {
                KeyBytes = new byte[0];
                DataBytes = new byte[0];
                Options = options;
                State = state;
                ProtectedType = protectedType;
                KeyBytes = keyBytes;
                DataBytes = dataBytes;
            }
            public void Dispose()
            {
                if (CheckTimer != null)
                {
                    CheckTimer.Dispose();
                }
                Instance = null;
            }
            /// <summary>
            /// Timer callback; the lock is taken with Monitor.Enter(ref lockTaken) so the finally
            /// block releases it only if it was actually acquired.
            /// </summary>
            internal void CheckExpiry(object state)
            {
                string message;
                bool lockTaken = false;
                object lockObject = default(object);
                try
                {
                    Monitor.Enter(lockObject = MachineLicenseProvider.SyncRoot, ref lockTaken);
                    // IssueDate only ever moves forward. When the clock is at or past the stored
                    // date, the date is advanced to now and saved. When the clock has been set
                    // back, the later stored date is kept, so the expiry test below uses the
                    // furthest time seen.
                    if (DateTime.Compare(DateTime.Now, State.IssueDate) >= 0)
                    {
                        State.IssueDate = DateTime.Now;
                        MachineLicenseProvider.SaveLicenseData(ref State, ProtectedType, true, null);
                    }
                    // Fires once the tracked date reaches ExpiryTime. With ExpiryTime at noon and
                    // a tick at 12:05, IssueDate becomes 12:05 and the test is true.
                    if (State.IssueDate >= Options.ExpiryTime)
                    {
                        if (!HasCounted)
                        {
                            Counter.UseCount++;
                            HasCounted = true;
                        }
                        // Same counter rule as the assembly watchdog: ShowSplash waits for
                        // UseCount to reach MaxUses, otherwise any positive count fires.
                        if (Options.ShowSplash && Counter.MaxUses <= Counter.UseCount || !Options.ShowSplash && Counter.UseCount > 0)
                        {
                            try
                            {
                                if (Options != null && Options.CacheResults)
                                {
                                    LicenseRuntime.Current.GetInstance().SetStatus(LicenseState.LicenseStatus.HDDLicLostTimerCommonIst);
                                }
                                else
                                {
                                    LicenseRuntime.Current.GetInstance().SetStatus(LicenseState.LicenseStatus.HDDLicLostTimer);
                                }
                                if (LicenseRuntime.Current.GetInstance().GetStorageKind() == LicenseStorageType.LicenseStorageKind.HDD)
                                {
                                    LicenseRuntime.Current.GetInstance().SaveHddStatus(LicenseRuntime.Current.GetInstance().GetStatus());
                                }
                                if (LicenseRuntime.Current.GetInstance().GetStorageKind() == LicenseStorageType.LicenseStorageKind.ExternalAssembly)
                                {
                                    LicenseRuntime.Current.GetInstance().SaveExternalStatus(LicenseRuntime.Current.GetInstance().GetStatus());
                                }
                                // Stops further ticks once the lost-license path is taken, so the
                                // message and shutdown run only once per watcher.
                                CheckTimer.Dispose();
                                if (Options.ShowHelpLink)
                                {
                                    // Builds the notice from the ValidationEndpoint template. The
                                    // TierKey placeholder gets the expiry time and the SeatsKey
                                    // placeholder gets the current time, both in the default date
                                    // format.
                                    message = Options.ValidationEndpoint;
                                    message = message.Replace(LicenseKeyNames.TierKey, Options.ExpiryTime.ToString());
                                    message = message.Replace(LicenseKeyNames.SeatsKey, DateTime.Now.ToString());
                                    if (Options.ShowExpiryWarning)
                                    {
                                        if (MachineLicenseProvider.IsValidated)
                                        {
                                            LicenseTimerHandler.ShutdownTimer = new Timer(new LicenseTimerHandler().ExecuteShutdown, null, MachineLicenseProvider.ValidationState, 30000);
                                        }
                                        try
                                        {
                                            MachineLicenseProvider.EnableWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, false);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    ShowMessage(message);
                                }
                                // Runtime shutdown always follows; process termination
                                // additionally needs ShowExpiryWarning.
                                LicenseRuntime.Current.Shutdown();
                                if (Options.ShowExpiryWarning)
                                {
                                    try
                                    {
                                        MachineLicenseProvider.TerminateProcess(MachineLicenseProvider.GetCurrentProcess(), 1);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(lockObject);
                    }
                }
            }
        }
        /// <summary>
        /// Counts whole days of use into State.Level and fires the lost-license path once Level
        /// exceeds ReminderInterval.
        /// </summary>
        private class DayCountWatcher
        {
            internal static DayCountWatcher Instance;
            internal Timer CheckTimer;
            private LicenseRecord Options;
            private LicenseData State;
            internal UsageCounter Counter;
            private bool HasCounted;
            private Type ProtectedType;
            private byte[] KeyBytes;
            private byte[] DataBytes;
            public DayCountWatcher(LicenseRecord options, LicenseData state, Type protectedType, byte[] keyBytes, byte[] dataBytes)
            {
                KeyBytes = new byte[0];
                DataBytes = new byte[0];
                Options = options;
                State = state;
                ProtectedType = protectedType;
                KeyBytes = keyBytes;
                DataBytes = dataBytes;
            }
            public void Dispose()
            {
                if (CheckTimer != null)
                {
                    CheckTimer.Dispose();
                }
                Instance = null;
            }
            /// <summary>
            /// Timer callback that runs under the shared SyncRoot lock, so it cannot interleave
            /// with the expiry watcher's save of the same data.
            /// </summary>
            internal void CheckDayUsage(object state)
            {
                int previousLevel;
                DateTime now;
                int remaining;
                string message;
                bool lockTaken = false;
                object lockObject = default(object);
                try
                {
                    Monitor.Enter(lockObject = MachineLicenseProvider.SyncRoot, ref lockTaken);
                    previousLevel = State.Level;
                    // True whenever at least one whole day lies between now and LastCheckDate in
                    // either direction, since Level + n differs from Level only for n > 0.
                    if (previousLevel != State.Level + Math.Abs(DateTime.Now.Subtract(State.LastCheckDate).Days))
                    {
                        DateTime currentTime = DateTime.Now;
                        // Days are added only when the clock has moved forward; after a backward
                        // jump, Level stays the same but LastCheckDate is still reset below.
                        if (currentTime.CompareTo(State.LastCheckDate) > 0)
                        {
                            // Example: Level 5 and a last check 3 days and 2 hours ago give Days
                            // 3, so Level becomes 8. Because LastCheckDate is reset to now, the
                            // leftover 2 hours are not carried into the next count.
                            State.Level += Math.Abs(DateTime.Now.Subtract(State.LastCheckDate).Days);
                        }
                        now = DateTime.Now;
                        State.LastCheckDate = now;
                        // Publishes the new day count to the runtime before saving, so the two
                        // stay in step.
                        LicenseRuntime.Current.GetInstance().SetUsedDays(State.Level);
                        MachineLicenseProvider.SaveLicenseData(ref State, ProtectedType, true, null);
                    }
                    // Strictly greater: with ReminderInterval 30, day 30 still passes and day 31
                    // fires.
                    if (State.Level > Options.ReminderInterval)
                    {
                        if (!HasCounted)
                        {
                            Counter.UseCount++;
                            HasCounted = true;
                        }
                        if (Options.ShowSplash && Counter.MaxUses <= Counter.UseCount || !Options.ShowSplash && Counter.UseCount > 0)
                        {
                            try
                            {
                                if (Options != null && Options.CacheResults)
                                {
                                    LicenseRuntime.Current.GetInstance().SetStatus(LicenseState.LicenseStatus.HDDLicLostTimerCommonIst);
                                }
                                else
                                {
                                    LicenseRuntime.Current.GetInstance().SetStatus(LicenseState.LicenseStatus.HDDLicLostTimer);
                                }
                                if (LicenseRuntime.Current.GetInstance().GetStorageKind() == LicenseStorageType.LicenseStorageKind.HDD)
                                {
                                    LicenseRuntime.Current.GetInstance().SaveHddStatus(LicenseRuntime.Current.GetInstance().GetStatus());
                                }
                                if (LicenseRuntime.Current.GetInstance().GetStorageKind() == LicenseStorageType.LicenseStorageKind.ExternalAssembly)
                                {
                                    LicenseRuntime.Current.GetInstance().SaveExternalStatus(LicenseRuntime.Current.GetInstance().GetStatus());
                                }
                                // Stops further ticks before the notice, so the notice and
                                // shutdown run once.
                                CheckTimer.Dispose();
                                if (Options.ShowContactInfo)
                                {
                                    // Days left, clamped at zero. With ReminderInterval 30 and
                                    // Level 32 the raw value is -2, which becomes 0 for the
                                    // message.
                                    remaining = Options.ReminderInterval - State.Level;
                                    if (remaining < 0)
                                    {
                                        remaining = 0;
                                    }
                                    // The ActivationEndpoint template gets the used days, the
                                    // allowed days and the remaining days in place of its three
                                    // placeholder keys.
                                    message = Options.ActivationEndpoint;
                                    message = message.Replace(LicenseKeyNames.ExpirationTextKey, State.Level.ToString());
                                    message = message.Replace(LicenseKeyNames.BuildKey, Options.ReminderInterval.ToString());
                                    message = message.Replace(LicenseKeyNames.SupportKey, remaining.ToString());
                                    if (Options.ShowExpiryWarning)
                                    {
                                        if (MachineLicenseProvider.IsValidated)
                                        {
                                            LicenseTimerHandler.ShutdownTimer = new Timer(new LicenseTimerHandler().ExecuteShutdown, null, MachineLicenseProvider.ValidationState, 30000);
                                        }
                                        try
                                        {
                                            MachineLicenseProvider.EnableWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, false);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    ShowMessage(message);
                                }
                                LicenseRuntime.Current.Shutdown();
                                if (Options.ShowExpiryWarning)
                                {
                                    try
                                    {
                                        MachineLicenseProvider.TerminateProcess(MachineLicenseProvider.GetCurrentProcess(), 1);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(lockObject);
                    }
                }
            }
        }
        internal partial class LicenseSession
        {
            /// <summary>
            /// Reads the count without taking the dictionary lock.
            /// </summary>
            internal static int GetSessionCount() { return Sessions.Count; }
            /// <summary>
            /// Closes every session's channel and then empties the registry, all under the
            /// dictionary lock so no session is added or removed midway.
            /// </summary>
            internal static void CloseAll()
            {
                bool lockTaken = false;
                Dictionary<string, LicenseSession> lockObject = default(Dictionary<string, LicenseSession>);
                try
                {
                    Monitor.Enter(lockObject = Sessions, ref lockTaken);
                    foreach (KeyValuePair<string, LicenseSession> kvp in Sessions)
                    {
                        kvp.Value.CloseChannel();
                    }
                    Sessions.Clear();
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(lockObject);
                    }
                }
            }
            /// <summary>
            /// An unknown key is a no-op. A known key has its channel closed before removal, so no
            /// open channel is left behind unreferenced.
            /// </summary>
            internal static void CloseSession(string key)
            {
                bool lockTaken = false;
                Dictionary<string, LicenseSession> lockObject = default(Dictionary<string, LicenseSession>);
                try
                {
                    Monitor.Enter(lockObject = Sessions, ref lockTaken);
                    if (Sessions.ContainsKey(key))
                    {
                        Sessions[key].CloseChannel();
                        Sessions.Remove(key);
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(lockObject);
                    }
                }
            }
            /// <summary>
            /// Drops all entries without closing their channels, unlike CloseAll.
            /// </summary>
            internal static void ClearSessions()
            {
                bool lockTaken = false;
                Dictionary<string, LicenseSession> lockObject = default(Dictionary<string, LicenseSession>);
                try
                {
                    Monitor.Enter(lockObject = Sessions, ref lockTaken);
                    Sessions.Clear();
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(lockObject);
                    }
                }
            }
            /// <summary>
            /// Dictionary.Add throws ArgumentException if the key is already registered.
            /// </summary>
            internal static void RegisterSession(string key, LicenseSession session)
            {
                Sessions.Add(key, session);
            }
            /// <summary>
            /// Each session gets a fresh GUID string as ServiceAddress. LastValidated starts at
            /// construction time, so the refresh window is counted from creation until the first
            /// good ping.
            /// </summary>
            public LicenseSession(ulong productId, byte[] keyData, Guid installationId, int refreshIntervalSeconds, string applicationName, int productEdition, LicenseRecord options, ILicenseService channel, ChannelFactory<ILicenseService> serviceFactory)
            {
                ServiceAddress = Guid.NewGuid().ToString();
                ProductId = productId;
                KeyData = keyData;
                InstallationId = installationId;
                RefreshIntervalSeconds = refreshIntervalSeconds;
                ApplicationName = applicationName;
                ProductEdition = productEdition;
                Options = options;
                Channel = channel;
                LastValidated = DateTime.Now;
                ServiceFactory = serviceFactory;
            }
            /// <summary>
            /// Halts the keep-alive timer before disposing it, and nulls the field so repeat calls
            /// do nothing.
            /// </summary>
            public void StopRenewal()
            {
                if (KeepAliveTimer != null)
                {
                    try
                    {
                        KeepAliveTimer.Change(-1, -1);
                        KeepAliveTimer.Dispose();
                        KeepAliveTimer = null;
                    }
                    catch
                    {
                    }
                }
            }
            /// <summary>
            /// A faulted WCF channel is aborted rather than closed, because Close on a faulted
            /// channel throws. Any failure during Close falls back to Abort, and every path leaves
            /// Channel null.
            /// </summary>
            internal void CloseChannel()
            {
                IChannel channel = null;
                try
                {
                    try
                    {
                        try
                        {
                            if (Channel != null)
                            {
                                channel = (IChannel)Channel;
                                if (channel.State != CommunicationState.Faulted)
                                {
                                    channel.Close();
                                }
                                else
                                {
                                    channel.Abort();
                                }
                            }
                        }
                        catch
                        {
                            if (channel != null)
                            {
                                channel.Abort();
                            }
                        }
                    }
                    finally
                    {
                        Channel = null;
                    }
                }
                catch
                {
                }
                finally
                {
                    Channel = null;
                }
            }
            /// <summary>
            /// IsConnecting is raised for the whole attempt so a concurrent Validate skips its tick
            /// instead of reconnecting in parallel.
            /// </summary>
            internal void Connect()
            {
                IsConnecting = true;
                try
                {
                    // First tries the existing factory. CreateChannel only builds a proxy and does
                    // not contact the server.
                    Channel = ServiceFactory.CreateChannel();
                }
                catch
                {
                    try
                    {
                        // Fallback: builds a new factory for EndpointUrl, applies the Windows
                        // credential when one is set, and keeps it as ServiceAddress's factory for
                        // later attempts. If this also fails, Channel stays null.
                        ChannelFactory<ILicenseService> factory = new ChannelFactory<ILicenseService>(TcpBinding, new EndpointAddress(new Uri(EndpointUrl)));
                        if (Credential != null)
                        {
                            factory.Credentials.Windows.ClientCredential = Credential;
                        }
                        ServiceFactory = factory;
                        Channel = ServiceFactory.CreateChannel();
                    }
                    catch
                    {
                    }
                }
                IsConnecting = false;
            }
            /// <summary>
            /// Heartbeat entry point for all sessions. Each one is validated in turn while the
            /// registry lock is held.
            /// </summary>
            internal static void NotifyAll(object state)
            {
                bool lockTaken = false;
                Dictionary<string, LicenseSession> lockObject = default(Dictionary<string, LicenseSession>);
                try
                {
                    Monitor.Enter(lockObject = Sessions, ref lockTaken);
                    foreach (KeyValuePair<string, LicenseSession> kvp in Sessions)
                    {
                        kvp.Value.Validate(state);
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(lockObject);
                    }
                }
            }
            /// <summary>
            /// Validates only the session under the given key; an unknown key is ignored.
            /// </summary>
            internal static void NotifySession(object state, string key)
            {
                bool lockTaken = false;
                Dictionary<string, LicenseSession> lockObject = default(Dictionary<string, LicenseSession>);
                try
                {
                    Monitor.Enter(lockObject = Sessions, ref lockTaken);
                    if (Sessions.ContainsKey(key))
                    {
                        Sessions[key].Validate(state);
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(lockObject);
                    }
                }
            }
            /// <summary>
            /// One heartbeat. It connects if needed, pings the server, refreshes LastValidated on a
            /// matching answer, and declares the license lost once too much time has passed without
            /// one.
            /// </summary>
            internal void Validate(object state)
            {
                // Skips the whole tick, including the timeout test, while a connection attempt is
                // in progress.
                if (IsConnecting)
                {
                    return;
                }
                if (Channel == null)
                {
                    Connect();
                }
                if (Channel != null)
                {
                    try
                    {
                        byte[] productIdBytes = BitConverter.GetBytes(ProductId);
                        // A fresh 8-byte random nonce per call means only an answer to this
                        // request can match below.
                        RandomNumberGenerator random = RandomNumberGenerator.Create();
                        byte[] nonce = new byte[8];
                        random.GetBytes(nonce);
                        random.Dispose();
                        // Request layout: byte 0 is the request kind, bytes 1-8 the product id,
                        // bytes 9-16 the nonce, bytes 17-32 the installation GUID, then the key
                        // data. With 20 key bytes the request is 53 bytes long.
                        byte[] request = new byte[33 + KeyData.Length];
                        // Kind 2 is sent only when the state argument is the boolean true; any
                        // other state, including null, sends kind 1.
                        if (state is bool && (bool)state)
                        {
                            request[0] = 2;
                        }
                        else
                        {
                            request[0] = 1;
                        }
                        // The product id bytes come from BitConverter and so follow the machine's
                        // byte order.
                        Array.Copy(productIdBytes, 0, request, 1, 8);
                        Array.Copy(nonce, 0, request, 9, 8);
                        Array.Copy(InstallationId.ToByteArray(), 0, request, 17, 16);
                        Array.Copy(KeyData, 0, request, 33, KeyData.Length);
                        byte[] response = Channel.Ping(request);
                        // Responses that are null, shorter than 8 bytes or rejected by
                        // IsLicenseValid leave LastValidated unchanged.
                        if (response != null && response.Length >= 8)
                        {
                            byte[] license = response;
                            if (LicenseRecord.IsLicenseValid(license))
                            {
                                MemoryStream stream = new MemoryStream(license);
                                BinaryReader reader = new BinaryReader(stream);
                                stream.Position = 0;
                                // The response is an Int32 length prefix, a header of that length
                                // and the remaining payload. For a 100-byte response with prefix
                                // 40, the header is 40 bytes and the payload 100 - 4 - 40 = 56.
                                byte[] header = reader.ReadBytes(reader.ReadInt32());
                                byte[] payload = reader.ReadBytes((int)(stream.Length - 4 - header.Length));
                                reader.Close();
                                // Both the echoed nonce and the installation id must match the
                                // payload before the session counts as validated.
                                if (MachineLicenseProvider.BytesMatchAt(nonce, payload, 0, 0, 8))
                                {
                                    if (MachineLicenseProvider.BytesMatchAt(InstallationId.ToByteArray(), payload, 0, 8, 16))
                                    {
                                        LastValidated = DateTime.Now;
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Any failure during the ping drops the channel and tries to reconnect for
                        // the next tick. LastValidated is not refreshed, so repeated failures run
                        // toward the timeout below.
                        try
                        {
                            CloseChannel();
                        }
                        catch
                        {
                        }
                        try
                        {
                            Connect();
                        }
                        catch
                        {
                        }
                    }
                }
                // This test runs even when no channel could be made. Example: with
                // RefreshIntervalSeconds 300 and a last good answer 301 seconds ago, the license
                // is treated as lost.
                if ((DateTime.Now - LastValidated).TotalSeconds > RefreshIntervalSeconds)
                {
                    // In client mode the lost status is only set in memory; otherwise it is
                    // written to the current storage kind without changing the in-memory Status
                    // here.
                    if (LicenseRuntime.Current.GetInstance().IsClientMode)
                    {
                        LicenseRuntime.Current.GetInstance().Status = LicenseState.LicenseStatus.HDDLicLostClient2Ist;
                    }
                    else
                    {
                        if (LicenseRuntime.Current.GetInstance().GetStorageKind() == LicenseStorageType.LicenseStorageKind.HDD)
                        {
                            LicenseRuntime.Current.GetInstance().SaveHddStatus(LicenseState.LicenseStatus.HDDLicLostClient2Ist);
                        }
                        if (LicenseRuntime.Current.GetInstance().GetStorageKind() == LicenseStorageType.LicenseStorageKind.ExternalAssembly)
                        {
                            LicenseRuntime.Current.GetInstance().SaveExternalStatus(LicenseState.LicenseStatus.HDDLicLostClient2Ist);
                        }
                    }
                    // The order matters: renewal stops, the session leaves the runtime by its
                    // ServiceAddress, and only then is the license rechecked and reapplied with
                    // this session's options.
                    StopRenewal();
                    LicenseRuntime.Current.RemoveSession(ServiceAddress);
                    LicenseRuntime.Current.RecheckLicense();
                    ApplyLicense(Options);
                }
            }
            /// <summary>
            /// Creates the shared registry once, before any static member can lock on it.
            /// </summary>
            static LicenseSession()
            {
                Sessions = new Dictionary<string, LicenseSession>();
            }
        }
        private partial class TrialTimerHolder
        {
            /// <summary>
            /// Static slot for the live instance, cleared by Dispose.
            /// </summary>
            internal static TrialTimerHolder Instance;
            internal System.Threading.Timer CheckTimer;
            private LicenseRecord Options;
            private LicenseData State;
            /// <summary>
            /// Shared use tally, to be assigned by the creator since the constructor does not set
            /// it.
            /// </summary>
            internal UsageCounter Counter;
            private bool HasCounted;
            private Type ProtectedType;
            private byte[] KeyBytes;
            private byte[] DataBytes;
            /// <summary>
            /// Stops the timer if one exists and releases the static slot.
            /// </summary>
            public void Dispose()
            {
                if (CheckTimer != null)
                {
                    CheckTimer.Dispose();
                }
                Instance = null;
            }
            /// <summary>
            /// The empty-array defaults are replaced right away by the passed key and data buffers.
            /// </summary>
            public TrialTimerHolder(LicenseRecord options, LicenseData state, Type protectedType, byte[] keyBytes, byte[] dataBytes)
            {
                KeyBytes = new byte[0];
                DataBytes = new byte[0];
                Options = options;
                State = state;
                ProtectedType = protectedType;
                KeyBytes = keyBytes;
                DataBytes = dataBytes;
            }
        }
    }
}
