using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Support;

namespace Licensing {
    internal partial class MachineLicenseProvider : LicenseProvider {
        internal partial class LicenseRecord {
            private static Dictionary<string, int> keyIndex;

            internal bool ParseLicenseData(byte[] data) {
                MemoryStream stream;
                BinaryReader reader;
                byte[] header, body;
                string text;
                string[] items;
                bool found;
                int index;
                string nested;
                string[] pairs;
                int pairIndex;
                try {
                    stream = new MemoryStream(data);
                    reader = new BinaryReader(stream);
                    stream.Position = 0;
                    header = reader.ReadBytes(reader.ReadInt32());
                    body = reader.ReadBytes((int) (stream.Length - 4 - header.Length));
                    reader.Close();
                    text = Encoding.Unicode.GetString(body, 0, body.Length);
                    Notices.Clear();
                    Properties.Clear();
                    items = text.Split('|');
                    found = false;
                    for (index = 0; index < items.Length / 2; index++)
                    {
                        string key;
                        if ((key = items[index * 2]) != null)
                        {
                            if (keyIndex == null)
                            {
                                keyIndex = new Dictionary<string, int>(72)
                                  {
                                    { FeatureFlags.avc(6682), 0 },
                                    { FeatureFlags.avc(6726), 1 },
                                    { FeatureFlags.avc(6760), 2 },
                                    { FeatureFlags.avc(6802), 3 },
                                    { FeatureFlags.avc(6830), 4 },
                                    { FeatureFlags.avc(6850), 5 },
                                    { FeatureFlags.avc(6872), 6 },
                                    { FeatureFlags.avc(6894), 7 },
                                    { FeatureFlags.avc(6920), 8 },
                                    { FeatureFlags.avc(6948), 9 },
                                    { FeatureFlags.avc(6958), 10 },
                                    { FeatureFlags.avc(6968), 11 },
                                    { FeatureFlags.avc(6980), 12 },
                                    { FeatureFlags.avc(6988), 13 },
                                    { FeatureFlags.avc(7012), 14 },
                                    { FeatureFlags.avc(7038), 15 },
                                    { FeatureFlags.avc(7064), 16 },
                                    { FeatureFlags.avc(7074), 17 },
                                    { FeatureFlags.avc(7096), 18 },
                                    { FeatureFlags.avc(7124), 19 },
                                    { FeatureFlags.avc(7144), 20 },
                                    { FeatureFlags.avc(7174), 21 },
                                    { FeatureFlags.avc(7208), 22 },
                                    { FeatureFlags.avc(7242), 23 },
                                    { FeatureFlags.avc(7266), 24 },
                                    { FeatureFlags.avc(7310), 25 },
                                    { FeatureFlags.avc(7342), 26 },
                                    { FeatureFlags.avc(7380), 27 },
                                    { FeatureFlags.avc(7412), 28 },
                                    { FeatureFlags.avc(7456), 29 },
                                    { FeatureFlags.avc(7488), 30 },
                                    { FeatureFlags.avc(7532), 31 },
                                    { FeatureFlags.avc(7556), 32 },
                                    { FeatureFlags.avc(7592), 33 },
                                    { FeatureFlags.avc(7610), 34 },
                                    { FeatureFlags.avc(7640), 35 },
                                    { FeatureFlags.avc(7664), 36 },
                                    { FeatureFlags.avc(7700), 37 },
                                    { FeatureFlags.avc(7722), 38 },
                                    { FeatureFlags.avc(7756), 39 },
                                    { FeatureFlags.avc(7772), 40 },
                                    { FeatureFlags.avc(7820), 41 },
                                    { FeatureFlags.avc(7874), 42 },
                                    { FeatureFlags.avc(7900), 43 },
                                    { FeatureFlags.avc(7934), 44 },
                                    { FeatureFlags.avc(7982), 45 },
                                    { FeatureFlags.avc(8008), 46 },
                                    { FeatureFlags.avc(8034), 47 },
                                    { FeatureFlags.avc(8072), 48 },
                                    { FeatureFlags.avc(8118), 49 },
                                    { FeatureFlags.avc(8154), 50 },
                                    { FeatureFlags.avc(8184), 51 },
                                    { FeatureFlags.avc(8208), 52 },
                                    { FeatureFlags.avc(8248), 53 },
                                    { FeatureFlags.avc(8288), 54 },
                                    { FeatureFlags.avc(8332), 55 },
                                    { FeatureFlags.avc(8364), 56 },
                                    { FeatureFlags.avc(8402), 57 },
                                    { FeatureFlags.avc(8440), 58 },
                                    { FeatureFlags.avc(8490), 59 },
                                    { FeatureFlags.avc(8548), 60 },
                                    { FeatureFlags.avc(8596), 61 },
                                    { FeatureFlags.avc(8638), 62 },
                                    { FeatureFlags.avc(8674), 63 },
                                    { FeatureFlags.avc(8726), 64 },
                                    { FeatureFlags.avc(8782), 65 },
                                    { FeatureFlags.avc(8834), 66 },
                                    { FeatureFlags.avc(8878), 67 },
                                    { FeatureFlags.avc(8908), 68 },
                                    { FeatureFlags.avc(8952), 69 },
                                    { FeatureFlags.avc(8996), 70 },
                                    { FeatureFlags.avc(9022), 71 }
                                  };
                            }
                            int position;
                            if (keyIndex.TryGetValue(key, out position))
                            {
                                string value = items[index * 2 + 1];
                                switch (position)
                                {
                                    case 0:
                                        EnableTelemetry = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 1:
                                        AllowOffline = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 2:
                                        OwnerDisplayName = DecodeText(value);
                                        found = true;
                                        continue;
                                    case 3:
                                        OwnerCompanyName = DecodeText(value);
                                        found = true;
                                        continue;
                                    case 4:
                                        UseTrialMode = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 5:
                                        CheckOnStartup = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 6:
                                        CheckOnLoad = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 7:
                                        EnableLogging = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 8:
                                        ShowReminder = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 9:
                                        ShowDialog = ParseBool(value);
                                        continue;
                                    case 10:
                                        ValidateHardware = ParseBool(value);
                                        continue;
                                    case 11:
                                        AllowNetwork = ParseBool(value);
                                        continue;
                                    case 12:
                                        ForceRefresh = ParseBool(value);
                                        continue;
                                    case 13:
                                        StrictMode = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 14:
                                        CacheResults = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 15:
                                        SupportUrl = DecodeText(value);
                                        found = true;
                                        continue;
                                    case 16:
                                        AllowTransfer = ParseBool(value);
                                        continue;
                                    case 17:
                                        ShowTrayIcon = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 18:
                                        AutoRenew = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 19:
                                        AllowExtensions = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 20:
                                        PurchaseUrl = DecodeText(value);
                                        found = true;
                                        continue;
                                    case 21:
                                        AllowDemo = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 22:
                                        TrialDays = ParseInt(value);
                                        found = true;
                                        continue;
                                    case 23:
                                        DefaultKey = DecodeText(value);
                                        found = true;
                                        continue;
                                    case 24:
                                        WarningDays = ParseInt(value);
                                        found = true;
                                        continue;
                                    case 25:
                                        GraceDays = ParseInt(value);
                                        found = true;
                                        continue;
                                    case 26:
                                        AllowRollback = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 27:
                                        AllowUpgrade = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 28:
                                        ReminderInterval = ParseInt(value);
                                        found = true;
                                        continue;
                                    case 29:
                                        UseProxy = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 30:
                                        ExpiryTime = ParseExpiryDate(value);
                                        found = true;
                                        continue;
                                    case 31:
                                        AllowBackup = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 32:
                                        RetryCount = ParseInt(value);
                                        found = true;
                                        continue;
                                    case 33:
                                        AllowExport = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 34:
                                        RetryDelay = ParseInt(value);
                                        found = true;
                                        continue;
                                    case 35:
                                        AllowImport = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 36:
                                        TimeoutSeconds = ParseInt(value);
                                        found = true;
                                        continue;
                                    case 37:
                                        AllowReset = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 38:
                                        MaxDevices = ParseInt(value);
                                        found = true;
                                        continue;
                                    case 39:
                                        AllowPrint = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 40:
                                        ShowSplash = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 41:
                                        ShowAbout = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 42:
                                        ShowUpgradePrompt = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 43:
                                        ShowExpiryWarning = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 44:
                                        ShowRegistrationForm = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 45:
                                        ShowContactInfo = ParseBool(value);
                                        continue;
                                    case 46:
                                        ShowHelpLink = ParseBool(value);
                                        continue;
                                    case 47:
                                        ShowPurchaseLink = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 48:
                                        ShowDeactivationLink = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 49:
                                        ShowStatusBar = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 50:
                                        ShowTrialBanner = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 51:
                                        ShowNagScreen = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 52:
                                        ShowSupportLink = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 53:
                                        ShowLogo = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 54:
                                        ShowWebLink = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 55:
                                        ShowActivationLink = ParseBool(value);
                                        found = true;
                                        continue;
                                    case 56:
                                        ActivationEndpoint = DecodeText(value);
                                        found = true;
                                        continue;
                                    case 57:
                                        ValidationEndpoint = DecodeText(value);
                                        found = true;
                                        continue;
                                    case 58:
                                        RenewalEndpoint = DecodeText(value);
                                        found = true;
                                        continue;
                                    case 59:
                                        PurchaseEndpoint = DecodeText(value);
                                        continue;
                                    case 60:
                                        SupportEndpoint = DecodeText(value);
                                        continue;
                                    case 61:
                                        ReportEndpoint = DecodeText(value);
                                        continue;
                                    case 62:
                                        ProxyUserName = DecodeText(value);
                                        continue;
                                    case 63:
                                        ProxyPassword = DecodeText(value);
                                        continue;
                                    case 64:
                                        ReleaseNotesUrl = DecodeText(value);
                                        continue;
                                    case 65:
                                        HelpUrl = DecodeText(value);
                                        continue;
                                    case 66:
                                        ProxyAddress = DecodeText(value);
                                        continue;
                                    case 67:
                                        EnableCache = ParseBool(value);
                                        continue;
                                    case 68:
                                        CacheMinutes = ParseInt(value);
                                        continue;
                                    case 69:
                                        LastError = DecodeText(value);
                                        found = true;
                                        continue;
                                    case 70:
                                        FileExtension = DecodeText(value);
                                        found = true;
                                        continue;
                                    case 71:
                                        break;
                                    default:
                                        continue;
                                }
                                found = true;
                                nested = DecodeText(value);
                                pairs = nested.Split('|');
                                for (pairIndex = 0; pairIndex < pairs.Length / 2; pairIndex++)
                                    Properties.Add(pairs[pairIndex * 2].Replace(FeatureFlags.avc(9052), FeatureFlags.avc(4064)), pairs[pairIndex * 2 + 1].Replace(FeatureFlags.avc(9052), FeatureFlags.avc(4064)));
                            }
                        }
                    }
                    if (!found)
                        return false;
                    if (AllowUpgrade | UseProxy | AllowBackup | AllowExport | AllowImport | AllowReset)
                        AllowPrint = false;
                    if (UseTrialMode)
                        OwnerDisplayName = OwnerCompanyName;
                }
                catch
                {
                    return false;
                }
                return true;
            }

