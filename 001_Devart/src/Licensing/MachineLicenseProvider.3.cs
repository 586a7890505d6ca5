/*
 * Derives a formatted machine key from hardware identifiers read through WMI and the network
 * interfaces, and supplies the file, signature and WMI helpers used around it. BuildSystemKey
 * picks one identifier, appends a suffix and the optional KeyPrefix, encrypts it, and turns the
 * first 16 bytes of the Base64 text into a grouped string. ComputeProductKey formats a fixed
 * string the same way, after first calling BuildSystemKey when a system key is wanted. The
 * hardware lookups store their results in static fields behind flags, so later calls return the
 * stored value without querying again.
 */
using Support;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace Licensing
{
	internal partial class MachineLicenseProvider : LicenseProvider
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string EncryptToBase64(string value)
		{
			byte[] key = new byte[32];
			byte[] iv = new byte[16];
			SymmetricAlgorithm symmetricAlgorithm = FeatureFlags.auz();
			symmetricAlgorithm.Mode = CipherMode.CBC;
			ICryptoTransform transform = symmetricAlgorithm.CreateEncryptor(key, iv);
			MemoryStream memoryStream = new MemoryStream();
			CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
			byte[] bytes = Encoding.Unicode.GetBytes(value);
			cryptoStream.Write(bytes, 0, bytes.Length);
			// Writes the final padded block; without it ToArray would miss the last block of
			// ciphertext.
			cryptoStream.FlushFinalBlock();
			byte[] encrypted = memoryStream.ToArray();
			memoryStream.Close();
			cryptoStream.Close();
			return Convert.ToBase64String(encrypted);
		}

		/// <summary>
		/// When useSystemKey is true, BuildSystemKey runs only for its side effects on HostName,
		/// and the result is also kept in LastKey.
		/// </summary>
		internal static string ComputeProductKey(bool useSystemKey)
		{
			if (useSystemKey)
			{
				BuildSystemKey();
			}
			string text = FeatureFlags.avc(1616);
			if (useSystemKey && KeyPrefix.Length > 0)
			{
				text = KeyPrefix + text;
			}
			text = EncryptToBase64(text);
			// Base64 text is ASCII, so in UTF-16 each character is one byte followed by a zero
			// byte, and the 16 bytes taken here cover the first 8 characters. The ciphertext is at
			// least one block, which gives at least 24 Base64 characters.
			byte[] bytes = Encoding.Unicode.GetBytes(text);
			text = "";
			for (int i = 0; i < 16; i++)
			{
				text += bytes[i].ToString(FeatureFlags.avc(1578));
			}
			text = FeatureFlags.avc(1700) + text + FeatureFlags.avc(1706);
			// Insertions go in increasing order, and each position counts the separators already
			// inserted. Insert throws if the string is shorter than the position.
			text = text.Insert(9, FeatureFlags.avc(60));
			text = text.Insert(14, FeatureFlags.avc(60));
			text = text.Insert(19, FeatureFlags.avc(60));
			text = text.Insert(24, FeatureFlags.avc(60));
			if (useSystemKey)
			{
				LastKey = text;
			}
			return text;
		}

		/// <summary>
		/// Builds the key into the static HostName and returns it. A stored RegisteredCountry of at
		/// least 29 characters wins over any hardware lookup.
		/// </summary>
		internal static string BuildSystemKey()
		{
			HostName = "";
			if (RegisteredCountry != null && RegisteredCountry.Length >= 29)
			{
				HostName = RegisteredCountry;
			}
			else
			{
				try
				{
					// Each fallback runs only when the previous call throws. GetCompositeSystemId
					// catches its own errors, so an empty result from it does not move on to the
					// next source.
					HostName = GetCompositeSystemId();
				}
				catch
				{
					try
					{
						HostName = GetDiskVolumeId();
					}
					catch
					{
						try
						{
							HostName = GetPrimarySerialNumber();
						}
						catch
						{
							HostName = "";
						}
					}
				}
			}
			// The suffix is appended even when every source gave an empty identifier.
			HostName += FeatureFlags.avc(1712);
			if (KeyPrefix.Length > 0)
			{
				HostName = KeyPrefix + HostName;
			}
			HostName = EncryptToBase64(HostName);
			byte[] bytes = Encoding.Unicode.GetBytes(HostName);
			HostName = "";
			for (int i = 0; i < 16; i++)
			{
				HostName += bytes[i].ToString(FeatureFlags.avc(1578));
			}
			HostName = FeatureFlags.avc(1700) + HostName + FeatureFlags.avc(1706);
			HostName = HostName.Insert(9, FeatureFlags.avc(60));
			HostName = HostName.Insert(14, FeatureFlags.avc(60));
			HostName = HostName.Insert(19, FeatureFlags.avc(60));
			HostName = HostName.Insert(24, FeatureFlags.avc(60));
			return HostName;
		}

		/// <summary>
		/// Returns the byte count from WriteFileContents, 33 when WriteFile fails, or 0 when an
		/// exception is thrown.
		/// </summary>
		internal static uint WriteFileSafely(string path, string fileName, string contents)
		{
			try
			{
				uint result = WriteFileContents(contents, path, fileName);
				return result;
			}
			catch
			{
				return 0u;
			}
		}

		/// <summary>
		/// Any failure, including an invalid handle, yields an empty string.
		/// </summary>
		internal static string ReadFileSafely(string path, string fileName)
		{
			try
			{
				return ReadFileContents(path, fileName);
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Exceptions from FromXmlString propagate to the caller.
		/// </summary>
		internal static LicenseTable2 CreateRsaFromXml(string xml, int keySize)
		{
			LicenseTable2 licenseTable = new LicenseTable2(keySize);
			licenseTable.FromXmlString(xml);
			return licenseTable;
		}

		internal static bool VerifySignature(LicenseTable2 table, byte[] data, byte[] signature)
		{
			return table.LLOEhFQHg1(data, signature);
		}

		/// <summary>
		/// Read may return fewer bytes than asked, so the loop keeps reading until the whole length
		/// taken at open has been filled.
		/// </summary>
		internal static byte[] ReadFileBytes(string path)
		{
			byte[] array;
			using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				int offset = 0;
				long length = fileStream.Length;
				int remaining = (int)length;
				array = new byte[remaining];
				while (remaining > 0)
				{
					int read = fileStream.Read(array, offset, remaining);
					offset += read;
					remaining -= read;
				}
			}
			return array;
		}

		/// <summary>
		/// FileMode.Create replaces any existing file.
		/// </summary>
		public static void WriteFileBytes(string path, byte[] data)
		{
			using (FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read))
			{
				fileStream.Write(data, 0, data.Length);
			}
		}

		/// <summary>
		/// A handle equal to uint.MaxValue is treated as failure and throws with the path as the
		/// message. The buffer is sized from GetFileSize and decoded as ASCII.
		/// </summary>
		private static string ReadFileContents(string path, string fileName)
		{
			uint handle = CreateFile(path + FeatureFlags.avc(1796) + fileName, 2147483648u, 1u, IntPtr.Zero, 3u, 0u, IntPtr.Zero);
			if (handle != uint.MaxValue)
			{
				uint size = GetFileSize(handle, IntPtr.Zero);
				byte[] array = new byte[size];
				uint bytesRead = 0u;
				ReadFile(handle, array, size, ref bytesRead, IntPtr.Zero);
				CloseHandle(handle);
				return Encoding.ASCII.GetString(array, 0, array.Length);
			}
			throw new Exception(path);
		}

		/// <summary>
		/// Contents are encoded as ASCII, so non-ASCII characters are written as '?'.
		/// </summary>
		private static uint WriteFileContents(string contents, string path, string fileName)
		{
			uint bytesWritten = 0u;
			byte[] bytes = Encoding.ASCII.GetBytes(contents);
			uint handle = CreateFile(path + FeatureFlags.avc(1796) + fileName, 1073741824u, 2u, IntPtr.Zero, 2u, 0u, IntPtr.Zero);
			bool flag = WriteFile(handle, bytes, (uint)bytes.Length, ref bytesWritten, IntPtr.Zero);
			CloseHandle(handle);
			if (!flag)
			{
				return 33u;
			}
			return bytesWritten;
		}

		/// <summary>
		/// Stores the first non-empty value of one property in UserName. It uses a searcher query
		/// first and the ManagementClass route only if the searcher throws. IsUserValid is set even
		/// when both fail, so the query is never retried.
		/// </summary>
		private static string GetPrimarySerialNumber()
		{
			if (!IsUserValid)
			{
				try
				{
					string text = string.Empty;
					foreach (ManagementObject item in new ManagementObjectSearcher(FeatureFlags.avc(1802)).Get().OfType<ManagementObject>())
					{
						if (!(text == string.Empty))
						{
							continue;
						}
						try
						{
							// Instances whose property is missing or null throw here and are
							// skipped.
							text = item[FeatureFlags.avc(1884)].ToString();
							if (text.Length == 0)
							{
								text = string.Empty;
							}
							else
							{
								break;
							}
						}
						catch
						{
						}
					}
					UserName = text;
				}
				catch
				{
					try
					{
						string text2 = string.Empty;
						foreach (ManagementObject item2 in new ManagementClass(FeatureFlags.avc(1910)).GetInstances())
						{
							if (!(text2 == string.Empty))
							{
								continue;
							}
							try
							{
								text2 = item2.Properties[FeatureFlags.avc(1884)].Value.ToString();
								if (text2.Length == 0)
								{
									text2 = string.Empty;
								}
								else
								{
									break;
								}
							}
							catch
							{
							}
						}
						UserName = text2;
					}
					catch
					{
					}
				}
				IsUserValid = true;
			}
			if (UserName == string.Empty)
			{
				UserName = "";
			}
			return UserName;
		}

		/// <summary>
		/// The flag is set before querying, so a failed lookup is also remembered and not repeated.
		/// The three values come from the first instance each, and a missing value contributes an
		/// empty string.
		/// </summary>
		private static string GetCompositeSystemId()
		{
			if (!IsClientTokenSet)
			{
				IsClientTokenSet = true;
				try
				{
					ManagementObjectCollection instances = GetManagementInstances(FeatureFlags.avc(1944));
					ClientToken = GetPropertyValue(instances, FeatureFlags.avc(1978)) + GetPropertyValue(instances, FeatureFlags.avc(1996)) + GetPropertyValue(instances, FeatureFlags.avc(2024));
				}
				catch
				{
				}
				if (ClientToken == string.Empty)
				{
					ClientToken = "";
				}
			}
			return ClientToken;
		}

		/// <summary>
		/// Tries GetMacAddress first. Only when that is empty does it scan instances for the first
		/// one whose flag property is true and whose address property is non-empty, then uppercases
		/// it and removes the separator.
		/// </summary>
		private static string GetAdapterAddress()
		{
			if (!IsServerTokenSet)
			{
				try
				{
					string text = GetMacAddress();
					if (text.Length == 0)
					{
						text = string.Empty;
						foreach (ManagementObject item in new ManagementClass(FeatureFlags.avc(2052)).GetInstances())
						{
							if (!(text == string.Empty))
							{
								break;
							}
							try
							{
								if (item[FeatureFlags.avc(2122)] != null && (bool)item[FeatureFlags.avc(2122)] && item[FeatureFlags.avc(2144)] != null && item[FeatureFlags.avc(2144)].ToString().Length > 0)
								{
									text = item[FeatureFlags.avc(2144)].ToString().ToUpper();
									text = text.Replace(FeatureFlags.avc(1796), "");
								}
							}
							catch
							{
							}
						}
					}
					ServerToken = text;
				}
				catch
				{
				}
				IsServerTokenSet = true;
			}
			if (ServerToken == string.Empty)
			{
				ServerToken = "";
			}
			return ServerToken;
		}

		/// <summary>
		/// SessionTable is filled by GetNetworkAddress, so this returns false for every address
		/// until that method has run.
		/// </summary>
		internal static bool IsKnownAddress(string address)
		{
			if (SessionTable.Contains(address))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Collects the addresses of WMI objects whose description property matches, then walks the
		/// Ethernet-type IPv4 interfaces. Each interface adds a short hash tag to SessionTable.
		/// Among interfaces whose raw address is in the list, the one with the lowest IPv4
		/// interface index is chosen. Without a match, or on any exception, GetAdapterAddress
		/// supplies the value.
		/// </summary>
		private static string GetNetworkAddress()
		{
			if (!IsSessionTokenSet)
			{
				try
				{
					List<string> list = new List<string>();
					foreach (ManagementObject item in new ManagementObjectSearcher(FeatureFlags.avc(2168)).Get())
					{
						if (item[FeatureFlags.avc(2396)].ToString().Contains(FeatureFlags.avc(2422)))
						{
							string text = item[FeatureFlags.avc(2434)].ToString().Replace(FeatureFlags.avc(1796), "");
							list.Add(text);
						}
					}
					string bestAddress = "";
					int bestIndex = int.MaxValue;
					string formatted = "";
					foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
					{
						if (networkInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet || networkInterface.NetworkInterfaceType == NetworkInterfaceType.FastEthernetFx || networkInterface.NetworkInterfaceType == NetworkInterfaceType.FastEthernetT)
						{
							if (networkInterface.Supports(NetworkInterfaceComponent.IPv4))
							{
								string address = networkInterface.GetPhysicalAddress().ToString();
								try
								{
									if (address != null && address.Length > 0)
									{
										formatted = "";
										if (address.Length > 0)
										{
											// Splits the address into two-character pairs joined
											// by separators. For "001A2B3C4D5E", i runs 0 to 5,
											// taking Substring(0,2) through Substring(10,2), which
											// gives six pairs and five separators. An odd trailing
											// character is dropped.
											for (int i = 0; i < address.Length / 2; i++)
											{
												if (i > 0)
												{
													formatted += FeatureFlags.avc(60);
												}
												formatted += address.Substring(i * 2, 2);
											}
											byte[] hash = FeatureFlags.ava(Encoding.Unicode.GetBytes(formatted));
											// The tag is bytes 3 and 11 of the hash, so the hash
											// must be at least 12 bytes long. Any exception here
											// is swallowed and only skips the tag.
											string text5 = hash[3].ToString(FeatureFlags.avc(1578));
											text5 += hash[11].ToString(FeatureFlags.avc(1578));
											SessionTable.Add(text5, text5);
										}
									}
								}
								catch
								{
								}
								// The list is compared with the unformatted address, since list
								// entries had their separators removed.
								if (list.Contains(address))
								{
									IPv4InterfaceProperties properties = networkInterface.GetIPProperties().GetIPv4Properties();
									if (properties != null && properties.Index < bestIndex)
									{
										bestIndex = properties.Index;
										bestAddress = address;
									}
								}
							}
						}
					}
					// Reset because formatted still holds the last interface's value from the
					// loop.
					formatted = "";
					if (bestAddress.Length > 0)
					{
						for (int j = 0; j < bestAddress.Length / 2; j++)
						{
							if (j > 0)
							{
								formatted += FeatureFlags.avc(60);
							}
							formatted += bestAddress.Substring(j * 2, 2);
						}
						SessionToken = formatted;
					}
					else
					{
						SessionToken = GetAdapterAddress();
					}
				}
				catch
				{
					SessionToken = GetAdapterAddress();
				}
				IsSessionTokenSet = true;
				if (SessionToken == string.Empty)
				{
					SessionToken = "";
				}
			}
			return SessionToken;
		}

		/// <summary>
		/// The first instance whose property read does not throw wins, even if its text is empty. A
		/// null property throws and moves on to the next instance.
		/// </summary>
		internal static string GetManagementValue(string className, string propertyName)
		{
			string result = "";
			try
			{
				ManagementClass managementClass = new ManagementClass(className);
				foreach (ManagementObject item in managementClass.GetInstances())
				{
					if (!(result == ""))
					{
						continue;
					}
					try
					{
						result = item[propertyName].ToString();
						break;
					}
					catch
					{
						result = "";
					}
				}
			}
			catch
			{
				result = "";
			}
			return result;
		}

		internal static string GetPropertyValue(ManagementObjectCollection instances, string propertyName)
		{
			string result = "";
			try
			{
				foreach (ManagementObject current in instances)
				{
					if (!(result == ""))
					{
						continue;
					}
					try
					{
						result = current[propertyName].ToString();
						break;
					}
					catch
					{
						result = "";
					}
				}
			}
			catch
			{
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Exceptions are not caught here, and callers wrap the call in their own try blocks.
		/// </summary>
		internal static ManagementObjectCollection GetManagementInstances(string className)
		{
			ManagementClass managementClass = new ManagementClass(className);
			ManagementObjectCollection result = managementClass.GetInstances();
			return result;
		}

		/// <summary>
		/// Concatenates four property values from the class's first instances. The flag is set
		/// before the query, so a failure leaves LicenseAlias empty for good.
		/// </summary>
		private static string GetBaseboardId()
		{
			if (!IsAliasSet)
			{
				try
				{
					IsAliasSet = true;
					ManagementObjectCollection instances = GetManagementInstances(FeatureFlags.avc(2458));
					LicenseAlias = GetPropertyValue(instances, FeatureFlags.avc(1996)) + GetPropertyValue(instances, FeatureFlags.avc(2482)) + GetPropertyValue(instances, FeatureFlags.avc(2520)) + GetPropertyValue(instances, FeatureFlags.avc(2546));
				}
				catch
				{
					LicenseAlias = "";
				}
			}
			return LicenseAlias;
		}

		/// <summary>
		/// Caches one WMI property value in LicenseTag. GetManagementValue already turns errors
		/// into an empty string.
		/// </summary>
		private static string GetCachedManagementValue()
		{
			if (!IsTagSet)
			{
				try
				{
					IsTagSet = true;
					LicenseTag = GetManagementValue(FeatureFlags.avc(2564), FeatureFlags.avc(2024));
				}
				catch
				{
					LicenseTag = "";
				}
			}
			return LicenseTag;
		}
	}
}
