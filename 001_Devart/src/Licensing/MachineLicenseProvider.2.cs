/*
 * Supplies a seeded pseudo-random generator, reacts to license failures, and activates a license
 * against a server in one of two ways: a raw-byte client for offline activation, or a WCF NetTcp
 * channel for online activation. Both activation paths send a fresh 8-byte nonce with the machine
 * key, accept only a signed reply that echoes that nonce, and then start a timer that keeps the
 * session alive. RefreshLicense gathers stored license data from registry hives, files beside the
 * assembly, drive folders and common application data. For each source it keeps the candidate with
 * the greatest Total, and it rewrites the owner strings when nothing usable was loaded.
 * CheckLicenseLevel compares six 4-character blocks of a 29-character machine key against the
 * record's DefaultKey, allowing a set number of mismatches.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using LicenseAction;
using System.ComponentModel;
using System.Text;

namespace Licensing
{	
	partial class MachineLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Advances the xorshift-style state held in RandomStateA to RandomStateD once per four
		/// output bytes, writing each 32-bit word low byte first. It works on local copies and
		/// stores them back at the end, so callers see exactly one state step per word. Example: a
		/// 6-byte buffer runs the loop once (bytes 0 to 3), then the tail step fills bytes 4 and 5,
		/// consuming two words. An empty buffer consumes nothing and leaves the state unchanged.
		/// </summary>
		internal void FillRandomBytes(byte[] buffer)
		{
			uint num = this.RandomStateA;
			uint num2 = this.RandomStateB;
			uint num3 = this.RandomStateC;
			uint num4 = this.RandomStateD;
			int i = 0;
			// The loop runs only while at least four bytes remain; with Length 6 the bound is 3,
			// so i stops at 4.
			int num5 = buffer.Length - 3;
			while (i < num5)
			{
				uint num6 = num ^ num << 11;
				num = num2;
				num2 = num3;
				num3 = num4;
				num4 = (num4 ^ num4 >> 19 ^ (num6 ^ num6 >> 8));
				buffer[i++] = (byte)num4;
				buffer[i++] = (byte)(num4 >> 8);
				buffer[i++] = (byte)(num4 >> 16);
				buffer[i++] = (byte)(num4 >> 24);
			}
			// Handles the 1 to 3 leftover bytes with one more full state step; the unused high
			// bytes of that word are discarded.
			if (i < buffer.Length)
			{
				uint num7 = num ^ num << 11;
				num = num2;
				num2 = num3;
				num3 = num4;
				num4 = (num4 ^ num4 >> 19 ^ (num7 ^ num7 >> 8));
				buffer[i++] = (byte)num4;
				if (i < buffer.Length)
				{
					buffer[i++] = (byte)(num4 >> 8);
					if (i < buffer.Length)
					{
						buffer[i++] = (byte)(num4 >> 16);
						if (i < buffer.Length)
						{
							buffer[i] = (byte)(num4 >> 24);
						}
					}
				}
			}
			this.RandomStateA = num;
			this.RandomStateB = num2;
			this.RandomStateC = num3;
			this.RandomStateD = num4;
		}

		/// <summary>
		/// Performs the same single state step as FillRandomBytes and returns the new RandomStateD,
		/// so it shares one sequence with the other generators.
		/// </summary>
		internal uint NextRandomUInt()
		{
			uint num = this.RandomStateA ^ this.RandomStateA << 11;
			this.RandomStateA = this.RandomStateB;
			this.RandomStateB = this.RandomStateC;
			this.RandomStateC = this.RandomStateD;
			return this.RandomStateD = (this.RandomStateD ^ this.RandomStateD >> 19 ^ (num ^ num >> 8));
		}

		/// <summary>
		/// Clears the sign bit so the result is always in 0..int.MaxValue. Example: a new state of
		/// 0xFFFFFFFF gives 2147483647.
		/// </summary>
		internal int NextRandomInt()
		{
			uint num = this.RandomStateA ^ this.RandomStateA << 11;
			this.RandomStateA = this.RandomStateB;
			this.RandomStateB = this.RandomStateC;
			this.RandomStateC = this.RandomStateD;
			return int.MaxValue & (int)(this.RandomStateD = (this.RandomStateD ^ this.RandomStateD >> 19 ^ (num ^ num >> 8)));
		}

		/// <summary>
		/// Hands out one bit per call from a cached word in RandomStateE, walking randomBitMask
		/// from the top bit down. When the mask reaches 1, the next call takes a fresh state step
		/// and restarts at 0x80000000, so each word yields 32 calls. The result is true when the
		/// selected bit is zero.
		/// </summary>
		internal bool NextRandomBit()
		{
			if (this.randomBitMask == 1u)
			{
				uint num = this.RandomStateA ^ this.RandomStateA << 11;
				this.RandomStateA = this.RandomStateB;
				this.RandomStateB = this.RandomStateC;
				this.RandomStateC = this.RandomStateD;
				this.RandomStateE = (this.RandomStateD = (this.RandomStateD ^ this.RandomStateD >> 19 ^ (num ^ num >> 8)));
				this.randomBitMask = 2147483648u;
				return (this.RandomStateE & this.randomBitMask) == 0u;
			}
			return (this.RandomStateE & (this.randomBitMask >>= 1)) == 0u;
		}

		/// <summary>
		/// Timer handler that compares the current time with LastCheck in file-time units of 100
		/// ns, where 10,000,000 equals one second. If the two are less than one second apart in
		/// either direction, the process ends with exit code 1. Example: a check 0.4 s after the
		/// previous one gives 4,000,000 and terminates. LastCheck is updated only when the process
		/// survives.
		/// </summary>
		private static void OnClockRollbackCheck(object sender, System.Timers.ElapsedEventArgs e)
		{
			if (Math.Abs(DateTime.Now.ToFileTimeUtc() - MachineLicenseProvider.LastCheck.ToFileTimeUtc()) < 10000000L)
			{
				int exitCode = 1;
				MachineLicenseProvider.TerminateProcess(MachineLicenseProvider.GetCurrentProcess(), exitCode);
			}
			MachineLicenseProvider.LastCheck = DateTime.Now;
		}

		/// <summary>
		/// Compares count bytes from two offsets, returning false instead of throwing when either
		/// range runs past its array. Activation uses it with offsets 0 and 1 and a count of 8 to
		/// match the sent nonce against body bytes 1 to 8, so a body shorter than 9 bytes fails the
		/// match.
		/// </summary>
		private static bool BytesMatchAt(byte[] first, byte[] second, int firstOffset, int secondOffset, int count)
		{
			if (firstOffset + count > first.Length || secondOffset + count > second.Length)
			{
				return false;
			}
			for (int i = 0; i < count; i++)
			{
				if (first[firstOffset + i] != second[secondOffset + i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Failure path used for an unrecognised or undecodable reply. The message comes from
		/// record.ProxyPassword and is shown only when ShowSupportLink is set. When
		/// ShowExpiryWarning is also set, a repeating shutdown timer is started (if IsValidated)
		/// and the main window is disabled before the message appears. NotifyLicenseFailure always
		/// runs, and ShowExpiryWarning finally ends the process with exit code 1.
		/// </summary>
		private static void HandleInvalidLicense(MachineLicenseProvider.LicenseRecord record)
		{
			if (record.ShowSupportLink)
			{
				string message = record.ProxyPassword;
				if (record.ShowExpiryWarning)
				{
					if (MachineLicenseProvider.IsValidated)
					{
						// Due time is ValidationState and the period is 30000 ms. The timer is
						// stored in a static field so it stays reachable.
						MachineLicenseProvider.LicenseTimerHandler.ShutdownTimer = new Timer(new TimerCallback(new MachineLicenseProvider.LicenseTimerHandler().ExecuteShutdown), null, MachineLicenseProvider.ValidationState, 30000);
					}
					try
					{
						// Errors here are ignored, so a missing or unusable main window still lets
						// the message and the termination go ahead.
						IntPtr mainWindowHandle = Process.GetCurrentProcess().MainWindowHandle;
						MachineLicenseProvider.EnableWindow(mainWindowHandle, false);
					}
					catch
					{
					}
				}
				MachineLicenseProvider.ShowMessage(message);
			}
			Shell.ProtectionHelper.NotifyLicenseFailure();
			if (record.ShowExpiryWarning)
			{
				try
				{
					int exitCode = 1;
					MachineLicenseProvider.TerminateProcess(MachineLicenseProvider.GetCurrentProcess(), exitCode);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Same sequence as HandleInvalidLicense, but it is gated by ShowLogo and its message comes
		/// from record.HelpUrl. Activation calls it when the server marks the license as expired
		/// rather than invalid.
		/// </summary>
		private static void HandleExpiredLicense(MachineLicenseProvider.LicenseRecord record)
		{
			if (record.ShowLogo)
			{
				string message = record.HelpUrl;
				if (record.ShowExpiryWarning)
				{
					if (MachineLicenseProvider.IsValidated)
					{
						MachineLicenseProvider.LicenseTimerHandler.ShutdownTimer = new Timer(new TimerCallback(new MachineLicenseProvider.LicenseTimerHandler().ExecuteShutdown), null, MachineLicenseProvider.ValidationState, 30000);
					}
					try
					{
						IntPtr mainWindowHandle = Process.GetCurrentProcess().MainWindowHandle;
						MachineLicenseProvider.EnableWindow(mainWindowHandle, false);
					}
					catch
					{
					}
				}
				MachineLicenseProvider.ShowMessage(message);
			}
			Shell.ProtectionHelper.NotifyLicenseFailure();
			if (record.ShowExpiryWarning)
			{
				try
				{
					int exitCode = 1;
					MachineLicenseProvider.TerminateProcess(MachineLicenseProvider.GetCurrentProcess(), exitCode);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Sends a raw activation request and, on a good reply, replaces the active
		/// HeartbeatSession. On success it returns true and leaves status unchanged; every failure
		/// sets status, runs a handler unless silent is set, and returns false. Any exception,
		/// including a decryption or parsing error, is reported as Invalid.
		/// </summary>
		internal static bool TryActivateOffline(byte[] key, byte[] iv, byte[] payload, MachineLicenseProvider.LicenseRecord serverRecord, MachineLicenseProvider.LicenseRecord licenseRecord, ref LicenseStatus status, bool silent)
		{
			bool result;
			try
			{
				RandomNumberGenerator random = RandomNumberGenerator.Create();
				byte[] nonceBytes = new byte[8];
				random.GetBytes(nonceBytes);
				ulong nonce = BitConverter.ToUInt64(nonceBytes, 0);
				// The generated key is encoded as UTF-16, so each character takes two bytes; a
				// 29-character key becomes 58 bytes.
				byte[] machineKey = Encoding.Unicode.GetBytes(MachineLicenseProvider.BuildMachineKey(true, true, true, true, true, true, true));
				string storedKey = MachineLicenseProvider.GetStoredMachineKey();
				// A stored machine key replaces the generated one unless it is null, empty, or
				// equal to the sentinel literal.
				if (storedKey != null && storedKey.Length > 0 && storedKey != "MjAyMy0wMS0xNTI=")
				{
					machineKey = Encoding.Unicode.GetBytes(storedKey);
				}
				byte[] lengthBytes = BitConverter.GetBytes(payload.Length);
				// Request layout: byte 0 is 0, bytes 1 to 8 hold the nonce, byte 9 the key length,
				// and bytes 10 to 13 the payload length in BitConverter byte order, followed by
				// the key and then the payload. Example: a 58-byte key and a 100-byte payload give
				// 172 bytes, with the payload at offset 72.
				byte[] request = new byte[14 + machineKey.Length + payload.Length];
				request[0] = 0;
				Array.Copy(nonceBytes, 0, request, 1, 8);
				// Convert.ToByte throws OverflowException for a key longer than 255 bytes; the
				// outer catch turns that into Invalid.
				request[9] = Convert.ToByte(machineKey.Length);
				Array.Copy(lengthBytes, 0, request, 10, 4);
				Array.Copy(machineKey, 0, request, 14, machineKey.Length);
				Array.Copy(payload, 0, request, 14 + machineKey.Length, payload.Length);
				byte[] response = null;
				string serverAddress = serverRecord.OwnerDisplayName;
				// If OwnerDisplayName contains a backslash after its first character, it is
				// treated as a ';'-separated list of servers tried in order. The first non-empty
				// reply wins, and its address is remembered for the heartbeat.
				if (serverRecord.OwnerDisplayName.IndexOf("\\") > 0)
				{
					string[] addresses = serverRecord.OwnerDisplayName.Split(new char[]
					{
						';'
					});
					Exception lastError = null;
					foreach (string entry in addresses)
					{
						try
						{
							string address = entry.Trim();
							MachineLicenseProvider.ActivationClient client = new MachineLicenseProvider.ActivationClient(address);
							response = client.ActivateRaw(request);
							if (response != null && response.Length > 0)
							{
								serverAddress = address;
								break;
							}
						}
						catch (Exception ex)
						{
							lastError = ex;
						}
					}
					// The last exception is rethrown only if no server answered and at least one
					// threw. If every server returned an empty reply without throwing, the empty
					// response is reported as Invalid below.
					if ((response == null || response.Length == 0) && lastError != null)
					{
						throw lastError;
					}
				}
				else
				{
					MachineLicenseProvider.ActivationClient client2 = new MachineLicenseProvider.ActivationClient(serverRecord.OwnerDisplayName);
					response = client2.ActivateRaw(request);
				}
				// A reply whose first byte is 1 means expired and is never decrypted; an empty
				// reply means invalid; anything else goes on to decryption.
				if (response != null && response.Length > 0 && response[0] == 1)
				{
					status = LicenseStatus.Expired;
					if (!silent)
					{
						MachineLicenseProvider.HandleExpiredLicense(licenseRecord);
					}
					result = false;
				}
				else if (response == null || response.Length == 0)
				{
					status = LicenseStatus.Invalid;
					if (!silent)
					{
						MachineLicenseProvider.HandleInvalidLicense(licenseRecord);
					}
					result = false;
				}
				else
				{
					byte[] decrypted = new byte[0];
					SymmetricAlgorithm symmetricAlgorithm = Support.FeatureFlags.CreateCipher();
					symmetricAlgorithm.Mode = CipherMode.CBC;
					// Decrypts with the caller's key and IV in CBC mode. A wrong key or bad
					// padding makes FlushFinalBlock throw, which the outer catch reports as
					// Invalid.
					ICryptoTransform transform = symmetricAlgorithm.CreateDecryptor(key, iv);
					MemoryStream memoryStream = new MemoryStream();
					CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
					cryptoStream.Write(response, 0, response.Length);
					cryptoStream.FlushFinalBlock();
					decrypted = memoryStream.ToArray();
					memoryStream.Close();
					cryptoStream.Close();
					if (licenseRecord.VerifyLicenseFile(decrypted))
					{
						MemoryStream input = new MemoryStream(decrypted);
						BinaryReader binaryReader = new BinaryReader(input);
						input.Position = 0L;
						// The decrypted reply is an Int32 signature length, then the signature,
						// then the body. Example: 200 bytes with a 128-byte signature leave a
						// 68-byte body.
						byte[] signature = binaryReader.ReadBytes(binaryReader.ReadInt32());
						byte[] body = binaryReader.ReadBytes((int)(input.Length - 4L - (long)signature.Length));
						binaryReader.Close();
						// Body layout: byte 0 is a status where 0 means OK, bytes 1 to 8 echo the
						// nonce, bytes 9 to 24 hold a GUID, 25 to 28 the seats, and 29 to 32 the
						// interval in seconds. A body shorter than 33 bytes throws while being
						// read and ends as Invalid.
						if (body.Length > 0 && body[0] == 0)
						{
							// A reply built for a different request carries a different nonce and
							// is rejected here as Invalid.
							if (MachineLicenseProvider.BytesMatchAt(nonceBytes, body, 0, 1, 8))
							{
								byte[] guidBytes = new byte[16];
								Array.Copy(body, 9, guidBytes, 0, 16);
								Guid guid = new Guid(guidBytes);
								int seats = BitConverter.ToInt32(body, 25);
								int interval = BitConverter.ToInt32(body, 29);
								// Only one HeartbeatSession is kept; the previous one is stopped
								// before it is replaced, so two heartbeats never run against the
								// same static slot.
								if (MachineLicenseProvider.HeartbeatSession.Instance != null)
								{
									MachineLicenseProvider.HeartbeatSession.Instance.StopHeartbeat();
								}
								MachineLicenseProvider.HeartbeatSession.Instance = new MachineLicenseProvider.HeartbeatSession(nonce, machineKey, guid, seats, serverAddress, interval, licenseRecord);
								// Both the due time and the period are interval seconds; for
								// example, 60 gives a first check after 60000 ms and then every
								// 60000 ms. An interval of 0 makes the Timer fire once
								// immediately.
								MachineLicenseProvider.HeartbeatSession.Instance.HeartbeatTimer = new Timer(new TimerCallback(MachineLicenseProvider.HeartbeatSession.Instance.CheckHeartbeat), null, interval * 1000, interval * 1000);
								result = true;
							}
							else
							{
								status = LicenseStatus.Invalid;
								if (!silent)
								{
									MachineLicenseProvider.HandleInvalidLicense(licenseRecord);
								}
								result = false;
							}
						}
						else
						{
							status = LicenseStatus.Expired;
							if (!silent)
							{
								MachineLicenseProvider.HandleExpiredLicense(licenseRecord);
							}
							result = false;
						}
					}
					else
					{
						status = LicenseStatus.Invalid;
						if (!silent)
						{
							MachineLicenseProvider.HandleInvalidLicense(licenseRecord);
						}
						result = false;
					}
				}
			}
			catch (Exception)
			{
				status = LicenseStatus.Invalid;
				if (!silent)
				{
					MachineLicenseProvider.HandleInvalidLicense(licenseRecord);
				}
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Registered on ProcessExit so that every LicenseSession is notified when the process
		/// ends. Exceptions are swallowed so a failed notification cannot disrupt the exit.
		/// </summary>
		private static void OnProcessExit(object sender, EventArgs e)
		{
			try
			{
				MachineLicenseProvider.LicenseSession.NotifyAll(true);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Online counterpart of TryActivateOffline, talking to an ILicenseService over NetTcp. On
		/// success it registers a LicenseSession, starts its keep-alive timer, and returns the
		/// session's ServiceAddress through sessionAddress. That address stays empty on every
		/// failure, and status is written only on failure.
		/// </summary>
		internal static bool TryActivateOnline(byte[] key, byte[] iv, MachineLicenseProvider.LicenseRecord serverRecord, MachineLicenseProvider.LicenseRecord licenseRecord, ref LicenseStatus status, bool silent, bool resetSessions, out string sessionAddress, SecurityMode securityMode, System.Net.NetworkCredential credential)
		{
			sessionAddress = "";
			bool result;
			try
			{
				// HasActivation makes the ProcessExit hook attach only once across all calls. It
				// is set before anything can fail, so the hook remains even if this activation
				// fails.
				if (!MachineLicenseProvider.HasActivation)
				{
					MachineLicenseProvider.HasActivation = true;
					AppDomain.CurrentDomain.ProcessExit += MachineLicenseProvider.OnProcessExit;
				}
				RandomNumberGenerator random = RandomNumberGenerator.Create();
				byte[] nonceBytes = new byte[8];
				random.GetBytes(nonceBytes);
				ulong nonce = BitConverter.ToUInt64(nonceBytes, 0);
				byte[] machineKey = Encoding.Unicode.GetBytes(MachineLicenseProvider.BuildMachineKey(true, true, true, true, true, true, true));
				string storedKey = MachineLicenseProvider.GetStoredMachineKey();
				if (storedKey != null && storedKey.Length > 0 && storedKey != "MjAyMy0wMS0xNTI=")
				{
					machineKey = Encoding.Unicode.GetBytes(storedKey);
				}
				byte[] machineName = Encoding.Unicode.GetBytes(Environment.MachineName);
				// Request layout: byte 0 is 0, bytes 1 to 8 hold the nonce, byte 9 the key length,
				// then the key, one byte for the name length, and the UTF-16 machine name.
				// Example: a 58-byte key and an 8-byte name give 77 bytes, with the name-length
				// byte at index 68.
				byte[] request = new byte[11 + machineKey.Length + machineName.Length];
				request[0] = 0;
				Array.Copy(nonceBytes, 0, request, 1, 8);
				request[9] = Convert.ToByte(machineKey.Length);
				Array.Copy(machineKey, 0, request, 10, machineKey.Length);
				request[10 + machineKey.Length] = Convert.ToByte(machineName.Length);
				Array.Copy(machineName, 0, request, 11 + machineKey.Length, machineName.Length);
				// The endpoint URI comes from OwnerCompanyName; a malformed value throws
				// UriFormatException and ends as Invalid.
				EndpointAddress to = new EndpointAddress(new Uri(serverRecord.OwnerCompanyName), System.Array.Empty<AddressHeader>());
				NetTcpBinding netTcpBinding = new NetTcpBinding(securityMode);
				netTcpBinding.MaxConnections = 4500;
				// Windows client credentials are applied only when a credential is supplied;
				// otherwise the binding's defaults for the security mode apply.
				ChannelFactory<ILicenseService> channelFactory = new ChannelFactory<ILicenseService>(netTcpBinding, to);
				if (credential != null)
				{
					channelFactory.Credentials.Windows.ClientCredential = credential;
				}
				ILicenseService service = channelFactory.CreateChannel();
				byte[] response = service.Activate(request);
				if (response != null && response.Length > 0 && response[0] == 1)
				{
					status = LicenseStatus.Expired;
					if (!silent)
					{
						MachineLicenseProvider.HandleExpiredLicense(licenseRecord);
					}
					result = false;
				}
				else if (response == null || response.Length == 0)
				{
					status = LicenseStatus.Invalid;
					if (!silent)
					{
						MachineLicenseProvider.HandleInvalidLicense(licenseRecord);
					}
					result = false;
				}
				else
				{
					// The online reply is not decrypted. Its signature is checked with the static
					// IsLicenseValid, and it is then parsed with the same signature-then-body
					// layout as the offline reply.
					byte[] signed = response;
					if (MachineLicenseProvider.LicenseRecord.IsLicenseValid(signed))
					{
						MemoryStream input = new MemoryStream(signed);
						BinaryReader binaryReader = new BinaryReader(input);
						input.Position = 0L;
						byte[] signature = binaryReader.ReadBytes(binaryReader.ReadInt32());
						byte[] body = binaryReader.ReadBytes((int)(input.Length - 4L - (long)signature.Length));
						binaryReader.Close();
						if (body.Length > 0 && body[0] == 0)
						{
							if (MachineLicenseProvider.BytesMatchAt(nonceBytes, body, 0, 1, 8))
							{
								byte[] guidBytes = new byte[16];
								Array.Copy(body, 9, guidBytes, 0, 16);
								Guid guid = new Guid(guidBytes);
								int seats = BitConverter.ToInt32(body, 25);
								int interval = BitConverter.ToInt32(body, 29);
								// When resetSessions is true, existing sessions are refreshed
								// before the new one is registered.
								if (resetSessions)
								{
									MachineLicenseProvider.LicenseSession.RefreshAllSessions();
								}
								// The session keeps the live service channel and its factory, plus
								// its own binding with the same security mode, connection limit
								// and credential. It is registered under its ServiceAddress, and
								// the keep-alive timer calls Validate every interval seconds.
								MachineLicenseProvider.LicenseSession session = new MachineLicenseProvider.LicenseSession(nonce, machineKey, guid, seats, serverRecord.OwnerCompanyName, interval, licenseRecord, service, channelFactory);
								session.EndpointUrl = serverRecord.OwnerCompanyName;
								session.TcpBinding = new NetTcpBinding(securityMode);
								session.TcpBinding.MaxConnections = 4500;
								session.Credential = credential;
								MachineLicenseProvider.LicenseSession.RegisterSession(session.ServiceAddress, session);
								session.KeepAliveTimer = new Timer(new TimerCallback(session.Validate), null, interval * 1000, interval * 1000);
								sessionAddress = session.ServiceAddress;
								result = true;
							}
							else
							{
								status = LicenseStatus.Invalid;
								if (!silent)
								{
									MachineLicenseProvider.HandleInvalidLicense(licenseRecord);
								}
								result = false;
							}
						}
						else
						{
							status = LicenseStatus.Expired;
							if (!silent)
							{
								MachineLicenseProvider.HandleExpiredLicense(licenseRecord);
							}
							result = false;
						}
					}
					else
					{
						status = LicenseStatus.Invalid;
						if (!silent)
						{
							MachineLicenseProvider.HandleInvalidLicense(licenseRecord);
						}
						result = false;
					}
				}
			}
			catch (Exception)
			{
				status = LicenseStatus.Invalid;
				if (!silent)
				{
					MachineLicenseProvider.HandleInvalidLicense(licenseRecord);
				}
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Background-worker entry point that always forces a refresh, bypassing the IsLocked
		/// guard.
		/// </summary>
		private static void OnWorkerDoWork(object sender, DoWorkEventArgs e)
		{
			MachineLicenseProvider.RefreshLicense(true);
		}

		/// <summary>
		/// Loads stored license data and sets the Registered* owner strings. Without force it runs
		/// only while IsLocked is false, and it sets IsLocked itself, so a second non-forced call
		/// does nothing. A forced call never accepts stored owner data and always regenerates and
		/// rewrites it.
		/// </summary>
		internal static void RefreshLicense(bool force)
		{
			if (!MachineLicenseProvider.IsLocked || force)
			{
				MachineLicenseProvider.IsLocked = true;
				string productKey = "";
				bool loaded = false;
				MachineLicenseProvider.LicenseData data = null;
				try
				{
					productKey = MachineLicenseProvider.ComputeProductKey(false);
					// Each reader replaces data only when its candidate has a strictly greater
					// Total, so the best store across registry, assembly folder, drives and common
					// data wins, and ties keep the earlier source.
					MachineLicenseProvider.ReadRegistryStore(ref data, null, productKey);
					MachineLicenseProvider.ReadAssemblyStore(ref data, typeof(MachineLicenseProvider), productKey);
					MachineLicenseProvider.ReadCommonDataFile(ref data, null, productKey);
					if (!force && data != null && data.OwnerName != null && data.OwnerName.Length > 0)
					{
						// OwnerName is expected to be three backslash-separated parts. Fewer parts
						// throw IndexOutOfRangeException, which is swallowed and leaves loaded
						// false, so the strings are regenerated below.
						string[] array = data.OwnerName.Split(new char[]
						{
							'\\'
						}, StringSplitOptions.RemoveEmptyEntries);
						MachineLicenseProvider.RegisteredUser = array[0].Trim();
						MachineLicenseProvider.RegisteredEmail = array[1].Trim();
						MachineLicenseProvider.RegisteredOrganization = array[2].Trim();
						MachineLicenseProvider.RegisteredCountry = Encoding.Unicode.GetString(Convert.FromBase64String(data.OwnerEmail));
						loaded = true;
					}
				}
				catch
				{
				}
				// A validation code equal to this constant discards whatever was loaded and forces
				// regeneration.
				if (MachineLicenseProvider.GetValidationCode() == 1718264361)
				{
					loaded = false;
				}
				if (!loaded)
				{
					// Regeneration fills the three owner parts from the legacy, alternate and
					// current machine-key builders. The country comes from the first non-empty
					// value among ClientToken, LicenseNote and UserName; if all are empty, the
					// previous value is kept.
					MachineLicenseProvider.RegisteredUser = MachineLicenseProvider.BuildLegacyMachineKey(true, true, true, true, true, true, false);
					MachineLicenseProvider.RegisteredEmail = MachineLicenseProvider.BuildAlternateMachineKey(true, true, true, true, true, true, false);
					MachineLicenseProvider.RegisteredOrganization = MachineLicenseProvider.BuildMachineKey(true, true, true, true, true, true, false);
					if (MachineLicenseProvider.ClientToken != null && MachineLicenseProvider.ClientToken.Length > 0)
					{
						MachineLicenseProvider.RegisteredCountry = MachineLicenseProvider.ClientToken;
					}
					else if (MachineLicenseProvider.LicenseNote != null && MachineLicenseProvider.LicenseNote.Length > 0)
					{
						MachineLicenseProvider.RegisteredCountry = MachineLicenseProvider.LicenseNote;
					}
					else if (MachineLicenseProvider.UserName != null && MachineLicenseProvider.UserName.Length > 0)
					{
						MachineLicenseProvider.RegisteredCountry = MachineLicenseProvider.UserName;
					}
					if (data == null)
					{
						data = new MachineLicenseProvider.LicenseData();
					}
					// Rebuilt as user, email and organization joined by single backslashes,
					// matching the split above. Example: "A", "B" and "C" give A\B\C.
					data.OwnerName = string.Concat(new string[]
					{
						MachineLicenseProvider.RegisteredUser,
						"\\",
						MachineLicenseProvider.RegisteredEmail,
						"\\",
						MachineLicenseProvider.RegisteredOrganization
					});
					data.OwnerEmail = Convert.ToBase64String(Encoding.Unicode.GetBytes(MachineLicenseProvider.RegisteredCountry));
					MachineLicenseProvider.WriteAssemblyStore(ref data, typeof(MachineLicenseProvider), false, productKey);
				}
				bool lockTaken = false;
				object obj = null;
				try
				{
					// DriveLock serializes the check below. The lockTaken pattern ensures
					// Monitor.Exit runs only if the lock was actually acquired.
					Monitor.Enter(obj = MachineLicenseProvider.DriveLock, ref lockTaken);
					if (!force)
					{
						// Only a non-forced refresh that loaded stored data starts the 500 ms
						// CheckLicenseOnce timer. IsRefreshing makes this happen once per process.
						if (loaded && !MachineLicenseProvider.IsRefreshing)
						{
							MachineLicenseProvider.IsRefreshing = true;
							MachineLicenseProvider.LicenseRecheck.RefreshTimer = new Timer(new TimerCallback(MachineLicenseProvider.LicenseRecheck.CheckLicenseOnce), null, 500, 500);
							Shell.ProtectionHelper.Refreshing += MachineLicenseProvider.DetachRefreshHandler;
						}
					}
				}
				finally
				{
					if (lockTaken)
					{
						Monitor.Exit(obj);
					}
				}
			}
		}

		/// <summary>
		/// Unsubscribes itself from Shell.ProtectionHelper.Refreshing the first time it runs.
		/// IsDriveScanned makes later invocations do nothing.
		/// </summary>
		private static void DetachRefreshHandler()
		{
			if (!MachineLicenseProvider.IsDriveScanned)
			{
				MachineLicenseProvider.IsDriveScanned = true;
				try
				{
					Shell.ProtectionHelper.Refreshing -= MachineLicenseProvider.DetachRefreshHandler;
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Returns true when the number of mismatched 4-character blocks between the record's
		/// DefaultKey and a 29-character machine key does not exceed tolerance. Blocks start at 0,
		/// 5, 10, 15, 20 and 25. A block counts as a mismatch only if its flag is enabled:
		/// AllowNetwork, ValidateHardware, AllowTransfer, ShowTrayIcon, ShowDialog and ForceRefresh
		/// in that order. The six ref flags report plain block equality against the primary key
		/// only. A primary key of any other length returns false.
		/// </summary>
		internal static bool CheckLicenseLevel(int tolerance, MachineLicenseProvider.LicenseRecord record, ref bool secondBlockMatches, ref bool thirdBlockMatches, ref bool fourthBlockMatches, ref bool fifthBlockMatches, ref bool firstBlockMatches, ref bool sixthBlockMatches)
		{
			secondBlockMatches = false;
			thirdBlockMatches = false;
			fourthBlockMatches = false;
			fifthBlockMatches = false;
			firstBlockMatches = false;
			sixthBlockMatches = false;
			string text = MachineLicenseProvider.BuildMachineKey(record.ValidateHardware, record.AllowTransfer, record.ShowTrayIcon, record.ShowDialog, record.AllowNetwork, record.ForceRefresh, true);
			if (text.Length == 29)
			{
				int num = 0;
				if (record.AllowNetwork && record.DefaultKey.Substring(0, 4) != text.Substring(0, 4))
				{
					num++;
				}
				if (record.DefaultKey.Substring(0, 4) == text.Substring(0, 4))
				{
					firstBlockMatches = true;
				}
				if (record.ValidateHardware && record.DefaultKey.Substring(5, 4) != text.Substring(5, 4))
				{
					num++;
				}
				if (record.DefaultKey.Substring(5, 4) == text.Substring(5, 4))
				{
					secondBlockMatches = true;
				}
				// For the third block, a value accepted by IsKnownAddress also counts as a match,
				// both for counting and for thirdBlockMatches.
				if (record.AllowTransfer && record.DefaultKey.Substring(10, 4) != text.Substring(10, 4) && !MachineLicenseProvider.IsKnownAddress(record.DefaultKey.Substring(10, 4)))
				{
					num++;
				}
				if (record.DefaultKey.Substring(10, 4) == text.Substring(10, 4))
				{
					thirdBlockMatches = true;
				}
				else if (MachineLicenseProvider.IsKnownAddress(record.DefaultKey.Substring(10, 4)))
				{
					thirdBlockMatches = true;
				}
				if (record.ShowTrayIcon && record.DefaultKey.Substring(15, 4) != text.Substring(15, 4))
				{
					num++;
				}
				if (record.DefaultKey.Substring(15, 4) == text.Substring(15, 4))
				{
					fourthBlockMatches = true;
				}
				// For the fifth block, a value accepted by IsValidId also counts as a match.
				if (record.ShowDialog && record.DefaultKey.Substring(20, 4) != text.Substring(20, 4) && !MachineLicenseProvider.IsValidId(record.DefaultKey.Substring(20, 4)))
				{
					num++;
				}
				if (record.DefaultKey.Substring(20, 4) == text.Substring(20, 4))
				{
					fifthBlockMatches = true;
				}
				else if (MachineLicenseProvider.IsValidId(record.DefaultKey.Substring(20, 4)))
				{
					fifthBlockMatches = true;
				}
				if (record.ForceRefresh && record.DefaultKey.Substring(25, 4) != text.Substring(25, 4))
				{
					num++;
				}
				if (record.DefaultKey.Substring(25, 4) == text.Substring(25, 4))
				{
					sixthBlockMatches = true;
				}
				// If the mismatches exceed GraceDays, the count is redone against the alternate
				// key and then the legacy key; neither retry has the known-address or ID leniency.
				// If an alternate key is not 29 characters, the previous count carries over to the
				// next step.
				if (record.GraceDays - num < 0)
				{
					text = MachineLicenseProvider.BuildAlternateMachineKey(record.ValidateHardware, record.AllowTransfer, record.ShowTrayIcon, record.ShowDialog, record.AllowNetwork, record.ForceRefresh, true);
					if (text.Length == 29)
					{
						num = 0;
						if (record.AllowNetwork && record.DefaultKey.Substring(0, 4) != text.Substring(0, 4))
						{
							num++;
						}
						if (record.ValidateHardware && record.DefaultKey.Substring(5, 4) != text.Substring(5, 4))
						{
							num++;
						}
						if (record.AllowTransfer && record.DefaultKey.Substring(10, 4) != text.Substring(10, 4))
						{
							num++;
						}
						if (record.ShowTrayIcon && record.DefaultKey.Substring(15, 4) != text.Substring(15, 4))
						{
							num++;
						}
						if (record.ShowDialog && record.DefaultKey.Substring(20, 4) != text.Substring(20, 4))
						{
							num++;
						}
						if (record.ForceRefresh && record.DefaultKey.Substring(25, 4) != text.Substring(25, 4))
						{
							num++;
						}
					}
					if (record.GraceDays - num < 0)
					{
						text = MachineLicenseProvider.BuildLegacyMachineKey(record.ValidateHardware, record.AllowTransfer, record.ShowTrayIcon, record.ShowDialog, record.AllowNetwork, record.ForceRefresh, true);
						if (text.Length == 29)
						{
							num = 0;
							if (record.AllowNetwork && record.DefaultKey.Substring(0, 4) != text.Substring(0, 4))
							{
								num++;
							}
							if (record.ValidateHardware && record.DefaultKey.Substring(5, 4) != text.Substring(5, 4))
							{
								num++;
							}
							if (record.AllowTransfer && record.DefaultKey.Substring(10, 4) != text.Substring(10, 4))
							{
								num++;
							}
							if (record.ShowTrayIcon && record.DefaultKey.Substring(15, 4) != text.Substring(15, 4))
							{
								num++;
							}
							if (record.ShowDialog && record.DefaultKey.Substring(20, 4) != text.Substring(20, 4))
							{
								num++;
							}
							if (record.ForceRefresh && record.DefaultKey.Substring(25, 4) != text.Substring(25, 4))
							{
								num++;
							}
						}
						if (record.GraceDays - num < 0)
						{
							// As a last resort, a stored machine key exactly equal to DefaultKey,
							// and not the sentinel literal, clears the count entirely.
							text = MachineLicenseProvider.GetStoredMachineKey();
							if (record.DefaultKey == text && text != "MjAyMy0wMS0xNTI=")
							{
								num = 0;
							}
						}
					}
				}
				// The final decision uses tolerance, not GraceDays. Example: with GraceDays 1, two
				// differing primary blocks give 1 - 2 < 0 and trigger the alternate check. If that
				// finds one difference, tolerance 1 gives 1 - 1 = 0, and the result is true.
				if (tolerance - num < 0)
				{
					return false;
				}
			}
			else
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads the HostName store first when includeHost is set, then the LastKey store, merging
		/// both into data by greatest Total.
		/// </summary>
		internal static void ReadRegistryLicense(ref MachineLicenseProvider.LicenseData data, string keyPath, bool includeHost)
		{
			if (includeHost)
			{
				MachineLicenseProvider.ReadRegistryStore(ref data, keyPath, MachineLicenseProvider.HostName);
			}
			MachineLicenseProvider.ReadRegistryStore(ref data, keyPath, MachineLicenseProvider.LastKey);
		}

		/// <summary>
		/// Tries four hives in turn: CurrentUser, ClassesRoot, Users, then LocalMachine. Each
		/// attempt has its own try, so a missing key, a missing value or a denied access skips only
		/// that hive.
		/// </summary>
		internal static void ReadRegistryStore(ref MachineLicenseProvider.LicenseData data, string keyPath, string storeName)
		{
			int num = 0;
			while (num == 0 || num == 1 || num == 2 || num == 3)
			{
				try
				{
					string text = MachineLicenseProvider.LicenseKeyNames.HeaderKey;
					string text2 = MachineLicenseProvider.LicenseKeyNames.ChecksumKey;
					string name = storeName + "\\";
					RegistryKey registryKey = null;
					int num2 = num;
					if (num2 != 0)
					{
						if (num2 != 1)
						{
							if (num2 != 2)
							{
								if (num2 != 3)
								{
									registryKey = Registry.CurrentUser;
								}
								else
								{
									registryKey = Registry.LocalMachine;
								}
							}
							else
							{
								registryKey = Registry.Users;
							}
						}
						else
						{
							registryKey = Registry.ClassesRoot;
						}
					}
					else
					{
						registryKey = Registry.CurrentUser;
					}
					RegistryKey registryKey2 = null;
					// Without an explicit keyPath, the HeaderKey prefix is tried first and
					// ChecksumKey is the fallback. The store name always ends with a backslash.
					if (keyPath == null)
					{
						registryKey2 = registryKey.OpenSubKey(text + name, false);
						if (registryKey2 == null)
						{
							registryKey2 = registryKey.OpenSubKey(text2 + name, false);
						}
					}
					else
					{
						registryKey2 = registryKey.OpenSubKey(keyPath + name, false);
					}
					if (registryKey2 != null)
					{
						MachineLicenseProvider.LicenseData candidate = new MachineLicenseProvider.LicenseData();
						// The license payload is the string value named "2". The first candidate
						// found seeds data, and later ones replace it only with a strictly greater
						// Total.
						candidate.DecryptPayload((string)registryKey2.GetValue("2"), MachineLicenseProvider.KeyMaterial, MachineLicenseProvider.ProductBytes);
						if (data == null)
						{
							data = candidate;
						}
						if (candidate.Total > data.Total)
						{
							data = candidate;
						}
					}
				}
				catch
				{
				}
				num++;
			}
		}

		/// <summary>
		/// First reads the store file in the directory of the given type's assembly, then scans the
		/// Personal folder and each fixed drive. A non-empty storeName overrides LastKey as the
		/// file name.
		/// </summary>
		internal static void ReadAssemblyStore(ref MachineLicenseProvider.LicenseData data, Type type, string storeName)
		{
			string text = MachineLicenseProvider.LastKey;
			if (storeName != null && storeName.Length > 0)
			{
				text = storeName;
			}
			try
			{
				if (Support.FeatureFlags.GetAssemblyLocation(type.Assembly).ToString().Length > 0 && File.Exists(Support.FeatureFlags.GetAssemblyLocation(type.Assembly).ToString()))
				{
					MachineLicenseProvider.LicenseData candidate = new MachineLicenseProvider.LicenseData();
					string content = MachineLicenseProvider.ReadFileSafely(Path.GetDirectoryName(Support.FeatureFlags.GetAssemblyLocation(type.Assembly).ToString()), text);
					if (content != null && content.Length > 0)
					{
						candidate.DecryptPayload(content, MachineLicenseProvider.KeyMaterial, MachineLicenseProvider.ProductBytes);
						if (data == null)
						{
							data = candidate;
						}
						if (candidate.Total > data.Total)
						{
							data = candidate;
						}
					}
				}
			}
			catch
			{
			}
			try
			{
				// Derives the first drive letter from the name's first UTF-8 byte: values above 26
				// keep their low four bits, and then 64 is added. Example: 'K' (75) gives 75 & 15
				// = 11, so 75, and the scan starts at the letter after it, 'L'. An empty name
				// throws here and skips the drive scan.
				int num = (int)Encoding.UTF8.GetBytes(text)[0];
				num &= 255;
				if (num > 26)
				{
					num &= 15;
				}
				num += 64;
				MachineLicenseProvider.ReadDriveLicense(Environment.GetFolderPath(Environment.SpecialFolder.Personal), text, num, ref data);
				List<DriveInfo> list = MachineLicenseProvider.GetFixedDrives();
				foreach (DriveInfo driveInfo in list)
				{
					try
					{
						MachineLicenseProvider.ReadDriveLicense(driveInfo.Name, text, num, ref data);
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

		/// <summary>
		/// Builds the drive list once and returns the cached list afterwards. HasDriveError is set
		/// before enumeration, so a call made during or after the first one gets the list as filled
		/// so far.
		/// </summary>
		internal static List<DriveInfo> GetFixedDrives()
		{
			if (MachineLicenseProvider.HasDriveError)
			{
				return MachineLicenseProvider.DriveList;
			}
			MachineLicenseProvider.HasDriveError = true;
			foreach (DriveInfo driveInfo in DriveInfo.GetDrives())
			{
				try
				{
					if (MachineLicenseProvider.IsDriveResponsive(driveInfo))
					{
						MachineLicenseProvider.DriveList.Add(driveInfo);
					}
				}
				catch
				{
				}
			}
			return MachineLicenseProvider.DriveList;
		}

		/// <summary>
		/// Accepts only drives that are ready, formatted as NTFS and of fixed type. It takes object
		/// so it can serve as a task function.
		/// </summary>
		internal static bool IsReadyFixedDrive(object state)
		{
			DriveInfo driveInfo = (DriveInfo)state;
			return driveInfo.IsReady && driveInfo.DriveFormat == "NTFS" && driveInfo.DriveType.ToString().ToUpper() == "FIXED";
		}

		/// <summary>
		/// Checks the drive on a task and waits only 100 ms, so a slow drive counts as unresponsive
		/// while its task keeps running. A task that faults within the wait makes Wait throw, and
		/// GetFixedDrives catches that for the drive.
		/// </summary>
		internal static bool IsDriveResponsive(DriveInfo drive)
		{
			Task<bool> task = Task<bool>.Factory.StartNew(new Func<object, bool>(MachineLicenseProvider.IsReadyFixedDrive), drive);
			task.Wait(100);
			return task.IsCompleted && task.Result;
		}

		/// <summary>
		/// Steps through up to 26 letters after startLetter, wrapping from Z (90) to A (65), and
		/// uses letter + ":\" as the directory search pattern under rootPath. The first letter that
		/// yields any directory ends the scan, whether or not its file was read, and any exception
		/// from the search ends the whole scan.
		/// </summary>
		private static void ReadDriveLicense(string rootPath, string storeName, int startLetter, ref MachineLicenseProvider.LicenseData data)
		{
			try
			{
				byte letter = (byte)startLetter;
				int num = 0;
				do
				{
					letter += 1;
					if (letter > 90)
					{
						letter = 65;
					}
					string[] directories = Directory.GetDirectories(rootPath, Encoding.ASCII.GetString(new byte[]
					{
						letter
					}) + ":\\");
					if (directories != null && directories.Length > 0)
					{
						try
						{
							MachineLicenseProvider.LicenseData candidate = new MachineLicenseProvider.LicenseData();
							string text = MachineLicenseProvider.ReadFileSafely(directories[0], storeName);
							if (text != null && text.Length > 0)
							{
								candidate.DecryptPayload(text, MachineLicenseProvider.KeyMaterial, MachineLicenseProvider.ProductBytes);
								if (data == null)
								{
									data = candidate;
								}
								if (candidate.Total > data.Total)
								{
									data = candidate;
								}
							}
							break;
						}
						catch
						{
							break;
						}
					}
					num++;
				}
				while (num != 26);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Reads LastKey before HostName, the reverse of ReadRegistryLicense. Order matters only
		/// for ties, since the strict Total comparison keeps the first candidate.
		/// </summary>
		internal static void ReadCommonLicense(ref MachineLicenseProvider.LicenseData data, string folder, bool includeHost)
		{
			MachineLicenseProvider.ReadCommonDataFile(ref data, folder, MachineLicenseProvider.LastKey);
			if (includeHost)
			{
				MachineLicenseProvider.ReadCommonDataFile(ref data, folder, MachineLicenseProvider.HostName);
			}
		}

		internal static void ReadCommonDataFile(ref MachineLicenseProvider.LicenseData data, string folder, string fileName)
		{
			try
			{
				string text = MachineLicenseProvider.LicenseKeyNames.SignatureKey;
				if (folder != null)
				{
					text = folder;
				}
				// The path is the CommonApplicationData folder, then folder (or SignatureKey),
				// then fileName, concatenated with no separator added, so folder must carry its
				// own backslashes.
				if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + text + fileName))
				{
					MachineLicenseProvider.LicenseData candidate = new MachineLicenseProvider.LicenseData();
					// The file's bytes are decoded as UTF-16 before decryption, so the file must
					// hold UTF-16 text.
					candidate.DecryptPayload(Encoding.Unicode.GetString(MachineLicenseProvider.ReadFileBytes(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + text + fileName)), MachineLicenseProvider.KeyMaterial, MachineLicenseProvider.ProductBytes);
					if (data == null)
					{
						data = candidate;
					}
					if (candidate.Total > data.Total)
					{
						data = candidate;
					}
				}
			}
			catch
			{
			}
		}
	}
}