            internal bool ParseBool(string c)
            {
                if (c == FeatureFlags.avc(296))
                    return true;
                return false;
            }

            internal int ParseInt(string c)
            {
                return Convert.ToInt32(c);
            }

            internal string DecodeText(string c)
            {
                if (c.Length != 0)
                {
                    byte[] bytes = Convert.FromBase64String(c);
                    return Encoding.Unicode.GetString(bytes, 0, bytes.Length).Trim();
                }
                return "";
            }

            internal DateTime ParseExpiryDate(string c)
            {
                string year = c.Substring(0, 4);
                string month = c.Substring(4, 2);
                string day = c.Substring(6, 2);
                string hour = FeatureFlags.avc(4048);
                string minute = FeatureFlags.avc(296);
                if (c.Length > 8)
                {
                    hour = c.Substring(8, 2);
                    minute = c.Substring(10, 2);
                }
                bool isUtc = c.EndsWith(FeatureFlags.avc(4054));
                if (isUtc)
                    return new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day), Convert.ToInt32(hour), Convert.ToInt32(minute), 0, DateTimeKind.Utc).ToLocalTime();
                return new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day), Convert.ToInt32(hour), Convert.ToInt32(minute), 0);
            }
        }

        internal class ActivationClient
        {
            private object clientProxy;

            public ActivationClient(string url)
            {
                clientProxy = new ActivationServiceSoapClient(url);
            }

            public byte[] ActivateRaw(byte[] key)
            {
                return ((ActivationServiceSoapClient) clientProxy).Activate(key);
            }
        }

        [DesignerCategory("code")]
        [WebServiceBinding(Name = "ActivationServiceSoap", Namespace = "http://tempuri.org/")]
        [GeneratedCode("wsdl", "2.0.50727.42")]
        [DebuggerStepThrough]
        internal class ActivationServiceSoapClient : SoapHttpClientProtocol
        {
            private SendOrPostCallback activateCompletedCallback;

            public ActivationServiceSoapClient(string url)
            {
                this.Url = url;
            }

            public event ActivateCompletedEventHandler ActivateCompleted;

            [SoapDocumentMethod("http://tempuri.org/Activate",
                RequestNamespace = "http://tempuri.org/",
                ResponseNamespace = "http://tempuri.org/",
                Use = SoapBindingUse.Literal,
                ParameterStyle = SoapParameterStyle.Wrapped)]
            [return: XmlElement(DataType = "base64Binary")]
            public byte[] Activate([XmlElement(DataType = "base64Binary")] byte[] license)
            {
                object[] results = Invoke(FeatureFlags.avc(9068), new object[] { license });
                return (byte[]) results[0];
            }

            public IAsyncResult BeginActivate(byte[] license, AsyncCallback callback, object asyncState)
            {
                return BeginInvoke(FeatureFlags.avc(9068), new object[] { license }, callback, asyncState);
            }

            public byte[] EndActivate(IAsyncResult asyncResult)
            {
                object[] results = EndInvoke(asyncResult);
                return (byte[]) results[0];
            }

            public void ActivateAsync(byte[] license)
            {
                ActivateAsync(license, null);
            }

            public void ActivateAsync(byte[] license, object userState)
            {
                if (activateCompletedCallback == null)
                    activateCompletedCallback = new SendOrPostCallback(OnActivateCompleted);
                InvokeAsync(FeatureFlags.avc(9068), new object[] { license }, activateCompletedCallback, userState);
            }

            private void OnActivateCompleted(object arg)
            {
                if (ActivateCompleted != null)
                {
                    InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs) arg;
                    ActivateCompleted(this, new ActivateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }

            public void CancelActivate(object userState)
            {
                CancelAsync(userState);
            }
        }

        [DebuggerStepThrough]
        [DesignerCategory("code")]
        [GeneratedCode("wsdl", "2.0.50727.42")]
        internal class ActivateCompletedEventArgs : AsyncCompletedEventArgs
        {
            private object[] results;

            internal ActivateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
            {
                this.results = results;
            }

            public byte[] GetResult()
            {
                RaiseExceptionIfNecessary();
                return (byte[]) results[0];
            }
        }

        private class LicenseRecheck
        {
            internal static Timer RefreshTimer;
            private static bool isChecked = false;
            private static object syncLock = new object();

            internal static void CheckLicenseOnce(object state)
            {
                lock (syncLock)
                {
                    if (!isChecked && MachineLicenseProvider.IsDriveScanned)
                    {
                        isChecked = true;
                        MachineLicenseProvider.RefreshLicense(true);
                        DisposeTimer();
                    }
                }
            }

            public static void DisposeTimer()
            {
                if (RefreshTimer != null)
                    RefreshTimer.Dispose();
                RefreshTimer = null;
            }
        }

        internal class HeartbeatSession
        {
            internal static HeartbeatSession Instance;
            internal Timer HeartbeatTimer;
            private ulong licenseId;
            private byte[] payload;
            private int maxSilenceSeconds;
            private string serviceUrl;
            private DateTime lastHeartbeat;
            private Guid productGuid;
            private int productCode;
            private LicenseRecord licenseData;

            internal static void ApplyLicenseResult(LicenseRecord record)
            {
                if (record.ShowWebLink)
                {
                    string message = record.ReleaseNotesUrl;
                    if (record.ShowExpiryWarning)
                    {
                        if (MachineLicenseProvider.IsValidated)
                            LicenseTimerHandler.ShutdownTimer = new Timer(new TimerCallback(new LicenseTimerHandler().ExecuteShutdown), null, MachineLicenseProvider.ValidationState, 30000);
                        try
                        {
                            MachineLicenseProvider.EnableWindow(Process.GetCurrentProcess().MainWindowHandle, false);
                        }
                        catch
                        {
                        }
                    }
                    MachineLicenseProvider.ShowMessage(message);
                }
                LicenseRuntime.Current.Shutdown();
                if (record.ShowExpiryWarning)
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

            public HeartbeatSession(ulong licenseId, byte[] payload, Guid productGuid, int maxSilenceSeconds, string serviceUrl, int productCode, LicenseRecord licenseData)
            {
                this.licenseId = licenseId;
                this.payload = payload;
                this.productGuid = productGuid;
                this.maxSilenceSeconds = maxSilenceSeconds;
                this.serviceUrl = serviceUrl;
                this.productCode = productCode;
                this.licenseData = licenseData;
                lastHeartbeat = DateTime.Now;
            }

            public void StopHeartbeat()
            {
                if (HeartbeatTimer != null)
                {
                    try
                    {
                        HeartbeatTimer.Change(Timeout.Infinite, Timeout.Infinite);
                        HeartbeatTimer.Dispose();
                        HeartbeatTimer = null;
                    }
                    catch
                    {
                    }
                }
                Instance = null;
            }

            internal void SendActivationRequest()
            {
                try
                {
                    byte[] idBytes = BitConverter.GetBytes(licenseId);
                    RandomNumberGenerator random = RandomNumberGenerator.Create();
                    byte[] challenge = new byte[8];
                    random.GetBytes(challenge);
                    byte[] request = new byte[33 + payload.Length];
                    request[0] = 2;
                    Array.Copy(idBytes, 0, request, 1, 8);
                    Array.Copy(challenge, 0, request, 9, 8);
                    Array.Copy(productGuid.ToByteArray(), 0, request, 17, 16);
                    Array.Copy(payload, 0, request, 33, payload.Length);
                    ActivationClient client = new ActivationClient(serviceUrl);
                    byte[] response = client.ActivateRaw(request);
                    if (response != null && response.Length >= 8)
                    {
                        byte[] decrypted = new byte[0];
                        SymmetricAlgorithm algorithm = FeatureFlags.auz();
                        algorithm.Mode = CipherMode.CBC;
                        ICryptoTransform decryptor = algorithm.CreateDecryptor(MachineLicenseProvider.KeyMaterial, MachineLicenseProvider.ProductBytes);
                        MemoryStream memoryStream = new MemoryStream();
                        CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Write);
                        cryptoStream.Write(response, 0, response.Length);
                        cryptoStream.FlushFinalBlock();
                        decrypted = memoryStream.ToArray();
                        memoryStream.Close();
                        cryptoStream.Close();
                        if (decrypted != null && decrypted.Length == 8 && MachineLicenseProvider.BytesMatchAt(decrypted, challenge, 0, 0, 8))
                            lastHeartbeat = DateTime.Now;
                    }
                }
                catch
                {
                }
            }

            internal void CheckHeartbeat(object state)
            {
                if ((DateTime.Now - lastHeartbeat).TotalSeconds > maxSilenceSeconds)
                {
                    if (LicenseRuntime.Current.GetInstance().IsClientMode)
                    {
                        LicenseRuntime.Current.GetInstance().Status = LicenseState.LicenseStatus.ServerUnreachable;
                    }
                    else
                    {
                        if (LicenseRuntime.Current.GetInstance().GetStorageKind() == LicenseStorageType.LicenseStorageKind.HDD)
                            LicenseRuntime.Current.GetInstance().SaveHddStatus(LicenseState.LicenseStatus.ServerUnreachable);
                        if (LicenseRuntime.Current.GetInstance().GetStorageKind() == LicenseStorageType.LicenseStorageKind.ExternalAssembly)
                            LicenseRuntime.Current.GetInstance().SaveExternalStatus(LicenseState.LicenseStatus.ServerUnreachable);
                    }
                    StopHeartbeat();
                    LicenseRuntime.Current.Shutdown();
                    ApplyLicenseResult(licenseData);
                    return;
                }
                try
                {
                    byte[] idBytes = BitConverter.GetBytes(licenseId);
                    RandomNumberGenerator random = RandomNumberGenerator.Create();
                    byte[] challenge = new byte[8];
                    random.GetBytes(challenge);
                    byte[] request = new byte[33 + payload.Length];
                    request[0] = 1;
                    Array.Copy(idBytes, 0, request, 1, 8);
                    Array.Copy(challenge, 0, request, 9, 8);
                    Array.Copy(productGuid.ToByteArray(), 0, request, 17, 16);
                    Array.Copy(payload, 0, request, 33, payload.Length);
                    ActivationClient client = new ActivationClient(serviceUrl);
                    byte[] response = client.ActivateRaw(request);
                    if (response != null && response.Length >= 8)
                    {
                        byte[] decrypted = new byte[0];
                        SymmetricAlgorithm algorithm = FeatureFlags.auz();
                        algorithm.Mode = CipherMode.CBC;
                        ICryptoTransform decryptor = algorithm.CreateDecryptor(MachineLicenseProvider.KeyMaterial, MachineLicenseProvider.ProductBytes);
                        MemoryStream memoryStream = new MemoryStream();
                        CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Write);
                        cryptoStream.Write(response, 0, response.Length);
                        cryptoStream.FlushFinalBlock();
                        decrypted = memoryStream.ToArray();
                        memoryStream.Close();
                        cryptoStream.Close();
                        if (decrypted != null && decrypted.Length == 8 && MachineLicenseProvider.BytesMatchAt(decrypted, challenge, 0, 0, 8))
                            lastHeartbeat = DateTime.Now;
                    }
                }
                catch
                {
                }
            }
        }

        internal partial class LicenseSession
        {
            private static Dictionary<string, LicenseSession> Sessions;
            internal Timer KeepAliveTimer;
            private ulong ProductId;
            private byte[] KeyData;
            private int RefreshIntervalSeconds;
            private string ApplicationName;
            private DateTime LastValidated;
            private Guid InstallationId;
            private int ProductEdition;
            private ILicenseService Channel;
            private LicenseRecord Options;
            private ChannelFactory<ILicenseService> ServiceFactory;
            internal NetTcpBinding TcpBinding;
            internal NetworkCredential Credential;
            internal string EndpointUrl;
            internal string ServiceAddress;
            private bool IsConnecting;

            private static void ApplyLicense(LicenseRecord record)
            {
                HeartbeatSession.ApplyLicenseResult(record);
            }

            internal static void RefreshAllSessions()
            {
                lock (Sessions)
                {
                    foreach (KeyValuePair<string, LicenseSession> pair in Sessions)
                        pair.Value.StopRenewal();
                }
            }

            internal static void RefreshSession(string name)
            {
                lock (Sessions)
                {
                    if (Sessions.ContainsKey(name))
                        Sessions[name].StopRenewal();
                }
            }
        }
    }
}
