/*
 * Checks a license byte array against cached license data. On first use it reads an embedded
 * resource, decrypts it in CBC mode and splits it into length-prefixed blobs held in LicenseData.
 * It then splits the input into a prefixed block and the remaining bytes, and passes both to
 * VerifySignature.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using Support;

namespace Licensing
{
	internal partial class MachineLicenseProvider : LicenseProvider
	{
		internal partial class LicenseRecord
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static bool IsLicenseValid(byte[] c)
			{
				try
				{
					if (LicenseData == null)
					{
					    BinaryReader binaryReader = new BinaryReader(Type.GetTypeFromHandle(b.TypeHandleResolver.e53w34m968awCm9P85taUZe(33554614)).Assembly.GetManifestResourceStream(FeatureFlags.avc(6606)));
					    binaryReader.BaseStream.Position = 0L;
						byte[] array = binaryReader.ReadBytes((int)binaryReader.BaseStream.Length);

						byte[] key = new byte[32];
						byte[] value = new byte[16];
						SymmetricAlgorithm symmetricAlgorithm = FeatureFlags.auz();
						symmetricAlgorithm.Mode = CipherMode.CBC;
					    ICryptoTransform transform = symmetricAlgorithm.CreateDecryptor(key, value);
					    MemoryStream memoryStream = new MemoryStream();
					    CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);

                        cryptoStream.Write(array, 0, array.Length);
						cryptoStream.FlushFinalBlock();
						byte[] buffer = memoryStream.ToArray();
						memoryStream.Close();
						cryptoStream.Close();
						binaryReader.Close();
						LicenseData = new LicenseTable2(1024);
						int byteIdx = 0;
						// ReadSizedBlock advances byteIdx, so the blobs must be read in exactly this order.
						LicenseData.meFEr8NaF0 = new LicenseBlob(ReadSizedBlock(ref byteIdx, buffer));
						LicenseData.EqCE6Om24e = new LicenseBlob(ReadSizedBlock(ref byteIdx, buffer));
						// The last six blobs are read only if at least two bytes remain after the
						// first two, so a shorter resource leaves them unset.
						if (byteIdx < buffer.Length - 1)
						{
							LicenseData.JONEudftYM = new LicenseBlob(ReadSizedBlock(ref byteIdx, buffer));
							LicenseData.Jl5Esiq105 = new LicenseBlob(ReadSizedBlock(ref byteIdx, buffer));
							LicenseData.flJE4IMhMq = new LicenseBlob(ReadSizedBlock(ref byteIdx, buffer));
							LicenseData.Se2EyIHuKQ = new LicenseBlob(ReadSizedBlock(ref byteIdx, buffer));
							LicenseData.zc3EoxsmRZ = new LicenseBlob(ReadSizedBlock(ref byteIdx, buffer));
							LicenseData.JcpE5lMjRT = new LicenseBlob(ReadSizedBlock(ref byteIdx, buffer));
						}
					}
				}
				catch
				{
				}
				// Null input fails, but only after the table load has been tried.
				if (c == null)
				{
					return false;
				}
				try
				{
				    MemoryStream memoryStream2 = new MemoryStream(c);
				    BinaryReader binaryReader2 = new BinaryReader(memoryStream2);
                    memoryStream2.Position = 0L;
				    // The input starts with a little-endian Int32 length n and n bytes of block.
				    // For 100 bytes with n = 64, the remainder is 100 - 4 - 64 = 32 bytes.
				    byte[] array2 = binaryReader2.ReadBytes(binaryReader2.ReadInt32());
					byte[] array3 = binaryReader2.ReadBytes((int)(memoryStream2.Length - 4 - array2.Length));
					binaryReader2.Close();
					// The remainder is passed before the prefixed block.
					return VerifySignature(LicenseData, array3, array2);
				}
				catch
				{
				}
				// Any parse or verification exception ends here as false.
				return false;
			}
		}
	}
}
