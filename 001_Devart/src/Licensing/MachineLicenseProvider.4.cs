/*
 * Builds a machine identity and reads and writes the license payload. It queries WMI for network
 * adapters and a disk volume, and it reads one adapter's hardware address through a native call.
 * Each identity lookup caches its answer in static fields behind a flag, so it queries only once
 * per process. LicenseData turns its fields into key/value text, then encrypts that text with a
 * CBC cipher and Base64, and does the reverse to read it back. LicenseRecord holds configuration
 * defaults and checks a signed license blob against an RSA key. GetLicensedNetworkId fills
 * SettingsTable, which IsValidId reads, so it has to run before IsValidId can match anything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace Licensing
{

	internal partial class MachineLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Key strings for the license format, each set once from a numbered lookup. DecryptPayload
		/// and EncryptPayload use the DaysRemainingKey through OwnerEmailKey entries as the field
		/// names in the payload.
		/// </summary>
		internal class LicenseKeyNames
		{
			internal static string HeaderKey;

			internal static string PayloadKey;

			internal static string ChecksumKey;

			internal static string SignatureKey;

			internal static string SaltKey;

			internal static string IvKey;

			internal static string ProductCodeKey;

			internal static string EditionKey;

			internal static string MachineIdKey;

			internal static string RegistrationKey;

			internal static string ContactKey;

			internal static string CompanyKey;

			internal static string SerialKey;

			internal static string DefaultLicenseKey;

			internal static string ExpirationTextKey;

			internal static string SupportKey;

			internal static string ReleaseKey;

			internal static string BuildKey;

			internal static string TierKey;

			internal static string SeatsKey;

			internal static string FeaturesKey;

			internal static string ModulesKey;

			internal static string RegionKey;

			internal static string LanguageKey;

			internal static string CurrencyKey;

			internal static string NoteKey;

			internal static string DaysRemainingKey;

			internal static string UsesRemainingKey;

			internal static string LevelKey;

			internal static string CountKey;

			internal static string TotalKey;

			internal static string IssueDateKey;

			internal static string LastCheckKey;

			internal static string ProductNameKey;

			internal static string ExpiryKey;

			internal static string ActivatedKey;

			internal static string OwnerNameKey;

			internal static string OwnerEmailKey;

			internal static string ReservedKey;

			internal static string TrailerKey;

			public LicenseKeyNames()
			{
			}
			/// <summary>
			/// Runs before any key is first read, so every comparison in DecryptPayload sees these
			/// values and never null. Each key is fetched with its own number from
			/// Support.FeatureFlags.avc.
			/// </summary>
			static LicenseKeyNames()
			{
				MachineLicenseProvider.LicenseKeyNames.HeaderKey = Support.FeatureFlags.avc(3004);
				MachineLicenseProvider.LicenseKeyNames.PayloadKey = Support.FeatureFlags.avc(3050);
				MachineLicenseProvider.LicenseKeyNames.ChecksumKey = Support.FeatureFlags.avc(3066);
				MachineLicenseProvider.LicenseKeyNames.SignatureKey = Support.FeatureFlags.avc(3116);
				MachineLicenseProvider.LicenseKeyNames.SaltKey = Support.FeatureFlags.avc(3156);
				MachineLicenseProvider.LicenseKeyNames.IvKey = Support.FeatureFlags.avc(3194);
				MachineLicenseProvider.LicenseKeyNames.ProductCodeKey = Support.FeatureFlags.avc(3226);
				MachineLicenseProvider.LicenseKeyNames.EditionKey = Support.FeatureFlags.avc(3264);
				MachineLicenseProvider.LicenseKeyNames.MachineIdKey = Support.FeatureFlags.avc(3306);
				MachineLicenseProvider.LicenseKeyNames.RegistrationKey = Support.FeatureFlags.avc(3348);
				MachineLicenseProvider.LicenseKeyNames.ContactKey = Support.FeatureFlags.avc(3386);
				MachineLicenseProvider.LicenseKeyNames.CompanyKey = Support.FeatureFlags.avc(3424);
				MachineLicenseProvider.LicenseKeyNames.SerialKey = Support.FeatureFlags.avc(3470);
				MachineLicenseProvider.LicenseKeyNames.DefaultLicenseKey = Support.FeatureFlags.avc(3504);
				MachineLicenseProvider.LicenseKeyNames.ExpirationTextKey = Support.FeatureFlags.avc(3566);
				MachineLicenseProvider.LicenseKeyNames.SupportKey = Support.FeatureFlags.avc(3598);
				MachineLicenseProvider.LicenseKeyNames.ReleaseKey = Support.FeatureFlags.avc(3624);
				MachineLicenseProvider.LicenseKeyNames.BuildKey = Support.FeatureFlags.avc(3654);
				MachineLicenseProvider.LicenseKeyNames.TierKey = Support.FeatureFlags.avc(3678);
				MachineLicenseProvider.LicenseKeyNames.SeatsKey = Support.FeatureFlags.avc(3716);
				MachineLicenseProvider.LicenseKeyNames.FeaturesKey = Support.FeatureFlags.avc(3748);
				MachineLicenseProvider.LicenseKeyNames.ModulesKey = Support.FeatureFlags.avc(3790);
				MachineLicenseProvider.LicenseKeyNames.RegionKey = Support.FeatureFlags.avc(3826);
				MachineLicenseProvider.LicenseKeyNames.LanguageKey = Support.FeatureFlags.avc(3864);
				MachineLicenseProvider.LicenseKeyNames.CurrencyKey = Support.FeatureFlags.avc(3898);
				MachineLicenseProvider.LicenseKeyNames.NoteKey = Support.FeatureFlags.avc(3934);
				MachineLicenseProvider.LicenseKeyNames.DaysRemainingKey = Support.FeatureFlags.avc(3962);
				MachineLicenseProvider.LicenseKeyNames.UsesRemainingKey = Support.FeatureFlags.avc(3968);
				MachineLicenseProvider.LicenseKeyNames.LevelKey = Support.FeatureFlags.avc(3974);
				MachineLicenseProvider.LicenseKeyNames.CountKey = Support.FeatureFlags.avc(3980);
				MachineLicenseProvider.LicenseKeyNames.TotalKey = Support.FeatureFlags.avc(3986);
				MachineLicenseProvider.LicenseKeyNames.IssueDateKey = Support.FeatureFlags.avc(3992);
				MachineLicenseProvider.LicenseKeyNames.LastCheckKey = Support.FeatureFlags.avc(3998);
				MachineLicenseProvider.LicenseKeyNames.ProductNameKey = Support.FeatureFlags.avc(4004);
				MachineLicenseProvider.LicenseKeyNames.ExpiryKey = Support.FeatureFlags.avc(4010);
				MachineLicenseProvider.LicenseKeyNames.ActivatedKey = Support.FeatureFlags.avc(4016);
				MachineLicenseProvider.LicenseKeyNames.OwnerNameKey = Support.FeatureFlags.avc(4022);
				MachineLicenseProvider.LicenseKeyNames.OwnerEmailKey = Support.FeatureFlags.avc(4028);

				MachineLicenseProvider.LicenseKeyNames.ReservedKey = Support.FeatureFlags.avc(4034);

				MachineLicenseProvider.LicenseKeyNames.TrailerKey = Support.FeatureFlags.avc(4042);

			}
		}

		/// <summary>
		/// The license fields carried in the encrypted payload. EncryptPayload writes them and
		/// DecryptPayload reads them. The two must agree on key names, value formats and text
		/// encoding for a round trip to give back the same values.
		/// </summary>
		internal class LicenseData
		{
			internal System.DateTime IssueDate;

			internal System.DateTime LastCheckDate;

			internal System.DateTime ExpiryDate;

			internal int DaysRemaining;

			internal int UsesRemaining;

			internal int Level;

			internal ulong Total;

			internal int Count;

			internal string ProductName;

			internal bool Activated;

			internal string OwnerName;

			internal string OwnerEmail;

			private string serializedPayload;

			/// <summary>
			/// Defaults for a payload that has not been decrypted yet. Both dates start at the
			/// current local time, ExpiryDate starts at a fixed past date, Level is 1 and Activated
			/// is true. Any field whose key is missing from a decrypted payload keeps these values.
			/// </summary>
			public LicenseData()
			{
				this.IssueDate = System.DateTime.Now;
				this.LastCheckDate = System.DateTime.Now;
				this.ExpiryDate = new System.DateTime(1700, 1, 1);
				this.Level = 1;
				this.ProductName = "";
				this.Activated = true;
				this.OwnerName = "";
				this.OwnerEmail = "";
				this.serializedPayload = "";
			}
			/// <summary>
			/// c is Base64 ciphertext, and e and f are the key and IV given to the algorithm that
			/// Support.FeatureFlags.auz returns, set to CBC. The decrypted bytes are read as UTF-16
			/// text and then split into fields. Bad Base64 and decryption errors happen before the
			/// try block, so they throw instead of returning false.
			/// </summary>
			internal bool DecryptPayload(string c, byte[] e, byte[] f)
			{
				byte[] array = System.Convert.FromBase64String(c);

				System.Security.Cryptography.SymmetricAlgorithm symmetricAlgorithm = Support.FeatureFlags.auz();

				symmetricAlgorithm.Mode = System.Security.Cryptography.CipherMode.CBC;

				System.Security.Cryptography.ICryptoTransform iCryptoTransform = symmetricAlgorithm.CreateDecryptor(e, f);

				System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();

				System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream((System.IO.Stream)memoryStream, iCryptoTransform, System.Security.Cryptography.CryptoStreamMode.Write);

				cryptoStream.Write(array, 0, array.Length);

				// FlushFinalBlock handles the last block and its padding. Without it, ToArray
				// would lose the end of the plaintext.
				cryptoStream.FlushFinalBlock();

				byte[] array2 = memoryStream.ToArray();

				memoryStream.Close();

				cryptoStream.Close();

				c = System.Text.Encoding.Unicode.GetString(array2, 0, array2.Length);

				string[] array3;

				int value;

				bool result;

				try
				{
					// Items pair up by position, with the key at an even index and its value at
					// the next odd one. "k1|v1|k2|v2" gives four items and two pairs. With an odd
					// count, Length/2 rounds down and the last item is dropped. Keys that match no
					// field are skipped. If a key appears twice, the later value wins.
					array3 = c.Split('|');

					// Text values can't hold '|', because it would split them into extra items and
					// shift every pair after it.
					for (value = 0; value < array3.Length / 2; value++)
					{
						if (array3[value * 2] == MachineLicenseProvider.LicenseKeyNames.DaysRemainingKey)
						{
							// ParseInt32 throws on text that isn't a number. That jumps to the
							// catch and returns false, but fields assigned earlier in the loop
							// keep their new values.
							this.DaysRemaining = this.ParseInt32(array3[value * 2 + 1]);
						}
						else if (array3[value * 2] == MachineLicenseProvider.LicenseKeyNames.UsesRemainingKey)
						{
							this.UsesRemaining = this.ParseInt32(array3[value * 2 + 1]);
						}
						else if (array3[value * 2] == MachineLicenseProvider.LicenseKeyNames.LevelKey)
						{
							this.Level = this.ParseInt32(array3[value * 2 + 1]);
						}
						else if (array3[value * 2] == MachineLicenseProvider.LicenseKeyNames.CountKey)
						{
							this.Count = this.ParseInt32(array3[value * 2 + 1]);
						}
						else if (array3[value * 2] == MachineLicenseProvider.LicenseKeyNames.TotalKey)
						{
							this.Total = this.ParseUInt64(array3[value * 2 + 1]);
						}
						else if (array3[value * 2] == MachineLicenseProvider.LicenseKeyNames.IssueDateKey)
						{
							this.IssueDate = this.ParseDate(array3[value * 2 + 1]);
						}
						else if (array3[value * 2] == MachineLicenseProvider.LicenseKeyNames.LastCheckKey)
						{
							this.LastCheckDate = this.ParseDate(array3[value * 2 + 1]);
						}
						else if (array3[value * 2] == MachineLicenseProvider.LicenseKeyNames.ExpiryKey)
						{
							this.ExpiryDate = this.ParseDate(array3[value * 2 + 1]);
						}
						else if (array3[value * 2] == MachineLicenseProvider.LicenseKeyNames.ActivatedKey)
						{
							this.Activated = this.ParseBoolean(array3[value * 2 + 1]);
						}
						else if (array3[value * 2] == MachineLicenseProvider.LicenseKeyNames.ProductNameKey)
						{
							this.ProductName = array3[value * 2 + 1];
						}
						else if (array3[value * 2] == MachineLicenseProvider.LicenseKeyNames.OwnerNameKey)
						{
							this.OwnerName = array3[value * 2 + 1];
						}
						else if (array3[value * 2] == MachineLicenseProvider.LicenseKeyNames.OwnerEmailKey)
						{
							this.OwnerEmail = array3[value * 2 + 1];
						}
					}
				}
				catch
				{
					result = false;

					return result;
				}

				return true;

			}
			/// <summary>
			/// Only an exact match with the string from avc(296) gives true. Any other text,
			/// including empty text, gives false.
			/// </summary>
			internal bool ParseBoolean(string c)
			{
				if (c == Support.FeatureFlags.avc(296))
				{
					return true;
				}
				return false;

			}
			/// <summary>
			/// Convert.ToInt32 returns 0 for null and throws on text that isn't a number or is out
			/// of range. The caller's catch relies on that exception.
			/// </summary>
			internal int ParseInt32(string c)
			{
				return System.Convert.ToInt32(c);
			}
			internal ulong ParseUInt64(string c)
			{
				return System.Convert.ToUInt64(c);
			}
			/// <summary>
			/// Reads by fixed position: characters 0–3 are the year, 4–5 the month and 6–7 the day.
			/// A string longer than 8 characters must also have hour at 8–9 and minute at 10–11. A
			/// 12-character input splits as 4+2+2+2+2. Input shorter than 8 characters, or 9 to 11
			/// characters long, makes Substring throw.
			/// </summary>
			internal System.DateTime ParseDate(string c)
			{
				string year = c.Substring(0, 4);

				string month = c.Substring(4, 2);

				string day = c.Substring(6, 2);

				// An 8-character date has no time part, so hour and minute fall back to these
				// lookup strings.
				string hour = Support.FeatureFlags.avc(4048);

				string minute = Support.FeatureFlags.avc(296);

				if (c.Length > 8)
				{
					hour = c.Substring(8, 2);

					minute = c.Substring(10, 2);
				}

				// If the string ends with the avc(4054) marker, it is read as UTC and converted to
				// local time. Otherwise it builds a local DateTime of unspecified kind directly.
				// Seconds are always zero, so any time written at a finer level than the minute is
				// lost in a round trip.
				bool isUtc = c.EndsWith(Support.FeatureFlags.avc(4054));

				if (isUtc)
				{
					return new System.DateTime(System.Convert.ToInt32(year), System.Convert.ToInt32(month), System.Convert.ToInt32(day), System.Convert.ToInt32(hour), System.Convert.ToInt32(minute), 0, System.DateTimeKind.Utc).ToLocalTime();
				}
				return new System.DateTime(System.Convert.ToInt32(year), System.Convert.ToInt32(month), System.Convert.ToInt32(day), System.Convert.ToInt32(hour), System.Convert.ToInt32(minute), 0);
			}
			/// <summary>
			/// c and e are the key and IV, and they must match the ones later given to
			/// DecryptPayload. The fields are written in a fixed order, serialized as UTF-16,
			/// encrypted in CBC mode and returned as Base64. The result is also kept in
			/// serializedPayload.
			/// </summary>
			internal string EncryptPayload(byte[] c, byte[] e)
			{
				// Clearing first makes AppendKey treat the first key as the start of the string,
				// so no separator goes in front of it.
				this.serializedPayload = "";
				this.AppendKey(MachineLicenseProvider.LicenseKeyNames.DaysRemainingKey);
				this.AppendValue(this.DaysRemaining);
				this.AppendKey(MachineLicenseProvider.LicenseKeyNames.UsesRemainingKey);
				this.AppendValue(this.UsesRemaining);
				this.AppendKey(MachineLicenseProvider.LicenseKeyNames.LevelKey);
				this.AppendValue(this.Level);
				this.AppendKey(MachineLicenseProvider.LicenseKeyNames.CountKey);
				this.AppendValue(this.Count);
				this.AppendKey(MachineLicenseProvider.LicenseKeyNames.TotalKey);
				this.AppendValue(this.Total);
				this.AppendKey(MachineLicenseProvider.LicenseKeyNames.IssueDateKey);
				this.AppendValue(this.IssueDate);
				this.AppendKey(MachineLicenseProvider.LicenseKeyNames.LastCheckKey);
				this.AppendValue(this.LastCheckDate);
				this.AppendKey(MachineLicenseProvider.LicenseKeyNames.ExpiryKey);
				this.AppendValue(this.ExpiryDate);
				this.AppendKey(MachineLicenseProvider.LicenseKeyNames.ActivatedKey);
				this.AppendValue(this.Activated);
				this.AppendKey(MachineLicenseProvider.LicenseKeyNames.ProductNameKey);
				this.AppendValue(this.ProductName);
				this.AppendKey(MachineLicenseProvider.LicenseKeyNames.OwnerNameKey);
				this.AppendValue(this.OwnerName);
				this.AppendKey(MachineLicenseProvider.LicenseKeyNames.OwnerEmailKey);
				this.AppendValue(this.OwnerEmail);
				// Encoding.Unicode matches the decoding in DecryptPayload. A different encoding
				// would garble the text when it is read back.
				byte[] bytes = System.Text.Encoding.Unicode.GetBytes(this.serializedPayload);

				System.Security.Cryptography.SymmetricAlgorithm symmetricAlgorithm = Support.FeatureFlags.auz();

				symmetricAlgorithm.Mode = System.Security.Cryptography.CipherMode.CBC;

				System.Security.Cryptography.ICryptoTransform iCryptoTransform = symmetricAlgorithm.CreateEncryptor(c, e);

				System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();

				System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream((System.IO.Stream)memoryStream, iCryptoTransform, System.Security.Cryptography.CryptoStreamMode.Write);

				cryptoStream.Write(bytes, 0, bytes.Length);

				cryptoStream.FlushFinalBlock();

				byte[] array = memoryStream.ToArray();

				memoryStream.Close();

				cryptoStream.Close();

				this.serializedPayload = System.Convert.ToBase64String(array);

				return this.serializedPayload;
			}
			/// <summary>
			/// A separator goes in only when text already exists. Together with AppendValue, which
			/// always writes a separator first, this gives key, separator, value, separator, key,
			/// and so on.
			/// </summary>
			internal void AppendKey(string c)
			{
				if (this.serializedPayload.Length > 0)
				{
					this.serializedPayload += Support.FeatureFlags.avc(4064);
				}
				this.serializedPayload += c;
			}
			/// <summary>
			/// Chooses the output format from the runtime type of c. Only int, DateTime, ulong,
			/// string and bool are allowed, and any other type throws.
			/// </summary>
			internal void AppendValue(object c)
			{
				this.serializedPayload += Support.FeatureFlags.avc(4064);

				if (c is int)
				{
					this.serializedPayload += ((int)c).ToString();
				}
				else if (c is System.DateTime)
				{
					// The year and the other parts are formatted with the avc(4070) and avc(4078)
					// format strings. The result must line up with the 4/2/2/2/2 positions that
					// ParseDate reads.
					this.serializedPayload += ((System.DateTime)c).Year.ToString(Support.FeatureFlags.avc(4070)) + ((System.DateTime)c).Month.ToString(Support.FeatureFlags.avc(4078)) + ((System.DateTime)c).Day.ToString(Support.FeatureFlags.avc(4078)) + ((System.DateTime)c).Hour.ToString(Support.FeatureFlags.avc(4078)) + ((System.DateTime)c).Minute.ToString(Support.FeatureFlags.avc(4078));
				}
				else if (c is ulong)
				{
					this.serializedPayload += ((ulong)c).ToString();
				}
				else if (c is string)
				{
					this.serializedPayload += c.ToString();
				}
				else
				{
					if (!(c is bool))
					{
						throw new System.Exception(Support.FeatureFlags.avc(4086));
					}
					// The true and false texts come from avc(296) and avc(4048), and ParseBoolean
					// compares against the same avc(296) text.
					if ((bool)c)
					{
						this.serializedPayload += Support.FeatureFlags.avc(296);
					}
					else
					{
						this.serializedPayload += Support.FeatureFlags.avc(4048);
					}
				}
			}
		}

		internal partial class LicenseRecord
		{
			internal string LicenseText;

			internal System.Collections.ArrayList Notices;

			internal bool CheckOnStartup;

			internal bool CheckOnLoad;

			internal bool EnableLogging;

			internal bool EnableTelemetry;

			internal bool AllowOffline;

			internal string OwnerDisplayName;

			internal string OwnerCompanyName;

			internal bool UseTrialMode;

			internal bool ShowReminder;

			internal bool ShowDialog;

			internal bool ValidateHardware;

			internal bool AllowTransfer;

			internal bool AllowNetwork;

			internal bool ForceRefresh;

			internal bool StrictMode;

			internal bool CacheResults;

			internal string SupportUrl;

			internal bool ShowTrayIcon;

			internal bool AutoRenew;

			internal bool AllowExtensions;

			internal string PurchaseUrl;

			internal bool AllowDemo;

			internal int TrialDays;

			internal string DefaultKey;

			internal int WarningDays;

			internal int GraceDays;

			internal bool AllowRollback;

			internal bool AllowUpgrade;

			internal int ReminderInterval;

			internal bool UseProxy;

			internal System.DateTime ExpiryTime;

			internal bool AllowBackup;

			internal int RetryCount;

			internal bool AllowExport;

			internal int RetryDelay;

			internal bool AllowImport;

			internal int TimeoutSeconds;

			internal bool AllowReset;

			internal int MaxDevices;

			internal bool AllowPrint;

			internal bool ShowSplash;

			internal bool ShowAbout;

			internal bool ShowUpgradePrompt;

			internal bool ShowExpiryWarning;

			internal bool ShowRegistrationForm;

			internal bool ShowContactInfo;

			internal bool ShowHelpLink;

			internal bool ShowPurchaseLink;

			internal bool ShowActivationLink;

			internal bool ShowDeactivationLink;

			internal bool ShowStatusBar;

			internal bool ShowTrialBanner;

			internal bool ShowNagScreen;

			internal bool ShowSupportLink;

			internal bool ShowWebLink;

			internal bool ShowLogo;

			internal string ActivationEndpoint;

			internal string ValidationEndpoint;

			internal string RenewalEndpoint;

			internal string PurchaseEndpoint;

			internal string SupportEndpoint;

			internal string ReportEndpoint;

			internal string ProxyAddress;

			internal string ProxyUserName;

			internal string ProxyPassword;

			internal string ReleaseNotesUrl;

			internal string HelpUrl;

			internal bool EnableCache;

			internal int CacheMinutes;

			internal string LastError;

			internal string FileExtension;

			internal System.Collections.Hashtable Properties;

			internal static MachineLicenseProvider.LicenseTable2 LicenseData;

			/// <summary>
			/// Default settings for a new record. Counts, flags and day values are set directly.
			/// The purchase link, endpoints, proxy values, URLs and file extension come from
			/// numbered Support.FeatureFlags.avc lookups, and DefaultKey comes from
			/// LicenseKeyNames.DefaultLicenseKey. ExpiryTime is one day after construction.
			/// </summary>
			public LicenseRecord()
			{
				this.LicenseText = "";
				this.Notices = new System.Collections.ArrayList();
				this.CheckOnStartup = true;
				this.CheckOnLoad = true;
				this.OwnerDisplayName = "";
				this.OwnerCompanyName = "";
				this.ShowDialog = true;
				this.AllowNetwork = true;
				this.SupportUrl = "";
				this.ShowTrayIcon = true;
				this.PurchaseUrl = Support.FeatureFlags.avc(4122);
				this.TrialDays = 28;
				this.DefaultKey = MachineLicenseProvider.LicenseKeyNames.DefaultLicenseKey;
				this.WarningDays = 5;
				this.ReminderInterval = 31;
				this.ExpiryTime = System.DateTime.Now.AddDays(1.0);
				this.RetryCount = 20;
				this.RetryDelay = 10;
				this.TimeoutSeconds = 60;
				this.MaxDevices = 1;
				this.ShowSplash = true;
				this.ShowAbout = true;
				this.ShowUpgradePrompt = true;
				this.ShowExpiryWarning = true;
				this.ShowRegistrationForm = true;
				this.ShowContactInfo = true;
				this.ShowHelpLink = true;
				this.ShowPurchaseLink = true;
				this.ShowActivationLink = true;
				this.ShowDeactivationLink = true;
				this.ShowStatusBar = true;
				this.ShowTrialBanner = true;
				this.ShowSupportLink = true;
				this.ShowWebLink = true;
				this.ShowLogo = true;
				this.ActivationEndpoint = Support.FeatureFlags.avc(4140);
				this.ValidationEndpoint = Support.FeatureFlags.avc(4452);
				this.RenewalEndpoint = Support.FeatureFlags.avc(4674);
				this.PurchaseEndpoint = Support.FeatureFlags.avc(5102);
				this.SupportEndpoint = Support.FeatureFlags.avc(5372);
				this.ReportEndpoint = Support.FeatureFlags.avc(5546);
				this.ProxyAddress = Support.FeatureFlags.avc(5880);
				this.ProxyUserName = Support.FeatureFlags.avc(5934);
				this.ProxyPassword = Support.FeatureFlags.avc(6096);
				this.ReleaseNotesUrl = Support.FeatureFlags.avc(6288);
				this.HelpUrl = Support.FeatureFlags.avc(6474);
				this.EnableCache = true;
				this.CacheMinutes = 90;
				this.LastError = "";
				this.FileExtension = Support.FeatureFlags.avc(6584);
				this.Properties = new System.Collections.Hashtable();
			}
			/// <summary>
			/// Reads a blob laid out as a little-endian Int32 length N, then N bytes, then
			/// everything left. The remainder and the N-byte block go to VerifySignature in that
			/// order, with a key that CreateRsaFromXml builds from the avc(642) string. A 300-byte
			/// blob with N = 40 gives a 40-byte block and a 256-byte remainder. Any exception, such
			/// as a negative or oversized N, returns false.
			/// </summary>
			internal bool VerifyLicenseFile(byte[] c)
			{
				try
				{
					MemoryStream memoryStream = new MemoryStream(c);

					BinaryReader binaryReader = new BinaryReader(memoryStream);

					memoryStream.Position = 0L;

					byte[] array = binaryReader.ReadBytes(binaryReader.ReadInt32());

					// The remaining length is the total minus the 4-byte prefix minus the block
					// already read, so the whole blob is used.
					byte[] array2 = binaryReader.ReadBytes((int)(memoryStream.Length - 4L - array.Length));

					binaryReader.Close();

					if (MachineLicenseProvider.VerifySignature(MachineLicenseProvider.CreateRsaFromXml(Support.FeatureFlags.avc(642), 2048), array2, array))
					{
						return true;
					}
					return false;
				}
				catch
				{
					return false;
				}
			}
			/// <summary>
			/// Reads one block that has a length prefix and moves the cursor past it. The byte at
			/// e[c] holds the length, from 0 to 255, and that many bytes follow it. With c = 0 and
			/// e[0] = 3, it copies e[1..3] and leaves c at 4. Reading past the end of e makes
			/// Array.Copy throw.
			/// </summary>
			private static byte[] ReadSizedBlock(ref int c, byte[] e)
			{
				byte[] array = new byte[System.Convert.ToUInt64(e[c])];

				System.Array.Copy(e, c + 1, array, 0, array.Length);

				c = c + 1 + array.Length;

				return array;
			}
		}

		public MachineLicenseProvider()
		{
		}
		private uint randomBitMask = 1u;

		/// <summary>
		/// Returns the cached volume text. IsLabelSet is set before the query runs, so a failed or
		/// empty lookup is never retried and later calls return the same value.
		/// </summary>
		private static string GetDiskVolumeId()
		{
			if (!MachineLicenseProvider.IsLabelSet)
			{
				MachineLicenseProvider.IsLabelSet = true;

				try
				{
					string text = string.Empty;

					ManagementClass managementClass = new ManagementClass(Support.FeatureFlags.avc(2926));

					ManagementObjectCollection instances = managementClass.GetInstances();

					foreach (ManagementObject managementObject in instances)
					{
						try
						{
							// Only instances that arrive while text is still empty are looked at.
							// Once a value passes the checks below, the loop breaks and that value
							// is kept.
							if (text == string.Empty && managementObject.Properties[Support.FeatureFlags.avc(2960)] != null && managementObject.Properties[Support.FeatureFlags.avc(2960)].Value != null)
							{
								text = managementObject.Properties[Support.FeatureFlags.avc(2960)].Value.ToString();

								// A value that contains the avc(2986) text is thrown away. A value
								// whose avc(2692) property equals either avc(2722) or avc(2732) is
								// thrown away as well, and the next instance is tried.
								if (text.Length > 0 && text.IndexOf(Support.FeatureFlags.avc(2986)) >= 0)
								{
									text = "";
								}

								if (managementObject.Properties[Support.FeatureFlags.avc(2692)] != null && managementObject.Properties[Support.FeatureFlags.avc(2692)].Value != null && managementObject.Properties[Support.FeatureFlags.avc(2692)].Value.ToString() == Support.FeatureFlags.avc(2722))
								{
									text = "";
								}

								if (managementObject.Properties[Support.FeatureFlags.avc(2692)] != null && managementObject.Properties[Support.FeatureFlags.avc(2692)].Value != null && managementObject.Properties[Support.FeatureFlags.avc(2692)].Value.ToString() == Support.FeatureFlags.avc(2732))
								{
									text = "";
								}

								if (text.Length == 0)
								{
									text = string.Empty;

									continue;
								}
								break;
							}
						}
						catch
						{
						}
					}

					if (text == string.Empty)
					{
						text = "";
					}
					MachineLicenseProvider.LicenseLabel = text;

					string[] array;

					// Keeps only the text after the last backslash, so "A\B\C" becomes "C". Text
					// without a backslash stays the same.
					if (MachineLicenseProvider.LicenseLabel.Length > 0)
					{
						array = MachineLicenseProvider.LicenseLabel.Split(new char[]
						{
							'\\'
						});

						MachineLicenseProvider.LicenseLabel = array[array.Length - 1];
					}
				}
				catch
				{
					MachineLicenseProvider.LicenseLabel = "";
				}
			}
			return MachineLicenseProvider.LicenseLabel;

		}
		/// <summary>
		/// Calls GetAdaptersInfo into a buffer the size of one NativeAdapterInfo. If the result is
		/// 111, the buffer is grown to the size now in num and the call is made once more. Any
		/// other nonzero result gives an empty string.
		/// </summary>
		internal static string GetMacAddress()
		{
			string text = string.Empty;

			try
			{
				long num = (long)Marshal.SizeOf(typeof(MachineLicenseProvider.NativeAdapterInfo));

				System.IntPtr intPtr = Marshal.AllocHGlobal(new System.IntPtr(num));

				int num2 = MachineLicenseProvider.GetAdaptersInfo(intPtr, ref num);

				if (num2 == 111)
				{
					intPtr = Marshal.ReAllocHGlobal(intPtr, new System.IntPtr(num));

					num2 = MachineLicenseProvider.GetAdaptersInfo(intPtr, ref num);
				}
				if (num2 != 0)
				{
					Marshal.FreeHGlobal(intPtr);
				}
				else
				{
					System.IntPtr intPtr2 = intPtr;

					// Only the first structure at the start of the buffer is read. Its first
					// LghPJDD5LQ bytes of XWZPlGIUKX are joined together, each formatted with the
					// avc(1578) format string.
					MachineLicenseProvider.NativeAdapterInfo adapterInfo = (MachineLicenseProvider.NativeAdapterInfo)Marshal.PtrToStructure(intPtr2, typeof(MachineLicenseProvider.NativeAdapterInfo));

					for (int i = 0; i < adapterInfo.LghPJDD5LQ; i++)
					{
						text += adapterInfo.XWZPlGIUKX[i].ToString(Support.FeatureFlags.avc(1578));
					}
					Marshal.FreeHGlobal(intPtr);
				}
			}
			catch
			{
			}
			if (text == string.Empty)
			{

				text = "";
			}
			return text;
		}
		internal static bool ReturnTrueA()
		{
			return true;
		}
		internal static bool ReturnFalseA()
		{
			return false;
		}
		internal static bool ReturnTrueB()
		{
			return true;
		}
		internal static bool ReturnFalseB()
		{
			return false;
		}
		internal static bool ReturnTrueC()
		{
			return true;
		}
		internal static bool ReturnFalseC()
		{
			return false;
		}
		/// <summary>
		/// Returns the cached network value, which is computed once. The first query collects
		/// avc(2672) values from objects whose avc(2692) is neither of the two excluded values. The
		/// second query is then searched, in that order, for an object whose avc(2814) matches one
		/// of them.
		/// </summary>
		private static string GetPrimaryNetworkId()
		{
			if (MachineLicenseProvider.IsNoteSet)
			{
				return MachineLicenseProvider.LicenseNote;
			}
			MachineLicenseProvider.IsNoteSet = true;

			MachineLicenseProvider.LicenseNote = "";

			try
			{
				ArrayList arrayList = new ArrayList();

				ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(Support.FeatureFlags.avc(2610));

				foreach (ManagementObject managementObject in managementObjectSearcher.Get())
				{
					if (managementObject[Support.FeatureFlags.avc(2672)] != null && managementObject[Support.FeatureFlags.avc(2692)] != null && managementObject[Support.FeatureFlags.avc(2692)].ToString() != Support.FeatureFlags.avc(2722) && managementObject[Support.FeatureFlags.avc(2692)].ToString() != Support.FeatureFlags.avc(2732))
					{
						arrayList.Add(managementObject[Support.FeatureFlags.avc(2672)].ToString());
					}
				}

				managementObjectSearcher = new ManagementObjectSearcher(Support.FeatureFlags.avc(2744));

				ManagementObjectCollection managementObjectCollection = managementObjectSearcher.Get();

				foreach (string text in arrayList)
				{
					foreach (ManagementObject managementObject2 in managementObjectCollection)
					{
						if (managementObject2[Support.FeatureFlags.avc(2814)] != null && managementObject2[Support.FeatureFlags.avc(2814)].ToString() == text && managementObject2[Support.FeatureFlags.avc(2024)] != null)
						{
							object obj = managementObject2[Support.FeatureFlags.avc(2024)];

							// An empty value, or one that starts with character 31, ends the inner
							// scan for this adapter, and the next collected adapter is tried. The
							// first usable value is trimmed, cached and returned.
							if (obj == null || obj.ToString() == string.Empty || obj.ToString()[0] == Convert.ToChar(31))
							{
								break;
							}
							MachineLicenseProvider.LicenseNote = obj.ToString().Trim();

							return MachineLicenseProvider.LicenseNote;
						}
					}
				}
			}
			catch
			{
				MachineLicenseProvider.LicenseNote = "";
			}
			// If nothing matches or the query fails, the result is an empty string. IsNoteSet is
			// already true, so later calls also return an empty string without querying again.
			return "";
		}
		/// <summary>
		/// Only finds entries after GetLicensedNetworkId has added its derived IDs to
		/// SettingsTable. Before that, it returns false.
		/// </summary>
		internal static bool IsValidId(string c)
		{
			if (MachineLicenseProvider.SettingsTable.Contains(c))
			{
				return true;
			}
			return false;

		}
		/// <summary>
		/// Finds adapters from the avc(2610) query, skipping two avc(2692) values. For each one, it
		/// records the trimmed avc(2024) value by its avc(2672) key. It then adds an ID for every
		/// adapter that matches the avc(2744) query. The first eligible match becomes the cached
		/// result.
		/// </summary>
		private static string GetLicensedNetworkId()
		{
			if (MachineLicenseProvider.IsSettingsSourceSet)
			{
				return MachineLicenseProvider.SettingsSource;
			}
			MachineLicenseProvider.IsSettingsSourceSet = true;

			MachineLicenseProvider.SettingsSource = "";

			bool flag = false;

			try
			{
				ArrayList arrayList = new ArrayList();

				Dictionary<string, string> dictionary = new Dictionary<string, string>();

				ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(Support.FeatureFlags.avc(2610));

				Hashtable hashtable = new Hashtable();

				foreach (ManagementObject managementObject in managementObjectSearcher.Get())
				{
					if (managementObject[Support.FeatureFlags.avc(2672)] != null && managementObject[Support.FeatureFlags.avc(2692)] != null && managementObject[Support.FeatureFlags.avc(2692)].ToString() != Support.FeatureFlags.avc(2722) && managementObject[Support.FeatureFlags.avc(2692)].ToString() != Support.FeatureFlags.avc(2732))
					{
						// flag2 marks an adapter as eligible to be the result. It becomes false
						// when avc(2824) equals avc(2846), or when its uppercase form contains
						// avc(2880) or avc(2904). Ineligible adapters still get IDs added to
						// SettingsTable.
						bool flag2 = true;

						if (managementObject[Support.FeatureFlags.avc(2824)] != null && managementObject[Support.FeatureFlags.avc(2824)].ToString() == Support.FeatureFlags.avc(2846))
						{
							flag2 = false;
						}
						if (flag2 && managementObject[Support.FeatureFlags.avc(2824)] != null)
						{
							string text = managementObject[Support.FeatureFlags.avc(2824)].ToString().ToUpper();

							if (text.IndexOf(Support.FeatureFlags.avc(2880)) >= 0 || text.IndexOf(Support.FeatureFlags.avc(2904)) >= 0)
							{
								flag2 = false;
							}
						}
						arrayList.Add(managementObject[Support.FeatureFlags.avc(2672)].ToString());

						if (managementObject[Support.FeatureFlags.avc(2024)] != null && managementObject[Support.FeatureFlags.avc(2024)].ToString().Trim().Length > 0)
						{
							dictionary[managementObject[Support.FeatureFlags.avc(2672)].ToString()] = managementObject[Support.FeatureFlags.avc(2024)].ToString().Trim();

							if (!flag2)
							{
								// Hashtable.Add throws on a duplicate key. The outer catch then
								// ends the whole scan, and the method returns whatever was found
								// up to that point.
								hashtable.Add(managementObject[Support.FeatureFlags.avc(2672)].ToString(), managementObject[Support.FeatureFlags.avc(2672)].ToString());
							}
						}
					}
				}

				managementObjectSearcher = new ManagementObjectSearcher(Support.FeatureFlags.avc(2744));

				ManagementObjectCollection managementObjectCollection = managementObjectSearcher.Get();

				foreach (string text2 in arrayList)
				{
					foreach (ManagementObject managementObject2 in managementObjectCollection)
					{
						if (managementObject2[Support.FeatureFlags.avc(2814)] != null)
						{
							string text3 = managementObject2[Support.FeatureFlags.avc(2814)].ToString();

							if (text3 == text2 && dictionary.ContainsKey(text3))
							{
								// Derives a short ID from the byte array that
								// Support.FeatureFlags.ava returns for the UTF-16 bytes of the
								// value. It joins bytes 3 and 11, each formatted with avc(1578).
								// Fewer than 12 bytes throws, which the outer catch absorbs.
								byte[] array = Support.FeatureFlags.ava(System.Text.Encoding.Unicode.GetBytes(dictionary[text3]));

								string text4 = array[3].ToString(Support.FeatureFlags.avc(1578));

								text4 += array[11].ToString(Support.FeatureFlags.avc(1578));

								MachineLicenseProvider.SettingsTable.Add(text4, text4);

								// flag makes sure only the first eligible match, in collection
								// order, becomes SettingsSource. Later matches only add their IDs.
								if (!flag && !hashtable.ContainsKey(text3))
								{
									flag = true;

									MachineLicenseProvider.SettingsSource = dictionary[text3];
								}
							}
						}
					}
				}
			}
			catch
			{
			}
			// With no eligible match, the method returns an empty string, and because
			// IsSettingsSourceSet is already true, later calls return the empty SettingsSource.
			if (flag)
			{
				return MachineLicenseProvider.SettingsSource;
			}
			return "";
		}
	}

}
